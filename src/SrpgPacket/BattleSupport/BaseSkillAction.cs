using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// The base attack, the last resort of every unit; units are tried in the team's base skill
	/// order.
	/// </summary>
	public class BaseSkillAction : GeneralAction
	{
		public override string Name
		{
			get { return "BaseSkill"; }
		}

		public override List<BattleObjectWrapper> GetBattlObjectsListByPriority(int actionCount)
		{
			return BattleStageManager.Instance.GetCurrentTeamManager().BattleObjectsByBaseSkill;
		}

		public override bool IsAvailable(ActionManager actionManager)
		{
			return SelectSkill(actionManager, actionManager.Caster.GetBaseSkill());
		}
	}
}
