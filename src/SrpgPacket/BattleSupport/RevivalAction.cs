using System.Collections.Generic;
using UnityEngine;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class RevivalAction : IAction
	{
		public RevivalAction()
		{
		}

		public string Name
		{
			get { return "Revival"; }
		}

		public List<BattleObjectWrapper> GetBattlObjectsListByPriority(int actionCount)
		{
			return BattleStageManager.Instance.GetCurrentTeamManager().BattleObjects;
		}

		public bool CheckValid(ActionManager actionManager)
		{
			return actionManager.Skill != null && actionManager.MainTarget != null &&
				actionManager.MainTarget.IsDead && actionManager.MainTarget.Team == actionManager.Caster.Team;
		}

		public bool IsAvailable(ActionManager actionManager)
		{
			// Only a dead teammate other than the caster can be chosen; the first one in team list
			// order wins and becomes MainTarget.
			actionManager.MainTarget = null;
			BattlePlayerTeamManager teamManager = actionManager.Caster.TeamManager;
			List<BattleObjectWrapper> teammateList = teamManager.BattleObjects;
			for (int i = 0; i < teammateList.Count; ++i)
			{
				BattleObjectWrapper teammate = teammateList[i];
				if (actionManager.Caster != teammate && teammate.IsDead)
				{
					actionManager.MainTarget = teammate;
					break;
				}
			}

			if (actionManager.MainTarget == null)
			{
				return false;
			}

			// The special skill is tried before an active revive skill, and it needs the team's
			// special skill point at its maximum.
			if (actionManager.Caster.HasSpecialSkill(E_SUB_SKILL_TYPE.REVIVE) &&
				teamManager.IsSpecialSkillPointMAX)
			{
				actionManager.Skill = actionManager.Caster.GetSpecialSkill();
				return true;
			}

			SkillWrapper reviveSkill = actionManager.Caster.GetActiveSkills().Find(s => s.SubSkillType == E_SUB_SKILL_TYPE.REVIVE);
			if (reviveSkill != null && reviveSkill.IsAvailable)
			{
				actionManager.Skill = reviveSkill;
				return true;
			}	

			return false;
		}

		/// <summary>
		/// Do relies on IsAvailable having set Skill; it runs whichever skill handler matches that
		/// skill, through Run, which sets the target and the active action as for any other skill.
		/// </summary>
		public bool Do(ActionManager actionManager, ISkillHandlerCallBack actionCallBack)
		{
			return BattleStageManager.Instance.GetSkillManager()
				.GetSkillHandler(actionManager.Skill).Run(actionManager, actionCallBack);
		}
	}
}
