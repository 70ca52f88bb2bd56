/*
 * Keeps a list of live BaseFX components and applies visibility and play-speed changes to all of
 * them at once. Effects join the list through AddFx or the CreateFxObject overloads. Those
 * overloads instantiate a prefab, which is either given directly or loaded by path under the
 * effect resource folder, and then register its BaseFX. Effects leave the list through RemoveFx,
 * which BaseFX calls when it is destroyed, or all together through ClearFx. The instance is looked
 * up in the scene on first access and cached. It is never created here, so it can be null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//特效管理
public class BaseFxManager : MonoBehaviour {
    private static BaseFxManager s_instance;
    [SerializeField]
    private List<BaseFX> m_fxList = new List<BaseFX>();
    public static BaseFxManager instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType<BaseFxManager>();
            }
            return s_instance;
        }
    }

	/// <summary>
	/// Duplicates are not checked, and RemoveFx's List.Remove drops only the first matching entry.
	/// </summary>
	public void AddFx(BaseFX fx) {
	    m_fxList.Add(fx);
	}
	
	public virtual void RemoveFx(BaseFX fx) {
		if (m_fxList.Contains(fx)) {
			m_fxList.Remove(fx);
		}
		Destroy(fx.gameObject);
	}
	
	public void ClearFx() {
		foreach (BaseFX fx in m_fxList) {
			if (fx != null) {
				Destroy(fx.gameObject);
			}
		}
		m_fxList.Clear();
	}
	
	protected GameObject CreateFxObject(UnityEngine.Object prefab) {
		GameObject fxObject = Instantiate(prefab) as GameObject;

		BaseFX fxComponent = fxObject == null ? null : fxObject.GetComponent<BaseFX>();
		// If the clone lacks a BaseFX, it is still returned but not registered.
		if (fxObject == null || fxComponent == null) {
			Debug.LogError("[BaseFxManager] Can't create FX:" + prefab);
		}
		else{
			
			m_fxList.Add(fxComponent);	
		}

		return fxObject;
	}
	
	public virtual GameObject CreateFxObject(string path) {
        UnityEngine.Object newObj = BaseFileSystemUtil.Load(ResourceDefine.fxResourcePath + path, typeof(GameObject));
        if (newObj == null)
        {
            DebugUtil.Error("CreateFx error! path = " + path, false);
            return null;
        }
        GameObject fxObject = CreateFxObject(newObj);
		if (fxObject == null)
		{
			Debug.LogError("[BaseFxManager] Can't find FXComponent:" + path);
		}
		return fxObject;
	}

	public virtual GameObject CreateFxObject(string path, Vector3 pos, Vector3 rot)
	{
		GameObject fxObject = CreateFxObject(path);
		if (fxObject != null)
		{
			fxObject.transform.position = pos;
			fxObject.transform.rotation = Quaternion.Euler(rot);
		}
		
		return fxObject;
	}
	
	public virtual GameObject CreateFxObject(GameObject obj) {
		
		GameObject go = (GameObject)Instantiate(obj);
		BaseFX BaseFx = go.GetComponent<BaseFX>();
		if(BaseFx)
			AddFx(BaseFx);
		else
			Debug.Log("Can't find fx");
		
		return go;
	}
	
	public void SetVisibleAll(bool value) {
		foreach (BaseFX fx in m_fxList) {
			if (fx == null) {
				Debug.LogError("Component Missing. MissingReference");
			}
			else{
				
				// Effects placed directly under the manager's transform are skipped and keep their
				// current visibility.
				if (fx.transform.parent == transform) {
					continue;
				}
				fx.Visible = value;
			}
			
		}
	}
	
	public virtual void SetPlaySpeedAll(float value) {
		foreach (BaseFX fx in m_fxList) {
			if (fx != null) {
				fx.PlaySpeed = value;
			}
		}
	}
	
	/// <summary>
	/// Each call multiplies the current speed, so calls compound: a speed of 1 scaled by 2 twice
	/// becomes 4.
	/// </summary>
	public virtual void ApplyPlaySpeedTimeScaleAll(float scale) {
		foreach (BaseFX fx in m_fxList) {
			if (fx != null) {
				fx.PlaySpeed *= scale;
			}
		}
	}
}
