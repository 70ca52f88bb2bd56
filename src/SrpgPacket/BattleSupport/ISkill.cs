/*
 * Read-only description of a single skill: every member is a getter, so implementers supply the
 * values and callers only read them. Most members are enums from SrpgPacket.Common covering
 * targeting, coverage, conditions, and the stat and type an effect applies to. The rest are
 * integers such as cooldown, duration, attack count and an extra skill's id and probability, plus
 * an icon string.
 */
using Protocol;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
    public interface ISkill
    {
        int ID { get; }
        int GiveSpecial { get; }
        int GetSpecial { get; }
        bool LastTurnEffect { get; }
        E_TARGETTING Targetting { get; }
        E_SUB_SKILL_TYPE SubSkillType { get; }
        E_COVERAGE Coverage { get; }
        E_MAIN_TARGETTING MainTargetting { get; }
        E_USE_AREA UseArea { get; }
        E_TARGET_BUFF_TYPE TargetBuffType { get; }
        E_ATTR TargetAttribute { get; }
        E_APPLY_STAT ApplyStat { get; }
        E_APPLY_TARGET ApplyTarget { get; }
        int AddSkillProb { get; }
        int AddSkillID { get; }
        int CoolTime { get; }
        int Duration { get; }
        E_APPLY_TYPE ApplyType { get; }
        E_RANGE_TYPE RangeType { get; }
        E_SKILL_TYPE SkillType { get; }
        int ConditionValue { get; }
        E_CONDITION_VALUE_TYPE ConditionValueType { get; }
        E_CONDITION_VOLUME ConditionVolume { get; }
        E_CONDITION_TYPE ConditionType { get; }
        E_CONDITION_STAT ConditionStat { get; }
        E_CONDITION_TARGET ConditionTarget { get; }
        E_BUFF_ANIMATION_TYPE BuffAnimation { get; }
        int AttackCount { get; }
        string Icon { get; }
    }
}
