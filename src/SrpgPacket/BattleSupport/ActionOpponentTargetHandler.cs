/*
 * Chooses and checks enemy targets for a caster. FindTarget first gives each provoking enemy a
 * chance to force itself as the target. Otherwise it splits living enemies into front-column and
 * rear lists; a melee caster sees a rear unit only when nothing alive stands in front of it in the
 * same row. GetTarget picks a row by a configured front ratio, then an attribute relationship by
 * table weights, then a unit at random. Teams and the front column come from the
 * ActionTargetManager that owns this handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class ActionOpponentTargetHandler
	{
		/// <summary>
		/// Table lookups for attribute attack weights and targeting probabilities, fetched once
		/// from the stage singleton in the constructor.
		/// </summary>
		private ITableAdapter m_tableAdapter;
		private ActionTargetManager m_actionTargetManager;

		public ActionOpponentTargetHandler(ActionTargetManager actionTargetManager)
		{
			m_tableAdapter = BattleStageManager.Instance.GetTableAdapter();
			m_actionTargetManager = actionTargetManager;
		}

		/// <summary>
		/// A target is valid when it is alive and present at its own cell in the caster's enemy
		/// team. Front column units always qualify. A melee skill reaches a rear unit only if the
		/// front cell in its row is empty or holds a dead unit, so ranged skills reach any living
		/// enemy.
		/// </summary>
		public bool IsTargetAvailable(BattleObjectWrapper caster, BattleObjectWrapper target, SkillWrapper skill)
		{
			BattlePlayerTeamManager teamManager = m_actionTargetManager.GetTargetTeamManager(caster.Team, E_TARGETTING.ENEMY);

			if (target == null || target.IsDead == true)
				return false;

			if (teamManager.Get(target.BattleObject.X, target.BattleObject.Y) == null)
				return false;

			int targetFrontPosX = m_actionTargetManager.GetTargetFrontPosX(caster.Team);

			if (target.BattleObject.X == targetFrontPosX)
				return true;

			bool isMelee = skill.RangeType == E_RANGE_TYPE.MELEE;

			if (isMelee)
			{
				BattleObjectWrapper battleObject = teamManager.Get(targetFrontPosX, target.BattleObject.Y);

				if (battleObject != null && battleObject.IsDead == false)
					return false;
			}

			return true;
		}

		public bool IsMainTargetAvailable(ActionManager actionManager)
		{
			return IsTargetAvailable(actionManager.Caster, actionManager.MainTarget, actionManager.Skill);
		}

		/// <summary>
		/// Entries of RandomProvocationList are buff records whose caster is the provoking unit.
		/// Each provoker that still holds a provocation buff and can be reached by this skill gets
		/// its own roll, in list order, and the first success wins; null means none took hold.
		/// </summary>
		public BattleObjectWrapper FindProvocation(BattleObjectWrapper caster, SkillWrapper skill)
		{
			BattlePlayerTeamManager teamManager = m_actionTargetManager.GetTargetTeamManager(caster.Team, E_TARGETTING.ENEMY);
			List<BuffDebuffSkillWrapper> provocationBattleObjects = teamManager.RandomProvocationList;
			for (int i = 0; i < provocationBattleObjects.Count; ++i)
			{
				BattleObjectWrapper target = provocationBattleObjects[i].ActionManager.Caster;
				BuffDebuffSkillWrapper provocation = target.FindBuffDebuff(E_SUB_SKILL_TYPE.PROVOCATION, target);

				if (provocation != null && IsTargetAvailable(caster, target, skill))
				{
					// Next is upper exclusive, and a roll under Amount succeeds; with PERCENT_UNIT
					// 100 and Amount 30, rolls 0 to 29 win, 30 chances in 100.
					int random = BattleStageManager.BattleRandom.Next(0, GameConfig.Instance.PERCENT_UNIT);
					bool result = random < provocation.Amount;
					if (result == true)
					{
						return target;
					}
				}
			}

			return null;
		}

		public BattleObjectWrapper FindTarget(ActionManager actionManager)
		{
			// A provocation hit sets IsProvocated and skips the normal row and attribute
			// selection.
			BattleObjectWrapper provocationTarget = FindProvocation(actionManager.Caster, actionManager.Skill);

			if (provocationTarget != null)
			{
				actionManager.IsProvocated = true;
				return provocationTarget;
			}

			if (actionManager.Skill.RangeType == E_RANGE_TYPE.MELEE)
			{
				return FindTargetForMelee(actionManager);
			}
			else
			{
				return FindTargetForRange(actionManager);
			}
		}

		private BattleObjectWrapper GetTarget( ActionManager actionManager,
			List<BattleObjectWrapper> frontTargetList, List<BattleObjectWrapper> rearTargetList,
			int percentForFrontAttack)
		{
			// When both rows are occupied the roll decides; when only one has units it is used
			// whatever the ratio.
			List<BattleObjectWrapper> targetList = frontTargetList;
			bool hasFrontTarget = frontTargetList.Count != 0;
			bool hasRearTarget = rearTargetList.Count != 0;

			if (hasFrontTarget == true && hasRearTarget == true)
			{
				// Roll is 0 to PERCENT_UNIT-1 compared with <, so a ratio equal to PERCENT_UNIT
				// always picks the front row and a ratio of 0 never does.
				bool result = BattleStageManager.BattleRandom.Next(0, GameConfig.Instance.PERCENT_UNIT) < percentForFrontAttack;
				if (result == false)
				{
					targetList = rearTargetList;
				}
			}
			else if (hasFrontTarget == true)
			{
				targetList = frontTargetList;
			}
			else if (hasRearTarget == true)
			{
				targetList = rearTargetList;
			}
			else
			{
				// 막타를 쳐서 이미 적이 없는 상황
				BattleDebugLogger.Debug("There are no enemy!");
				return null;
			}

			// Sorts the chosen row into buckets by the table's attack weight of the caster's
			// attribute against the target's: 0 is SAME, positive is STRONG, negative is WEAK.
			// relativityType ORs together the buckets present, and that combination selects the
			// probability list.
			Dictionary<E_ATTR_RELATIVITY, List<BattleObjectWrapper>> relationshipTableByWeakPoint =
				new Dictionary<E_ATTR_RELATIVITY, List<BattleObjectWrapper>>();
			relationshipTableByWeakPoint.Add(E_ATTR_RELATIVITY.STRONG, new List<BattleObjectWrapper>());
			relationshipTableByWeakPoint.Add(E_ATTR_RELATIVITY.WEAK, new List<BattleObjectWrapper>());
			relationshipTableByWeakPoint.Add(E_ATTR_RELATIVITY.SAME, new List<BattleObjectWrapper>());

			E_ATTR_RELATIVITY relativityType = E_ATTR_RELATIVITY.NONE;
			for (int i = 0; i < targetList.Count; ++i)
			{
				BattleObjectWrapper teammate = targetList[i];
				int weakPoint = m_tableAdapter.GetAttackWeightRate(actionManager.Caster.BattleObject.MechaAttriType, teammate.BattleObject.MechaAttriType);

				E_ATTR_RELATIVITY attrRelativity = E_ATTR_RELATIVITY.NONE;
				if (weakPoint == 0)
				{
					attrRelativity = E_ATTR_RELATIVITY.SAME;
				}
				else if (weakPoint > 0)
				{
					attrRelativity = E_ATTR_RELATIVITY.STRONG;
				}
				else if (weakPoint < 0)
				{
					attrRelativity = E_ATTR_RELATIVITY.WEAK;
				}
				relativityType |= attrRelativity;

				relationshipTableByWeakPoint[attrRelativity].Add(teammate);
			}


			int randomTargetting = BattleStageManager.BattleRandom.Next(0, GameConfig.Instance.PERCENT_UNIT);
			List<KeyValuePair<E_ATTR_RELATIVITY, int>> relativityProbs = m_tableAdapter.GetTargetAttributeProb(relativityType);
			E_ATTR_RELATIVITY relativity = E_ATTR_RELATIVITY.NONE;
			int totalProb = 0;
			// Cumulative pick: weights 50, 30, 20 with a roll of 65 select the second entry
			// because 65 < 80.
			for (int i = 0; i < relativityProbs.Count; ++i)
			{
				totalProb += relativityProbs[i].Value;
				if (randomTargetting < totalProb)
				{
					relativity = relativityProbs[i].Key;
					break;
				}
			}

			// If the cumulative walk ends without a pick, relativity stays NONE, which is not a
			// bucket key, so a unit is drawn uniformly from the whole row instead.
			if (relationshipTableByWeakPoint.ContainsKey(relativity) == true)
			{
				List<BattleObjectWrapper> candidates = relationshipTableByWeakPoint[relativity];
				return candidates[BattleStageManager.BattleRandom.Next(0, candidates.Count)];
			}
			else
			{
				return targetList[BattleStageManager.BattleRandom.Next(0, targetList.Count)];
			}
		}

		private BattleObjectWrapper FindTargetForMelee(ActionManager actionManager)
		{
			BattlePlayerTeamManager teamManager = m_actionTargetManager.GetTargetTeamManager(actionManager.Caster.Team, E_TARGETTING.ENEMY);
			int targetFrontPosX = m_actionTargetManager.GetTargetFrontPosX(actionManager.Caster.Team);

			List<BattleObjectWrapper> frontTargetList = new List<BattleObjectWrapper>();
			List<BattleObjectWrapper> rearTargetList = new List<BattleObjectWrapper>();

			for (int i = 0; i < teamManager.BattleObjects.Count; ++i)
			{
				BattleObjectWrapper target = teamManager.BattleObjects[i];

				if (target.IsDead == true)
				{
					continue;
				}

				// Example: if the front column holds a living unit in row 2, a rear unit in row 2
				// goes into neither list, while a rear unit in row 3 with an empty front cell goes
				// into the rear list.
				if (target.BattleObject.X == targetFrontPosX)
				{
					frontTargetList.Add(target);
					continue;
				}

				BattleObjectWrapper battleObject = teamManager.Get(targetFrontPosX, target.BattleObject.Y);

				if (battleObject == null || battleObject.IsDead == true)
				{
					rearTargetList.Add(target);
				}
			}

			int percentFrontTargetAttack = GameConfig.Instance.BATTLE.MELEE_FRONT_TARGET_RATIO;
			// Tutorial sets the ratio to PERCENT_UNIT, which with the < roll always targets the
			// front row.
			if (m_actionTargetManager.IsTutorial == true)
			{
				percentFrontTargetAttack = GameConfig.Instance.PERCENT_UNIT;
			}

			return GetTarget(actionManager, frontTargetList, rearTargetList, percentFrontTargetAttack);
		}

		private BattleObjectWrapper FindTargetForRange(ActionManager actionManager)
		{
			BattlePlayerTeamManager teamManager = m_actionTargetManager.GetTargetTeamManager(actionManager.Caster.Team, E_TARGETTING.ENEMY);
			int targetFrontPosX = m_actionTargetManager.GetTargetFrontPosX(actionManager.Caster.Team);

			List<BattleObjectWrapper> frontTargetList = new List<BattleObjectWrapper>();
			List<BattleObjectWrapper> rearTargetList = new List<BattleObjectWrapper>();

			for (int i = 0; i < teamManager.BattleObjects.Count; ++i)
			{
				BattleObjectWrapper teammate = teamManager.BattleObjects[i];

				if (teammate.IsDead == true)
				{
					continue;
				}

				// Unlike melee, every living rear unit is a candidate; only the configured ratio
				// differs.
				if (teammate.BattleObject.X == targetFrontPosX)
				{
					frontTargetList.Add(teammate);
				}
				else
				{
					rearTargetList.Add(teammate);
				}
			}

			int percentFrontTargetAttack = GameConfig.Instance.BATTLE.RANGE_FRONT_TARGET_RATIO;
			if (m_actionTargetManager.IsTutorial == true)
			{
				percentFrontTargetAttack = GameConfig.Instance.PERCENT_UNIT;
			}

			return GetTarget(actionManager, frontTargetList, rearTargetList, percentFrontTargetAttack);
		}
	}
}
