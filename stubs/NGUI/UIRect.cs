// Stands in for NGUI's UIRect (the NGUI UI library for Unity): the base of widgets and panels,
// with the Awake and OnStart hooks that subclasses override.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	protected virtual void Awake () { }
	protected void Start () { OnStart(); }
	protected virtual void OnStart () { }
}
