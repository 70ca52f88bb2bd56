/*
 * Mutable holder of a float AddTime and start and end Vector3 positions.
 */
using UnityEngine;

public class FrameMessage
{
  public float AddTime { get; set; }

  public Vector3 StartPosition { get; set; }

  public Vector3 EndPosition { get; set; }
}
