/*
 * Reference-counts objects by name with the "(Clone)" suffix removed, so a clone and its source
 * share one entry. The first Add stores that object; later Adds only raise the count. When Delete
 * drops the count below one, the entry is removed and the stored object is unloaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceManageData {
    Dictionary<string, ResourceDictData> m_dicResourceCount = new Dictionary<string, ResourceDictData>();
    public ResourceManageData() { }

    public void Add( Object obj ) {
        string szKey = obj.name.Replace("(Clone)", string.Empty);

        if( m_dicResourceCount.ContainsKey( szKey ) ) {
            m_dicResourceCount[ szKey ].m_refCount += 1;
        }
        else {
            // Only the first registered object is kept; later Adds under the same key never
            // replace it.
            ResourceDictData data = new ResourceDictData();
            data.m_object = obj;
            data.m_refCount = 1;

            m_dicResourceCount[ szKey ] = data;
        }
    }

    public void Delete( Object obj )
    {
        string szKey = obj.name.Replace("(Clone)", string.Empty);

        if( m_dicResourceCount.ContainsKey( szKey ) == false ) {
            // An unknown name is reported as an error and the counts are left as they are.
            DebugUtil.Error( "Delete error! can' find key = " + szKey );
            return;
        }

        m_dicResourceCount[ szKey ].m_refCount -= 1;
        if( m_dicResourceCount[ szKey ].m_refCount < 1 ) {
            // The object that gets unloaded is the one stored on the first Add, not necessarily
            // the obj passed in.
            Object stored = m_dicResourceCount[ szKey ].m_object;
            m_dicResourceCount.Remove( szKey );
            NoRefCount( stored );
        }
    }

    void NoRefCount( Object obj )
    {
        // Unloads through Resources, and also through the bundle system when one exists and
        // reports that bundles are in use.
        Resources.UnloadAsset( obj );
        IBundleSystem bundleSystem = BaseSystemManager.BaseInstance.GetBundleSystem();
        if (bundleSystem != null && bundleSystem.useBundle == true ) {
            bundleSystem.UnloadObject( obj );
        }
    }

    public void Report( string objString )
    {
        Dictionary<string , ResourceDictData>.Enumerator iter = m_dicResourceCount.GetEnumerator();
        while( iter.MoveNext() == true ) {
            Debug.LogWarning( "Report : " + objString + " : " + iter.Current.Key + " : " + iter.Current.Value.m_refCount );
        }
    }
}
