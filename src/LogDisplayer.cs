/*
 * An on-screen log overlay: ScreenLog appends lines to a queue capped at s_defaultTextSize, and
 * OnGUI draws them newest first in green inside a scroll view, with a toggle choosing between all
 * lines and only the newest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogDisplayer : MonoBehaviour
{
	private static LogDisplayer s_logInstance;

	private static int s_defaultTextSize = 50;

	private Vector2 m_scrollPosition = Vector2.zero;

	private Queue<string> m_logTexts = new Queue<string>();

	public static LogDisplayer Instance
	{
		get
		{
			return LogDisplayer.s_logInstance;
		}
	}

	public bool ison
	{
		get;
		set;
	}

	private void Awake()
	{
		// The last instance to wake becomes Instance and survives scene loads.
		LogDisplayer.s_logInstance = this;
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		this.ison = GUILayout.Toggle(this.ison, "On/Off", new GUILayoutOption[0]);
		this.m_scrollPosition = GUILayout.BeginScrollView(this.m_scrollPosition, GUIStyle.none);
		GUI.color = new Color(0f, 1f, 0f);
		// Reverses a copy so the queue itself keeps oldest-first order for Dequeue.
		List<string> list = new List<string>(this.m_logTexts);
		list.Reverse();
		for (int i = 0; i < list.Count; i++)
		{
			GUILayout.Label(list[i], new GUILayoutOption[0]);
			if (!this.ison.Equals(true))
			{
				break;
			}
		}
		GUILayout.EndScrollView();
	}

	public void ScreenLog(string text)
	{
		this.m_logTexts.Enqueue(text);
		// Example: the 51st call leaves 51 entries, so the oldest is dropped to return to 50.
		if (this.m_logTexts.Count > LogDisplayer.s_defaultTextSize)
		{
			this.m_logTexts.Dequeue();
		}
	}

	public void SetOnOff(bool onoff)
	{
		this.ison = onoff;
	}
}
