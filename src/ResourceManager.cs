/*
 * Keeps one persistent ResourceManager that groups reference-counted objects by a caller-supplied
 * type key. Each type key gets its own ResourceManageData, which counts registrations by object
 * name. Regist and UnRegist must pass the same type for the counts to balance.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceManager : MonoBehaviour
{
    private Dictionary<System.Type , ResourceManageData> m_objDict = new Dictionary<System.Type, ResourceManageData>();
    private static ResourceManager instance;

    public static ResourceManager Instance
    {
        get
        {
            // Looks for an existing component in the scene first, and creates a new GameObject
            // only if none is found.
            if( instance == null )
            {
                instance = FindObjectOfType( typeof( ResourceManager ) ) as ResourceManager;
                if( instance == null )
                {
                    GameObject container = new GameObject();
                    container.name = "ResourceManager";
                    // 다른 것들과 다르게 히어라키상에서 숨김.
                    container.hideFlags = HideFlags.HideInHierarchy;
                    // Awake runs inside AddComponent while instance is still null, so it records
                    // this component; the assignment here then stores the same object.
                    instance = container.AddComponent( typeof( ResourceManager ) ) as ResourceManager;
                }
            }

            return instance;
        }
    }

    void Awake()
    {
        // A second copy, such as one placed in a scene that is loaded later, destroys its whole
        // GameObject so only the first instance survives.
        if( instance != null && instance != this )
        {
            DebugUtil.Warning( "ResourceManager:Cannot have two instances of singleton. Self destruction in 3..." );
            DestroyImmediate( this.gameObject );
            return;
        }

        instance = this;
        DontDestroyOnLoad( this );
    }

    public void Regist( System.Type type , Object obj ) {
        // A type's data holder is created on its first registration and is never removed
        // afterwards.
        if( m_objDict.ContainsKey( type ) == false ) {
            ResourceManageData kData = new ResourceManageData();
            m_objDict.Add( type , kData );
        }

        m_objDict[ type ].Add( obj );
    }

    public void UnRegist( System.Type type , Object obj ) {
        // Unregistering under a type that was never registered logs an error and changes nothing.
        if( m_objDict.ContainsKey( type ) == false ) {
            DebugUtil.Error( "UnRegist error! can' find caller = " + type );
            return;
        }

        m_objDict[ type ].Delete( obj );
    }

    public void Report() {
        foreach( KeyValuePair<System.Type , ResourceManageData> pair in m_objDict ) {
            pair.Value.Report( pair.Key.ToString() );
        }
    }
}
