/*
 * Holds the world-space size of one map tile, used for placement.
 */
using UnityEngine;

public class TileDefine
{
	
	//实际地图unity3D中地块的大小
	public static float TileWidth = 2.8f;
	public static float TileHeight = 3.6f;
}
