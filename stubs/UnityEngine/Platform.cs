// Stands in for the Unity engine (UnityEngine): the player's services: Application, PlayerPrefs,
// Debug (to the console), Screen, Profiler, Physics (no colliders exist) and Social (the sign-in
// service is not rebuilt: the local user is the id the host sets in EngineHost.userId).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		static string s_dataPath = Path.Combine(Path.GetTempPath(), "UnityEngineStandIn");
		static string s_persistentDataPath = s_dataPath;
		public static string dataPath { get { return s_dataPath; } internal set { s_dataPath = value; } }
		public static string persistentDataPath { get { return s_persistentDataPath; } internal set { s_persistentDataPath = value; } }
		/// <summary>
		/// This is settable here; in Unity it is read-only and reports the running player.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1334;
		public static int height { get; set; } = 750;
	}

	// Kept in memory; Save() writes them to persistentDataPath/PlayerPrefs.txt, read back by EngineHost.SetDataFolder.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, string> s_prefs = new Dictionary<string, string>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static void SetString(string key, string value) { s_prefs[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return s_prefs.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			var lines = new List<string>();
			foreach (var p in s_prefs) lines.Add(Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value));
			File.WriteAllLines(FilePath, lines);
		}

		internal static void Load()
		{
			s_prefs.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] f = line.Split('\t');
				if (f.Length == 2) s_prefs[Uri.UnescapeDataString(f[0])] = Uri.UnescapeDataString(f[1]);
			}
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get; set; } = true;
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
			EngineHost.errors.Add(Convert.ToString(message));
		}
		public static void LogException(Exception exception) { LogError(exception); }
		/// <summary>
		/// Only prints a line here; in Unity it pauses the editor.
		/// </summary>
		public static void Break() { Console.WriteLine("Debug.Break"); }
		public static void DebugBreak() { Console.WriteLine("Debug.DebugBreak"); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { EngineHost.drawnLines.Add(new[] { start, end }); }
	}

	public static class Profiler
	{
		public static int GetRuntimeMemorySize(Object o)
		{
			Texture t = o as Texture;
			TextAsset a = o as TextAsset;
			// An estimate here: four bytes per texture pixel, the byte count of a text asset, and
			// 0 for anything else. Unity measures the object's native memory.
			return t != null ? t.width * t.height * 4 : a != null ? a.m_bytes.Length : 0;
		}
		public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); }
	}

	public static class Physics
	{
		/// <summary>
		/// Both casts always return false here, since no colliders exist; in Unity they test
		/// against the scene's colliders.
		/// </summary>
		public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layermask) { return false; }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { return false; }
	}

	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public string id { get { return EngineHost.userId; } }
			public bool authenticated { get { return !string.IsNullOrEmpty(id) && id != "0"; } }
			public void Authenticate(Action<bool> callback) { callback(authenticated); }
		}
		public static ILocalUser localUser { get; } = new LocalUser();
	}
}
