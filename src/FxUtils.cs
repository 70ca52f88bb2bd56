/*
 * Reports whether a prefab carries a BaseFX or BaseBullet component, first on its root and then
 * anywhere below it. EffectEventData is a plain settings holder that is not referenced in this
 * file.
 */
using UnityEngine;

public class EffectEventData
{
	public bool self = false;
	public bool attach;
	public float duration;
	public GameObject effectGO;

	public string inputBoneName;
	public int boneNameSelection;
	public System.Collections.Generic.List<string> boneNameList = new System.Collections.Generic.List<string>();
}

public class FxUtils {
    public FxUtils() { }

    public static bool IsFxPrefab(GameObject pf)
    {
        BaseFX targetFx = pf.GetComponent<BaseFX>();
        if (targetFx != null)
        {
            return true;
        }

        // Passing true includes inactive children, so a disabled effect still marks the prefab as
        // an effect prefab.
        BaseFX[] targetFxList = pf.GetComponentsInChildren<BaseFX>(true);
        if ((targetFxList != null) && (targetFxList.Length > 0))
        {
            return true;
        }

        return false;
    }

    public static bool IsBulletPrefab(GameObject pf)
    {
        BaseBullet bull = pf.GetComponent<BaseBullet>();
        if (bull != null)
        {
            return true;
        }

        BaseBullet[] bullList = pf.GetComponentsInChildren<BaseBullet>(true);
        if ((bullList != null) && (bullList.Length > 0)) {
            return true;
        }

        return false;
    }
	
}
