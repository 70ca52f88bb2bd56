/*
 * Gives effect components one shared lifecycle. Unity's Awake, Start, OnDestroy, Update, OnEnable
 * and OnDisable messages each forward to a virtual hook that subclasses override. On Start, the
 * base Connect records the start time and plays each sound entry marked to start immediately,
 * through BaseSoundManager. On destroy, Disconnect hands the effect to BaseFxManager to be
 * unlisted and destroyed. Visibility drives the GameObject's active state, and play speed stays
 * fixed while the always-normal-speed flag is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 基础特效组件
// 而自定义的FX组件， 基本应该从这里派生， 从而实现统一的管理流程
public class BaseFX : MonoBehaviour
{
	[SerializeField]
	private bool m_isAlwaysNormalSpeed;
	public virtual float PlaySpeed {
		get{
			return m_playSpeed;
		}
		// While the flag is set, assignments are dropped without notice, so the manager's
		// SetPlaySpeedAll and ApplyPlaySpeedTimeScaleAll leave this effect at its current speed.
		set{
			if (!IsAlwaysNormalSpeed){
				m_playSpeed = value;
			}
		}
	}
	[SerializeField]
	private float m_playSpeed = 1f;
	
	public bool IsAlwaysNormalSpeed {
		get {
			return m_isAlwaysNormalSpeed;
		}
		set {
			m_isAlwaysNormalSpeed = value;
		}
	}
	// cache for self
	[SerializeField]
	private CacheItem m_cacheItem;
	public CacheItem cacheItem {
		get {
			return m_cacheItem;
		}
		set {
			m_cacheItem = value;
		}
	}

	protected float m_sndPlayStartTime;
	[SerializeField]
	private List<SoundFxData> m_soundPathDataList = new List<SoundFxData>();    // 特效所挂的声效路径数据列表
	
	#region State
	protected bool m_visible = true;
	
	public virtual bool Visible //manage visible of this GameObject or ParticleEmitter ...
	{
		set {
			bool oldData = m_visible;
			m_visible = value;
			// Comparing with the old value stops OnVisibleChanged from running again when the same
			// value is assigned twice.
			if (oldData != m_visible) {
				OnVisibleChanged(); 
			}
		}
		get {
			return m_visible;
		}
	}
	#endregion
	
	#region MonoBehavior Methods
	void Awake () {Init();}
	void Start () {Connect();}
	void OnDestroy () {Disconnect();}
	void Update () {UpdateFx();}
	void OnEnable () {OnFxEnable();}
	void OnDisable () {OnFxDisable();}
	
    #endregion
    public EffectEventStringParamEx Param;
    public List<SoundFxData> SoundPathDataList
    {
        get { return m_soundPathDataList; }
        set { m_soundPathDataList = value; }
    }
	#region Templete Methods
	
	protected virtual void Init () {}

	/// <summary>
	/// A subclass that overrides Connect must call the base method, or its start sounds never play
	/// and the start time is never recorded.
	/// </summary>
	protected virtual void Connect () {
		// 播放声效初始化
		InitSoundFx();
	}
	
	/// <summary>
	/// RemoveFx also calls Destroy on this GameObject, even if the effect was never in the
	/// manager's list.
	/// </summary>
	protected virtual void Disconnect () {
		if (BaseFxManager.instance != null){
			BaseFxManager.instance.RemoveFx(this);
		}
	}
	protected virtual void UpdateFx () {}
	protected virtual void OnFxEnable () {}
	protected virtual void OnFxDisable () {}
	
	#endregion
	
	#region Sound Fx Methods
	// 播放声效初始化
	private void InitSoundFx() {
		m_sndPlayStartTime = Time.time;
		RegistForCache();
		for(int i = 0; i < SoundPathDataList.Count; i ++)
		{
			SoundFxData soundFxData = SoundPathDataList[i];
			// 如果是开始就播放， 那么直接播放
			if(soundFxData.m_playStartType == SoundFxData.eSoundFxPlayStartType.Start)
			{
				OnSoundFxPlay(soundFxData);
			}
			
		}
	}
    // 是否已经注册到对象池管理器
    private void RegistForCache() {
    }

    // 播放声效回调
    protected virtual void OnSoundFxPlay(SoundFxData data)
    {
        string path = data.m_soundPath;
        // The resource-folder prefix is removed first and the extension second, which gives the
        // path form that PlaySound receives.
        path = path.Replace(ResourceDefine.resourcePath, string.Empty);     // 去掉资源路径
        path = BaseFileSystemUtil.RemoveExtension(path);
        BaseSoundManager.instance.PlaySound(SOUND_FX_TYPE.FX, gameObject, path, 0f);
    }
	#endregion
	
	#region Inteface Methods
	
	/// <summary>
	/// Deactivating the GameObject also stops Update, so UpdateFx stops running, and Unity sends
	/// OnDisable, which reaches OnFxDisable.
	/// </summary>
	protected virtual void OnVisibleChanged() {
		// it's a common function for MonoBehavior
		// gameObject can be a ParticleEmitter or light...
		gameObject.SetActive(Visible);
	}

	#endregion
}
