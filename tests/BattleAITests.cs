/*
 * These tests check the AI turns: a BattleStageManager over an ExampleTableAdapter records every
 * packet it emits in host.System.Packets, and the assertions read those packets back. xUnit builds
 * a new instance for each test, so every test gets its own host and manager. StartFirstTurn runs
 * the start-up calls in the order the manager needs, and NextTurn returns only the packets one
 * GoNextTurn call adds. CreateAutoAck is called before any test that expects the AI to act for the
 * player's side.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example.Battle;
using Protocol;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;
using SrpgPacket.Packet;
using SrpgPacket.Packet.Battle;
using Xunit;

// Next turn and auto battle: the library's AI (ActionAIManager) acting through BattleStageManager over
// the example's tables, packet sink and game server stand-in.
public class BattleAITests
{
	readonly ExampleTableAdapter host = new ExampleTableAdapter(ExampleTableAdapter.DefaultTablesPath());
	readonly BattleStageManager battle;
	/// <summary>
	/// The packet count taken just before the last GoNextTurn call. Only NextTurn writes it.
	/// </summary>
	int m_mark;

	public BattleAITests()
	{
		// Sends the host's text output to TextWriter.Null, so a run prints nothing.
		host.System.Output = TextWriter.Null;
		battle = BattleStageManager.CreateBattleStageManager(host);
	}

	BattlePlayerTeamManager Team(E_TEAM team) { return battle.GetTeamManager(team); }

	/// <summary>
	/// First throws if no player unit has this MechaID, so a missing unit fails the test at once.
	/// </summary>
	BattleObjectWrapper Unit(int mechaID) { return Team(E_TEAM.PLAYER).BattleObjects.First(u => u.BattleObject.MechaID == mechaID); }

	void StartFirstTurn()
	{
		// Positions are set, then the stage is entered, then the battle, wave and turn are
		// started. Each call builds on the state the one before it left.
		BattleDemo.SetPositions(battle, host);
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 1, Difficulty = E_STAGE_DIFFICULTY.NORMAL });
		battle.CreateStartBattleReq(new StartBattleReq());
		battle.CreateStartWaveNoti();
		battle.CreateStartTurnNoti();
	}

	// The packets handed on by one call of GoNextTurn.
	List<TcpPacket> NextTurn()
	{
		m_mark = host.System.Packets.Count;
		battle.CreateGoNextTurnAck(new GoNextTurnReq());
		// Skip drops the packets that were there before the call. For example, with 12 packets
		// before and 5 added by the call, the list returned holds those 5.
		return host.System.Packets.Skip(m_mark).ToList();
	}

	[Fact]
	public void NextTurn_TheEnemyActsOnItsTurnWithAnActiveSkillFirst_ThenThePlayersTurn_AndNullInAnEndState()
	{
		StartFirstTurn();
		Assert.DoesNotContain(NextTurn(), p => p is CastSkillNoti);   // manual: no AI on the player's turn
		// One cast by hand ends the player's side of the turn, so the enemy team is current
		// afterwards.
		Assert.Equal(CastSkillNoti.E_ERR.SUCCESS, BattleDemo.CastByHand(battle).Err);
		Assert.Equal(E_TEAM.ENEMY, battle.GetCurrentTeamManager().Team);

		List<TcpPacket> packets = NextTurn();
		// GoNextTurnAck comes first, and the AI's cast packets follow it.
		Assert.IsType<GoNextTurnAck>(packets[0]);
		CastSkillNoti cast = packets.OfType<CastSkillNoti>().Single();
		Assert.NotNull(Team(E_TEAM.ENEMY).GetByInstID(cast.CasterInstID));
		Assert.Equal(E_SKILL_TYPE.ACTIVE, host.GetSkill(cast.SkillID).SkillType);
		Assert.Contains(packets, p => p is AddHpNoti);
		Assert.Equal(CastSkillNoti.E_NEXT_ACTION.PLAYER_ACTION, cast.NextAction);
		Assert.Equal(E_TEAM.PLAYER, battle.GetCurrentTeamManager().Team);

		// Once the stage is force-ended, GoNextTurn gives back null rather than an ack.
		battle.CreateForceEndStageNoti();
		Assert.Null(battle.CreateGoNextTurnAck(new GoNextTurnReq()));
	}

	[Fact]
	public void AutoBattle_ThePlayersUnitsActByTheAI_AndTheStageIsPlayedToEndStageNoti()
	{
		// Play takes the host, stage 1 and a flag, and runs the stage through. The assertions then
		// read the host's whole packet list.
		BattleDemo.Play(host, 1, true);
		List<TcpPacket> packets = host.System.Packets;
		Assert.DoesNotContain(packets.OfType<CastSkillNoti>(), c => c.Err != CastSkillNoti.E_ERR.SUCCESS);
		Assert.Contains(packets.OfType<CastSkillNoti>(), c => Team(E_TEAM.PLAYER).GetByInstID(c.CasterInstID) != null);
		// Assert.IsType both checks the last packet and returns it typed as EndStageNoti.
		EndStageNoti end = Assert.IsType<EndStageNoti>(packets.Last());
		Assert.Equal(battle.IsStageCleared, end.Success);
	}

	[Fact]
	public void TheReviveSpecialBringsADeadTeammateBackWithTheSkillsShareOfItsHP()
	{
		StartFirstTurn();
		battle.CreateAutoAck();
		BattleObjectWrapper fallen = Unit(101), medic = Unit(103);
		// Attacked takes a signed HP change, so passing minus the current HP leaves the unit at 0
		// HP.
		fallen.Attacked(-fallen.HP);
		// With the gauge full, the medic's revival is possible and a teammate is dead.
		Team(E_TEAM.PLAYER).SetSpecialSkillPointMax();

		List<TcpPacket> packets = NextTurn();
		Assert.Equal(1032, packets.OfType<CastSkillNoti>().Single().SkillID);
		AddHpNoti revive = packets.OfType<AddHpNoti>().Single();
		Assert.Equal(medic.BattleObject.InstID, revive.CasterInstID);
		Assert.Equal(fallen.BattleObject.InstID, revive.TargetInstID);
		Assert.False(fallen.IsDead);
		Assert.Equal(fallen.MaxHP / 2, fallen.HP);   // Reboot's amount: 5000 of 10000
		Assert.Equal(fallen.HP, revive.AfterHp);
		// The revival spends the whole gauge, leaving 0.
		Assert.Equal(0, Team(E_TEAM.PLAYER).SpecialSkillPoint);
	}

	[Fact]
	public void AFullGaugeGoesToASpecialBeforeAnyActiveSkill_ButARevivalWaitsForADeadTeammate()
	{
		StartFirstTurn();
		battle.CreateAutoAck();
		// The gauge is full but nobody is dead, so the revival has no use.
		Team(E_TEAM.PLAYER).SetSpecialSkillPointMax();

		CastSkillNoti cast = NextTurn().OfType<CastSkillNoti>().Single();
		Assert.Equal(Unit(101).BattleObject.InstID, cast.CasterInstID);
		// Unit 101 spends the gauge on its own special, not on an active skill.
		Assert.Equal(1012, cast.SkillID);
	}

	[Fact]
	public void AMonsterRevivesWithItsReviveSkill_NotWithItsFirstActiveSkill()
	{
		StartFirstTurn();
		// Get takes a tile's X and Y, as in the StartWaveNoti positions.
		BattleObjectWrapper salvager = Team(E_TEAM.ENEMY).Get(0, 0), fallen = Team(E_TEAM.ENEMY).Get(0, 2);
		salvager.GetActiveSkills().Add(SkillWrapper.CreateSkill(3022, 1));   // [Rend, Reassemble]
		fallen.Attacked(-fallen.HP);
		BattleDemo.Cast(battle, Unit(103), 1031, Unit(101));   // a repair, so no enemy is hit before its turn

		CastSkillNoti cast = NextTurn().OfType<CastSkillNoti>().Single();
		// Comparing the tuples checks the caster and the skill in one assertion.
		Assert.Equal((salvager.BattleObject.InstID, 3022), (cast.CasterInstID, cast.SkillID));
		Assert.False(fallen.IsDead);
	}
}
