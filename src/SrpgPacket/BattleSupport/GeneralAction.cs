using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// Runs the skill that the action manager holds. A cast by hand comes here with Caster, Skill
	/// and MainTarget set by the cast processors; the AI actions derive from it and pick those
	/// themselves in IsAvailable.
	/// </summary>
	public class GeneralAction : IAction
	{
		public GeneralAction()
		{
		}

		public virtual string Name
		{
			get { return "General"; }
		}

		public virtual List<BattleObjectWrapper> GetBattlObjectsListByPriority(int actionCount)
		{
			return BattleStageManager.Instance.GetCurrentTeamManager().BattleObjects;
		}

		public bool CheckValid(ActionManager actionManager)
		{
			if (actionManager.Caster == null || actionManager.Skill == null)
			{
				return false;
			}
			return BattleStageManager.Instance.GetActionTargetManager().IsTargetAvailable(actionManager);
		}

		public virtual bool IsAvailable(ActionManager actionManager)
		{
			return CheckValid(actionManager);
		}

		public bool Do(ActionManager actionManager, ISkillHandlerCallBack actionCallBack)
		{
			ISkillHandler skillHandler = BattleStageManager.Instance.GetSkillManager().GetSkillHandler(actionManager.Skill);
			if (skillHandler == null)
			{
				return false;
			}
			return skillHandler.Run(actionManager, actionCallBack);
		}

		/// <summary>
		/// Sets Skill and the AI's MainTarget for the caster, then checks them as a cast by hand is
		/// checked. A provocation mark from an earlier try is cleared first, since the team reuses
		/// one action manager for all its tries.
		/// </summary>
		protected bool SelectSkill(ActionManager actionManager, SkillWrapper skill)
		{
			actionManager.Skill = skill;
			actionManager.IsProvocated = false;
			actionManager.MainTarget = BattleStageManager.Instance.GetActionTargetManager().FindMainAITarget(actionManager);
			if (actionManager.MainTarget == null)
			{
				return false;
			}
			return CheckValid(actionManager);
		}
	}
}
