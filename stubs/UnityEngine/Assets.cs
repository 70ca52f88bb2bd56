// Stands in for the Unity engine (UnityEngine): Resources and the asset types. Resources serve what
// the host put there: objects registered with EngineHost.RegisterResource, else files under
// Application.dataPath + "/Resources/" (text files become TextAssets; any other file is a blank
// placeholder of the asked type: missing art). No importer, no asset bundles.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found;
			if (!EngineHost.s_resources.TryGetValue(path, out found) || found.m_destroyed)
			{
				found = LoadFile(path, systemTypeInstance);
				if (found == null) return null;
				EngineHost.s_resources[path] = found;
			}
			if (systemTypeInstance.IsInstanceOfType(found)) return found;
			GameObject go = found as GameObject;
			return go != null && typeof(Component).IsAssignableFrom(systemTypeInstance) ? go.GetComponent(systemTypeInstance) : null;
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			ResourceRequest req = new ResourceRequest();
			// Loads the asset at once rather than in the background as Unity does; isDone only
			// turns true on the next Step, once Time.frameCount has grown by one.
			req.m_asset = Load(path, typeof(T));
			req.m_doneFrame = Time.frameCount + 1;
			return req;
		}

		/// <summary>
		/// Only records the asset in EngineHost.unloadedAssets. Unity frees it, but here it stays
		/// cached, so a later Load of its path returns the same object.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { EngineHost.unloadedAssets.Add(assetToUnload); }

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return EngineHost.s_objects.Where(o => !o.m_destroyed && type.IsInstanceOfType(o)).ToArray();
		}

		static Object LoadFile(string path, Type type)
		{
			string full = Path.Combine(Application.dataPath, "Resources", path);
			string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			Object asset;
			if (type == typeof(Object))
				type = ext == ".txt" || ext == ".json" || ext == ".bytes" || ext == ".xml" || ext == ".csv" ? typeof(TextAsset)
					: ext == ".png" || ext == ".jpg" || ext == ".tga" || ext == ".psd" ? typeof(Texture2D)
					: ext == ".wav" || ext == ".mp3" || ext == ".ogg" ? typeof(AudioClip)
					: ext == ".anim" ? typeof(AnimationClip) : ext == ".mat" ? typeof(Material)
					: ext == ".prefab" ? typeof(GameObject) : typeof(TextAsset);
			if (type == typeof(TextAsset)) asset = new TextAsset(File.ReadAllBytes(file));
			else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = EngineHost.CreatePrefab(name);
				if (type != typeof(GameObject) && type != typeof(Transform)) go.AddComponent(type);
				asset = go;
			}
			else if (type == typeof(Texture) || type == typeof(Texture2D)) asset = new Texture2D(1, 1);
			else if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
			else asset = (Object)Activator.CreateInstance(type, true);
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}
	}

	public class TextAsset : Object
	{
		internal readonly byte[] m_bytes;
		internal TextAsset(byte[] bytes) { m_bytes = bytes; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object { }

	public class Material : Object
	{
		public Shader shader;
		internal Material() { shader = new Shader(); }
	}

	public class Mesh : Object { }

	public class AnimationClip : Object { }

	public class AudioClip : Object { }
}
