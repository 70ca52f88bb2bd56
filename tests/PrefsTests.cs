/*
 * Runs one store-and-read sequence through three prefs writers, each created by reflection from
 * the test data and used through PlistBaseReadWriter. Only the base writer leaves a string
 * readable straight from PlayerPrefs; the other two store it in another form.
 */
using System;
using UnityEngine;
using Xunit;

// The prefs writers store each type encoded in PlayerPrefs and read it back.
public class PrefsTests
{
	[Theory]
	[InlineData(typeof(PlistBaseReadWriter))]
	[InlineData(typeof(PlistBase64ReadWriter))]
	[InlineData(typeof(PlistDesReadWriter))]
	public void EachTypeIsStoredAndReadBackAndAMissingKeyGivesTheDefault(Type writerType)
	{
		EngineHost.Reset();
		PlistBaseReadWriter prefs = (PlistBaseReadWriter)Activator.CreateInstance(writerType);
		prefs.SetString("name", "Pilot 7");
		prefs.SetInt("LastBundleVersion", 12);
		prefs.SetFloat("volume", 0.75f);
		prefs.SetBoolean("GuestMode", true);

		Assert.Equal("Pilot 7", prefs.GetString("name"));
		Assert.Equal(12, prefs.GetInt("LastBundleVersion"));
		Assert.Equal(0.75f, prefs.GetFloat("volume"));
		Assert.True(prefs.GetBoolean("GuestMode"));
		Assert.Equal(writerType == typeof(PlistBaseReadWriter), PlayerPrefs.GetString("name") == "Pilot 7");

		// A missing key returns the default passed in, and false for a boolean.
		Assert.Equal("none", prefs.GetString("missing", "none"));
		Assert.Equal(3, prefs.GetInt("missing", 3));
		Assert.Equal(1.5f, prefs.GetFloat("missing", 1.5f));
		Assert.False(prefs.GetBoolean("missing"));
	}
}
