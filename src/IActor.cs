using UnityEngine;

/// <summary>
/// A battle unit as bullets see it: their owner and their target.
/// </summary>
public interface IActor
{
    /// <summary>Where a bullet hits.</summary>
    Transform hitTransform { get; }
    /// <summary>The root of the unit's model.</summary>
    GameObject fbxGameObject { get; }
}
