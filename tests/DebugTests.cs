/*
 * Drives the debug tools through the host's frame loop. Each test resets the host, builds the
 * component or object under test, steps frames, and then checks what was drawn as GUI text or
 * lines, or what was logged as an error. The screen log, alert, performance display and memory
 * profiler are judged by their output. The rectangle, box and hierarchy helpers are called
 * directly. State lives in the host between calls, so each test that uses it starts with
 * EngineHost.Reset.
 */
using UnityEngine;
using Xunit;

// Debugging aids, run as the host runs them (components in the scene, frames stepped).
public class DebugTests
{
	[Fact]
	public void LogsReachTheScreenLogWhichShowsTheNewestLineUntilToggledOn()
	{
		EngineHost.Reset();
		new GameObject("LogDisplayer").AddComponent<LogDisplayer>();
		DebugUtil.Log("42");
		// The warning is given a number, so Warning takes a non-string value and the screen shows
		// its text form, "7".
		DebugUtil.Warning(7);
		DebugUtil.Error("bad");
		// One frame is needed before anything is drawn. While the log is collapsed, only the
		// newest line, "bad", is shown, and that error also reaches the host's error list.
		EngineHost.Step(0.02f);
		Assert.Contains("bad", EngineHost.guiTexts);
		Assert.DoesNotContain("42", EngineHost.guiTexts);
		Assert.Contains("bad", EngineHost.errors);

		EngineHost.PressButton("On/Off");
		// Two frames follow the press: the toggle is taken in one and the full log is drawn in the
		// next, so both older lines appear.
		EngineHost.Step(0.02f);
		EngineHost.Step(0.02f);
		Assert.Contains("42", EngineHost.guiTexts);
		Assert.Contains("7", EngineHost.guiTexts);

		// A release build logs only what is forced.
		Debug.isDebugBuild = false;
		DebugUtil.Log("quiet");
		// The second argument forces the line through even though the build flag is off.
		DebugUtil.LogDebugBreak("forced", true);
		EngineHost.Step(0.02f);
		Assert.Contains("forced", EngineHost.guiTexts);
		Assert.DoesNotContain("quiet", EngineHost.guiTexts);
	}

	[Fact]
	public void AlertIsDrawnUntilOkAndTakesNoOtherMessageMeanwhile()
	{
		EngineHost.Reset();
		SimpleAlert.Instance.ShowMessage("Saved");
		// Sent while "Saved" is still up, this message is dropped rather than queued.
		SimpleAlert.Instance.ShowMessage("ignored");
		EngineHost.Step(0.02f);
		Assert.Contains("Saved", EngineHost.guiTexts);
		Assert.Contains("OK", EngineHost.guiTexts);
		Assert.DoesNotContain("ignored", EngineHost.guiTexts);

		EngineHost.PressButton("OK");
		// The press and the redraw take a frame each; after them nothing is drawn at all.
		EngineHost.Step(0.02f);
		EngineHost.Step(0.02f);
		Assert.Empty(EngineHost.guiTexts);

		SimpleAlert.Instance.ShowMessage("Next");
		EngineHost.Step(0.02f);
		Assert.Contains("Next", EngineHost.guiTexts);
	}

	[Fact]
	public void PerformanceDisplayShowsFrameRatesAndTextureUseAfterCheck()
	{
		EngineHost.Reset();
		new GameObject("Perf").AddComponent<PerformanceAnalyzeDisplayer>();
		new Texture2D(64, 64).name = "hero";
		// The check is pressed before the first frame, yet its result shows a frame later: the
		// first frame still reports 0 kb and 0 textures.
		EngineHost.PressButton("Check Texture");
		EngineHost.Step(0.02f);
		// A 0.02 s frame gives 1 / 0.02 = 50 on both counters.
		Assert.Contains("Fps : 50.0, Fps2 : 50.0", EngineHost.guiTexts);
		Assert.Contains("texture usage : 0 kb ( 0 )", EngineHost.guiTexts);

		// A 0.04 s frame gives 25 on the first counter, while the second, 47.5, lies between the
		// old 50 and the new 25. The 64 × 64 texture counts as 64 × 64 × 4 = 16384 bytes, shown as
		// 16 kb.
		EngineHost.Step(0.04f);
		Assert.Contains("Fps : 25.0, Fps2 : 47.5", EngineHost.guiTexts);
		Assert.Contains("texture usage : 16 kb ( 1 )", EngineHost.guiTexts);
	}

	[Fact]
	public void ProfileListsLargestFirstSkipsEditorAssetsAndReportsWhatIsNew()
	{
		EngineHost.Reset();
		Texture2D small = new Texture2D(8, 8);
		small.name = "small";
		// This name is left out of the profile, so the first run lists only "small".
		new Texture2D(64, 64).name = "d_editorIcon";
		UsageInfo info = new UsageInfo();
		MemoryUsageProfiler.Profile(typeof(Texture), ref info);
		Assert.Equal(new[] { "small" }, info.newList);

		new Texture2D(64, 64).name = "big";
		// After this only "big" is live, so the second run counts one texture of 16384 bytes and
		// reports it as new.
		Object.DestroyImmediate(small);
		MemoryUsageProfiler.Profile(typeof(Texture), ref info);
		Assert.Equal(new[] { "big" }, info.newList);
		Assert.Equal(new[] { "big" }, info.oldList);
		Assert.Equal(1, info.usageCount);
		Assert.Equal(16384, info.usageSize);
		Assert.StartsWith("UnityEngine.Texture Size#1 : big", info.usageResult);
	}

	[Fact]
	public void RectsBoxesAndHierarchyPaths()
	{
		// A negative width is flipped before the test; touching edges do not overlap.
		Assert.True(DebugUtil.intersectRect(new Rect(0, 0, 10, 10), new Rect(15, 5, -10, 2)));
		// These two rects share only the line x = 10.
		Assert.False(DebugUtil.intersectRect(new Rect(0, 0, 10, 10), new Rect(10, 0, 5, 5)));

		// The second vector acts as a size: the centre is half of it, (1, 2, 3), and corners 0 and
		// 7 are opposite ones.
		Box3D box = new Box3D(Vector3.zero, new Vector3(2, 4, 6));
		Assert.Equal(new Vector3(1, 2, 3), box.center);
		Assert.Equal(new Vector3(0, 4, 6), box[0]);
		Assert.Equal(new Vector3(2, 0, 0), box[7]);
		Assert.True(box.intersect(new Vector3(1, 1, 1)));
		// A point on the max-x face counts as outside.
		Assert.False(box.intersect(new Vector3(2, 1, 1)));
		// Only x and z are tested, so y = 9, far above the box, still counts.
		Assert.True(box.intersectExeptY(new Vector3(1, 9, 1)));

		// Both forms draw the box's twelve edges between the same corners.
		EngineHost.Reset();
		DebugUtil.DrawBox(box, Color.red);
		// The first edge joins corners 0 and 1, and the centre/size form must give the same 12
		// lines in the same order.
		Assert.Equal(12, EngineHost.drawnLines.Count);
		Assert.Equal(new[] { box[0], box[1] }, EngineHost.drawnLines[0]);
		Vector3[][] edges = EngineHost.drawnLines.ToArray();
		EngineHost.drawnLines.Clear();
		DebugUtil.DrawBox(box.center, box.size, Color.red);
		Assert.Equal(edges, EngineHost.drawnLines.ToArray());

		GameObject root = new GameObject("root"), mid = new GameObject("mid"), leaf = new GameObject("leaf");
		mid.transform.parent = root.transform;
		leaf.transform.parent = mid.transform;
		// Names run from the root down, joined by "/".
		Assert.Equal("root/mid/leaf", DebugUtil.GetHierarchyFullPath(leaf.transform));
	}

	[Fact]
	public void ABoxInASceneWithoutCollidersDoesNotCollide()
	{
		// The engine stand-in's Physics holds no colliders, so in a run nothing lies there and the
		// box does not collide.
		Assert.False(DebugUtil.testCollide(Vector3.zero, new Vector3(2, 4, 6), ~0));
	}
}
