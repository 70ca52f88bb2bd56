/*
 * Validates a client's cast request in stages. Each processor writes any failure into the
 * CastSkillNoti's Err and CastErr fields and fills in part of the ActionManager.
 * CastSkillCasterProcessor finds and checks the caster and sets actionManager.Caster, and
 * CastSkillValidProcessor reads that caster, checks the skill's preconditions and sets
 * actionManager.Skill. CastSkillTargetProcessor reads that skill to resolve the main target, and
 * CastSkillCastingProcessor runs the general action for the caster's team. None of them checks Err
 * on entry, so whether later stages run after a failure is left to the caller.
 */
using System;
using Protocol;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	// 以下Cast用
	public class CastSkillCasterProcessor : ICastSkillProcessor
	{
		public ActionManager Do(CastSkillNoti castSkillNoti, ActionManager actionManager)
		{
			BattlePlayerTeamManager currentTeamManager = BattleStageManager.Instance.GetCurrentTeamManager();
			BattleObjectWrapper caster = null;
			for (int i = 0; i < currentTeamManager.BattleObjects.Count; i++)
			{
                var battleObj = currentTeamManager.BattleObjects[i];
                if (battleObj.BattleObject.InstID
					== castSkillNoti.CasterInstID)
				{
					caster = battleObj;
					// The checks run in this order (used action, dead, stunned, wrong team), so
					// only the first one that fails is reported.
					if (caster.BattleObject.UsedAction)
					{
						castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
						castSkillNoti.CastErr = E_CAST_SKILL_ERR.ALREADY_USE_TURN;
					}
					else if (caster.IsDead)
					{
						castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
						castSkillNoti.CastErr = E_CAST_SKILL_ERR.CASTER_IS_DIE;
					}
					else if (caster.IsStunned)
					{
						castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
						castSkillNoti.CastErr = E_CAST_SKILL_ERR.STURN;
					}
					else if (caster.Team != currentTeamManager.Team)
					{
						castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
						castSkillNoti.CastErr = E_CAST_SKILL_ERR.NOT_THAT_TURN;
					}
					break;
				}
			}
			// A caster is null only when no unit in the current team list has the requested
			// InstID.
			if (caster == null)
			{
				castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				castSkillNoti.CastErr = E_CAST_SKILL_ERR.NOT_EXISTS_CASTER;
			}
			else
			{
				// The caster is stored even when one of the checks above failed, so later stages
				// still have a caster to read.
				actionManager.Caster = caster;
				castSkillNoti.IsSynced = caster.IsSynced;
			}
			return actionManager;
		}
	}

	public class CastSkillValidProcessor : ICastSkillProcessor
	{
		public ActionManager Do(CastSkillNoti castSkillNoti, ActionManager actionManager)
		{
			BattlePlayerTeamManager currentTeamManager = BattleStageManager.Instance.GetCurrentTeamManager();
			BattleObjectWrapper caster = actionManager.Caster;

			// Only the special skill and active skill slot 0 are checked here; any other skill ID
			// passes with no checks. A special skill whose gauge is not full is reported as
			// MIN_MP, and after that come the sync and silence checks.
			if (castSkillNoti.SkillID == caster.GetSpecialSkill().ID)
			{
				// 必殺技は必殺技ゲージが最大まで溜まっていないと使えない
				if (!currentTeamManager.IsSpecialSkillPointMAX)
				{
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.MIN_MP;
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				}
				else if (!caster.IsSynced)
				{
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.NOT_SYNCED;
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				}
				else if (caster.IsSilence)
				{
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.SILENCE;
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				}
			}
			else if (castSkillNoti.SkillID == caster.GetActiveSkill(0).ID)
			{
				// For active slot 0, an unavailable skill is reported as COOLTIME, and after that
				// come the sync and silence checks.
				if (!caster.GetActiveSkill(0).IsAvailable)
				{
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.COOLTIME;
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				}
				else if (!caster.IsSynced)
				{
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.NOT_SYNCED;
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				}
				else if (caster.IsSilence)
				{
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.SILENCE;
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				}
			}

			// Skill is set whatever the outcome of the checks, and CastSkillTargetProcessor reads
			// its targeting data next.
			actionManager.Skill = caster.GetSkill(castSkillNoti.SkillID);
			return actionManager;
		}
	}

	public class CastSkillTargetProcessor : ICastSkillProcessor
	{
		public ActionManager Do(CastSkillNoti castSkillNoti, ActionManager actionManager)
		{
			BattleStageManager battleStageManager = BattleStageManager.Instance;
			// PCが敵を攻撃する場合、優先ターゲットがいるなら優先ターゲットを攻撃する。
			if (actionManager.Skill.Struct().MainTargetting == E_MAIN_TARGETTING.ENEMY)
			{
				var opponentTargetManager =
					battleStageManager.GetActionTargetManager().GetOpponentTargetManager();
				var provocationObject = opponentTargetManager.FindProvocation(actionManager.Caster, actionManager.Skill);
				if (provocationObject != null)
				{
					BattleDebugLogger.Error(string.Format("[CastSkillTargetProcessor] Provocation Target[{0}]", provocationObject.BattleObject.InstID));
					actionManager.MainTarget = provocationObject;
					actionManager.IsProvocated = true;
					castSkillNoti.IsProvocated = true;
					// Returning here skips the team and dead checks below for the provoked target.
					return actionManager;
				}
			}
			BattleObjectWrapper targetObject = null;
			// The InstID is looked up among enemies first, then among players; only if both
			// lookups fail is the grid position used, with TargetPos.Right choosing the enemy
			// grid.
			targetObject = battleStageManager
				.GetTeamManager(E_TEAM.ENEMY).GetByInstID(castSkillNoti.TargetInstID);
			if (targetObject == null)
			{
				targetObject = battleStageManager
					.GetTeamManager(E_TEAM.PLAYER).GetByInstID(castSkillNoti.TargetInstID);
			}

			if (targetObject == null)
			{
				if (castSkillNoti.TargetPos.Right)
				{
					targetObject = battleStageManager
						.GetTeamManager(E_TEAM.ENEMY).Get(castSkillNoti.TargetPos.X, castSkillNoti.TargetPos.Y);
				}
				else
				{
					targetObject = battleStageManager
						.GetTeamManager(E_TEAM.PLAYER).Get(castSkillNoti.TargetPos.X, castSkillNoti.TargetPos.Y);
				}
			}
			
			BattleDebugLogger.Debug(
				"actionManager.Skill.Struct().MainTargetting:"
				+ actionManager.Skill.Struct().MainTargetting + 
				"targetObject.Team:" 
				+ (targetObject != null ? (object)targetObject.Team : "null"));
			// Picking a unit on the wrong side leaves MainTarget unset. A null target passes both
			// side checks and is then caught by the null-or-dead check.
			if (actionManager.Skill.Struct().MainTargetting == E_MAIN_TARGETTING.ALLY
				&& targetObject != null && targetObject.Team == E_TEAM.ENEMY)
			{
				castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				castSkillNoti.CastErr = E_CAST_SKILL_ERR.INVALID_TARGET;
			}
			else if (actionManager.Skill.Struct().MainTargetting == E_MAIN_TARGETTING.ENEMY
				&& targetObject != null && targetObject.Team == E_TEAM.PLAYER)
			{
				castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				castSkillNoti.CastErr = E_CAST_SKILL_ERR.INVALID_TARGET;
			}
			else
			{
				actionManager.MainTarget = targetObject;
				if (actionManager.MainTarget == null
					|| actionManager.MainTarget.IsDead)
				{
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.INVALID_TARGET;
				}
			}
			return actionManager;
		}
	}

	public class CastSkillCastingProcessor : ICastSkillProcessor
	{
		public ActionManager Do(CastSkillNoti castSkillNoti, ActionManager actionManager)
		{
			BattlePlayerTeamManager currentTeamManager = actionManager.Caster.TeamManager;
			// The caster team's action result list is cleared before validation, so it is empty
			// even when the check below fails.
			currentTeamManager.ClearActionResultList();
			// A failed check is reported as INVALID_TARGET and a failed run as NOT_IN_PLAY.
			if (!ActionAIManager.Instance.GeneralAction.CheckValid(actionManager))
			{
				BattleDebugLogger.Debug(
					"[CastSkill] Action Check inValid");
				castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
				castSkillNoti.CastErr = E_CAST_SKILL_ERR.INVALID_TARGET;
				return actionManager;
			}
			else
			{
				if (!ActionAIManager.Instance.GeneralAction.Do(actionManager, currentTeamManager))
				{
					castSkillNoti.Err = CastSkillNoti.E_ERR.CASTING_ERR;
					castSkillNoti.CastErr = E_CAST_SKILL_ERR.NOT_IN_PLAY;
				}
			}
			return actionManager;
		}
	}
}
