/*
 * Tests UI helpers in a scene that moves forward only when EngineHost.Step is called, so updates,
 * tweens and deferred destruction all happen inside those steps. The areas covered are language
 * initials and per-language text atlases, texture unloading in GameUITexture, UV tweens, centring
 * items in a horizontal scroll list, and fitting a viewport camera between two corners. Most tests
 * begin with EngineHost.Reset. The list tests share helpers that build a clipped panel, set the
 * state a drag leaves behind, and find the panel's middle. Rects are compared field by field to
 * three decimals.
 */
using UnityEngine;
using Xunit;

// The language atlas and the UI components, in a scene stepped frame by frame.
public class UITests
{
	/// <summary>
	/// Float results from tweens and layout are compared to three decimal places rather than
	/// exactly.
	/// </summary>
	static void Near(Rect expected, Rect actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.width, actual.width, 3);
		Assert.Equal(expected.height, actual.height, 3);
	}

	static void Steps(int count, float deltaTime)
	{
		for (int i = 0; i < count; i++) EngineHost.Step(deltaTime);
	}

	[Fact]
	public void LanguageGivesItsInitialAndPicksItsTextAtlas()
	{
		Assert.Equal("en", LocalLangTypeConvert.GetInitial(LocalizationLangType.English));
		Assert.Equal("jp", LocalLangTypeConvert.GetInitial(LocalizationLangType.Japan));
		Assert.Equal("kr", LocalLangTypeConvert.GetInitial(LocalizationLangType.Korea));
		// A value outside the enum gives "None" instead of failing.
		Assert.Equal("None", LocalLangTypeConvert.GetInitial((LocalizationLangType)1252));

		EngineHost.Reset();
		LocalLangTypeConvert convert = new GameObject("Lang").AddComponent<LocalLangTypeConvert>();
		UIAtlas en = new GameObject("en").AddComponent<UIAtlas>(), jp = new GameObject("jp").AddComponent<UIAtlas>();
		// Giving an atlas for a language also makes it the current one, so after these two calls
		// the Japanese atlas is selected.
		convert.SetTextImageAtlas(en, LocalizationLangType.English);
		convert.SetTextImageAtlas(jp, LocalizationLangType.Japan);
		Assert.Same(jp, convert.TextImageAtlas);
		convert.SetTextImageAtlas(LocalizationLangType.English);
		Assert.Same(en, convert.TextImageAtlas);
		// An unknown language keeps the current atlas; one never given has none.
		convert.SetTextImageAtlas(LocalizationLangType.None);
		Assert.Same(en, convert.TextImageAtlas);
		convert.SetTextImageAtlas(LocalizationLangType.Korea);
		Assert.Null(convert.TextImageAtlas);
	}

	[Fact]
	public void GameTextureUnloadsTheOldTextureWhenReplacedOrDestroyed()
	{
		EngineHost.Reset();
		GameObject portrait = new GameObject("Portrait");
		GameUITexture widget = portrait.AddComponent<GameUITexture>();
		Texture first = new Texture2D(4, 4), second = new Texture2D(4, 4);
		widget.mainTexture = first;
		// Assigning the texture that is already set unloads nothing.
		widget.mainTexture = first;
		Assert.Empty(EngineHost.unloadedAssets);
		widget.mainTexture = second;
		Assert.Equal(new Object[] { first }, EngineHost.unloadedAssets);
		Object.Destroy(portrait);
		// Destroy takes effect only on the next step, and that is when the last texture is
		// unloaded.
		EngineHost.Step(0.02f);
		Assert.Equal(new Object[] { first, second }, EngineHost.unloadedAssets);

		// DestroyTextureAll reaches inactive children, and unloads each texture once.
		EngineHost.unloadedAssets.Clear();
		GameObject window = new GameObject("Window"), hidden = new GameObject("Hidden");
		hidden.transform.parent = window.transform;
		Texture own = new Texture2D(4, 4), inner = new Texture2D(4, 4);
		window.AddComponent<GameUITexture>().mainTexture = own;
		hidden.AddComponent<GameUITexture>().mainTexture = inner;
		// The child is deactivated after its texture is set, so DestroyTextureAll has to include
		// inactive children to reach it.
		hidden.SetActive(false);
		GameUITexture.DestroyTextureAll(window);
		Assert.Equal(new Object[] { own, inner }, EngineHost.unloadedAssets);
	}

	[Fact]
	public void UVTweenReachesItsTargetWithAndWithoutZoomOutThenCallsBack()
	{
		EngineHost.Reset();
		UITexture map = new GameObject("Map").AddComponent<UITexture>();
		int ended = 0;
		Rect dest = new Rect(0.25f, 0.25f, 0.5f, 0.5f);
		// Starting from the full texture (0,0,1,1), the uvRect is halfway to dest after 0.25 s and
		// arrives after 0.5 s, and the callback fires once on arrival.
		UITextureUVTweener.Attach(map, dest, () => ended++);
		EngineHost.Step(0.25f);
		Near(new Rect(0.125f, 0.125f, 0.75f, 0.75f), map.uvRect);
		Assert.Equal(0, ended);
		EngineHost.Step(0.25f);
		Near(dest, map.uvRect);
		Assert.Equal(1, ended);

		// Zoom-out first to the whole texture, then in; the callback only at the very end.
		Rect corner = new Rect(0.5f, 0.5f, 0.5f, 0.5f);
		// With both flags the tween runs twice as long: 0.5 s out to the whole texture, then 0.5 s
		// in to the corner.
		UITextureUVTweener.Attach(map, corner, () => ended++, true, true);
		EngineHost.Step(0.5f);
		Near(new Rect(0f, 0f, 1f, 1f), map.uvRect);
		Assert.Equal(1, ended);
		EngineHost.Step(0.5f);
		Near(corner, map.uvRect);
		Assert.Equal(2, ended);

		// Zoom-out asks for both flags; a new Attach stops the running tween and its callback.
		UITextureUVTweener.Attach(map, new Rect(0f, 0f, 1f, 1f), () => ended += 100, true);
		EngineHost.Step(0.1f);
		// Replacing the tween after 0.1 s drops the earlier +100 callback, so ended goes only from
		// 2 to 3.
		UITextureUVTweener.Attach(map, dest, () => ended++);
		Steps(3, 0.25f);
		Near(dest, map.uvRect);
		Assert.Equal(3, ended);
	}

	// A clipped 100x100 panel with a horizontal scroll view; its grid holds items 100 apart.
	static GameObject[] MakeList(bool withCenter, out UIPanel panel)
	{
		EngineHost.Reset();
		GameObject panelGo = new GameObject("Panel"), grid = new GameObject("Grid");
		panel = panelGo.AddComponent<UIPanel>();
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.clipSize = new Vector2(100f, 100f);
		panelGo.AddComponent<UIScrollView>();
		grid.transform.parent = panelGo.transform;
		GameObject[] items = new GameObject[4];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = new GameObject("Item" + i);
			items[i].transform.parent = grid.transform;
			items[i].transform.localPosition = new Vector3(100f * i, 0f, 0f);
			items[i].AddComponent<UICenterOnClickExtend>();
		}
		if (withCenter) grid.AddComponent<UICenterOnChildExtend>().limitIndex = 2;
		// One step lets the components start, and the centring component then picks item 0.
		EngineHost.Step(0.1f);
		return items;
	}

	// As a drag leaves it: the panel moved left and its clip area moved the other way.
	static void Drag(UIPanel panel, float x)
	{
		panel.transform.localPosition = new Vector3(-x, 0f, 0f);
		panel.clipOffset = new Vector2(x, 0f);
	}

	static Vector3 Middle(UIPanel panel)
	{
		// Corners 0 and 2 are opposite corners, so their average is the centre of the clipped
		// area.
		Vector3[] corners = panel.worldCorners;
		return (corners[0] + corners[2]) * 0.5f;
	}

	[Fact]
	public void AfterADragThePanelSpringsTheNearestChildToTheMiddle()
	{
		UIPanel panel;
		GameObject[] items = MakeList(true, out panel);
		UICenterOnChildExtend center = items[0].transform.parent.GetComponent<UICenterOnChildExtend>();
		Assert.Same(items[0], center.centeredObject);
		bool finished = false;
		center.onFinished = () => finished = true;

		// The clip centre moves to x = 140: item 1 at 100 is 40 away and item 2 at 200 is 60 away,
		// so item 1 is the nearest.
		Drag(panel, 140f);
		// Called directly, as the scroll view would call it when a drag ends.
		panel.GetComponent<UIScrollView>().onDragFinished();
		Assert.Same(items[1], center.centeredObject);
		// Thirty steps of 0.1 s give the spring 3 s to settle and call onFinished.
		Steps(30, 0.1f);
		Assert.True(finished);
		Assert.Equal(Middle(panel), items[1].transform.position);
	}

	[Fact]
	public void CenteringStopsAtTheLimitIndexAndALongDragTurnsAPage()
	{
		UIPanel panel;
		GameObject[] items = MakeList(true, out panel);
		UICenterOnChildExtend center = items[0].transform.parent.GetComponent<UICenterOnChildExtend>();
		// At x = 290 item 3 (at 300) is the nearest, but limitIndex 2 holds the centring at item
		// 2.
		Drag(panel, 290f);
		center.Recenter();
		Assert.Same(items[2], center.centeredObject);
		Steps(30, 0.1f);
		Assert.Equal(Middle(panel), items[2].transform.position);

		// The drag ended near the centred child, but was longer than the threshold: one page back.
		center.nextPageThreshold = 20f;
		UICamera.currentTouch = new UICamera.MouseOrTouch();
		UICamera.currentTouch.totalDelta = new Vector2(30f, 0f);
		center.Recenter();
		// Cleared so that later tests do not see a leftover touch.
		UICamera.currentTouch = null;
		Assert.Same(items[1], center.centeredObject);
	}

	[Fact]
	public void AClickedChildIsSprungToTheMiddleWithOrWithoutTheCenteringComponent()
	{
		UIPanel panel;
		foreach (bool withCenter in new[] { true, false })
		{
			GameObject[] items = MakeList(withCenter, out panel);
			// Sent the way a UI click would reach the item's click handler.
			items[2].SendMessage("OnClick");
			Steps(30, 0.1f);
			Assert.Equal(Middle(panel), items[2].transform.position);
		}
	}

	[Fact]
	public void ViewportFitsItsCameraBetweenTheTwoCorners()
	{
		EngineHost.Reset();
		GameObject main = new GameObject("Main");
		main.AddComponent<Camera>();
		GameObject topLeft = new GameObject("TopLeft"), bottomRight = new GameObject("BottomRight");
		// The main camera (size 5 on a 1334x750 screen) sees x in +-8.89 and y in +-5: this is its top-right quarter.
		topLeft.transform.position = new Vector3(0f, 5f, 0f);
		bottomRight.transform.position = new Vector3(5f * 1334f / 750f, 0f, 0f);
		UIViewport viewport = new GameObject("MapCamera").AddComponent<UIViewport>();
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;
		// The target region is half the screen high, and the expected orthographic size of 1
		// equals fullSize 2 times 0.5.
		viewport.fullSize = 2f;
		EngineHost.Step(0.02f);
		Camera camera = viewport.GetComponent<Camera>();
		// In viewport coordinates the top-right quarter starts at (0.5, 0.5) and is 0.5 wide and
		// 0.5 high.
		Near(new Rect(0.5f, 0.5f, 0.5f, 0.5f), camera.rect);
		Assert.Equal(1f, camera.orthographicSize, 3);
	}
}
