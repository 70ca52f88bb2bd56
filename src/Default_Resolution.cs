/*
 * Holds a reference screen size, 1334 by 750, in static fields that can be changed.
 */
using UnityEngine;

public class Default_Resolution {
	public static int width = 1334;
	public static int height = 750;
}
