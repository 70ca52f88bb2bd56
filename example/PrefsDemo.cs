// Demo: the settings the game keeps in PlayerPrefs, stored through each prefs writer (plain, Base64,
// DES) and read back; what is printed is what the writers gave.
using System;
using UnityEngine;

public static class PrefsDemo
{
	public static void Run()
	{
		PlistBaseReadWriter[] writers = { new PlistBaseReadWriter(), new PlistBase64ReadWriter(), new PlistDesReadWriter() };
		foreach (PlistBaseReadWriter prefs in writers)
		{
			string prefix = prefs.GetType().Name + ".";
			prefs.SetInt(prefix + "LocalLangType", (int)LocalizationLangType.Korea);
			prefs.SetString(prefix + "LastBundleVersion", "1.0.12");
			prefs.SetFloat(prefix + "Volume", 0.75f);
			prefs.SetBoolean(prefix + "GuestMode", true);
		}
		PlayerPrefs.Save();
		UnityHost.Frames(1);
		foreach (PlistBaseReadWriter prefs in writers)
		{
			string prefix = prefs.GetType().Name + ".";
			LocalizationLangType lang = (LocalizationLangType)prefs.GetInt(prefix + "LocalLangType");
			Console.WriteLine("prefs " + prefs.GetType().Name + ": LastBundleVersion stored as \""
				+ PlayerPrefs.GetString(prefix + "LastBundleVersion") + "\", read " + prefs.GetString(prefix + "LastBundleVersion")
				+ "; LocalLangType " + lang + " (" + LocalLangTypeConvert.GetInitial(lang) + "); Volume " + prefs.GetFloat(prefix + "Volume")
				+ "; GuestMode " + prefs.GetBoolean(prefix + "GuestMode") + "; Tutorial1End (never set) " + prefs.GetBoolean(prefix + "Tutorial1End"));
		}
	}
}
