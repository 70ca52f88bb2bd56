using System;

/// <summary>
/// An effect's entry in the object pool; effects only hold it (the pool itself is not here).
/// </summary>
[Serializable]
public class CacheItem
{
}
