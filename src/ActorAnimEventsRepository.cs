using System.Collections.Generic;


/// <summary>
/// Anim event info 관리를 위한 class
/// </summary>
public class ActorAnimEventsRepository<T> : IAnimEventsRepository where T : AnimationEventLoadInfo
{
	/// <summary>
	/// 공격 애니매이션 이벤트
	/// </summary>
	protected List<T>  m_attackEventLoadInfo    = new List<T>();
	/// <summary>
	/// 죽을 때 애니매이션 이벤트
	/// </summary>
	protected List<T> m_deathEventLoadInfo      = new List<T>();
	/// <summary>
	/// 맞을 때 애니매이션 이벤트
	/// </summary>
	protected List<T> m_hitEventLoadInfo        = new List<T>();
	/// <summary>
	/// 행동 정지 중 애니매이션 이벤트 
	/// </summary>
	protected List<T> m_idleEventLoadInfo       = new List<T>();
	/// <summary>
	/// 넉백 될 때 애니매이션 이벤트
	/// </summary>
	protected List<T> m_knockbackEventLoadInfo  = new List<T>();
	/// <summary>
	/// 이동 중 애니매이션 이벤트 
	/// </summary>
	protected List<T> m_moveEventLoadInfo       = new List<T>();
	/// <summary>
	/// 끌려갈 때 애니매이션 이벤트
	/// </summary>
	protected List<T> m_pulledEventLoadInfo     = new List<T>();
	/// <summary>
	/// 원래 자리로 되돌아 갈 때 사용하는 애니매이션 이벤트 
	/// </summary>
	protected List<T> m_returnEventLoadInfo     = new List<T>();
	/// <summary>
	/// 스킬 사용 애니매이션 이벤트 
	/// </summary>
	protected List<T> m_skillEventLoadInfo      = new List<T>();
	/// <summary>
	/// 스턴 상태 일 때 애니매이션 이벤트
	/// </summary>
	protected List<T> m_stunEventLoadInfo       = new List<T>();
	/// <summary>
	/// 전투중 행동에서 사용 할 애니메이션 이벤트
	/// </summary>
	protected List<T> m_fightingEventLoadInfo   = new List<T>();
	/// <summary>
	/// 주문 시전중 애니매이션 이벤트 
	/// </summary>
	protected List<T> m_spellEventLoadInfo      = new List<T>();


	#region Property
	/// <summary>
	/// Each setter replaces the whole list. Anyone holding the old list keeps the old contents.
	/// </summary>
	public List<T> attackEventLoadInfo
	{
		get { return m_attackEventLoadInfo; }
		set { m_attackEventLoadInfo = value; }
	}

	public List<T> deathEventLoadInfo
	{
		get { return m_deathEventLoadInfo; }
		set { m_deathEventLoadInfo = value; }
	}

	public List<T> hitEventLoadInfo
	{
		get { return m_hitEventLoadInfo; }
		set { m_hitEventLoadInfo = value;}
	}

	public List<T> idleEventLoadInfo
	{
		get { return m_idleEventLoadInfo; }
		set { m_idleEventLoadInfo = value;}
	}

	public List<T> knockbackEventLoadInfo
	{
		get { return m_knockbackEventLoadInfo; }
		set { m_knockbackEventLoadInfo = value;}
	}

	public List<T> moveEventLoadInfo
	{
		get { return m_moveEventLoadInfo; }
		set { m_moveEventLoadInfo = value;}
	}

	public List<T> pulledEventLoadInfo
	{
		get { return m_pulledEventLoadInfo; }
		set { m_pulledEventLoadInfo = value;}
	}

	public List<T> returnEventLoadInfo
	{
		get { return m_returnEventLoadInfo; }
		set { m_returnEventLoadInfo = value;}
	}

	public List<T> skillEventLoadInfo
	{
		get { return m_skillEventLoadInfo; }
		set { m_skillEventLoadInfo = value;}
	}

	public List<T> stunEventLoadInfo
	{
		get { return m_stunEventLoadInfo; }
		set { m_stunEventLoadInfo = value;}
	}

	public List<T> fightingEventLoadInfo
	{
		get { return m_fightingEventLoadInfo; }
		set { m_fightingEventLoadInfo = value;}
	}

	public List<T> spellEventLoadInfo
	{
		get { return m_spellEventLoadInfo; }
		set { m_spellEventLoadInfo = value; }
	}

	#endregion

	/// <summary>
	/// The result is a new list of aniMax items: the input's own items first, then new ones from
	/// GenerateT, and is empty when aniMax is zero or less. The cast throws if the generator
	/// returns something that is not a T.
	/// </summary>
	public List<T> FixEventData(List<T> eventInfoList, int aniMax, GenerateT_DELEGETE GenerateT)
	{
		List<T> list = new List<T>();
		for (int i = 0; i < aniMax; i++)
			list.Add(i < eventInfoList.Count ? eventInfoList[i] : (T)GenerateT());
		return list;
	}


	/// <summary>
	/// Assigns new lists instead of emptying the current ones, so lists handed out earlier keep
	/// their items.
	/// </summary>
	public void Clear()
	{
		attackEventLoadInfo     = new List<T>();
		deathEventLoadInfo      = new List<T>();
		hitEventLoadInfo        = new List<T>();
		idleEventLoadInfo	    = new List<T>();
		knockbackEventLoadInfo	= new List<T>();
		moveEventLoadInfo	    = new List<T>();
		pulledEventLoadInfo	    = new List<T>();
		returnEventLoadInfo	    = new List<T>();
		skillEventLoadInfo	    = new List<T>();
		stunEventLoadInfo	    = new List<T>();
		fightingEventLoadInfo   = new List<T>();
		spellEventLoadInfo      = new List<T>();
	}
}
