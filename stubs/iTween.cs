// Stands in for iTween (a tweening library for Unity): Hash, MoveTo, ValueTo (Rect values), Stop and
// the easing types the project uses. Each tween is an iTween component on its target, advanced each
// frame; keys are matched case-insensitively, and "onupdate" (with the current value) and
// "oncomplete" are delivered by SendMessage to the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutCubic,
	}

	Hashtable mArgs;
	bool mMove;
	float mTime = 1f;
	float mElapsed;
	EaseType mEase = EaseType.linear;
	Vector3 mFromPos, mToPos;
	Rect mFromRect, mToRect;
	bool mStopped;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		tween.mMove = true;
		tween.mFromPos = target.transform.position;
		tween.mToPos = (Vector3)tween.mArgs["position"];
	}

	public static void ValueTo (GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		tween.mFromRect = (Rect)tween.mArgs["from"];
		tween.mToRect = (Rect)tween.mArgs["to"];
	}

	/// <summary>
	/// Stops every tween on the object, without their callbacks.
	/// </summary>
	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.GetComponentsInChildren<iTween>(true))
		{
			if (tween.gameObject != target) continue;
			tween.mStopped = true;
			Destroy(tween);
		}
	}

	static iTween Launch (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.mArgs = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		if (tween.mArgs.ContainsKey("time")) tween.mTime = Convert.ToSingle(tween.mArgs["time"]);
		if (tween.mArgs.ContainsKey("easetype")) tween.mEase = (EaseType)tween.mArgs["easetype"];
		return tween;
	}

	void Update ()
	{
		if (mStopped) return;
		mElapsed += Time.deltaTime;
		bool done = !(mElapsed < mTime);
		float t = done ? 1f : Ease(mElapsed / mTime);

		if (mMove)
		{
			transform.position = Vector3.Lerp(mFromPos, mToPos, t);
		}
		else
		{
			Rect value = new Rect(Mathf.Lerp(mFromRect.x, mToRect.x, t), Mathf.Lerp(mFromRect.y, mToRect.y, t),
				Mathf.Lerp(mFromRect.width, mToRect.width, t), Mathf.Lerp(mFromRect.height, mToRect.height, t));
			if (mArgs.ContainsKey("onupdate")) gameObject.SendMessage((string)mArgs["onupdate"], value);
		}

		if (done)
		{
			mStopped = true;
			if (mArgs.ContainsKey("oncomplete")) gameObject.SendMessage((string)mArgs["oncomplete"]);
			Destroy(this);
		}
	}

	float Ease (float p)
	{
		if (mEase == EaseType.easeInOutCubic)
		{
			return p < 0.5f ? 4f * p * p * p : 1f - (float)Math.Pow(2f - 2f * p, 3) / 2f;
		}
		return p;
	}
}
