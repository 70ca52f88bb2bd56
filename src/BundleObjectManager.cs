/*
 * Keeps a registry, lasting across scene loads, that maps a Unity object's instance ID to the
 * type, bundle path and object path recorded for it. The single BundleObjectManager is reached
 * through Instance, which finds or creates it, and Awake destroys any second copy. Callers Regist
 * an object, query it with Exist or GetData, and UnRegist it; the dictionary is the only state
 * they share.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BundleObjectData
{
    /// <summary>
    /// Stays -1 until Regist sets it from GetInstanceID.
    /// </summary>
    public int instanceID = -1;
    public Type repoType;
    public string bundlePath;
    public string objectPath;
}


public class BundleObjectManager : MonoBehaviour
{
    static BundleObjectManager instance;
    private Dictionary<int, BundleObjectData> m_objDict = new Dictionary<int, BundleObjectData>();

    #region Singleton
    public static BundleObjectManager Instance
    {
        get
        {
            // Lazy lookup: an existing component is reused, otherwise a hidden GameObject is
            // created. AddComponent runs Awake while instance is still null, so Awake also assigns
            // it.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(BundleObjectManager)) as BundleObjectManager;
                if (instance == null)
                {
                    GameObject obj = new GameObject();
                    obj.name = "BundleObjectManager";
                    obj.hideFlags = HideFlags.HideInHierarchy;
                    instance = obj.AddComponent<BundleObjectManager>();
                }
            }
            return instance;
        }
    }

    #endregion
    void Awake()
    {
        // A second copy destroys its whole GameObject at once, so Instance keeps returning the
        // first one.
        if (instance != null && instance != this)
        {
            DebugUtil.Warning("BundleObjectManager:Cannot have two instances of singleton. Self destruction in 3...", false);
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        // Keeps the manager and its registrations across scene loads.
        DontDestroyOnLoad(this);
    }

    public void Regist(UnityEngine.Object obj, Type repoType,string bundlePath, string objectPath)
    {
        int insID = obj.GetInstanceID();
        // Registering the same object again is ignored, and the first data recorded stays.
        if (!m_objDict.ContainsKey(insID))
        {
            BundleObjectData data = new BundleObjectData();
            data.instanceID = insID;
            data.repoType = repoType;
            data.bundlePath = bundlePath;
            data.objectPath = objectPath;
            m_objDict.Add(insID, data);
        }
       
    }

    public void UnRegist(UnityEngine.Object obj)
    {
        int insID = obj.GetInstanceID();
        // An unknown object is logged as an error and left alone.
        if (!m_objDict.ContainsKey(insID))
        {
            DebugUtil.Error("UnRegist error! can' find insID = " + insID, false);
            return;
        }
        m_objDict.Remove(insID);
    }

    public bool Exist(UnityEngine.Object obj)
    {
        int insID = obj.GetInstanceID();
        return m_objDict.ContainsKey(insID);
    }

    public BundleObjectData GetData(UnityEngine.Object obj)
    {
        int insID = obj.GetInstanceID();
        // Returns null with a logged error for an unregistered object; Exist tests for one without
        // logging.
        if (!m_objDict.ContainsKey(insID))
        {
            DebugUtil.Error("GetData error! can' find insID = " + insID, false);
            return null;
        }
        return m_objDict[insID];
    }
}
