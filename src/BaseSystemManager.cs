using UnityEngine;

/// <summary>
/// The game's root manager, placed in the first scene. The base has no bundle system: a game that
/// loads downloaded bundles overrides GetBundleSystem.
/// </summary>
public class BaseSystemManager : MonoBehaviour
{
    private static BaseSystemManager s_baseInstance;

    public static BaseSystemManager BaseInstance
    {
        get { return s_baseInstance; }
    }

    protected virtual void Awake()
    {
        s_baseInstance = this;
    }

    public virtual IBundleSystem GetBundleSystem()
    {
        return null;
    }
}
