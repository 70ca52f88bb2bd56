using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// Hands out the actions: GeneralAction for a cast by hand, and for the AI the list that
	/// BattlePlayerTeamManager.CheckAIAction tries in order, first action and unit pair that
	/// succeeds wins.
	/// </summary>
	public class ActionAIManager
	{
		private static ActionAIManager s_instance;

		private IAction m_generalAction = new GeneralAction();
		private IAction m_revivalAction = new RevivalAction();
		private IAction m_specialSkillAction = new SpecialSkillAction();
		private IAction m_activeSkillAction = new ActiveSkillAction();
		private IAction m_baseSkillAction = new BaseSkillAction();

		public static ActionAIManager Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = new ActionAIManager();
				}
				return s_instance;
			}
		}

		public IAction GeneralAction
		{
			get { return m_generalAction; }
		}

		/// <summary>
		/// A dead teammate is raised first, then a full special skill gauge is spent, then an
		/// active skill off cooldown is used, and a base attack comes last. Every team gets the same
		/// order: the units' own checks (sync, silence, a gauge that only a user team fills) already
		/// tell a monster team from a user team.
		/// </summary>
		public List<IAction> GetActionAIList(E_TEAM team, bool isPrologue, bool isUserEnemy)
		{
			return new List<IAction>()
			{
				m_revivalAction,
				m_specialSkillAction,
				m_activeSkillAction,
				m_baseSkillAction,
			};
		}

		/// <summary>
		/// The action every unit has by its class: find a target and make a base attack.
		/// </summary>
		public IAction GetClassAction(E_TEAM team, bool isPrologue, bool isUserEnemy)
		{
			return m_baseSkillAction;
		}
	}
}
