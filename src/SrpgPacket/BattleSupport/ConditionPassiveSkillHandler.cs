/*
 * Runs condition passive skills as buff or debuff effects, reusing the inherited DoForOneTarget.
 * Every result goes through AddConditionPassiveResult rather than AddSkillResult, with no cast
 * notification and no DidSkill call.
 */
using System.Collections.Generic;
using Protocol;
using SrpgPacket.Packet.Battle;
using System.Linq;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class ConditionPassiveSkillHandler : BuffDebuffSkillHandler
	{
		/// <summary>
		/// This skips the base Run, so condition passives get no UpdateSkillTarget call and no
		/// add-on skill roll.
		/// </summary>
		public override bool Run(ActionManager actionManager, ISkillHandlerCallBack actionCallBack)
		{
			return Do(actionManager, actionCallBack);
		}

		public override bool Do(ActionManager actionManager, ISkillHandlerCallBack skillHandlerCallBack)
		{
			if (actionManager.Skill.IsConditionPassive == false)
			{
				return false;
			}
			var targets = new List<BattleObjectWrapper>();
			// A MYSELF skill targets only the caster and does not consult coverage.
			if (actionManager.Skill.Struct().Targetting == E_TARGETTING.MYSELF)
			{
				targets.Add(actionManager.Caster);
			}
			else
			{
				targets = BattleStageManager.Instance
						.GetActionTargetManager().GetTargetsInCoverage(actionManager).ToList();
			}
			var results = new List<TcpPacket>();
			for (int i = 0; i < targets.Count; i++)
			{
				var target = targets[i];
				if (actionManager.Skill.CanApplyProb() == false)
				{
					continue;
				}
				var subAddHPNoti = default(SrpgPacket.Packet.Battle.AddHpNoti);
				var result = DoForOneTarget(actionManager, target, out subAddHPNoti);
				if (result != null)
				{
					results.Add(result);
				}
				else if (actionManager.Skill.Struct().Duration == -1 && subAddHPNoti != null)
				{
					results.Add(subAddHPNoti);
				}
			}
			if (skillHandlerCallBack != null)
			{
				for (int i = 0; i < results.Count; i++)
				{
					skillHandlerCallBack.AddConditionPassiveResult(results[i]);
				}
			}
			return true;
		}
	}
}
