/*
 * Update computes the frame rates each frame, and OnGUI only draws the stored values. Its button
 * runs CheckTexture, which passes each of four UsageInfo records by ref to
 * MemoryUsageProfiler.Profile for textures, meshes, materials and audio clips.
 */
using UnityEngine;

/// <summary>
/// Debug overlay with frame rates and per-type memory use; the memory figures refresh only when the button
/// is pressed.
/// </summary>
public class PerformanceAnalyzeDisplayer : MonoBehaviour
{
	private UsageInfo m_textureUseInfo = new UsageInfo();

	private UsageInfo m_meshUseInfo = new UsageInfo();

	private UsageInfo m_materialUseInfo = new UsageInfo();

	private UsageInfo m_audioUseInfo = new UsageInfo();

	public float FPS
	{
		get;
		set;
	}

	public float FPS2
	{
		get;
		set;
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Skips frames with a zero delta, which would otherwise divide by zero.
		if (Time.deltaTime > 0f)
		{
			// FPS is this frame's rate; FPS2 is the same rate smoothed over the last frames.
			this.FPS = 1f / Time.deltaTime;
			// The first sample seeds the average, and each later frame moves it 10% toward the
			// current rate: an average of 60 and a 30 fps frame give 60*0.9 + 30*0.1 = 57.
			this.FPS2 = (this.FPS2 == 0f) ? this.FPS : this.FPS2 * 0.9f + this.FPS * 0.1f;
		}
	}

	private void OnGUI()
	{
		Vector2 boxPosition = new Vector2(5f, 5f);
		Vector2 boxSize = new Vector2(300f, 200f);
		int inset = 4;
		GUI.backgroundColor = Color.gray;
		GUI.contentColor = Color.white;
		Rect screenRect = new Rect(boxPosition.x, boxPosition.y, boxSize.x, boxSize.y);
		GUI.Box(screenRect, string.Empty);
		// Shrinks the rect by the inset on each side, so the layout area is 292 by 192, starting
		// at (9, 9) inside the 300 by 200 box.
		screenRect.x += inset;
		screenRect.y += inset;
		screenRect.width -= 2f * inset;
		screenRect.height -= 2f * inset;
		GUILayout.BeginArea(screenRect);
		GUI.color = Color.red;
		string text = "Fps : " + string.Format("{0:F1}", this.FPS) + ", Fps2 : " + string.Format("{0:F1}", this.FPS2);
		GUILayout.Label(text, new GUILayoutOption[0]);
		// Integer division by 1024 truncates the byte count to whole kilobytes.
		GUILayout.Label("Total usage : " + UnityEngine.Profiler.GetTotalAllocatedMemory() / 1024u + " kb", new GUILayoutOption[0]);
		GUILayout.Label(string.Concat(new object[]
		{
			"texture usage : ",
			this.m_textureUseInfo.usageSize / 1024,
			" kb ( ",
			this.m_textureUseInfo.usageCount,
			" )"
		}), new GUILayoutOption[0]);
		GUILayout.Label(string.Concat(new object[]
		{
			"mesh usage : ",
			this.m_meshUseInfo.usageSize / 1024,
			" kb ( ",
			this.m_meshUseInfo.usageCount,
			" )"
		}), new GUILayoutOption[0]);
		GUILayout.Label(string.Concat(new object[]
		{
			"mat usage : ",
			this.m_materialUseInfo.usageSize / 1024,
			" kb ( ",
			this.m_materialUseInfo.usageCount,
			" )"
		}), new GUILayoutOption[0]);
		GUILayout.Label(string.Concat(new object[]
		{
			"audio usage : ",
			this.m_audioUseInfo.usageSize / 1024,
			" kb ( ",
			this.m_audioUseInfo.usageCount,
			" )"
		}), new GUILayoutOption[0]);
		// Despite the label, the button profiles all four resource types.
		if (GUILayout.Button("Check Texture", new GUILayoutOption[0]))
		{
			this.CheckTexture();
		}
		GUILayout.EndArea();
	}

	private void CheckTexture()
	{
		MemoryUsageProfiler.Profile(typeof(Texture), ref this.m_textureUseInfo);
		MemoryUsageProfiler.Profile(typeof(Mesh), ref this.m_meshUseInfo);
		MemoryUsageProfiler.Profile(typeof(Material), ref this.m_materialUseInfo);
		MemoryUsageProfiler.Profile(typeof(AudioClip), ref this.m_audioUseInfo);
	}
}
