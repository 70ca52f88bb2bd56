// The README's start command, second battle run: the same stage in auto battle, where the library's
// AI (ActionAIManager) acts for both sides on GoNextTurnReq, to its end; every packet printed by
// ExampleBattleSystem.
using System;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;

namespace Example.Battle
{
	public static class AutoBattleDemo
	{
		public static void Run()
		{
			Console.WriteLine("== Battle: stage 1 in auto battle ==");
			BattleStageManager battle = PlayAuto(new ExampleTableAdapter(ExampleTableAdapter.DefaultTablesPath()), 1);
			Console.WriteLine("== Stage 1 in auto battle: " + (battle.IsStageCleared ? "cleared" : "failed") + " ==");
		}

		/// <summary>
		/// Positions set, stage entered, battle started and switched to auto (AutoAck); then each
		/// side's action comes from GoNextTurnReq, the rest of the stage as by hand, until EndStageNoti.
		/// </summary>
		public static BattleStageManager PlayAuto(ExampleTableAdapter host, int stageID)
		{
			BattleStageManager battle = BattleStageManager.CreateBattleStageManager(host);
			BattleDemo.SetPositions(battle, host);
			battle.CreateEnterStageAck(new EnterStageReq { StageID = stageID, Category = E_STAGE_CATEGORY.SINGLE, Difficulty = E_STAGE_DIFFICULTY.NORMAL });
			battle.CreateStartBattleReq(new StartBattleReq());
			battle.CreateAutoAck();
			battle.CreateStartWaveNoti();
			battle.CreateStartTurnNoti();
			for (int step = 0; step < 1000 && Step(battle); step++)
			{
			}
			return battle;
		}

		static bool Step(BattleStageManager battle)
		{
			if (battle.GetStatus() == E_BATTLE_STAGE_STATUS.START_ACTION)
			{
				battle.CreateGoNextTurnAck(new GoNextTurnReq());
				return true;
			}
			return BattleDemo.Step(battle);
		}
	}
}
