/*
 * Sets up the skill handlers and wraps table skill records with per-battle state. SkillManager
 * routes a SkillWrapper to a handler by its skill type and sub-type. SkillWrapper keeps a
 * cooldown, an apply chance and an amount, reads them from a shared table adapter by caster grade,
 * and lays them over the table record. BuffDebuffSkillWrapper binds a skill to an ActionManager,
 * reads its caster and target from it, and tracks the remaining duration. It sets or clears the
 * target's state flags and decides whether a new effect may replace an old one.
 * ShieldBuffSkillWrapper adds a shield pool that absorbs damage.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
    public class SkillManager
    {
        /// <summary>
        /// Shared by every SkillManager and never reset here, so buff and debuff instance IDs are
        /// unique for the whole process.
        /// </summary>
        protected static int m_buffSeq;
        /// <summary>
        /// Only HP and REVIVE sub-types have entries; the constructor registers them.
        /// </summary>
        private Dictionary<E_SUB_SKILL_TYPE, ISkillHandler> m_activeSkillHandlersDict = new Dictionary<E_SUB_SKILL_TYPE, ISkillHandler>();
        private ISkillHandler m_buffSkillHandler;
        private ISkillHandler m_provocationSkillHandler;
        private ISkillHandler m_passiveSkillHandler;
        private ISkillHandler m_conditionPassiveSkillHandler;
        
        public SkillManager()
        {
            m_activeSkillHandlersDict.Add(E_SUB_SKILL_TYPE.HP, new HPSkillHandler());
            m_activeSkillHandlersDict.Add(E_SUB_SKILL_TYPE.REVIVE, new RevivalSkillHandler());
            m_buffSkillHandler = new BuffDebuffSkillHandler();
            m_passiveSkillHandler = new PassiveSkillHandler();
            m_conditionPassiveSkillHandler = new ConditionPassiveSkillHandler();
            // Provocation gets its own BuffDebuffSkillHandler instance, separate from the general
            // buff handler, even though both are the same type.
            m_provocationSkillHandler = new BuffDebuffSkillHandler();
        }
        
        public static int GetNewBuffDebuffInstID()
        {
            // The counter starts at 0, so the first ID handed out is 1.
            Interlocked.Increment(ref m_buffSeq);
            return m_buffSeq;
        }

        public ISkillHandler GetSkillHandler(E_SUB_SKILL_TYPE ability)
        {
            // Uses the dictionary indexer, so any sub-type other than HP or REVIVE throws
            // KeyNotFoundException instead of returning null.
            return m_activeSkillHandlersDict[ability];
        }
        
        public ISkillHandler GetSkillHandler(SkillWrapper skill)
        {
            // Passive kinds map straight to their handlers. NORMAL, ACTIVE and SPECIAL skills go
            // through the sub-type dictionary and fall to null if the sub-type has no entry. BUFF
            // splits off PROVOCATION. Any other type is logged and also returns null.
            switch (skill.Struct().SkillType)
            {
                case E_SKILL_TYPE.PASSIVE:
                    return m_passiveSkillHandler;
                case E_SKILL_TYPE.CONDITION_PASSIVE:
                    return m_conditionPassiveSkillHandler;
                case E_SKILL_TYPE.NORMAL:
                case E_SKILL_TYPE.ACTIVE:
                case E_SKILL_TYPE.SPECIAL:
                    if (m_activeSkillHandlersDict.ContainsKey(skill.SubSkillType))
                    {
                        return m_activeSkillHandlersDict[skill.SubSkillType];
                    }
                    break;
                case E_SKILL_TYPE.BUFF:
                    if(skill.SubSkillType == E_SUB_SKILL_TYPE.PROVOCATION)
                    {
                        return m_provocationSkillHandler;
                    }
                    return m_buffSkillHandler;
                default:
                    BattleDebugLogger.Warning("[GetSkillHandler] Skill[" + skill.ID + "] Type[" + skill.Struct().SkillType + "] Not Found");
                    break;
            }
            return null;
        }
    }

    // wrapper skill
    public class SkillWrapper
    {
        /// <summary>
        /// Static and shared by all wrappers. It is filled lazily only by the ID overload of
        /// CreateSkill, so the constructor and the ISkill overload need it set beforehand.
        /// </summary>
        protected static ITableAdapter s_tableAdapter;
        protected ISkill m_skillStruct;
        /// <summary>
        /// Starts at 0, so a new wrapper is immediately IsAvailable.
        /// </summary>
        protected int m_coolTime;
        protected int m_applyProb;
        protected int m_amount;

        public SkillWrapper(ISkill skillStruct, int casterGrade)
        {
            m_skillStruct = skillStruct;
            // Apply chance and amount depend on the caster's grade, so the same skill ID can give
            // different values for different casters.
            m_applyProb = s_tableAdapter.GetApplyProb(m_skillStruct.ID, casterGrade);
            Amount = s_tableAdapter.GetSkillAmount(m_skillStruct.ID, casterGrade);
        }

        public static SkillWrapper CreateSkill(int skillID, int casterGrade)
        {
            if (s_tableAdapter == null)
            {
                s_tableAdapter = BattleStageManager.Instance.GetTableAdapter();
            }
            ISkill skillStruct = s_tableAdapter.GetSkill(skillID);
            return new SkillWrapper(skillStruct, casterGrade);
        }
        
        public static SkillWrapper CreateSkill(ISkill skillStruct, int casterGrade)
        {
            return new SkillWrapper(skillStruct, casterGrade);
        }
        
        public ISkill Struct()
        {
            return m_skillStruct;
        }
        
        // Skill ID
        public int ID { get { return m_skillStruct.ID; } }

        // Skill 잔여 대기 턴
        public int CoolTime { get { return m_coolTime; } set { m_coolTime = value; } }

        // Skill 최대 대기 턴
        public int MaxCoolTime { get { return m_skillStruct.CoolTime; } }

        // 스킬 대상의 수
        public int AttackCount { get { return m_skillStruct.AttackCount; } }

        // 스킬로 적용되는 수치 (힐량 or 버프/디버프 %, etc)
        public int Amount { get { return m_amount; } set { m_amount = value; } }

        public E_SKILL_TYPE SkillType { get { return m_skillStruct.SkillType; } }
        public E_SUB_SKILL_TYPE SubSkillType { get { return m_skillStruct.SubSkillType; } }
        public E_RANGE_TYPE RangeType { get { return m_skillStruct.RangeType; } }
        public E_APPLY_TYPE ApplyType { get { return m_skillStruct.ApplyType; } }

        public bool IsAvailable { get { return m_coolTime == 0; } }
        public bool IsBaseSkill { get { return m_skillStruct.SkillType == E_SKILL_TYPE.NORMAL; } }
        public bool IsSpecialSkill { get { return m_skillStruct.SkillType == E_SKILL_TYPE.SPECIAL; } }
        public bool IsActiveSkill { get { return m_skillStruct.SkillType == E_SKILL_TYPE.ACTIVE; } }
        public bool IsConditionPassive { get { return m_skillStruct.SkillType == E_SKILL_TYPE.CONDITION_PASSIVE; } }
        public bool IsPassive { get { return m_skillStruct.SkillType == E_SKILL_TYPE.PASSIVE; } }
        public bool HasSpecialGetGive { get { return (m_skillStruct.GiveSpecial > 0 || m_skillStruct.GetSpecial > 0); } }
        public bool HasNextAction { get { return m_skillStruct.AddSkillID != 0; } }

        public void ResetCoolTime()
        {
            // Sets one more than the table cooldown. For example, a table value of 2 gives 3, and
            // the skill becomes available again after three DecreaseCoolTime calls.
            m_coolTime = m_skillStruct.CoolTime + 1;
        }

        public void SetCoolTime(int coolTime)
        {
            m_coolTime = coolTime;
        }

        public void RemoveCoolTime()
        {
            m_coolTime = 0;
        }

        public void DecreaseCoolTime()
        {
            // Clamps at 0, so extra calls on an available skill keep it at 0.
            this.m_coolTime--;
            if (this.m_coolTime <= 0)
            {
                this.m_coolTime = 0;
            }
        }

        /// <summary>
        /// Rolls in [0, PERCENT_UNIT) and passes when the roll is under m_applyProb, so an
        /// m_applyProb of 0 never passes and one of PERCENT_UNIT always does.
        /// </summary>
        public bool CanApplyProb()
        {
            int prob = BattleStageManager.BattleRandom.Next(0, GameConfig.Instance.PERCENT_UNIT);
            bool result = prob < m_applyProb;
            BattleDebugLogger.Warning(string.Format("[CanApplyProb] Skill[{0}] prob[{1}] < m_applyProb[{2}] Result[{3}]", ID, prob, m_applyProb, result));
            return result;
        }

        public bool IsConditionPassiveActive(BattleObjectWrapper caster, ActionManager prevActionManager)
        {
            // The condition is checked on the caster by default. ENEMY switches to the previous
            // action's caster only for ATTACKED conditions, and LEADER switches to the team
            // leader.
            BattleObjectWrapper target = caster;
            switch (this.Struct().ConditionTarget)
            {
                case E_CONDITION_TARGET.ENEMY:
                    if(this.Struct().ConditionType == E_CONDITION_TYPE.ATTACKED) {
                        target = prevActionManager.Caster;
                    }
                    break;
                case E_CONDITION_TARGET.LEADER:
                    target = caster.TeamManager.LeaderBattleObject;
                    break;
            }

            // A missing or dead condition target means the passive never fires.
            if (target == null || target.IsDead)
            {
                return false;
            }

            int checkedValue = target.GetValueByConditionStat(this.Struct().ConditionStat);
            int checkedValueToCheckPercent = checkedValue;
            bool isCheckBelow = this.Struct().ConditionVolume == E_CONDITION_VOLUME.BELOW;

            if (this.Struct().ConditionValueType == E_CONDITION_VALUE_TYPE.PERCENT)
            {
                int maxValue = target.GetValueByConditionStatMax(this.Struct().ConditionStat);
                // Converts the stat to a share of its maximum in PERCENT_UNIT units. For example,
                // 300 of 1000 HP becomes 0.3 × PERCENT_UNIT, and the float-to-int cast drops any
                // fraction.
                checkedValueToCheckPercent = (int)(((float)(checkedValue) / maxValue) * GameConfig.Instance.PERCENT_UNIT);
            }

            if (isCheckBelow)
            {
                // Both comparisons include equality, so a value exactly at ConditionValue passes
                // for BELOW as well as for the opposite volume.
                return checkedValueToCheckPercent <= this.Struct().ConditionValue;
            }
            else
            {
                return checkedValueToCheckPercent >= this.Struct().ConditionValue;
            }
        }
    }

    // BuffDebuff 으로 사용되는 스킬만...
    public class BuffDebuffSkillWrapper : SkillWrapper
    {
        ActionManager m_actionManager;

        /// <summary>
        /// Calling the base constructor already reads apply chance and amount by the mecha's grade.
        /// </summary>
        public BuffDebuffSkillWrapper(int instID, ActionManager actionManager, ISkill skill) : base(skill, actionManager.Caster.BattleObject.MechaGrade)
        {
            // Condition passives read their apply chance and amount again by the character's
            // grade, replacing the mecha-grade values.
            if (skill.SkillType == E_SKILL_TYPE.CONDITION_PASSIVE)
            {
                this.m_applyProb = s_tableAdapter.GetApplyProb(m_skillStruct.ID, actionManager.Caster.BattleObject.CharacterGrade);
                this.Amount = s_tableAdapter.GetSkillAmount(m_skillStruct.ID, actionManager.Caster.BattleObject.CharacterGrade);
            }

            InstID = instID;

            // Remaining duration starts at the table value and is lowered by DecreaseDuration.
            Duration = Struct().Duration;

            m_actionManager = actionManager;
            // From here on the action manager points at this wrapper rather than at the skill it
            // was created from. Create reads actionManager.Skill.Struct() before this swap, so
            // that order matters.
            m_actionManager.Skill = this;
        }

        public int InstID { get; private set; }

        public int Duration { get; private set; }

        public bool IsAbilityBuff
        {
            get
            {
                return SubSkillType == E_SUB_SKILL_TYPE.ATTACK || SubSkillType == E_SUB_SKILL_TYPE.DEFENSE || SubSkillType == E_SUB_SKILL_TYPE.CRITICAL_PERCENT;
            }
        }

        public bool IsStateBuff
        {
            get
            {
                return SubSkillType == E_SUB_SKILL_TYPE.STUN ||
                       SubSkillType == E_SUB_SKILL_TYPE.SILENCE ||
                       SubSkillType == E_SUB_SKILL_TYPE.MEZ_IMMUNE ||
                       SubSkillType == E_SUB_SKILL_TYPE.IMMUNE ||
                       SubSkillType == E_SUB_SKILL_TYPE.PROVOCATION ||
                       SubSkillType == E_SUB_SKILL_TYPE.UNRECOVERABLE;
            }
        }

        public bool IsProvocationBuff
        {
            get
            {
                return SubSkillType == E_SUB_SKILL_TYPE.PROVOCATION;
            }
        }

        public bool IsShieldBuff
        {
            get
            {
                return SubSkillType == E_SUB_SKILL_TYPE.SHIELD;
            }
        }
        
        public bool IsDotDamageDebuff
        {
            get
            {
                return SubSkillType == E_SUB_SKILL_TYPE.DOT_DAMAGE;
            }
        }

        public bool IsFirstDuration
        {
            get
            {
                // True when the table duration is -1, or when the remaining duration has not yet
                // moved from the table value.
                return m_skillStruct.Duration == -1 || m_skillStruct.Duration == Duration;
            }
        }

        public bool CanBeOverlapped
        {
            get
            {
                // Only shields and damage-over-time effects are marked as able to stack.
                return this.IsShieldBuff || this.IsDotDamageDebuff;
            }
        }

        public bool IsAppliable
        {
            get
            {
                // The checks run in order and the first failure returns false. Area restriction
                // comes first, then target attribute and required existing buff type, then mez
                // immunity, then stun and silence resistance, and last the last-turn-only rule.
                E_STAGE_AREA stageArea = BattleStageManager.Instance.Stage.Area;
                
                // 지정한 에리어에서만 발동
                if (m_skillStruct.UseArea != E_USE_AREA.ALL)
                {
                    bool isApplicable = true;

                    if (m_skillStruct.UseArea == E_USE_AREA.PVP && stageArea != E_STAGE_AREA.PVP)
                    {
                        isApplicable = false;
                    }
                    else if (m_skillStruct.UseArea == E_USE_AREA.SPECIAL && stageArea != E_STAGE_AREA.SPECIAL)
                    {
                        isApplicable = false;
                    }
                    else if (m_skillStruct.UseArea == E_USE_AREA.EVENT_DUNGEON && stageArea != E_STAGE_AREA.EVENT_DUNGEON)
                    {
                        isApplicable = false;
                    }

                    if (!isApplicable)
                    {
                        BattleDebugLogger.Warning(string.Format("[BuffDebuff] ID[{0}] is not Appliable. UseArea[{1}], stageArea[{2}]", ID, m_skillStruct.UseArea, stageArea));
                        return isApplicable;
                    }
                }
                
                if (m_skillStruct.TargetAttribute != E_ATTR.NONE && m_skillStruct.TargetAttribute != m_actionManager.Target.BattleObject.MechaAttriType)
                {
                    return false;
                }
                else if (m_skillStruct.TargetBuffType != E_TARGET_BUFF_TYPE.NONE && !m_actionManager.Target.HasBuffDebuff(m_skillStruct.TargetBuffType))
                {
                    return false;
                }
                else if (m_actionManager.Target.IsMezImmune)
                {
                    // On a mez-immune target, debuffs are refused, except damage-over-time after
                    // its first turn. A new MEZ_IMMUNE is refused if the target already has a
                    // static MEZ_IMMUNE passive. Other buffs go on to the later checks.
                    if (IsDebuff)
                    {
                        if (IsDotDamageDebuff == true && IsFirstDuration == false)
                        {
                            return true;
                        }
                        return false;
                    }
                    else if (SubSkillType == E_SUB_SKILL_TYPE.MEZ_IMMUNE && m_actionManager.Target.HasStaticPassive(E_SUB_SKILL_TYPE.MEZ_IMMUNE))
                    {
                        return false;
                    }
                }

                if (SubSkillType == E_SUB_SKILL_TYPE.STUN && m_actionManager.Target.IsStaticPassiveAppliable(E_SUB_SKILL_TYPE.RESIST_STUN))
                {
                    return false;
                }
                else if (SubSkillType == E_SUB_SKILL_TYPE.SILENCE && m_actionManager.Target.IsStaticPassiveAppliable(E_SUB_SKILL_TYPE.RESIST_SILENCE))
                {
                    return false;
                }
                else if (m_skillStruct.LastTurnEffect && Duration != 1)
                {
                    return false;
                }
                return true;
            }
        }
        
        /// <summary>
        /// Both need a positive table duration, so a skill with Duration -1 is neither a buff nor a
        /// debuff.
        /// </summary>
        public bool IsBuff { get { return m_skillStruct.Duration > 0 && (m_skillStruct.Targetting == E_TARGETTING.ALLY || m_skillStruct.Targetting == E_TARGETTING.MYSELF); } }
        public bool IsDebuff { get { return m_skillStruct.Duration > 0 && m_skillStruct.Targetting == E_TARGETTING.ENEMY; } }
        public ActionManager ActionManager { get { return m_actionManager; } }

        public static BuffDebuffSkillWrapper Create(ActionManager actionManager)
        {
            ISkill skillStruct = actionManager.Skill.Struct();

            if (skillStruct.SubSkillType == E_SUB_SKILL_TYPE.SHIELD)
            {
                return ShieldBuffSkillWrapper.Create(actionManager);
            }
            else
            {
                return new BuffDebuffSkillWrapper(SkillManager.GetNewBuffDebuffInstID(), actionManager, skillStruct);
            }
        }

        public void DecreaseDuration()
        {
            Duration--;

            // The refresh is created only while turns remain; the call that brings the duration to
            // 0 or below creates none.
            if(Duration > 0)
            {
                RefreshDuration();
            }
        }

        virtual public void RefreshDuration()
        {
            BattleStageManager.Instance.CreateRefreshBuffDebuffDuration(m_actionManager);
        }

        public void ResetDuration()
        {
            Duration = Struct().Duration;
        }

        public void AddDuration(int addDuration)
        {
            Duration += addDuration;
        }

        /// <summary>
        /// Clears the state set by Apply on the stored target. A mismatch with the argument is only
        /// logged. Sub-types without a state flag or provocation entry have nothing to undo here.
        /// </summary>
        public void Remove(BattleObjectWrapper battleObject, bool isRemovedByReleaseBuff = false)
        {
            BattleObjectWrapper target = m_actionManager.Target;
            if (target != battleObject)
            {
                BattleDebugLogger.Debug("[BuffDebuff] Ooops Target != battleObject");
            }

            switch (Struct().SubSkillType)
            {
                case E_SUB_SKILL_TYPE.MEZ_IMMUNE:
                    target.IsMezImmune = false;
                    break;
                case E_SUB_SKILL_TYPE.IMMUNE:
                    target.IsImmune = false;
                    break;
                case E_SUB_SKILL_TYPE.STUN:
                    target.IsStunned = false;
                    break;
                case E_SUB_SKILL_TYPE.SILENCE:
                    target.IsSilence = false;
                    break;
                case E_SUB_SKILL_TYPE.UNRECOVERABLE:
                    target.IsUnrecoverable = false;
                    break;
                case E_SUB_SKILL_TYPE.PROVOCATION:
                    target.TeamManager.RemoveProvocation(this);
                    break;
                default:
                    break;
            }
        }

        public void Apply(BattleObjectWrapper battleObject)
        {
            BattleObjectWrapper caster = m_actionManager.Caster;
            BattleObjectWrapper target = m_actionManager.Target;
            if (target != battleObject)
            {
                BattleDebugLogger.Warning("Applied Buff target[" + caster.BattleObject.InstID + "] != battleObject[" + target.BattleObject.InstID + "]");
            }

            // -1 stays as the value for the state sub-types, which set a flag and never compute an
            // amount.
            int resultApplyValue = -1;
            switch (Struct().SubSkillType)
            {
                case E_SUB_SKILL_TYPE.MEZ_IMMUNE:
                    target.IsMezImmune = true;
                    break;
                case E_SUB_SKILL_TYPE.IMMUNE:
                    target.IsImmune = true;
                    break;
                case E_SUB_SKILL_TYPE.STUN:
                    target.IsStunned = true;
                    break;
                case E_SUB_SKILL_TYPE.SILENCE:
                    target.IsSilence = true;
                    break;
                case E_SUB_SKILL_TYPE.UNRECOVERABLE:
                    target.IsUnrecoverable = true;
                    break;
                case E_SUB_SKILL_TYPE.PROVOCATION:
                    if (battleObject == target)
                    {
                        target.TeamManager.AddProvocation(this);
                    }
                    break;
                default:
                    bool isDebuff = Struct().Targetting == E_TARGETTING.ENEMY;
                    int reverse = isDebuff ? -1 : 1;
                    // The magnitude always comes from the action manager, and the sign comes only
                    // from targeting. For example, an apply value of 40 becomes -40 on an
                    // enemy-targeted skill and +40 otherwise.
                    resultApplyValue = Mathf.Abs(m_actionManager.GetApplyValue(true)) * reverse;

                    switch (Struct().SubSkillType)
                    {
                        case E_SUB_SKILL_TYPE.HP:
                            // A negative HP value damages the target through Attacked; zero or
                            // positive heals it through AddHP.
                            if (resultApplyValue < 0)
                            {
                                target.Attacked(resultApplyValue);
                            }
                            else
                            {
                                target.AddHP(resultApplyValue);
                            }
                            break;
                        case E_SUB_SKILL_TYPE.DOT_DAMAGE:
                            // Damage over time is skipped while the target has the IMMUNE flag
                            // set.
                            if(!target.IsImmune)
                            {
                                target.Attacked(resultApplyValue);
                            }
                            break;
                        case E_SUB_SKILL_TYPE.RELEASE_BUFF:
                            // On an ally it clears debuffs, and on an opposing target it clears
                            // buffs.
                            if (caster.Team == target.Team)
                            {
                                target.ReleaseDebuff(true);
                            }
                            else
                            {
                                target.ReleaseBuff(true);
                            }
                            break;
                        case E_SUB_SKILL_TYPE.HP_ABSORB:
                            break;
                        case E_SUB_SKILL_TYPE.SPECIAL:
                            // The signed value goes to the target's team. An enemy team that is
                            // not a user enemy ignores it.
                            target.TeamManager.AddSpecialSkillPoint(resultApplyValue);
                            break;
                    default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Ability buffs compare amounts. Against a buff, this one must be strictly higher: 10
        /// against 15 gives false and 20 gives true. Against a non-buff, this one must be strictly
        /// lower: 10 against 5 gives false and 3 gives true. State buffs must last strictly longer.
        /// Every other sub-type may always replace.
        /// </summary>
        public bool CanReplace(BuffDebuffSkillWrapper other)
        {
            if (IsAbilityBuff)
            {
                bool hasHigherAmount = Amount <= other.Amount;
                bool hasMoreDebuffAmount = Amount >= other.Amount;
                
                if(other.IsBuff && hasHigherAmount)
                {
                    return false;
                }
                else if(!other.IsBuff && hasMoreDebuffAmount)
                {
                    return false;
                }
            }
            else if (IsStateBuff)
            {
                if (Duration <= other.Duration)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class ShieldBuffSkillWrapper : BuffDebuffSkillWrapper
    {
        public ShieldBuffSkillWrapper(int instID, ActionManager actionManager, ISkill skill) : base(instID, actionManager, skill)
        {
            // Runs after the base constructor has stored the action manager, which CalcShieldHP
            // reads.
            CalcShieldHP();
        }

        private void CalcShieldHP()
        {
            // The shield pool is the unclamped apply value at creation time, so a zero or negative
            // value makes the shield used up at once.
            ShieldHP = ActionManager.GetApplyValue(true);
        }

        public int ShieldHP { get; protected set; }

        public bool IsUsedUp { get { return ShieldHP <= 0; } }

        public static ShieldBuffSkillWrapper Create(ActionManager actionManager)
        {
            ISkill skillStruct = actionManager.Skill.Struct();
            return new ShieldBuffSkillWrapper(SkillManager.GetNewBuffDebuffInstID(), actionManager, skillStruct);
        }

        public void AddDamage(int damage)
        {
            // Damage above the remaining pool is not returned. For example, a pool of 50 hit for
            // 80 ends at 0, IsUsedUp becomes true, and the other 30 is simply dropped here.
            ShieldHP -= damage;
            if (ShieldHP < 0)
            {
                ShieldHP = 0;
            }
        }
    }
    
    public class SpawnSkillHandler : ISkillHandler
    {
        public override bool Do(ActionManager actionManager, ISkillHandlerCallBack actionCallBack)
        {
            // Always returns false and does not touch its arguments.
            return false;
        }
    }
}
