/*
 * Pairs the object stored for a name with the number of registrations still outstanding.
 */
using UnityEngine;

public class ResourceDictData {
    public UnityEngine.Object m_object = null;
    public int m_refCount = 0;
}
