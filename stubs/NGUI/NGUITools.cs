// Stands in for NGUI's NGUITools: finding a component on an object or its parents.
using UnityEngine;

public static class NGUITools
{
	public static T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}
