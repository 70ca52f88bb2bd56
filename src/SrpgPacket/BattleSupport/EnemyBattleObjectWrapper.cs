/*
 * Sets up skills for enemy battle objects. User enemies fall back to the base wrapper's behavior.
 * Other enemies take their mecha data and skill sets from the monster tables. SetSkill builds both
 * skill lists and passes them to SetMechaSkill and then SetCharacterSkill. SetMechaSkill creates
 * each skill at the mecha's grade and gives bosses a cool time on every active skill except the
 * first.
 */
namespace SrpgPacket.BattleSupport
{
    using System.Collections.Generic;

    using SrpgPacket.Common;

    /// <summary>
    /// 敵BattleObjectラッパークラスです。
    /// BattleObjectWrapperを継承しています。
    /// </summary>
    public class EnemyBattleObjectWrapper : BattleObjectWrapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnemyBattleObjectWrapper"/> class.
        /// 敵BattleObjectのコンストラクタです。
        /// </summary>
        /// <param name="team">チーム名。</param>
        /// <param name="battleObject">BattleObjectです。</param>
        /// <param name="isUserEnemy">ユーザー敵ならtrueを指定します。</param>
        public EnemyBattleObjectWrapper(E_TEAM team, BattleObject battleObject, bool isUserEnemy = false) : base(team, battleObject, isUserEnemy)
        {
        }

        /// <summary>
        /// メカのスキルを生成し、スキルのクールタイム設定を行います。
        /// ボスは先頭以外のアクティブスキルのクールタイムを２に設定します。
        /// </summary>
        /// <param name="baseSkillID">基本攻撃のスキルIDです。</param>
        /// <param name="mechaSkills">アクティブスキルのスキルIDが格納されたlistです。</param>
        protected override void SetMechaSkill(int baseSkillID, List<int> mechaSkills)
        {
            // User enemies keep the base skill setup and skip the monster-specific cool time rule.
            if (this.BattleObject.IsUserEnemy)
            {
                base.SetMechaSkill(baseSkillID, mechaSkills);
                return;
            }

            m_baseSkill = SkillWrapper.CreateSkill(baseSkillID, this.BattleObject.MechaGrade);
            // A new list replaces any active skills that were set up earlier.
            m_activeSkills = new List<SkillWrapper>();
            for (int i = 0; i < mechaSkills.Count; i++)
            {
                SkillWrapper skillWrapper = SkillWrapper.CreateSkill(mechaSkills[i], this.BattleObject.MechaGrade);
                this.m_activeSkills.Add(skillWrapper);
                // Index 0 keeps whatever cool time CreateSkill gives it. For example, a boss with
                // three active skills gets a cool time of 2 on indexes 1 and 2 only.
                if (this.BattleObject.IsBoss && i != 0)
                {
                    skillWrapper.SetCoolTime(2);
                }
            }
        }

        /// <summary>
        /// メカとキャラクターのスキルを生成します。
        /// </summary>
        protected override void SetSkill()
        {
            if (this.BattleObject.IsUserEnemy)
            {
                base.SetSkill();
                return;
            }

            // Non-user enemies read their base skill and mecha skill set from the monster table,
            // keyed by MechaID.
            IMechaTableManager tableManagerMecha = BattleStageManager.Instance.GetTableAdapter().MechaTableManager;
            ICard data = tableManagerMecha.GetMonsterData(this.BattleObject.MechaID);
            List<int> mechaSkills = tableManagerMecha.GetMonsterSkillSetList(this.BattleObject.MechaID);
            List<int> characterSkills = new List<int>();
            // A CharacterID of 0 leaves the character skill list empty. Otherwise the skill set is
            // looked up by the monster data's LinkedCharacterID rather than by CharacterID itself.
            if (this.BattleObject.CharacterID != 0)
            {
                ICharacterTableManager tableManagerCharacter = BattleStageManager.Instance.GetTableAdapter().CharacterTableManager;
                characterSkills = tableManagerCharacter.GetMonsterSkillSetList(data.LinkedCharacterID);
            }

            // The mecha skills are set up before the character skills.
            SetMechaSkill(data.BaseSkillID, mechaSkills);
            SetCharacterSkill(characterSkills);
        }
    }
}
