/*
 * Moves a body forward by how far its current foot travels along the move direction, with the feet
 * switching as they pass each other. StepWalk keeps the two toe transforms, an index for the
 * current foot, and each toe's last position relative to the body, flattened onto the ground
 * plane. StepWalkHelper finds the left and right toe bones in Start. InitTow must run next to
 * select the left foot and record a baseline, because UpdateMove measures against that baseline on
 * every call. The call order is therefore Start, then InitTow, then UpdateMove.
 */
using System;
using UnityEngine;



[Serializable]
public class StepWalk
{
    [SerializeField]
    private int m_towIndex;
    [SerializeField]
    private int m_otherTowIndex;

    [SerializeField]
    private Transform[] m_toeTrans = new Transform[2];

    private Vector3[] m_lastPos = new Vector3 [2];
    private Vector3 m_delta = Vector3.zero;


    #region Property
    public Transform[] toeTrans
    {
        get { return m_toeTrans; }
    }

    public int towIndex
    {
        get { return m_towIndex; }
    }

    public int otherTowIndex
    {
        get { return m_otherTowIndex; }
    }

    public Vector3 delta
    {
        get { return m_delta; }
    }
    #endregion

    public void Initialize(Transform[] toeTransArray)
    {
        m_toeTrans     = toeTransArray;
        m_lastPos[0]   = Vector3.zero;
        m_lastPos[1]   = Vector3.zero;
    }

    public void InitTowIndex(int id, Transform selfTransform)
    {
        m_towIndex = id;

        // Wraps around, so with two toes 0 pairs with 1 and 1 pairs with 0.
        m_otherTowIndex = m_towIndex + 1;
        if (m_otherTowIndex >= m_toeTrans.Length)
            m_otherTowIndex = 0;

        BackupToePos(selfTransform);
    }

    public void UpdateDelta(Transform selfTransform, Vector3 dir)
    {
        //! 현재 발의 절대위치  얻어 오기
        Vector3 pos = m_toeTrans[m_towIndex].position - selfTransform.position;
        // Dropping the height means only horizontal foot movement counts.
        pos.y = 0.0f;

        Vector3 nVector = dir;
        nVector.y = 0.0f;

        // 이번 절대위치와 지난 절대위치를 구한다.
        Vector3 lastPos = m_lastPos[m_towIndex];

        // 이번 절대위치와 지난 절대위치를 현재 방향에 투영 시키고, 그 차이다.
        float projPos = pos.magnitude * Mathf.Cos(Vector3.Angle(nVector, pos) * Mathf.Deg2Rad);
        float projLastPos = lastPos.magnitude * Mathf.Cos(Vector3.Angle(nVector, lastPos) * Mathf.Deg2Rad);
        m_delta = dir.normalized * Mathf.Abs(projPos - projLastPos);

        // Both toes are re-recorded, so the next delta measures only the movement since this call.
        BackupToePos(selfTransform);
    }

    private void BackupToePos(Transform selfTransform)
    {
        Vector3 pos = Vector3.zero;

        pos = m_toeTrans[0].position - selfTransform.position;
        pos.y = 0.0f;
        m_lastPos[0] = pos;

        pos = m_toeTrans[1].position - selfTransform.position;
        pos.y = 0.0f;
        m_lastPos[1] = pos;
    }

    public void ChangeFoot()
    {
        // With two toes this just swaps the current foot and the other foot.
        m_otherTowIndex = m_towIndex;

        m_towIndex++;
        if (m_towIndex >= m_toeTrans.Length)
            m_towIndex = 0;
    }

}


public class StepWalkHelper : MonoBehaviour
{
    private static string s_leftToeBoneName = "Bip001 L Toe0";
    private static string s_rightToeBoneName = "Bip001 R Toe0";

    private Transform m_rootTransform;
    
    [SerializeField]
    private StepWalk m_stepWalk = new StepWalk();


    #region Property
    private Transform rootTransform
    {
        get { return m_rootTransform; }
    }
    #endregion

    #region MonoBehaviour
    void Start()
    {
        m_rootTransform = transform;

        Transform[] toeTransArray = new Transform[2];
        toeTransArray[0] = AnimationUtil.FindDummy(rootTransform, s_leftToeBoneName);
        toeTransArray[1] = AnimationUtil.FindDummy(rootTransform, s_rightToeBoneName);

        // Step walk 초기화.
        m_stepWalk.Initialize(toeTransArray);
       
    }

    void Update()
    {
        
    }
    #endregion

    public void InitTow()
    {
        // 첫번째는 레프트 발을 이동시킴
        m_stepWalk.InitTowIndex(0, rootTransform);
    }

    public void UpdateMove(Transform moveTransform, Vector3 moveDirection)
    {
        Transform[] toeTransArray = m_stepWalk.toeTrans;

        // 이동된 후의 발 위치를 구한다.
        // 이제 발을 교체시킬 지 시도.

        // 이번 절대위치와 지난 절대위치를 현재 방향에 투영시킨 데이터의 차이. 이것이 현재 이동을 통해 얻어 졌던, 현재 발이 갱신되야 할 로컬 위치다.

        Vector3 tow = toeTransArray[m_stepWalk.towIndex].position - rootTransform.position;
        Vector3 otherTow = toeTransArray[m_stepWalk.otherTowIndex].position - rootTransform.position;

        // A point 100 units ahead, in the same root-relative space as the toe offsets. The toe
        // nearer to it is the one further forward.
        Vector3 checkLine = rootTransform.forward * 100.0f;

        float towDistance = Vector3.Distance(checkLine, tow);
        float otherTowDistance = Vector3.Distance(checkLine, otherTow);

        // 이동 후 다른 발이 더 가까우면서 다른 발이 더 밑이면  교체시킴
        if (otherTowDistance < towDistance)
        {
            // Feet swap only when the other toe is both further forward and lower.
            if (otherTow.y < tow.y)
            {
                m_stepWalk.ChangeFoot();
            }
        }

        // 델타 값을 갱신시키고,
        m_stepWalk.UpdateDelta(rootTransform, moveDirection);

        // 몸체 움직임을 갱신시킴
        moveTransform.position += m_stepWalk.delta;
    }

    public static StepWalkHelper AutoAddStepWalkHelper(Transform rootTrans)
    {
        // Only the left toe is checked. When it is missing no component is added and null is
        // returned.
        Transform leftToeTrans = AnimationUtil.FindDummy(rootTrans, s_leftToeBoneName);
        if (leftToeTrans != null)
        {
            return rootTrans.gameObject.AddComponent<StepWalkHelper>();
        }
        return null;
    }
}
