using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// Spends a full special skill gauge; units are tried in the team's active skill order.
	/// </summary>
	public class SpecialSkillAction : GeneralAction
	{
		public override string Name
		{
			get { return "SpecialSkill"; }
		}

		public override List<BattleObjectWrapper> GetBattlObjectsListByPriority(int actionCount)
		{
			return BattleStageManager.Instance.GetCurrentTeamManager().BattleObjectsByActiveSkill;
		}

		/// <summary>
		/// A revive special is left to RevivalAction, which first finds a dead teammate for it.
		/// </summary>
		public override bool IsAvailable(ActionManager actionManager)
		{
			BattleObjectWrapper caster = actionManager.Caster;
			if (caster.GetSpecialSkill() == null || caster.HasSpecialSkill(E_SUB_SKILL_TYPE.REVIVE))
			{
				return false;
			}
			if (!caster.TeamManager.IsSpecialSkillPointMAX || !caster.IsSkillsAvailable)
			{
				return false;
			}
			return SelectSkill(actionManager, caster.GetSpecialSkill());
		}
	}
}
