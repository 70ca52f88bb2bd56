/*
 * Applies a passive skill to its targets in one of two ways: as a fixed value through
 * AddStaticPassiveAbility, or as a skill registered under the caster's InstID through
 * AddDynamicPassiveAbility. It sends no result packets, only DidSkill.
 */
using System.Collections.Generic;
using Protocol;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class PassiveSkillHandler : ISkillHandler
	{
		public override bool Do(ActionManager actionManager, 
			ISkillHandlerCallBack skillHandlerCallBack)
		{
			if (actionManager.Skill.Struct().SkillType != E_SKILL_TYPE.PASSIVE)
			{
				return false;
			}

			// パッシブスキル
			var targets = new List<BattleObjectWrapper>();
			if (actionManager.Skill.Struct().Targetting == E_TARGETTING.MYSELF)
			{
				targets.Add(actionManager.Caster);
			}
			else
			{
				targets.AddRange(BattleStageManager.Instance
						.GetActionTargetManager().GetTargetsInCoverage(actionManager));
			}
			int comID = 0;
			bool isCombination = comID == actionManager.Skill.ID;

			// コンビネーションに入っている効果は全て静的ステータスを設定する必要があるため
			var isStaticAbility = isCombination ||
				!(actionManager.Skill.SubSkillType == E_SUB_SKILL_TYPE.ATTACK
				|| actionManager.Skill.SubSkillType == E_SUB_SKILL_TYPE.DEFENSE
				|| actionManager.Skill.SubSkillType == E_SUB_SKILL_TYPE.CRITICAL_PERCENT);

			// Only attack, defense and critical-percent passives are registered as dynamic; every
			// other sub type, and a skill whose ID equals comID, gets a static value. Null targets
			// are skipped.
			for (int i = 0; i < targets.Count; i++)
			{
				var target = targets[i];
				if (target == null)
				{
					continue;
				}
				if (isStaticAbility)
				{
					// Target is set for each target so GetApplyValue(true) computes the value for
					// that target, and it is left pointing at the last one.
					actionManager.Target = target;
					var applyValue = actionManager.GetApplyValue(true);
					target.AddStaticPassiveAbility(actionManager.Skill.SubSkillType, applyValue);
				}
				else
				{
					target.AddDynamicPassiveAbility(actionManager.Caster.BattleObject.InstID, actionManager.Skill);
				}
			}
			if (skillHandlerCallBack != null)
			{
				skillHandlerCallBack.DidSkill(this, actionManager);
			}
			return true;

		}
	}
}
