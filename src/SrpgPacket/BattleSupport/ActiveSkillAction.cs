using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// Uses the first active skill that is off cooldown and finds a target; units are tried in the
	/// team's active skill order.
	/// </summary>
	public class ActiveSkillAction : GeneralAction
	{
		public override string Name
		{
			get { return "ActiveSkill"; }
		}

		public override List<BattleObjectWrapper> GetBattlObjectsListByPriority(int actionCount)
		{
			return BattleStageManager.Instance.GetCurrentTeamManager().BattleObjectsByActiveSkill;
		}

		/// <summary>
		/// A revive skill is left to RevivalAction, which first finds a dead teammate for it.
		/// </summary>
		public override bool IsAvailable(ActionManager actionManager)
		{
			BattleObjectWrapper caster = actionManager.Caster;
			if (!caster.IsSkillsAvailable)
			{
				return false;
			}
			List<SkillWrapper> activeSkills = caster.GetActiveSkills();
			for (int i = 0; i < activeSkills.Count; i++)
			{
				if (activeSkills[i].SubSkillType == E_SUB_SKILL_TYPE.REVIVE || !caster.IsActiveSkillAvailable(i))
				{
					continue;
				}
				if (SelectSkill(actionManager, activeSkills[i]))
				{
					return true;
				}
			}
			return false;
		}
	}
}
