// Stands in for NGUI's NGUIMath: the spring damping used by scrolling and SpringPanel.
using System;
using UnityEngine;

public static class NGUIMath
{
	/// <summary>
	/// Lets velocity decay for deltaTime at the rate strength (per second): returns the distance it
	/// covers meanwhile and leaves velocity at what remains. Over a long time the distance comes to
	/// velocity / strength.
	/// </summary>
	public static Vector3 SpringDampen (ref Vector3 velocity, float strength, float deltaTime)
	{
		float keep = (float)Math.Exp(-strength * deltaTime);
		Vector3 offset = velocity * ((1f - keep) / strength);
		velocity = velocity * keep;
		return offset;
	}
}
