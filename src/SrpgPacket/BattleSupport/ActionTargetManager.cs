/*
 * Holds the player and enemy team managers for one battle stage and works out who a skill acts on.
 * It maps a caster's team plus a targeting kind to the opposing or own team. It builds area target
 * sets around a main target by coverage shape and checks whether a chosen main target still
 * counts. For AI actions it hands enemy searches to ActionOpponentTargetHandler and ally searches
 * to ActionAllyTargetHandler, and both call back into it for teams and front columns.
 */
using System.Collections.Generic;
using System.Linq;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class ActionTargetManager
	{
		public bool IsTutorial { get; private set; }

		private BattlePlayerTeamManager m_playerTeamManager;
		private BattlePlayerTeamManager m_enemyTeamManager;

		private ActionOpponentTargetHandler m_opponentTargetManager;
		private ActionAllyTargetHandler m_allyTargetManager;

		/// <summary>
		/// Nothing assigns this, so it keeps the default 0: a player caster's opposing front is
		/// column 0 and an enemy caster's is column 1, matching the two-column width loops below.
		/// </summary>
		private readonly int ENEMY_FRONT_POS_X;
		private readonly int PLAYER_FRONT_POS_X = 1;

		public ActionTargetManager(BattleStageManager battleStageManager)
		{
			this.IsTutorial = battleStageManager.IsTutorial;
			this.m_playerTeamManager = battleStageManager.GetTeamManager(E_TEAM.PLAYER);
			this.m_enemyTeamManager = battleStageManager.GetTeamManager(E_TEAM.ENEMY);

			// Both handlers receive this instance, so the team managers and IsTutorial must be set
			// before they are built; the opponent handler also reads the stage singleton's table
			// adapter here.
			this.m_opponentTargetManager = new ActionOpponentTargetHandler(this);
			this.m_allyTargetManager = new ActionAllyTargetHandler(this);
		}

		public ActionOpponentTargetHandler GetOpponentTargetManager()
		{
			return this.m_opponentTargetManager;
		}

		/// <summary>
		/// ENEMY returns the other side's team; any other targeting kind, including ALLY and
		/// MYSELF, returns the caster's own team.
		/// </summary>
		public BattlePlayerTeamManager GetTargetTeamManager(E_TEAM team,
			E_TARGETTING targetting = E_TARGETTING.ENEMY)
		{
			if (targetting == E_TARGETTING.ENEMY)
			{
				return (team == E_TEAM.PLAYER) ? m_enemyTeamManager : m_playerTeamManager;
			}
			else
			{
				return (team == E_TEAM.PLAYER) ? m_playerTeamManager : m_enemyTeamManager;
			}
		}

		public BattlePlayerTeamManager GetTargetTeamManager(E_TEAM team, E_CONDITION_TARGET targetting)
		{
			if (targetting == E_CONDITION_TARGET.ENEMY)
			{
				return (team == E_TEAM.PLAYER) ? m_enemyTeamManager : m_playerTeamManager;
			}
			else
			{
				return (team == E_TEAM.PLAYER) ? m_playerTeamManager : m_enemyTeamManager;
			}
		}

		/// <summary>
		/// Takes the caster's team and returns the column of the opposing front row.
		/// </summary>
		public int GetTargetFrontPosX(E_TEAM team)
		{
			return (team == E_TEAM.PLAYER)
				? this.ENEMY_FRONT_POS_X : this.PLAYER_FRONT_POS_X;
		}

		/// <summary>
		/// The main target comes first when alive, and MYSELF skills stop there. Other units join
		/// once each by coverage: ALL adds every other living member, WIDTH the two columns of the
		/// target's row, HEIGHT the four rows of its column. Example: HEIGHT on a target at (1, 2)
		/// adds living units at (1, 0), (1, 1) and (1, 3).
		/// </summary>
		public List<BattleObjectWrapper> GetTargetsInCoverage(ActionManager actionManager)
		{
			List<BattleObjectWrapper> targetInCoverageList = new List<BattleObjectWrapper>();

			if (actionManager.Target != null && actionManager.Target.IsDead == false)
			{
				targetInCoverageList.Add(actionManager.Target);
			}

			if (actionManager.Skill.Struct().Targetting == E_TARGETTING.MYSELF)
			{
				return targetInCoverageList;
			}

			E_COVERAGE coverage = actionManager.Skill.Struct().Coverage;
			E_TARGETTING targetting = actionManager.Skill.Struct().Targetting;

			BattlePlayerTeamManager teamManager = GetTargetTeamManager(actionManager.Caster.Team, targetting);

			if (coverage == E_COVERAGE.ALL)
			{
				BattleObjectWrapper[] allTargetsInCoverage = teamManager.BattleObjects
					.Where(battleObject => battleObject.IsDead == false && battleObject != actionManager.Target)
					.ToArray();
				targetInCoverageList.AddRange(allTargetsInCoverage);
			}
			else if (coverage == E_COVERAGE.WIDTH)
			{
				int y = actionManager.Target.BattleObject.Y;
				for (int x = 0; x < 2; ++x)
				{
					BattleObjectWrapper battleObject = teamManager.Get(x, y);

					if (battleObject != null && battleObject.IsDead == false && battleObject != actionManager.Target)
					{
						targetInCoverageList.Add(battleObject);
					}
				}
			}
			else if (coverage == E_COVERAGE.HEIGHT)
			{
				int x = actionManager.Target.BattleObject.X;
				for (int y = 0; y < 4; ++y)
				{
					BattleObjectWrapper battleObject = teamManager.Get(x, y);

					if (battleObject != null && battleObject.IsDead == false && battleObject != actionManager.Target)
					{
						targetInCoverageList.Add(battleObject);
					}
				}
			}

			return targetInCoverageList;
		}

		/// <summary>
		/// 패시브 스킬과 Condition 타입이 (E_CONDITION_TARGET)인 액티브 스킬에서만 사용
		/// </summary>
		public HashSet<BattleObjectWrapper> GetTargetsInConditionPassive(ActionManager actionManager)
		{
			// A set, so a unit reached twice appears once and the main target gets no special
			// place. Unlike GetTargetsInCoverage, WIDTH and HEIGHT include the target's own cell
			// when it is alive.
			HashSet<BattleObjectWrapper> targetInCoverageList = new HashSet<BattleObjectWrapper>();

			if (actionManager.Skill.Struct().ConditionTarget == E_CONDITION_TARGET.MYSELF)
			{
				targetInCoverageList.Add(actionManager.Caster);
				return targetInCoverageList;
			}

			if (actionManager.Skill.Struct().ConditionTarget == E_CONDITION_TARGET.LEADER)
			{
				// The leader is read from the caster's own team whatever the targeting, and a dead
				// or absent leader yields an empty set.
				BattleObjectWrapper leader = BattleStageManager.Instance
					.GetTeamManager(actionManager.Caster.Team).LeaderBattleObject;
				if (leader != null && leader.IsDead == false)
				{
					targetInCoverageList.Add(leader);
				}
				return targetInCoverageList;
			}

			E_COVERAGE coverage = actionManager.Skill.Struct().Coverage;
			E_CONDITION_TARGET targetting = actionManager.Skill.Struct().ConditionTarget;

			BattlePlayerTeamManager teamManager = 
				GetTargetTeamManager(actionManager.Caster.Team, targetting);

			if (coverage == E_COVERAGE.ALL)
			{
				targetInCoverageList.UnionWith(teamManager.BattleObjects.Where(battleObject => battleObject.IsDead == false));
			}
			else if (coverage == E_COVERAGE.WIDTH)
			{
				int y = actionManager.Target.BattleObject.Y;
				for (int x = 0; x < 2; ++x)
				{
					BattleObjectWrapper battleObject = teamManager.Get(x, y);
					if (battleObject != null && battleObject.IsDead == false)
					{
						targetInCoverageList.Add(battleObject);
					}
				}
			}
			else if (coverage == E_COVERAGE.HEIGHT)
			{
				int x = actionManager.Target.BattleObject.X;
				for (int y = 0; y < 4; ++y)
				{
					BattleObjectWrapper battleObject = teamManager.Get(x, y);

					if (battleObject != null && battleObject.IsDead == false)
					{
						targetInCoverageList.Add(battleObject);
					}
				}
			}

			return targetInCoverageList;
		}

		public bool IsTargetAvailable(ActionManager actionManager)
		{
			if (actionManager.Skill.Struct().Targetting == E_TARGETTING.MYSELF)
			{
				return true;
			}

			if (actionManager.Skill.Struct().Targetting == E_TARGETTING.ENEMY)
			{
				return this.m_opponentTargetManager.IsMainTargetAvailable(actionManager);
			}

			// For the remaining targeting kinds the check passes only when Target, or MainTarget
			// if Target is null, is a living member of the team that targeting resolves to.
			BattlePlayerTeamManager teamManager = GetTargetTeamManager
				(actionManager.Caster.Team, actionManager.Skill.Struct().Targetting);

			for (int i = 0; i < teamManager.BattleObjects.Count; ++i)
			{
				BattleObjectWrapper teammate = teamManager.BattleObjects[i];
				BattleObjectWrapper mainTarget = actionManager.Target ?? actionManager.MainTarget;
				if (mainTarget == teammate && teammate.IsDead == false)
				{
					return true;
				}
			}

			return false;
		}

		public BattleObjectWrapper FindAITarget(ActionManager actionManager)
		{
			// Teams are compared before the MYSELF check, so MainTarget must be set even for self
			// skills.
			bool isEnemyToMainTarget = actionManager.Caster.Team != actionManager.MainTarget.Team;
			E_TARGETTING targetting = actionManager.Skill.Struct().Targetting;
			if (targetting == E_TARGETTING.MYSELF)
			{
				BattleDebugLogger.Debug("FindAITarget MYSELF");
				return actionManager.Caster;
			}

			// A MainTarget already on the side the skill aims at is kept; only a mismatch starts a
			// fresh search.
			if ((targetting == E_TARGETTING.ENEMY && isEnemyToMainTarget == true) ||
				(targetting == E_TARGETTING.ALLY && isEnemyToMainTarget == false))
			{
				return actionManager.MainTarget;
			}

			if (targetting == E_TARGETTING.ENEMY)
			{
				return this.m_opponentTargetManager.FindTarget(actionManager);
			}
			else
			{
				BattlePlayerTeamManager teamManager =
					GetTargetTeamManager(actionManager.Caster.Team, targetting);

				return this.m_allyTargetManager.FindTarget
					(teamManager.BattleObjects, actionManager.Skill.Struct().SubSkillType);
			}
		}

		public BattleObjectWrapper FindMainAITarget(ActionManager actionManager)
		{
			// For ally main targeting the team is chosen by the skill's Targetting, not
			// MainTargetting; any MainTargetting other than ALLY or ENEMY yields null.
			if (actionManager.Skill.Struct().MainTargetting == E_MAIN_TARGETTING.ALLY)
			{
				BattlePlayerTeamManager teamManager =
					GetTargetTeamManager(actionManager.Caster.Team, actionManager.Skill.Struct().Targetting);

				return this.m_allyTargetManager.FindTarget
					(teamManager.BattleObjects, actionManager.Skill.Struct().SubSkillType);
			}
			else if (actionManager.Skill.Struct().MainTargetting == E_MAIN_TARGETTING.ENEMY)
			{
				return this.m_opponentTargetManager.FindTarget(actionManager);
			}

			return null;
		}
	}
}
