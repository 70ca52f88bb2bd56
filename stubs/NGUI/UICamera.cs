// Stands in for NGUI's UICamera: the touch being handled. There is no input here; the host sets
// currentTouch and sends OnClick itself.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 totalDelta = Vector2.zero;
	}

	public static MouseOrTouch currentTouch;
}
