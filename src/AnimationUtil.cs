/*
 * Static helpers that build animation clip file names, search a Unity transform hierarchy
 * depth-first, and prepare lists of animation events. Clip names come from AnimationDefine,
 * wrapped in one of two separator and extension pairs: one for FBX imports and one for .anim
 * clips. Event lists can be sorted by time and converted between LinkedList and List. The first
 * and last Attack or Skill events can also be flagged inside the JSON string parameter that each
 * event carries. GetAnimEventType and GetAnimEventFunctionName translate between event types and
 * function name strings, and the two switches are exact mirror images of each other.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class AnimationUtil
{
    // animation name format
    public class FbxAnimationPathUtil
    {
        /// <summary>
        /// Public and static, so assigning a new value changes the prefix for every later
        /// FbxAnimationPathUtil call; AnimPathUtil keeps its own separate pair of fields.
        /// </summary>
        public static string m_aniClipSeperator = "@";
        public static string m_aniClipExtension = ".FBX";

        public static string attackAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.attackAniFilePath(index) + m_aniClipExtension;
        }
        public static string returnAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.returnAniFilePath(index) + m_aniClipExtension;
        }
        public static string moveAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.moveAniFilePath(index) + m_aniClipExtension;
        }
        public static string hitAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.hitAniFilePath(index) + m_aniClipExtension;
        }
        public static string dieAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.dieAniFilePath(index) + m_aniClipExtension;
        }
        public static string idleAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.idleAniFilePath(index) + m_aniClipExtension;
        }
        public static string skillAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.skillAniFilePath(index) + m_aniClipExtension;
        }
        public static string waveAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.waveAniFilePath(index) + m_aniClipExtension;
        }
        public static string knockbackAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.knockbackAniFilePath(index) + m_aniClipExtension;
        }
        public static string pulledAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.pulledAniFilePath(index) + m_aniClipExtension;
        }
        public static string stunAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.stunAniFilePath(index) + m_aniClipExtension;
        }
        public static string fightingAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.fightingAniFilePath(index) + m_aniClipExtension;
        }
        public static string spellAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.spellAniFilePath(index) + m_aniClipExtension;
        }
    }

    // animation name format
    public class AnimPathUtil
    {
        /// <summary>
        /// Same scheme as FbxAnimationPathUtil but with "_" and ".anim", so a name N becomes
        /// "_N.anim". The two classes differ only in these two fields and list the same thirteen
        /// animation kinds.
        /// </summary>
        public static string m_aniClipSeperator = "_";
        public static string m_aniClipExtension = ".anim";

        public static string attackAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.attackAniFilePath(index) + m_aniClipExtension;
        }
        public static string returnAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.returnAniFilePath(index) + m_aniClipExtension;
        }
        public static string moveAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.moveAniFilePath(index) + m_aniClipExtension;
        }
        public static string hitAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.hitAniFilePath(index) + m_aniClipExtension;
        }
        public static string dieAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.dieAniFilePath(index) + m_aniClipExtension;
        }
        public static string idleAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.idleAniFilePath(index) + m_aniClipExtension;
        }
        public static string skillAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.skillAniFilePath(index) + m_aniClipExtension;
        }
        public static string waveAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.waveAniFilePath(index) + m_aniClipExtension;
        }
        public static string knockbackAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.knockbackAniFilePath(index) + m_aniClipExtension;
        }
        public static string pulledAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.pulledAniFilePath(index) + m_aniClipExtension;
        }
        public static string stunAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.stunAniFilePath(index) + m_aniClipExtension;
        }

        public static string fightingAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.fightingAniFilePath(index) + m_aniClipExtension;
        }
        public static string spellAniFilePath(int index)
        {
            return m_aniClipSeperator + AnimationDefine.spellAniFilePath(index) + m_aniClipExtension;
        }
    }

    /// <summary>
    /// 深度优先查找dummy对象
    /// </summary>
    /// <param name="parentTrans"></param>
    /// <param name="dummyName"></param>
    /// <returns></returns>
    public static UnityEngine.Transform FindDummy(UnityEngine.Transform parentTrans, string dummyName)
    {
        // Pre-order depth-first search: each node is tested before its children, so a match higher
        // up wins over a deeper one, and among siblings the lower child index wins. CompareTo is a
        // culture-sensitive comparison, unlike the == used in FindMainSkinnedMeshRenderer.
        if (parentTrans.name.CompareTo(dummyName) == 0)
        {
            return parentTrans;
        }

        for (int i = 0; i < parentTrans.childCount; i++)
        {
            UnityEngine.Transform trans = parentTrans.GetChild(i);
            // The recursion returns the first hit in this child's subtree; the loop moves on to
            // the next sibling only when that call yields null.
            UnityEngine.Transform result = FindDummy(trans, dummyName);
            if (result != null)
            {
                return result;
            }
        }

        // Reached when neither this node nor any of its descendants has the name.
        return null;
   
    }

    /// <summary>
    /// 深度优先查找dummy对象
    /// </summary>
    /// <param name="parentTrans"></param>
    /// <param name="dummyName"></param>
    /// <returns></returns>
    public static UnityEngine.SkinnedMeshRenderer FindMainSkinnedMeshRenderer(UnityEngine.Transform parentTrans, string dummyName)
    {
        UnityEngine.SkinnedMeshRenderer result = null;
        // A node whose name matches but has no SkinnedMeshRenderer does not end the search,
        // because its children are still visited. The result is therefore the first node in
        // pre-order that both has the name and carries the component.
        if (parentTrans.name == dummyName)
        {
            result = parentTrans.GetComponent<UnityEngine.SkinnedMeshRenderer>();
            if (result != null)
            {
                return result;
            }
        }
            

        for (int i = 0; i < parentTrans.childCount; i++)
        {
            UnityEngine.Transform trans = parentTrans.GetChild(i);
            UnityEngine.SkinnedMeshRenderer  subResult = FindMainSkinnedMeshRenderer(trans, dummyName);
            if (subResult != null)
            {
                return subResult;
            }
        }

        return null;

    }


    // 排序事件列表
    public static void SortAnimEventList(ref List<AnimationEventData20> aesList)
    {
        // OrderBy is a stable sort, so events with equal time keep their relative order. It builds
        // a new list and repoints the ref parameter to it, which leaves the caller's previous list
        // object unsorted.
        aesList = aesList.OrderBy(ev => ev.time).ToList();
    }

    // 转换链表到数组
    public static List<AnimationEventData20> ConvertLinkedList2List(System.Collections.Generic.LinkedList<AnimationEventData20> aesList)
    {
        List<AnimationEventData20> result = new List<AnimationEventData20>();
        // Walks the nodes from First through Next, so the result keeps the linked list's order. An
        // empty linked list has a null First and yields an empty list.
        System.Collections.Generic.LinkedListNode<AnimationEventData20> curData = aesList.First;
        System.Collections.Generic.LinkedListNode<AnimationEventData20> nextData;
        while (curData != null)
        {
            nextData = curData.Next;
            result.Add(curData.Value);
            curData = nextData;
        }
        return result;
    }

    // 转换数组到链表
    public static System.Collections.Generic.LinkedList<AnimationEventData20> ConvertList2LinkedList(List<AnimationEventData20> aesList)
    {
        System.Collections.Generic.LinkedList<AnimationEventData20> result = new System.Collections.Generic.LinkedList<AnimationEventData20>();
        // AddLast in enumeration order keeps the same element order as the input list.
        foreach (AnimationEventData20 data in aesList)
        {
            result.AddLast(data);
        }
        return result;
    }

    // process last attack
    public static List<AnimationEventData20> ProcLastAttack(List<AnimationEventData20> aesList)
    {
        // An empty list is returned as is. Otherwise the same list object is returned after its
        // elements have been changed in place.
        if (aesList.Count == 0)
        {
            return aesList;
        }

        bool comeTo = false;
        int firstAttackIndex = -1;
        // Walking backwards makes the first Attack event met the one with the highest index; it
        // gets last = true and sets comeTo, and every Attack event met after it gets last = false.
        // firstAttackIndex is overwritten at every Attack event, so after the loop it holds the
        // lowest Attack index.
        for (int i = aesList.Count - 1; i >= 0; i--)
        {
            if (aesList[i].eventType == AnimationEventType.Attack_EVENT)
            {
                firstAttackIndex = i;
                if (comeTo)
                {
                    AttackEventStringParam atkParam;
                    // A null or empty parameter string starts from a fresh AttackEventStringParam
                    // with no_bullet false. Otherwise the existing JSON is parsed, so its other
                    // fields survive the rewrite.
                    if (!string.IsNullOrEmpty(aesList[i].eventStringParam))
                    {
                        atkParam = JsonMapper.ToObject<AttackEventStringParam>(aesList[i].eventStringParam);
                    }
                    else
                    {
                        atkParam = new AttackEventStringParam();
                        atkParam.no_bullet = false;
                    }
                    // first is cleared on every Attack event here and set again after the loop, on
                    // the lowest one only.
                    atkParam.first = false;
                    atkParam.last = false;
                    aesList[i].eventStringParam = JsonMapper.ToJson(atkParam);
                }
                else
                {
                    AttackEventStringParam atkParam;
                    if (!string.IsNullOrEmpty(aesList[i].eventStringParam))
                    {
                        atkParam = JsonMapper.ToObject<AttackEventStringParam>(aesList[i].eventStringParam);
                    }
                    else
                    {
                        atkParam = new AttackEventStringParam();
                        atkParam.no_bullet = false;
                    }
                    atkParam.first = false;
                    atkParam.last = true;
                    aesList[i].eventStringParam = JsonMapper.ToJson(atkParam);
                    comeTo = true;
                }

            }
        }
        // Example: Attack events at indices 0, 2 and 3 end with index 3 last, index 2 neither, and
        // index 0 first; a single Attack event gets both first and last. The string parsed here is
        // never empty, because the loop has just written JSON into it.
        if (firstAttackIndex >= 0)
        {
            AttackEventStringParam atkParam = JsonMapper.ToObject<AttackEventStringParam>(aesList[firstAttackIndex].eventStringParam);
            atkParam.first = true;
            aesList[firstAttackIndex].eventStringParam = JsonMapper.ToJson(atkParam);
        }

        return aesList;
    }

    // process last skill
    public static List<AnimationEventData20> ProcLastSkill(List<AnimationEventData20> aesList)
    {
        // Same procedure as ProcLastAttack, applied to Skill_EVENT entries and
        // SkillEventStringParam. The highest-index Skill event gets last = true, the lowest gets
        // first = true, a lone one gets both, and all others get neither.
        if (aesList.Count == 0)
        {
            return aesList;
        }

        bool comeTo = false;
        int firstSkillIndex = -1;
        for (int i = aesList.Count - 1; i >= 0; i--)
        {
            if (aesList[i].eventType == AnimationEventType.Skill_EVENT)
            {
                firstSkillIndex = i;
                if (comeTo)
                {
                    SkillEventStringParam skillParam;
                    if (!string.IsNullOrEmpty(aesList[i].eventStringParam))
                    {
                        skillParam = JsonMapper.ToObject<SkillEventStringParam>(aesList[i].eventStringParam);
                    }
                    else
                    {
                        skillParam = new SkillEventStringParam();
                        skillParam.no_bullet = false;
                    }
                    skillParam.first = false;
                    skillParam.last = false;
                    aesList[i].eventStringParam = JsonMapper.ToJson(skillParam);
                }
                else
                {
                    SkillEventStringParam skillParam;
                    if (!string.IsNullOrEmpty(aesList[i].eventStringParam))
                    {
                        skillParam = JsonMapper.ToObject<SkillEventStringParam>(aesList[i].eventStringParam);
                    }
                    else
                    {
                        skillParam = new SkillEventStringParam();
                        skillParam.no_bullet = false;
                    }
                    skillParam.first = false;
                    skillParam.last = true;
                    aesList[i].eventStringParam = JsonMapper.ToJson(skillParam);
                    comeTo = true;
                }

            }
        }
        if (firstSkillIndex >= 0)
        {
            // Re-reads the JSON the loop just wrote, so only the first flag changes here.
            SkillEventStringParam skillParam = JsonMapper.ToObject<SkillEventStringParam>(aesList[firstSkillIndex].eventStringParam);
            skillParam.first = true;
            aesList[firstSkillIndex].eventStringParam = JsonMapper.ToJson(skillParam);
        }

        return aesList;
    }

    /// <summary>
    /// 排序复合特效数据
    /// </summary>
    /// <param name="aesList"></param>
    public static void ComplexEventDatasSort(ref List<ComplexEventData> aesList)
    {
        return;
    }

    public static AnimationEventType GetAnimEventType(string functionName)
    {
        // Exact, case-sensitive match on the function name. Any string not listed, including
        // "None", gives AnimationEventType.NONE.
        switch (functionName)
        {
            case "OnAttack":
                return AnimationEventType.Attack_EVENT;
            case "OnShowObject":
                return AnimationEventType.ShowObject_EVENT;
            case "OnHideObject":
                return AnimationEventType.HideObject_EVENT;
            case "OnAttackMoveStart":
                return AnimationEventType.AttackMoveStart_EVENT;
            case "OnAttackEnd":
                return AnimationEventType.AttackEnd_EVENT;
            case "OnAttackMoveEnd":
                return AnimationEventType.AttackMoveEnd_EVENT;
            case "OnAttackBackStart":
                return AnimationEventType.AttackBackStart_EVENT;
            case "OnAttackBackEnd":
                return AnimationEventType.AttackBackEnd_EVENT;
            case "OnSkill":
                return AnimationEventType.Skill_EVENT;
            case "OnSkillEnd":
                return AnimationEventType.SkillEnd_EVENT;
            case "OnDieEnd":
                return AnimationEventType.DieEnd_EVENT;
            case "OnFighting":
                return AnimationEventType.Fighting_EVENT;
            case "OnSpell":
                return AnimationEventType.Spell_EVENT;
            case "OnSound":
                return AnimationEventType.Sound_EVENT;
            case "OnEffect":
                return AnimationEventType.Effect_EVENT;
        }
        return AnimationEventType.NONE;
    }

    public static string GetAnimEventFunctionName(AnimationEventType eventType)
    {
        // Inverse of GetAnimEventType for the same fifteen types. NONE and any unlisted value give
        // "None", which GetAnimEventType maps back to NONE, so each of the fifteen types and NONE
        // survives a round trip through both methods. Adding an event type needs a case in both
        // switches.
        switch (eventType)
        {
            case AnimationEventType.Attack_EVENT:
                return "OnAttack";
            case AnimationEventType.ShowObject_EVENT:
                return "OnShowObject";
            case AnimationEventType.HideObject_EVENT:
                return "OnHideObject";
            case AnimationEventType.AttackMoveStart_EVENT:
                return "OnAttackMoveStart";
            case AnimationEventType.AttackEnd_EVENT:
                return "OnAttackEnd";
            case AnimationEventType.AttackMoveEnd_EVENT:
                return "OnAttackMoveEnd";
            case AnimationEventType.AttackBackStart_EVENT:
                return "OnAttackBackStart";
            case AnimationEventType.AttackBackEnd_EVENT:
                return "OnAttackBackEnd";
            case AnimationEventType.Skill_EVENT:
                return "OnSkill";
            case AnimationEventType.SkillEnd_EVENT:
                return "OnSkillEnd";
            case AnimationEventType.DieEnd_EVENT:
                return "OnDieEnd";
            case AnimationEventType.Fighting_EVENT:
                return "OnFighting";
            case AnimationEventType.Spell_EVENT:
                return "OnSpell";
            case AnimationEventType.Sound_EVENT:
                return "OnSound";
            case AnimationEventType.Effect_EVENT:
                return "OnEffect";
        }

        return "None";
    }
}
