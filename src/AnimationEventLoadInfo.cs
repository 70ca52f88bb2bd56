using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 사전에 불러와져야하는 액터 애니매이션 이벤트 정보
/// </summary>
public class AnimationEventLoadInfo
{
	/// <summary>
	/// Fields start as null until the loader fills in the path, the clip and the event list.
	/// </summary>
	public string m_aniClipPath;
	public AnimationClip m_aniClip;
	public List<AnimationEventData20> m_eventsList;
}
