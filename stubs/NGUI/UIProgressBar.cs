// Stands in for NGUI's UIProgressBar (a scroll bar's base): only its drag-finished notification.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public delegate void OnDragFinished ();

	public OnDragFinished onDragFinished;
}
