/*
 * Holds the game's speed multiplier and combines it with a base scale into timeScaleRate. The
 * instance is looked up in the scene, and a new GameObject carrying it is created if none is
 * found.
 */
using UnityEngine;

public class BaseTimeScaleManager : MonoBehaviour
{
	protected static BaseTimeScaleManager instance;
	
	public static BaseTimeScaleManager Instance 
	{
		get{
			if (instance == null){
				instance = FindObjectOfType(typeof(BaseTimeScaleManager)) as BaseTimeScaleManager;
				if (instance == null){
					GameObject obj = new GameObject();
					obj.name = "BaseTimeScaleManager";
					instance = obj.AddComponent<BaseTimeScaleManager>();
				}
			}
			return instance;
		}
	}
	
	[SerializeField]
	private float m_baseTimeScale = 1;		// 通常为 1
	protected float baseTimeScale
	{
		get {
			return m_baseTimeScale;
		}
	}
	[SerializeField]
	private float m_timeScaleValue = 1;		// 通常为2，3，4 表示游戏的加速倍数
	public float timeScaleValue 
	{
		get {
			return m_timeScaleValue;
		}
		set {
			m_timeScaleValue = value;
		}
	}

	public float timeScaleRate 
	{
		get {
			// For example, a base scale of 1 and a value of 3 give a rate of 3.
			return timeScaleValue * baseTimeScale;
		}
	}
	
	/// <summary>
	/// Only stores the value here; UpdatePlaySpeedAll in this class just logs.
	/// </summary>
	public virtual void SetPlaySpeedAll(float value) {
		timeScaleValue = value;	
	}

	public virtual void UpdatePlaySpeedAll()
	{
		Debug.Log("BaseTimeScaleManager:UpdatePlaySpeedAll");
	}
}
