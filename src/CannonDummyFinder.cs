/*
 * Recursively gathers every transform in a hierarchy whose name contains one of four marker
 * substrings. The root is checked first, then each child's subtree in child order, which produces
 * a depth-first pre-order list.
 */
using System.Collections.Generic;
using UnityEngine;


public class CannonDummyFinder
{
    private static string[] s_dummyNames = new string[]
    {
        "fxdum_cannon",         // 캐논 더미
        "fxdum_upcannon",       // 위로 날라야 하는 캐논 직업 더미
        "fxdum_rifle",          // 라이플 더미
        "fxdum_machinegun",     // 머신거 더미
    };

    private static bool IsDummy(string gameObjectName)
    {

        for (int i = 0; i < s_dummyNames.Length; ++i)
        {
            // A substring, case-sensitive test, so a node named "fxdum_cannon_01" matches the
            // first entry.
            if (gameObjectName.Contains(s_dummyNames[i]))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Cannon dummy 들을 모두 찾아서 리턴한다.
    /// </summary>
    public static List<Transform> FindCannonDummy(Transform parentTrans)
    {
        // Returns an empty list when nothing matches, never null.
        var retList = new List<Transform>();
        
        if (IsDummy(parentTrans.name))
            retList.Add(parentTrans);

        for (int i = 0; i < parentTrans.childCount; ++i)
        {
            Transform childTrans = parentTrans.GetChild(i);
            List<Transform> tempList = FindCannonDummy(childTrans);
            if (tempList.Count > 0)
            {
                retList.AddRange(tempList);
            }
        }

        return retList;
    }
}
