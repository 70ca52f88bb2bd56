using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ComplexEvent를 그대로 한 애니매이션 이벤트에 순차적으로 저장해 두었다가
/// 한번에 화면에 그린 뒤 에니매이션에 적용할 때 사용
/// </summary>
public class AnimationEventDataAni
{
    /// <summary>
    /// Events are kept in the order they were added.
    /// </summary>
    public List<AnimationEventData20> eventDataList = new List<AnimationEventData20>();
}
/// <summary>
/// 모델 별로 갖고 있는 데이터의 모음 클래스
/// </summary>
public class AnimationEventDataModel
{
    /// <summary>
    /// Keys are compared by exact, case-sensitive string match.
    /// </summary>
    public Dictionary<string, AnimationEventDataAni> animDict = new Dictionary<string,AnimationEventDataAni>();
}
