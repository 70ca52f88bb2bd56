/*
 * Maps AnimationEventType values to the function-name strings that Unity animation events carry,
 * and back. It also defines AnimationEventData20, a plain record of one event's time, type and
 * string parameter. That record can be built from a Unity AnimationEvent and turned back into a
 * new one, and for both conversions it resolves names through AnimationUtil, not through the
 * parser here. The parser fills its static dictionary lazily on first use. ToString then reads by
 * key, while ToType scans the values.
 */
using System.Collections.Generic;
using UnityEngine;


public class AnimationEventParser
{
    /// <summary>
    /// Shared by every call, and filled only by autoBuild. Each of the 15 strings is spelled
    /// exactly like its enum member.
    /// </summary>
    private static Dictionary<AnimationEventType, string> m_dict = new Dictionary<AnimationEventType, string>();

    private static void autoBuild()
    {
        // A non-empty dictionary means it has already been built. Without this guard the second
        // call would throw on the duplicate Add.
        if (m_dict.Count != 0)
            return;

        m_dict.Add(AnimationEventType.Attack_EVENT,             "Attack_EVENT");
        m_dict.Add(AnimationEventType.ShowObject_EVENT,         "ShowObject_EVENT");
        m_dict.Add(AnimationEventType.HideObject_EVENT,         "HideObject_EVENT");
        m_dict.Add(AnimationEventType.AttackMoveStart_EVENT,    "AttackMoveStart_EVENT");
        m_dict.Add(AnimationEventType.AttackEnd_EVENT,          "AttackEnd_EVENT");
        m_dict.Add(AnimationEventType.AttackMoveEnd_EVENT,      "AttackMoveEnd_EVENT");
        m_dict.Add(AnimationEventType.AttackBackStart_EVENT,    "AttackBackStart_EVENT");
        m_dict.Add(AnimationEventType.AttackBackEnd_EVENT,  "AttackBackEnd_EVENT");
        m_dict.Add(AnimationEventType.Skill_EVENT,          "Skill_EVENT");
        m_dict.Add(AnimationEventType.SkillEnd_EVENT,       "SkillEnd_EVENT");
        m_dict.Add(AnimationEventType.DieEnd_EVENT,         "DieEnd_EVENT");
        m_dict.Add(AnimationEventType.Fighting_EVENT,       "Fighting_EVENT");
        m_dict.Add(AnimationEventType.Spell_EVENT,          "Spell_EVENT");
        m_dict.Add(AnimationEventType.Sound_EVENT,          "Sound_EVENT");
        m_dict.Add(AnimationEventType.Effect_EVENT,         "Effect_EVENT");
    }

    /// <summary>
    /// AnimationEventType을 AnimationEvent의 FunctionName으로 바꾸어주는 함수
    /// </summary>
    public static string ToString(AnimationEventType eventType)
    {
        autoBuild();

        // Any type not added above, such as NONE, ends up here: the error is logged and null is
        // returned, so callers must handle a null function name.
        if (!m_dict.ContainsKey(eventType))
        {
            DebugUtil.Error("AnimationEventTypeToString Error! : " + eventType.ToString(), false);
            return null;
        }

        return m_dict[eventType];
    }

    public static AnimationEventType ToType(string text)
    {
        autoBuild();

        // The match is a linear, exact and case-sensitive comparison over the mapped strings. Null
        // or unmatched text, including an empty string, falls through to NONE.
        var it = m_dict.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value == text)
                return it.Current.Key;
        }

        return AnimationEventType.NONE;
    }
}


/// <summary>
/// 유니티 에니매이션 이벤트를 대체하는 클래스
/// </summary>
public class AnimationEventData20
{
	// 시간
	public float time;
	// 이벤트 타입
	public AnimationEventType eventType;
	// 예전에는 이 값을 써서 관리했었으나 이제 쓰진 않음, 하지만 남겨둔 이유는 제작자가 이값을 채워 준다면
	// 이벤트가 불리는 것이 아닌 이벤트 종류 + 이 값이 하나의 타입으로 만들어져 STRING_CONTROLLER에서
	// 돌아갔는데 이것 때문에 뭐가 실행되는건지 바로바로 보이질 않아 따로 enum으로 분리시킴
	// 여차할 경우를 생각하여 에디터상에서 제거하진 않았음.
	public string eventStringParam;

    public AnimationEventData20()
    {

    }

    /// <summary>
    /// Copies the Unity event's time and string parameter as they are. Only the function name is
    /// turned into a type, and an unrecognized name yields whatever AnimationUtil returns for it.
    /// </summary>
    public AnimationEventData20(AnimationEvent ev)
    {
        time = ev.time;
        eventType = AnimationUtil.GetAnimEventType(ev.functionName);
        eventStringParam = ev.stringParameter;
    }

    /// <summary>
    /// Builds a new value on every read, carrying the type and parameter but not the time.
    /// </summary>
    public ComplexEventData complexData
    {
        get
        {
            ComplexEventData tempData;
            tempData.eventType = eventType;
            tempData.eventStringParam = eventStringParam;
            return tempData;
        }
    }

    /// <summary>
    /// Each read creates a new AnimationEvent, so changing the returned event does not alter this
    /// record.
    /// </summary>
    public AnimationEvent animationEvent
    {
        get
        {
            AnimationEvent newEvent = new AnimationEvent();
            newEvent.time = time;
            newEvent.functionName = AnimationUtil.GetAnimEventFunctionName(eventType);
            newEvent.stringParameter = eventStringParam;
            return newEvent;
        }
    }
}
