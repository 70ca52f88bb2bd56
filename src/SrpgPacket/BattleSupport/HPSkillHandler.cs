/*
 * Resolves HP skills, treating a negative skill Amount as an attack and any other Amount as a
 * heal, for every target in coverage. Do calls DoForOneTarget for each target. DoForOneTarget
 * computes the value, through CalcAttackApplyValue for attacks, splits damage over shields and
 * hits, changes the target's HP and records each hit in an AddHpNoti. Once every target has been
 * hit, each target's ATTACKED passives are checked, and then the cast notification, the HP
 * notifications and DidSkill go to the callback. CreateSubAddHpNoti is a static helper that other
 * handlers call to report HP changes caused by a secondary effect.
 */
using System;
using System.Collections.Generic;
using Protocol;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// HPスキル（回復・攻撃）の処理クラスです
	/// </summary>
	public class HPSkillHandler : ISkillHandler
	{
		/// <summary>
		/// Builds a one-entry notification that is never critical. When it reports 0 HP before the
		/// active skill and the battle has not ended, NextAction is taken from
		/// CheckNextActionIfAllDead.
		/// </summary>
		public static AddHpNoti CreateSubAddHpNoti(ActionManager actionManager, int afterHP, int additionalHP, bool isBeforeActive = true)
		{
			var result = new AddHpNoti.AddHp();
			result.AdditionalHp = additionalHP;
			result.AfterHp = afterHP;
			result.Critical = false;
			var subAddHPNoti = new AddHpNoti();
			subAddHPNoti.CasterInstID = actionManager.Caster.BattleObject.InstID;
			subAddHPNoti.TargetInstID = actionManager.Target.BattleObject.InstID;
			subAddHPNoti.ApplySkillID = actionManager.Skill.ID;
			subAddHPNoti.AfterHp = result.AfterHp;
			subAddHPNoti.AdditionalHp = result.AdditionalHp;
			subAddHPNoti.AddHpList = new List<AddHpNoti.AddHp>()
			{
				result
			};
			subAddHPNoti.Critical = false;
			subAddHPNoti.IsBeforeActive = isBeforeActive;
			subAddHPNoti.DotHp = actionManager.Skill.SubSkillType == E_SUB_SKILL_TYPE.DOT_DAMAGE;
			if (isBeforeActive && subAddHPNoti.AfterHp == 0)
			{
				if (BattleStageManager.Instance.IsBattleEndStatus == false)
				{
					subAddHPNoti.NextAction = BattleStageManager.Instance.CheckNextActionIfAllDead();
				}
				BattleDebugLogger.Error("subAddHPNoti.NextAction = " + subAddHPNoti.NextAction);
			}
			return subAddHPNoti;
		}

		private void DoForShieldsForTotalDamage(ActionManager actionManager, BattleObjectWrapper target, AddHpNoti addHPNoti, int totalDamage)
		{
			// The target's HP is not touched here: each of the AttackCount hits is recorded as a
			// zero HP change on a shield, and the whole amount goes to DecreaseShieldHP.
			for (int i = 0; i < actionManager.Skill.AttackCount; i++)
			{
				var addHP = new AddHpNoti.AddHp();
				addHP.AdditionalHp = 0;
				addHP.AfterHp = target.HP;
				addHP.UsingShield = true;
				addHPNoti.AddHpList.Add(addHP);
			}
			addHPNoti.AdditionalHp = 0;
			addHPNoti.AfterHp = target.HP;
			target.DecreaseShieldHP(totalDamage);
		}

		private void DoForShieldsForDamage(ActionManager actionManager, BattleObjectWrapper target, AddHpNoti addHPNoti, int totalDamage)
		{
			var hitCount = actionManager.Skill.AttackCount;
			var totalShieldHP = target.GetTotalShieldHP();
			// A positive shield total smaller than the hit count is raised to the hit count, so
			// each hit gets a shield share.
			if (totalShieldHP > 0 && hitCount > totalShieldHP)
			{
				totalShieldHP = hitCount;
			}
			// Damage and shield are split evenly over the hits, with the remainders added to the
			// first hit. For example, totalDamage -10 over 3 hits gives shownDamage -3 and
			// remainDamage -1 (the C# remainder keeps the dividend's sign), so the hits are -4, -3
			// and -3.
			var shownShield = (int)((float)totalShieldHP / hitCount);
			var remainShield = totalShieldHP % hitCount;
			var shownDamage = (int)((float)totalDamage / hitCount);
			var remainDamage = totalDamage % hitCount;
			var originalHP = target.HP;
			for (int i = 0; i < hitCount; i++)
			{
				var displayDamage = shownDamage + remainDamage;
				var displayShield = shownShield + remainShield;
				var sumDamage = displayShield + displayDamage;
				// Each hit passes its damage share plus its shield share to Attacked and its
				// shield share to DecreaseShieldHP, then records the HP after that hit.
				target.Attacked(sumDamage);
				target.DecreaseShieldHP(displayShield);

				var addHP = new AddHpNoti.AddHp();
				addHP.AdditionalHp = sumDamage;
				addHP.AfterHp = target.HP;
				addHP.UsingShield = (displayShield > 0);
				addHPNoti.AddHpList.Add(addHP);
				remainDamage = 0;
				remainShield = 0;
			}
			addHPNoti.AdditionalHp = 0;
			addHPNoti.AfterHp = originalHP + (totalShieldHP + totalDamage);
		}

		/// <summary>
		/// Builds a negative HP change as follows: attack stat times (1 + attribute weight), minus
		/// defense reduced by penetration, times the skill amount. For example, attack 100, weight
		/// 0.2, defense 50, no penetration and skill amount 1.5 give (120 - 50) × 1.5 = 105, which
		/// becomes 63 on a PvP stage.
		/// </summary>
		private int CalcAttackApplyValue(
			int applyValue, ActionManager actionManager, BattleObjectWrapper target, 
			ref bool isCritical)
		{
			var atkPoint = actionManager.Caster.GetValueByApplyStat(
				actionManager.Skill.Struct().ApplyStat);
			var percentUnit = (float)GameConfig.Instance.PERCENT_UNIT;
			var skillAmount = Math.Abs(actionManager.Skill.Amount) / percentUnit;
			if (!actionManager.Skill.IsBaseSkill)
			{
				// Skills that are not base skills are boosted by the caster's SkillAmountRate,
				// given in PERCENT_UNIT units.
				skillAmount += skillAmount * actionManager.Caster.SkillAmountRate / percentUnit;
			}
			var weightRate = BattleStageManager.Instance.GetTableAdapter().GetAttackWeightRate(
				actionManager.Caster.Attribute,
				target.Attribute) / percentUnit;
			var damage = (int)(atkPoint * (1.0f + weightRate));
			damage -= (int)(target.DefensePoint * (1.0F - actionManager.Caster.Penetrate / percentUnit));
			damage = (int)(damage * skillAmount);
			if (BattleStageManager.Instance.IsPVPStage)
			{
				damage = (int)(damage * 0.6f);
			}
			var hitCount = actionManager.Skill.AttackCount;
			// The floor is DAMAGE_MINIMUM per hit, and it is applied before the caster's
			// GetValueWithMinMax clamp.
			var minimumDamage = GameConfig.Instance.MECHA.DAMAGE_MINIMUM 
				* hitCount;
			if (damage < minimumDamage)
			{
				damage = minimumDamage;
			}
			damage = actionManager.Caster.GetValueWithMinMax(damage);
			// CriticalPercent is compared with a draw below PERCENT_UNIT, so it is in PERCENT_UNIT
			// units. A critical hit adds the caster's ratio plus the shared CRITICAL_RATIO on top
			// of the damage.
			isCritical =
				BattleStageManager.BattleRandom
				.Next(0, GameConfig.Instance.PERCENT_UNIT) < actionManager.Caster.CriticalPercent;
			if (isCritical)
			{
				var criticalRatio = actionManager.Caster.CriticalDamageRatio + GameConfig.Instance.MECHA.CRITICAL_RATIO;
				damage = damage + (int)(damage * (criticalRatio / (float)GameConfig.Instance.PERCENT_UNIT));
			}
			applyValue = -1 * damage;
			// The caster's dealt-damage rate and the target's taken-damage rate are applied one
			// after the other, each on the value already adjusted by the step before.
			var passiveDealAmount = actionManager.Caster.GetPassiveAmount(
				E_SUB_SKILL_TYPE.ATTACKING_DAMAGE_RATE);
			if (passiveDealAmount != 0)
			{
				applyValue += (int)
					(applyValue * (passiveDealAmount / (float)GameConfig.Instance.PERCENT_UNIT));
			}
			var passiveTakenAmount = target.GetPassiveAmount(
				E_SUB_SKILL_TYPE.ATTACKED_DAMAGE_RATE);
			if (passiveTakenAmount != 0)
			{
				applyValue += (int)
					(applyValue * (passiveTakenAmount / (float)GameConfig.Instance.PERCENT_UNIT));
			}
			if (BattleStageManager.Instance.IsPVPStage)
			{
				// Integer division makes the PvP bonus step up once every ADJUST_SKILL_TURN turns.
				// For example, turn 7 with a step of 3 gives diffTurn 2, which triples the value.
				var diffTurn = BattleStageManager.Instance.CurrentTurnCount / GameConfig.Instance.PVP.ADJUST_SKILL_TURN;
				applyValue += applyValue * diffTurn;
			}
			return applyValue;
		}

		/// <summary>
		/// 回復と攻撃に必要なデータをAddHpNoti.AddHpに代入し、ターゲットへ
		/// HpSkillを適用した結果をかえします。
		/// </summary>
		private AddHpNoti DoForOneTarget(ActionManager actionManager, BattleObjectWrapper target)
		{
			var isAttackSkill = actionManager.Skill.Amount < 0;
			var isCritical = false;
			// BEFORE_ATTACKING passives fire before the value is computed, so they can affect this
			// attack; only base-skill attacks trigger them.
			if (isAttackSkill && actionManager.IsBaseSkill)
			{
				actionManager.Caster.CheckConditionPassive(E_CONDITION_TYPE.BEFORE_ATTACKING, actionManager);
			}
			var applyValue = Math.Abs(actionManager.GetApplyValue());
			if (isAttackSkill)
			{
				if (target.IsImmune)
				{
					applyValue = 0;
				}
				else
				{
					applyValue = CalcAttackApplyValue(applyValue, actionManager, target, ref isCritical);
				}
			}

			var addHPNoti = new AddHpNoti();
			addHPNoti.CasterInstID = actionManager.Caster.BattleObject.InstID;
			addHPNoti.ApplySkillID = actionManager.Skill.ID;
			addHPNoti.TargetInstID = target.BattleObject.InstID;
			addHPNoti.Critical = isCritical;
			addHPNoti.AddHpList = new List<AddHpNoti.AddHp>();
			// BeforeHp is taken before any shield or HP change.
			addHPNoti.BeforeHp = target.HP;
			if (isAttackSkill)
			{
				var totalShield = target.GetTotalShieldHP();
				// When the shields can absorb the whole amount, the path that leaves HP unchanged
				// is used; otherwise the damage is split over the hits.
				if (totalShield >= Math.Abs(applyValue))
				{
					DoForShieldsForTotalDamage(actionManager, target, addHPNoti, applyValue);
				}
				else
				{
					DoForShieldsForDamage(actionManager, target, addHPNoti, applyValue);
				}
				// Spent shields are removed after either path.
				target.RemoveUsedShields();
				if (actionManager.IsBaseSkill)
				{
					actionManager.Caster.CheckConditionPassive(E_CONDITION_TYPE.AFTER_ATTACKING, actionManager);
				}
			}
			else
			{
				addHPNoti.IsHeal = true;
				// Heals are scaled by 0.6 on PvP stages and cancelled on unrecoverable targets,
				// and the recorded AfterHp is capped at MaxHP.
				if (BattleStageManager.Instance.IsPVPStage)
				{
					applyValue = (int)(applyValue * 0.6f);
				}
				if (target.IsUnrecoverable)
				{
					applyValue = 0;
				}
				var newAddHPNoti = new AddHpNoti.AddHp();
				newAddHPNoti.AdditionalHp = applyValue;
				newAddHPNoti.AfterHp = target.HP + applyValue;
				if (newAddHPNoti.AfterHp > target.MaxHP)
				{
					newAddHPNoti.AfterHp = target.MaxHP;
				}
				addHPNoti.AddHpList.Add(newAddHPNoti);
				target.AddHP(applyValue);
			}
			// These totals replace any AdditionalHp and AfterHp that the shield helpers set.
			addHPNoti.AdditionalHp = applyValue;
			addHPNoti.AfterHp = target.HP;
			return addHPNoti;
		}

		public override bool Do(ActionManager actionManager, 
			ISkillHandlerCallBack skillHandlerCallBack)
		{
			var targets = BattleStageManager.Instance
				.GetActionTargetManager().GetTargetsInCoverage(actionManager);
			var results = new List<AddHpNoti>();
			for (int i = 0; i < targets.Count; i++)
			{
				var target = targets[i];
				results.Add(DoForOneTarget(actionManager, target));
			}
			var isAttackSkill = actionManager.Skill.Amount < 0;
			if (isAttackSkill)
			{
				// ATTACKED passives are checked only after every target has been processed, so
				// they see the final HP of all targets.
				for (int i = 0; i < targets.Count; i++)
				{
					var target = targets[i];
					target.CheckConditionPassive(E_CONDITION_TYPE.ATTACKED, actionManager);
				}
			}
			var castSkillNoti = actionManager.CreateCastSkillNoti();
			// The cast's critical flag comes from the first target's result only.
			castSkillNoti.Critical = results.Count > 0 && results[0].Critical;
			if (skillHandlerCallBack != null)
			{
				if (actionManager.Parent == null)
				{
					skillHandlerCallBack.AddSkillResult(castSkillNoti);
				}
				for (int i = 0; i < results.Count; i++)
				{
					skillHandlerCallBack.AddSkillResult(results[i]);
				}
				skillHandlerCallBack.DidSkill(this, actionManager);
			}
			else
			{
				BattleDebugLogger.Error("skillHandlerCallBack is null!");
			}
			return true;
		}
	}
}
