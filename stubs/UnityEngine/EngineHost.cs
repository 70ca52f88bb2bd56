// Stands in for the Unity engine (UnityEngine): the player loop, time and coroutines.
// EngineHost is not Unity API: it is the entry for the host (the example, the tests), which plays
// the engine's part:
//   EngineHost.SetDataFolder(dataPath[, persistentDataPath])  Application.dataPath / persistentDataPath
//                                                            (files for Resources.Load go under dataPath/Resources/)
//   EngineHost.CreatePrefab(name)                 a GameObject that is an asset: its scripts get no messages
//   EngineHost.RegisterResource(path, obj)        Resources.Load(path) returns obj (a GameObject becomes a prefab)
//   EngineHost.Step(deltaTime)                    one frame: Start, Update, coroutines, LateUpdate, OnGUI, then the
//                                                 Destroy calls made since the last frame take effect
//   EngineHost.Reset()                            destroys the whole scene; clears time, prefs in memory, records,
//                                                 resources and the host settings below (not the data folder)
//   EngineHost.PressButton(text)                  the next GUI button or toggle drawn with this text is pressed
//   EngineHost.userId                             Social.localUser.id ("0" = nobody signed in)
//   Screen.width/height, Application.platform, Debug.isDebugBuild are settable.
// Records a run can read: guiTexts (texts drawn by the last OnGUI), playedClips (every clip played),
// drawnLines (each Debug.DrawLine, as its two ends), unloadedAssets (Resources.UnloadAsset), errors (LogError / LogException / exceptions in messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<Object> s_objects = new List<Object>();
		internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static readonly List<Object> s_pendingDestroy = new List<Object>();
		internal static readonly Dictionary<string, Object> s_resources = new Dictionary<string, Object>();
		internal static readonly HashSet<string> s_pressed = new HashSet<string>();

		public static readonly List<string> guiTexts = new List<string>();
		public static readonly List<AudioClip> playedClips = new List<AudioClip>();
		public static readonly List<Vector3[]> drawnLines = new List<Vector3[]>();
		public static readonly List<Object> unloadedAssets = new List<Object>();
		public static readonly List<string> errors = new List<string>();
		public static string userId = "0";

		public static void SetDataFolder(string dataPath, string persistentDataPath = null)
		{
			Application.dataPath = Path.GetFullPath(dataPath);
			Application.persistentDataPath = Path.GetFullPath(persistentDataPath ?? dataPath);
			PlayerPrefs.Load();
		}

		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_isAsset = true;
			return go;
		}

		public static void RegisterResource(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null) go.m_isAsset = true;
			s_resources[path] = asset;
		}

		public static void PressButton(string text) { s_pressed.Add(text); }

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			try
			{
				foreach (MonoBehaviour mb in s_behaviours.ToArray())
				{
					if (mb.m_started || !mb.m_awoken || !Runs(mb)) continue;
					mb.m_started = true;
					Send(mb, "Start");
				}
				Each("Update");
				foreach (Coroutine c in s_coroutines.ToArray())
				{
					if (c.m_done) continue;
					if (c.m_owner.m_destroyed || !c.m_owner.gameObject.activeInHierarchy) c.m_done = true;
					else if (c.Ready()) Advance(c);
				}
				s_coroutines.RemoveAll(c => c.m_done);
				Each("LateUpdate");
				guiTexts.Clear();
				Each("OnGUI");
				s_pressed.Clear();
			}
			finally
			{
				Object[] pending = s_pendingDestroy.ToArray();
				s_pendingDestroy.Clear();
				foreach (Object o in pending) if (!o.m_destroyed) DestroyNow(o);
			}
		}

		public static void Reset()
		{
			foreach (Object o in s_objects.ToArray())
			{
				GameObject go = o as GameObject;
				if (go != null && !go.m_destroyed && go.transform.m_parent == null) DestroyNow(go);
			}
			foreach (Object o in s_objects) o.m_destroyed = true;
			s_objects.Clear();
			s_behaviours.Clear();
			s_coroutines.Clear();
			s_pendingDestroy.Clear();
			s_resources.Clear();
			s_pressed.Clear();
			guiTexts.Clear();
			playedClips.Clear();
			drawnLines.Clear();
			unloadedAssets.Clear();
			errors.Clear();
			userId = "0";
			Time.time = Time.deltaTime = 0f;
			Time.frameCount = 0;
			PlayerPrefs.s_prefs.Clear();
			Screen.width = 1334;
			Screen.height = 750;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Debug.isDebugBuild = true;
		}

		static bool Runs(MonoBehaviour mb) { return !mb.m_destroyed && mb.m_enabled && mb.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
				if (mb.m_started && Runs(mb)) Send(mb, message);
		}

		// Engine messages: found by name on the script's class and its bases, public or not.
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

		// want: 0 = no parameter only (engine messages), 1 = one parameter preferred, else none (SendMessage with
		// a value), 2 = none preferred, else one (SendMessage without a value).
		static MethodInfo Find(Type type, string name, int want)
		{
			MethodInfo found;
			if (s_methods.TryGetValue((type, name, want), out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == (want == 1 ? 1 : 0)) { found = m; break; }
					if (want != 0 && n <= 1 && found == null) found = m;
				}
			}
			s_methods[(type, name, want)] = found;
			return found;
		}

		internal static bool Send(MonoBehaviour mb, string name) { return Send(mb, name, null, 0); }

		internal static bool Send(MonoBehaviour mb, string name, object arg, int want)
		{
			MethodInfo m = Find(mb.GetType(), name, want);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
				IEnumerator routine = r as IEnumerator;
				if (routine != null && mb.gameObject.activeInHierarchy) StartRoutine(mb, routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Send(mb, "Awake");
			}
			if (mb.m_enabled && !mb.m_live && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.m_live = true;
				Send(mb, "OnEnable");
			}
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_live) return;
			mb.m_live = false;
			Send(mb, "OnDisable");
		}

		// go's activeInHierarchy has just become 'active': tell the scripts under it that follow it.
		internal static void Activate(GameObject go, bool active)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_destroyed || go.activeInHierarchy != active) continue;
				if (active) Wake(mb);
				else Disable(mb);
			}
			if (!active) foreach (Coroutine c in s_coroutines) if (c.m_owner.gameObject == go) c.m_done = true;
			foreach (Transform t in go.transform.m_children.ToArray())
				if (t.gameObject.m_activeSelf) Activate(t.gameObject, active);
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.m_dying) return;
				go.m_dying = true;
				foreach (Transform t in go.transform.m_children.ToArray()) if (!t.m_destroyed) DestroyNow(t.gameObject);
				foreach (Component c in go.m_components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
				Transform tr = go.transform;
				if (tr.m_parent != null) tr.m_parent.m_children.Remove(tr);
				tr.m_parent = null;
				Forget(tr);
				Forget(go);
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (comp != null) DestroyComponent(comp);
			else Forget(obj);
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.m_awoken)
			{
				Disable(mb);
				if (!c.m_destroyed) Send(mb, "OnDestroy");
			}
			c.gameObject.m_components.Remove(c);
			if (mb != null) s_behaviours.Remove(mb);
			Forget(c);
		}

		static void Forget(Object o)
		{
			o.m_destroyed = true;
			s_objects.Remove(o);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			s_coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.m_routine.MoveNext()) { c.m_done = true; return; }
			}
			catch (Exception e)
			{
				c.m_done = true;
				Debug.LogException(e);
				return;
			}
			object y = c.m_routine.Current;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) c.m_resumeAt = Time.time + w.m_Seconds;
			IEnumerator inner = y as IEnumerator;
			c.m_wait = inner != null ? StartRoutine(c.m_owner, inner) : y;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		internal static int frameCount;
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_routine;
		internal object m_wait;
		internal float m_resumeAt;
		internal bool m_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_routine = routine; }

		internal bool Ready()
		{
			if (m_wait is WaitForSeconds) return Time.time >= m_resumeAt;
			if (m_wait is Coroutine) return ((Coroutine)m_wait).m_done;
			if (m_wait is AsyncOperation) return ((AsyncOperation)m_wait).isDone;
			return true;
		}
	}

	public class AsyncOperation
	{
		internal int m_doneFrame;
		public bool isDone { get { return Time.frameCount >= m_doneFrame; } }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_asset;
		public Object asset { get { return m_asset; } }
	}
}
