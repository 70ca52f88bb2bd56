using System.Collections.Generic;
using System.IO;
using Example.Battle;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;
using SrpgPacket.Packet;
using SrpgPacket.Packet.Battle;
using Xunit;

// Rules of the battle library behind the jobs, through BattleStageManager over the example's tables.
public class BattleRulesTests
{
	readonly ExampleTableAdapter host = new ExampleTableAdapter(ExampleTableAdapter.DefaultTablesPath());
	readonly BattleStageManager battle;

	public BattleRulesTests()
	{
		host.System.Output = TextWriter.Null;
		battle = BattleStageManager.CreateBattleStageManager(host);
	}

	[Fact]
	public void AnAllyWidePassiveReachesEveryAlly_WhateverThePlaceOfItsCasterInTheFormation()
	{
		// The supporter (Field medic: +10% max HP to all allies) comes first, the others after it.
		List<BattlePos> positions = new List<BattlePos> { new BattlePos(10003, 20003, 0, 1), new BattlePos(10001, 20001, 1, 0), new BattlePos(10002, 20002, 1, 1) };
		battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "COMMON", Positions = positions });
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 1, Category = E_STAGE_CATEGORY.SINGLE });
		Assert.Equal(10003UL, battle.GetTeamManager(E_TEAM.PLAYER).BattleObjects[0].BattleObject.MechaUID);
		Assert.All(battle.GetTeamManager(E_TEAM.PLAYER).BattleObjects, u => Assert.Equal(u.DefaultMaxHP * 11 / 10, u.MaxHP));
	}
}
