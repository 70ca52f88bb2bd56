/*
 * Drives a projectile effect from launch to cleanup. InitShot must run before the target-based
 * Shot, because Shot reads m_target. Shot stores the attack and remove callbacks, records the
 * destination and its distance, faces the target, and starts a linear iTween move. That move lasts
 * distance divided by the time-scaled speed. When the move completes, OnEndFly hides the model and
 * plays the explosion, and OnHit then runs either at once or after m_delayHitTime. OnHit plays the
 * on-hit sounds, calls the attack callback and then the remove callback, and arms a timer.
 * UpdateFx advances that timer, and once s_removeInterval seconds have passed Remove resets the
 * visuals and returns the bullet to BaseFxManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//! 총알
//! Note : 총알같이 날라가는 이펙트들
public class BaseBullet : BaseFX
{
    #region Field
    [SerializeField]
    private IActor m_owner = null;
    [SerializeField]
    private float m_speed = 20.0f;	///< 총알 날라가는 속도
    [SerializeField]
    private Transform m_bulletTrans = null;
    [SerializeField]
    private Transform m_bulletModel = null;
    [SerializeField]
    private GameObject m_explosion = null;
    [SerializeField]
    private int m_skillID;
    [SerializeField]
    private bool m_lastStrike;
    [SerializeField]
    protected float m_delayHitTime = 0.0f;

    [SerializeField]
    protected float m_lastDistance = 10000.0f;
    [SerializeField]
    protected float m_curDistance = 10000.0f;
    protected Vector3 m_movingDelta = Vector3.zero;

    protected Transform m_targetTransform = null;	///< 타겟
    protected bool m_fired = false;		///< 발사되었나
    protected Vector3 m_destPos = Vector3.zero;
    protected IActor m_target = null;
    #endregion

    //! 총알이 폭발후 시간이 얼마나 지나야 없어지는지
    private static float s_removeInterval = 3.0f;

    /// <summary>
    /// OnHit sets this and Remove clears it. Both timestamps start at Time.time, and m_curTime then
    /// grows by deltaTime only on frames whose time scale is non-zero, so the wait pauses while the
    /// game is paused.
    /// </summary>
    protected bool m_needRemove = false;
    protected float m_removeStartTime = 0.0f;
    protected float m_curTime = 0.0f;

    #region Property
    public IActor owner
    {
        get { return m_owner; }
        set { m_owner = value; }
    }

    public Transform bulletTrans
    {
        get
        {
            // Falls back to this object's own transform the first time it is read while unset.
            if (m_bulletTrans == null)
                m_bulletTrans = transform;

            return m_bulletTrans;
        }

        set { m_bulletTrans = value; }
    }

    public Transform bulletModel
    {
        get
        {
            return m_bulletModel;
        }
        set { m_bulletModel = value; }
    }

    public GameObject explosion
    {
        get { return m_explosion; }
        set { m_explosion = value; }
    }

    public float speed
    {
        get
        {
            // The base speed scaled by the play rate: for example, 20 at a PlaySpeed of 0.5 gives
            // 10 units per second.
            return m_speed * PlaySpeed;
        }
    }

    public int SkillID
    {
        get { return m_skillID; }
        protected set { m_skillID = value; }
    }

    public bool LastStrike
    {
        get { return m_lastStrike; }
        protected set { m_lastStrike = value; }
    }

    public bool FirstStrike
    {
        get;
        protected set;
    }

    /// <summary>
    /// Pushes the value to every child particle system before storing it on the base, so the
    /// particles stay in step with the time scale; an always-normal-speed bullet's particles keep
    /// the speed the bullet keeps.
    /// </summary>
    public override float PlaySpeed
    {
        set
        {
            ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particles.Length; ++i)
            {
                // PlaySpeed is read here before base.PlaySpeed is assigned, so it holds the
                // previous speed, not the incoming one.
                particles[i].playbackSpeed = IsAlwaysNormalSpeed ? PlaySpeed : value;
            }

            base.PlaySpeed = value;
        }
    }
    #endregion

    #region MonoBehaviour
    #endregion

    #region UnityMethod
    protected override void Connect()
    {
        base.Connect();

        // Matches the bullet and its particles to the global time scale as soon as it is
        // connected.
        PlaySpeed = BaseTimeScaleManager.Instance.timeScaleValue;
    }

    /// <summary>
    /// MonoBehaviour <code>void Update()</code>를 대체 할수 있는 함수
    /// </summary>
    protected override void UpdateFx()
    {
        base.UpdateFx();

        UpdateRemove();
    }
    #endregion

    /// <summary>
    /// Must come before Shot(spawnTrans, ...), which dereferences m_target.
    /// </summary>
    public virtual void InitShot(IActor owner, IActor target, int skillID, bool firstStrike, bool lastStrke)
    {
        m_owner = owner;
        m_target = target;
        SkillID = skillID;
        FirstStrike = firstStrike;
        LastStrike = lastStrke;
    }

    //! 발사
    public virtual void Shot(Transform spawnTrans, OnBulletAttackDelegate attackCB, OnBulletRemoveDelegate removeCB)
    {
        attackFunc = attackCB;
        removeFunc = removeCB;

        // The bullet faces the target's hit transform, but its flight ends at the origin of the
        // target's model transform.
        InitDestinationPosition(m_target.hitTransform, m_target.fbxGameObject.transform, spawnTrans);
        transform.LookAt(m_target.hitTransform);

        MakeTween();

        m_fired = true;
    }

    //! 발사
    public virtual void Shot(Transform targetTransform, Transform spawnTrans, OnBulletAttackDelegate attackCB, OnBulletRemoveDelegate removeCB)
    {
        attackFunc = attackCB;
        removeFunc = removeCB;

        // This overload uses one transform both to aim at and as the destination, and never reads
        // m_target.
        InitDestinationPosition(targetTransform, targetTransform, spawnTrans);

        transform.LookAt(targetTransform);

        MakeTween();

        m_fired = true;
    }

    public OnBulletAttackDelegate attackFunc { get; protected set; }
    public OnBulletRemoveDelegate removeFunc { get; protected set; }
    #region Calculation
    //! 목표 위치를 계산
    protected virtual void InitDestinationPosition(Transform targetTransform, Transform destTransform, Transform spawnTrans)
    {
        m_targetTransform = targetTransform;

        // 목적지의 위치는 실제 트랜스폼의 위치로 할것(히트 트랜스폼의 위치로 하지 말것)
        m_destPos = destTransform.TransformPoint(Vector3.zero);

        // The distance is measured from the bullet's current position at the time of the call.
        m_lastDistance = Vector3.Distance(transform.position, m_destPos);
    }
    #endregion

    #region Tween
    protected virtual void MakeTween()
    {
        // 거리 / 속도 (m/s)
        float duration = m_lastDistance / speed;

        // iTween calls OnEndFly by its string name, so renaming that method silently stops the hit
        // sequence.
        iTween.MoveTo(gameObject,
            iTween.Hash("position", m_destPos,
                "time", duration,
                "easeType", iTween.EaseType.linear,
                "onComplete", "OnEndFly"));
    }

    protected void OnEndFly()
    {
        bulletModel.gameObject.SetActive(false);

        MakeExplosion();

        if (m_delayHitTime > 0.0f)
        {
            // With m_delayHitTime at 0.4, the explosion shows at once and the hit lands 0.4
            // seconds later.
            StartCoroutine(StartHit());
        }
        else
        {
            OnHit();
        }
    }

    IEnumerator StartHit()
    {
        // WaitForSeconds runs on Unity's scaled time.
        yield return new WaitForSeconds(m_delayHitTime);

        OnHit();
    }

    protected virtual void OnHitSoundPlay()
    {
        for (int i = 0; i < SoundPathDataList.Count; i++)
        {
            SoundFxData soundData = SoundPathDataList[i];
            // Only sounds marked to start on hit are played here.
            if (soundData.m_playStartType == SoundFxData.eSoundFxPlayStartType.OnHit)
            {
                OnSoundFxPlay(soundData);
            }
        }
    }
    #endregion

    protected virtual void OnHit()
    {
        OnHitSoundPlay();

        // Cleared before the callbacks run, so they see the bullet as no longer in flight.
        m_fired = false;

        if (attackFunc != null)
        {
            attackFunc(this, m_target);
        }

        // The remove callback runs right after the attack callback. The bullet itself stays alive
        // until UpdateRemove calls Remove.
        if (removeFunc != null)
        {
            removeFunc(this);
        }

        m_removeStartTime = Time.time;
        m_curTime = Time.time;

        m_needRemove = true;
    }

    protected void MakeExplosion()
    {
        explosion.SetActive(true);

        //! 폭발체 파티클 재생
        ParticleSystem[] particles = explosion.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem particle in particles)
        {
            particle.Play();
        }
    }

    protected virtual void Remove()
    {
        explosion.SetActive(false);
        bulletModel.gameObject.SetActive(true);

        // When no manager exists the bullet is not returned anywhere, but the flag below is still
        // reset.
        if (BaseFxManager.instance)
            BaseFxManager.instance.RemoveFx(this);

        m_needRemove = false;
    }

    protected void UpdateRemove()
    {
        //! 한번 맞고 사라진 총알인가?
        if (BaseTimeScaleManager.Instance.timeScaleValue == 0.0f)
        {
            return;
        }

        if (m_needRemove == false)
        {
            return;
        }

        m_curTime += Time.deltaTime;

        // With the 3-second interval, removal happens on the first unpaused frame after 3
        // accumulated seconds.
        if (m_curTime - m_removeStartTime < s_removeInterval)
        {
            return;
        }

        Remove();
    }
}
