// Stands in for the Unity engine (UnityEngine): the built-in components the scripts name. A renderer
// and a sound device are not rebuilt: cameras only do their maths, particles only take their calls,
// and audio records each clip played in EngineHost.playedClips.
using System;

namespace UnityEngine
{
	// An orthographic camera (as NGUI's are): only the maths of its view.
	public class Camera : Behaviour
	{
		[SerializeField] Rect m_rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		public Rect rect { get { return m_rect; } set { m_rect = value; } }

		// No tags here: the first enabled camera in the scene.
		public static Camera main
		{
			get
			{
				foreach (Object o in EngineHost.s_objects)
				{
					Camera c = o as Camera;
					if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c;
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float w = m_rect.width * Screen.width, h = m_rect.height * Screen.height;
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfW = orthographicSize * w / h;
			return new Vector3(m_rect.x * Screen.width + (v.x / halfW * 0.5f + 0.5f) * w,
				m_rect.y * Screen.height + (v.y / orthographicSize * 0.5f + 0.5f) * h, v.z);
		}
	}

	public class SkinnedMeshRenderer : Component { }

	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1f;
		public void Play() { }
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { if (clip != null) EngineHost.playedClips.Add(clip); }
	}

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName = "";
		public string stringParameter = "";
	}
}
