using UnityEngine;

/// <summary>
/// The downloaded-bundle loader, as the resource reference counts use it.
/// </summary>
public interface IBundleSystem
{
    bool useBundle { get; }
    void UnloadObject(Object obj);
}
