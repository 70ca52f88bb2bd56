/*
 * Lists every loaded object of a given type from largest to smallest runtime memory size, skipping
 * names that start with "d_". It builds a text report with a running total and marks names that
 * were not in the previous snapshot as new. The caller passes the previous UsageInfo by ref and
 * gets back a fresh one, whose oldList holds this run's names for comparison on the next call. On
 * the first call oldList is empty, so every name counts as new.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Linq;
using UnityEngine;

public class UsageInfo
{
    public int usageSize = 0;
    public int usageCount = 0;
    public string usageResult;

    public List<string> oldList = new List<string>();
    public List<string> newList = new List<string>();
}

public class MemoryUsageProfiler
{
    public static void Profile( Type type , ref UsageInfo result )
    {
        List<UnityEngine.Object> list = Resources.FindObjectsOfTypeAll( type ).OrderBy( go => UnityEngine.Profiler.GetRuntimeMemorySize( go ) ).ToList();
        StringBuilder sb = new StringBuilder( string.Empty );
        int totalSize = 0;
        int totalCount = 0;

        UsageInfo newUsage = new UsageInfo();

        List<string> curList = new List<string>();
        // The list is sorted ascending, so walking backwards visits the largest object first; with
        // 5 objects, index 4 is reported as "Size#1".
        for( int index = list.Count - 1; index >= 0; index-- ) {
            if( list[ index ].name.StartsWith( "d_" ) == false ) {
                curList.Add( list[ index ].name );

                // Uses name matching, so two objects with the same name count as one for the
                // new-object check.
                if( result.oldList.Contains( list[ index ].name ) == false ) {
                    newUsage.newList.Add( list[ index ].name );
                }

                totalSize += UnityEngine.Profiler.GetRuntimeMemorySize( list[ index ] );
                totalCount++;
                sb.Append( type.ToString() );
                sb.Append( " Size#" );
                sb.Append( list.Count - index );
                sb.Append( " : " );
                sb.Append( list[ index ].name );
                sb.Append( " / Instance ID : " );
                sb.Append( list[ index ].GetInstanceID() );
                sb.Append( " / Mem : " );
                sb.Append( UnityEngine.Profiler.GetRuntimeMemorySize( list[ index ] ).ToString() );
                sb.Append( "B / Total : " );
                // Integer division truncates the running total, so 1500 bytes is reported as 1 KB.
                sb.Append( totalSize / 1024 );
                sb.Append( "KB " );
                sb.Append( "\n" );
            }
        }

        List<string> removeList = new List<string>();
        for( int index = result.oldList.Count - 1; index >= 0; index-- ) {
            if( curList.Contains( result.oldList[ index ] ) == false ) {
                removeList.Add( result.oldList[ index ] );
            }
        }

        for( int index = removeList.Count - 1; index >= 0; index-- ) {
            result.oldList.Remove( removeList[ index ] );
        }

        newUsage.usageSize = totalSize;
        newUsage.usageCount = totalCount;
        newUsage.usageResult = sb.ToString();

        newUsage.oldList.AddRange( curList );

        // Replaces the caller's reference; result must not be null on entry, because its oldList
        // is read above.
        result = newUsage;
    }
}
