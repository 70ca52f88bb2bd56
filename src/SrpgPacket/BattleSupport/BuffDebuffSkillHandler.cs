/*
 * Applies buff and debuff skills to each target in a skill's coverage and turns each successful
 * application into packets for the skill callback. Do rolls the skill's probability once per
 * target and hands each target to DoForOneTarget. DoForOneTarget works on a per-target copy of the
 * ActionManager, makes room for a non-overlapping effect through CanReplaceBuffDebuffWithOld,
 * applies the effect, and returns an AddBuffDebuffNoti or reports an HP change through its out
 * value. The cast notification goes to the callback first, then the per-target results, then
 * DidSkill.
 */
using System.Collections.Generic;
using Protocol;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// バフ・デバフスキル処理クラス
	/// </summary>
	public class BuffDebuffSkillHandler : ISkillHandler
	{
		/// <summary>
		/// 既存の同種バフ・デバフを新しいものに置き換えられるか判定し、
		/// 置き換え可能なら古いものを削除する。
		/// </summary>
		/// <returns>削除可能か？</returns>
		protected bool CanReplaceBuffDebuffWithOld(BuffDebuffSkillWrapper buffDebuff, BattleObjectWrapper target)
		{
			// The lookup matches on the buff-or-debuff side and the sub skill type, so only one
			// existing effect of that side and sub type is considered.
			var originalBuffDebuff = target.FindBuffDebuff(buffDebuff.IsBuff, buffDebuff.SubSkillType);
			if (originalBuffDebuff == null)
			{
				return true;
			}

			var canReplace = buffDebuff.CanReplace(originalBuffDebuff);
			if (!canReplace)
			{
				return false;
			}
			if (buffDebuff.IsProvocationBuff)
			{
				// Provocation is also registered on the team manager, so it is removed there
				// before the old effect itself is dropped.
				target.TeamManager.RemoveProvocation(originalBuffDebuff);
			}

			bool isConditonPassive = false;
			if (originalBuffDebuff.SkillType == E_SKILL_TYPE.CONDITION_PASSIVE && originalBuffDebuff.Struct().ConditionType == E_CONDITION_TYPE.AFTER_ATTACKING)
			{
				isConditonPassive = true;
			}
			// The flag passed here is true only when the old effect is a condition passive that
			// fires after attacking.
			target.RemoveBuffDebuff(originalBuffDebuff, isConditonPassive, false);
			return true;
		}

		protected TcpPacket DoForOneTarget(ActionManager actionManager, BattleObjectWrapper target, out SrpgPacket.Packet.Battle.AddHpNoti subAddHPNoti)
		{
			subAddHPNoti = null;
			var applyActionManager = actionManager;
			// A copy is made so Target can be set per target without changing the ActionManager
			// that Do passes to every iteration; for an ordinary skill's main target the original
			// is reused.
			if (actionManager.Skill.IsConditionPassive || target != actionManager.MainTarget)
			{
				applyActionManager = actionManager.Clone();
				applyActionManager.Target = target;
			}
			var buffDebuff = BuffDebuffSkillWrapper.Create(applyActionManager);
			if (buffDebuff == null || !buffDebuff.IsAppliable)
			{
				return null;
			}
			var buffDebuffNoti = default(AddBuffDebuffNoti);

			// This is read before the effect is applied, and it later sets IsBuffBeforeActive for
			// effects that are not condition passives.
			bool hasNextSkill = applyActionManager.HasNextSkillActive();
			bool isSubHP = actionManager.Skill.SubSkillType == E_SUB_SKILL_TYPE.HP;
			var subOriginalHP = 0;
			if (isSubHP)
			{
				// The HP before application lets the change be measured as target.HP minus this
				// value once ApplyBuffDebuff has run.
				subOriginalHP = target.HP;
			}

			if (buffDebuff.CanBeOverlapped == false && !CanReplaceBuffDebuffWithOld(buffDebuff, target))
			{
				return null;
			}

			if (!target.ApplyBuffDebuff(buffDebuff))
			{
				return null;
			}
			// The out value is set even when the method later returns null, which is how Do
			// receives the HP change of an effect with Duration -1.
			if (isSubHP && target.HP - subOriginalHP != 0)
			{
				subAddHPNoti = HPSkillHandler.CreateSubAddHpNoti(
					applyActionManager,
					target.HP,
					target.HP - subOriginalHP,
					hasNextSkill);
			}

			// Only effects that last and have no last-turn effect are announced; in every other
			// case the effect has already been applied and null is returned.
			if (buffDebuff.Struct().Duration != -1 && !buffDebuff.Struct().LastTurnEffect)
			{
				buffDebuffNoti = new AddBuffDebuffNoti();
				buffDebuffNoti.CasterInstID = applyActionManager.Caster.BattleObject.InstID;
				buffDebuffNoti.TargetInstID = applyActionManager.Target.BattleObject.InstID;
				buffDebuffNoti.BuffDebuffSkillID = applyActionManager.Skill.ID;
				buffDebuffNoti.BuffDebuffInstID = buffDebuff.InstID;
				buffDebuffNoti.IsConditionPassive = buffDebuff.IsConditionPassive;
				if (buffDebuff.IsConditionPassive)
				{
					buffDebuffNoti.OriginalCasterInstID = applyActionManager.OriginalCaster.BattleObject.InstID;
					buffDebuffNoti.IsBuffBeforeActive = actionManager.Skill.Struct().ConditionType == E_CONDITION_TYPE.BEFORE_ATTACKING;
				}
				else
				{
					buffDebuffNoti.IsBuffBeforeActive = hasNextSkill;
					buffDebuffNoti.IsAnimation = buffDebuff.Struct().BuffAnimation == E_BUFF_ANIMATION_TYPE.BEFORE_ANI;
				}
				BattleDebugLogger.Debug("[AddBuffDebuffNoti] Caster[" + applyActionManager.Caster.BattleObject.InstID
					+ "] Target[" + applyActionManager.Target.BattleObject.InstID
					+ "] Skill[" + applyActionManager.Skill.ID
					+ "] SubType[" + applyActionManager.Skill.SubSkillType
					+ "] Duration[" + applyActionManager.Skill.Struct().Duration
					+ "]"
					);

				return buffDebuffNoti;
			}
			return null;
		}

		public override bool Do(ActionManager actionManager, 
			ISkillHandlerCallBack skillHandlerCallBack)
		{
			var targets = BattleStageManager.Instance
				.GetActionTargetManager().GetTargetsInCoverage(actionManager);
			var results = new List<TcpPacket>();
			for (int i = 0; i < targets.Count; i++)
			{
				var target = targets[i];
				// The probability is rolled separately for each target, so some targets in
				// coverage can be skipped.
				if (actionManager.Skill.CanApplyProb() == false)
				{
					continue;
				}
				var subAddHPNoti = default(SrpgPacket.Packet.Battle.AddHpNoti);
				var result = DoForOneTarget(actionManager, target, out subAddHPNoti);
				// The HP notification is forwarded only when no buff notification came back and
				// the skill's Duration is -1.
				if (result != null)
				{
					results.Add(result);
				}
				else if (actionManager.Skill.Struct().Duration == -1 && subAddHPNoti != null)
				{
					results.Add(subAddHPNoti);
				}

			}
			var castSkillNoti = actionManager.CreateCastSkillNoti();
			if (skillHandlerCallBack != null)
			{
				// A skill run as an add-on from Run has a Parent, so it does not send the cast
				// notification a second time.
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

			// Do returns true on every path, even when no target was affected.
			return true;
		}
	}
}
