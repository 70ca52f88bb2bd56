using System;
using System.IO;
using UnityEngine;
using Xunit;

// The build's first test: a value the game stores through its Base64 prefs writer is read back
// after a restart, from the persistent data folder that the host sets.
public class BuildTests
{
	[Fact]
	public void Base64PrefSurvivesARestart()
	{
		string folder = Path.Combine(Path.GetTempPath(), "BuildTests-" + Guid.NewGuid().ToString("N"));
		EngineHost.Reset();
		EngineHost.SetDataFolder(folder);
		new PlistBase64ReadWriter().SetString("LocalLangType", "Korea");
		PlayerPrefs.Save();

		EngineHost.Reset();
		EngineHost.SetDataFolder(folder);
		Assert.Equal("Korea", new PlistBase64ReadWriter().GetString("LocalLangType"));
		Assert.NotEqual("Korea", PlayerPrefs.GetString("LocalLangType"));
		Directory.Delete(folder, true);
	}
}
