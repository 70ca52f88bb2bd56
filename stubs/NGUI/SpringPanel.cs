// Stands in for NGUI's SpringPanel: moves a panel's local position to a target a little each frame
// (NGUIMath.SpringDampen), shifting the panel's clip offset the other way, and calls onFinished when
// it arrives.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update ()
	{
		Vector3 before = transform.localPosition;
		Vector3 velocity = (target - before) * strength;
		Vector3 after = before + NGUIMath.SpringDampen(ref velocity, strength, Time.deltaTime);
		bool arrived = Vector3.Distance(after, target) < 0.01f;
		if (arrived) after = target;
		transform.localPosition = after;

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset = new Vector2(panel.clipOffset.x - (after.x - before.x), panel.clipOffset.y - (after.y - before.y));

		if (arrived)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
