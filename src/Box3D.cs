/*
 * Axis-aligned box stored as a minimum corner and a maximum corner, which Unity serializes through
 * the protected fields. It offers derived size and center, eight indexed corners, and strict
 * point-containment tests.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Box3D
{
    /// <summary>
    /// 盒子最小点
    /// </summary>
    [SerializeField]
    protected Vector3 m_inf = Vector3.zero;
    /// <summary>
    /// 盒子最大点
    /// </summary>
    [SerializeField]
    protected Vector3 m_sup = Vector3.one;

    /// <summary>
    /// The default box spans Vector3.zero to Vector3.one, giving size (1,1,1) and center
    /// (0.5,0.5,0.5).
    /// </summary>
    public Box3D()
    {
    }

    /// <summary>
    /// The corners are stored exactly as given; nothing reorders them so that inf is componentwise
    /// below sup.
    /// </summary>
    public Box3D(Vector3 inf, Vector3 sup)
    {
        m_inf = inf;
        m_sup = sup;
    }

    /// <summary>
    /// 盒子最小点
    /// </summary>
    public Vector3 inf
    {
        get
        {
            return m_inf;
        }
    }

    /// <summary>
    /// 盒子最大点
    /// </summary>
    public Vector3 sup
    {
        get
        {
            return m_sup;
        }
    }

    /// <summary>
    /// 盒子大小
    /// </summary>
    public Vector3 size
    {
        get
        {
            return new Vector3(m_sup.x - m_inf.x, m_sup.y - m_inf.y, m_sup.z - m_inf.z);
        }
    }

    /// <summary>
    /// 盒子中心点
    /// </summary>
    public Vector3 center
    {
        get
        {
            return inf + size / 2;
        }
    }
    //获取顶点
    public Vector3 this[int key]
    {
        get
        {
            // Out-of-range keys return Vector3.zero, which cannot be told apart from a real corner
            // lying at the origin.
            if (key < 0 || key > 7)
                return Vector3.zero;

            // Keys 0 to 3 lie on the sup.y face and keys 4 to 7 on the inf.y face. Even keys take
            // inf.x and odd keys take sup.x, while keys 0, 1, 4 and 5 take sup.z and the rest take
            // inf.z. With the default box, key 5 is (1,0,1).
            switch (key)
            {
                case 0:
                    return new Vector3(m_inf.x, m_sup.y, m_sup.z);
                case 1:
                    return new Vector3(m_sup.x, m_sup.y, m_sup.z);
                case 2:
                    return new Vector3(m_inf.x, m_sup.y, m_inf.z);
                case 3:
                    return new Vector3(m_sup.x, m_sup.y, m_inf.z);
                case 4:
                    return new Vector3(m_inf.x, m_inf.y, m_sup.z);
                case 5:
                    return new Vector3(m_sup.x, m_inf.y, m_sup.z);
                case 6:
                    return new Vector3(m_inf.x, m_inf.y, m_inf.z);
                case 7:
                    return new Vector3(m_sup.x, m_inf.y, m_inf.z);
            }
            return Vector3.zero;
        }
    }

    /// <summary>
    /// 点是否和盒子相交
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public bool intersect(Vector3 point)
    {
        // Strict comparisons on all three axes, so a point exactly on a face counts as outside:
        // for the default box, (0.5,0.5,0.5) is inside but (1,0.5,0.5) is not.
        if (m_inf.x < point.x && point.x < m_sup.x && 
            m_inf.y < point.y && point.y < m_sup.y && 
            m_inf.z < point.z && point.z < m_sup.z)
        {
            return true;
        }
        return false;
    }

    //不使用y相交允许
    public bool intersectExeptY(Vector3 point)
    {
        // Same strict test on x and z only, so a point at any height passes.
        if (m_inf.x < point.x && point.x < m_sup.x &&  m_inf.z < point.z && point.z < m_sup.z)
        {
            return true;
        }
        return false;
    }
}
