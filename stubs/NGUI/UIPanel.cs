// Stands in for NGUI's UIPanel: a clipped area of the UI. The area is clipSize around clipOffset in
// the panel's local space; SpringPanel moves the panel and the offset against each other, so the
// area stays in place while its content scrolls.
using UnityEngine;

public class UIPanel : UIRect
{
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector2 clipOffset = Vector2.zero;
	public Vector2 clipSize = Vector2.zero;

	/// <summary>
	/// Corners of the area in world space: bottom-left, top-left, top-right, bottom-right.
	/// </summary>
	public Vector3[] worldCorners
	{
		get
		{
			float x0 = clipOffset.x - clipSize.x * 0.5f, x1 = clipOffset.x + clipSize.x * 0.5f;
			float y0 = clipOffset.y - clipSize.y * 0.5f, y1 = clipOffset.y + clipSize.y * 0.5f;
			Transform t = cachedTransform;
			return new Vector3[] {
				t.TransformPoint(new Vector3(x0, y0, 0f)), t.TransformPoint(new Vector3(x0, y1, 0f)),
				t.TransformPoint(new Vector3(x1, y1, 0f)), t.TransformPoint(new Vector3(x1, y0, 0f)) };
		}
	}
}
