// The README's start command, battle part: one stage played through BattleStageManager as the game
// client drives it, by hand, then the same stage in auto battle, where the library's AI
// (ActionAIManager) acts for both sides on GoNextTurnReq; every packet printed with its fields by
// ExampleBattleSystem.
using System;
using System.Collections.Generic;
using System.Linq;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;
using SrpgPacket.Packet;
using SrpgPacket.Packet.Battle;

namespace Example.Battle
{
	public static class BattleDemo
	{
		public static void Run()
		{
			Console.WriteLine("== Battle: stage 1 played by hand ==");
			BattleStageManager battle = Play(new ExampleTableAdapter(ExampleTableAdapter.DefaultTablesPath()), 1);
			Console.WriteLine("== Stage 1 by hand: " + (battle.IsStageCleared ? "cleared" : "failed") + " ==");

			// Second run: the same stage in auto battle, to its end.
			Console.WriteLine("== Battle: stage 1 in auto battle ==");
			battle = Play(new ExampleTableAdapter(ExampleTableAdapter.DefaultTablesPath()), 1, true);
			Console.WriteLine("== Stage 1 in auto battle: " + (battle.IsStageCleared ? "cleared" : "failed") + " ==");
		}

		/// <summary>
		/// Positions set, stage entered, battle started (and switched to auto: AutoAck), then each wave
		/// and turn: the player's units cast by hand (CastSkillReq), or in auto battle act on
		/// GoNextTurnReq as the enemy does, until EndStageNoti.
		/// </summary>
		public static BattleStageManager Play(ExampleTableAdapter host, int stageID, bool auto = false)
		{
			BattleStageManager battle = BattleStageManager.CreateBattleStageManager(host);
			SetPositions(battle, host);
			battle.CreateEnterStageAck(new EnterStageReq { StageID = stageID, Category = E_STAGE_CATEGORY.SINGLE, Difficulty = E_STAGE_DIFFICULTY.NORMAL });
			battle.CreateStartBattleReq(new StartBattleReq());
			if (auto)
			{
				battle.CreateAutoAck();
			}
			battle.CreateStartWaveNoti();
			battle.CreateStartTurnNoti();
			for (int step = 0; step < 1000 && Step(battle, auto); step++)
			{
			}
			return battle;
		}

		/// <summary>
		/// The common formation: fetched (from the game server while none is stored), then set for the battle.
		/// </summary>
		public static void SetPositions(BattleStageManager battle, ExampleTableAdapter host)
		{
			battle.CreateGetBattlePositionReq(new GetBattlePositionsReq { BattlePositionID = "COMMON" });
			List<BattlePos> positions = host.System.GetBattlePosition("COMMON").ToList();
			battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "COMMON", Positions = positions, IsBattleStarting = true });
		}

		/// <summary>
		/// What the client does next in the state the battle is in; false once the stage has ended
		/// (EndStageNoti) or a hand cast was refused.
		/// </summary>
		public static bool Step(BattleStageManager battle, bool auto = false)
		{
			switch (battle.GetStatus())
			{
				case E_BATTLE_STAGE_STATUS.START_ACTION:
					if (auto || battle.GetCurrentTeamManager().Team == E_TEAM.ENEMY)
					{
						battle.CreateGoNextTurnAck(new GoNextTurnReq());
						return true;
					}
					CastSkillNoti cast = CastByHand(battle);
					return cast != null && cast.Err == CastSkillNoti.E_ERR.SUCCESS;
				case E_BATTLE_STAGE_STATUS.FINISH_TURN:
					battle.CreateStartTurnNoti();
					return true;
				case E_BATTLE_STAGE_STATUS.FINISH_WAVE:
					battle.CreateStartWaveNoti();
					battle.CreateStartTurnNoti();
					return true;
				case E_BATTLE_STAGE_STATUS.RESURRECTION:
					battle.CreateResurrectionTimeNoti();
					battle.CreateReviveAllReq(new ReviveAllReq());
					if (battle.GetStatus() == E_BATTLE_STAGE_STATUS.RESURRECTION)
					{
						battle.CreateNoResurrectionReq(new NoResurrectionReq());
					}
					return true;
				case E_BATTLE_STAGE_STATUS.FINISH_STAGE:
				case E_BATTLE_STAGE_STATUS.END_STAGE:
					battle.CreateEndStageNoti();
					return false;
			}
			return false;
		}

		/// <summary>
		/// The first unit of the current team that can act casts: its special skill when the gauge is
		/// full, else its active skill when ready, else its base attack; on the weakest target it can reach.
		/// </summary>
		public static CastSkillNoti CastByHand(BattleStageManager battle)
		{
			BattlePlayerTeamManager team = battle.GetCurrentTeamManager();
			BattleObjectWrapper caster = team.BattleObjects.FirstOrDefault(unit => unit.IsActionAvailable);
			if (caster == null)
			{
				return null;
			}
			SkillWrapper skill = caster.GetBaseSkill();
			SkillWrapper special = caster.GetSpecialSkill();
			if (team.IsSpecialSkillPointMAX && caster.IsSkillsAvailable && special != null && special.SubSkillType != E_SUB_SKILL_TYPE.REVIVE)
			{
				skill = special;
			}
			else if (caster.IsSkillsAvailable && caster.IsActiveSkillAvailable(0))
			{
				skill = caster.GetActiveSkill(0);
			}
			BattleObjectWrapper target = ChooseTarget(battle, caster, skill);
			if (target == null)
			{
				skill = caster.GetBaseSkill();
				target = ChooseTarget(battle, caster, skill);
			}
			if (target == null)
			{
				return null;
			}
			return Cast(battle, caster, skill.ID, target);
		}

		public static CastSkillNoti Cast(BattleStageManager battle, BattleObjectWrapper caster, int skillID, BattleObjectWrapper target)
		{
			CastSkillReq req = new CastSkillReq();
			req.CasterInstID = caster.BattleObject.InstID;
			req.SkillID = skillID;
			req.TargetInstID = target.BattleObject.InstID;
			req.TargetPos = new Position(target.Team == E_TEAM.ENEMY, target.BattleObject.X, target.BattleObject.Y);
			return battle.CreateCastSkillNoti(req);
		}

		static BattleObjectWrapper ChooseTarget(BattleStageManager battle, BattleObjectWrapper caster, SkillWrapper skill)
		{
			if (skill.Struct().MainTargetting == E_MAIN_TARGETTING.ENEMY)
			{
				ActionOpponentTargetHandler reach = battle.GetActionTargetManager().GetOpponentTargetManager();
				return battle.GetOpponentTeamManager(caster.Team).BattleObjects
					.Where(enemy => reach.IsTargetAvailable(caster, enemy, skill))
					.OrderBy(enemy => enemy.HP).FirstOrDefault();
			}
			BattleObjectWrapper ally = caster.TeamManager.BattleObjects.Where(unit => !unit.IsDead)
				.OrderBy(unit => unit.HP / (float)unit.MaxHP).FirstOrDefault();
			// A heal of one unit waits until someone is hurt.
			if (skill.SubSkillType == E_SUB_SKILL_TYPE.HP && skill.Struct().Coverage != E_COVERAGE.ALL && ally != null && ally.HP >= ally.MaxHP)
			{
				return null;
			}
			return ally;
		}
	}
}
