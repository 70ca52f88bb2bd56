/*
 * These tests drive the battle through BattleStageManager's Create* calls and read the results
 * back from host.System.Packets, mostly through Last<T>. Enter and StartFirstTurn run the start-up
 * calls in order. PlayUntil advances through BattleDemo.Step, and WipePlayers and FinishEnemies
 * set unit HP directly to force wipes and wave ends. Two tests put a FixedRoll into
 * BattleStageManager's private static s_random by reflection, and one of them also changes a
 * GameConfig value. Both undo these in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Example.Battle;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;
using SrpgPacket.Packet;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Packet.Client;
using Xunit;

// The battle as the game client drives it: BattleStageManager over the example's tables, its packet
// sink and the game server stand-in; the player's units cast by hand, the enemy acts on GoNextTurn.
public class BattleTests
{
	readonly ExampleTableAdapter host = new ExampleTableAdapter(ExampleTableAdapter.DefaultTablesPath());
	readonly BattleStageManager battle;

	public BattleTests()
	{
		host.System.Output = TextWriter.Null;
		battle = BattleStageManager.CreateBattleStageManager(host);
	}

	/// <summary>
	/// Returns the newest packet of type T, or null if none was sent, which is what Assert.Null
	/// checks after a manual GoNextTurn.
	/// </summary>
	T Last<T>() where T : class { return host.System.Packets.OfType<T>().LastOrDefault(); }

	BattlePlayerTeamManager Team(E_TEAM team) { return battle.GetTeamManager(team); }

	BattleObjectWrapper Unit(int mechaID) { return Team(E_TEAM.PLAYER).BattleObjects.First(u => u.BattleObject.MechaID == mechaID); }

	void Enter()
	{
		BattleDemo.SetPositions(battle, host);
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 1, Difficulty = E_STAGE_DIFFICULTY.NORMAL });
	}

	void StartFirstTurn()
	{
		Enter();
		battle.CreateStartBattleReq(new StartBattleReq());
		battle.CreateStartWaveNoti();
		battle.CreateStartTurnNoti();
	}

	void PlayUntil(E_BATTLE_STAGE_STATUS status)
	{
		// The cap of 100 steps stops a stuck battle from looping forever. Each step must report
		// true, and the assertion after the loop fails if the cap was reached before the status.
		for (int step = 0; step < 100 && battle.GetStatus() != status; step++)
		{
			Assert.True(BattleDemo.Step(battle));
		}
		Assert.Equal(status, battle.GetStatus());
	}

	void WipePlayers()
	{
		foreach (BattleObjectWrapper unit in Team(E_TEAM.PLAYER).BattleObjects)
		{
			unit.Attacked(-unit.HP);
		}
	}

	// All enemies but one fall; the first player unit free to act finishes that one with its base attack.
	CastSkillNoti FinishEnemies()
	{
		// Only living enemies are counted, so in a later wave the units already gone are skipped.
		List<BattleObjectWrapper> enemies = Team(E_TEAM.ENEMY).BattleObjects.Where(e => !e.IsDead).ToList();
		enemies.Skip(1).ToList().ForEach(e => e.Attacked(-e.HP));
		// Attacked(1 - HP) leaves this enemy at 1 HP. For example, a 500 HP drone takes -499, so a
		// single hit from the base attack can end the wave.
		enemies[0].Attacked(1 - enemies[0].HP);
		// First throws if no player unit can still act this turn.
		BattleObjectWrapper caster = Team(E_TEAM.PLAYER).BattleObjects.First(u => u.IsActionAvailable);
		BattleDemo.Cast(battle, caster, caster.GetBaseSkill().ID, enemies[0]);
		return Last<CastSkillNoti>();
	}

	[Fact]
	public void EnterStage_IsCheckedByTheServerAndAnsweredWithPlayersWavesAndPassives()
	{
		// The supporter (Field medic: +10% max HP to all allies) stands first, the others after it.
		List<BattlePos> positions = new List<BattlePos> { new BattlePos(10003, 20003, 0, 1), new BattlePos(10001, 20001, 1, 0), new BattlePos(10002, 20002, 1, 1) };
		// IsBattleStarting is set on this formation before the stage is entered.
		battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "COMMON", Positions = positions, IsBattleStarting = true });
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 1, Difficulty = E_STAGE_DIFFICULTY.NORMAL });
		// All three positions reach the server check.
		Assert.Equal(3, Last<CheckEnterStageReq>().BattlePosList.Count);
		EnterStageAck ack = Last<EnterStageAck>();
		Assert.Equal(EnterStageAck.E_ERR.SUCCESS, ack.Err);
		// Duration makes the difference positive, so the server time may be either side of the
		// local clock by up to a minute.
		Assert.True((DateTime.Now - ack.ServerDateTime).Duration() < TimeSpan.FromMinutes(1));
		// Sorting the UIDs keeps the check independent of the order of the players in the ack.
		Assert.Equal(new ulong[] { 10001, 10002, 10003 }, ack.Players.Select(p => p.MechaUID).OrderBy(uid => uid));
		Assert.Equal(new Dictionary<int, int> { { 301, 1 }, { 302, 1 }, { 303, 1 } }, ack.MonstersCountInStages);
		Assert.Equal(new List<int> { 111, 121 }, battle.GetMonsterBattlePositionSetsInWaves());
		Assert.Equal(1, battle.GetIndexBossWave());
		// The striker and guard pilots synced: combination 1 (+10% critical); the start crystal; the pilots' passives.
		Assert.Equal(1, ack.CombinationSetID);
		Assert.Equal(30, Team(E_TEAM.PLAYER).SpecialSkillPoint);
		BattleObjectWrapper dealer = Unit(101);
		// Integer division truncates. For example, a default attack of 799 gives 799 * 11 / 10 =
		// 878.
		Assert.Equal(dealer.DefaultAttackPoint * 11 / 10, dealer.AttackPoint);
		// Per the comment above, +10% critical is +1000 here, so CriticalPercent is kept in
		// hundredths of a percent.
		Assert.Equal(dealer.DefaultCriticalPercent + 1000, dealer.CriticalPercent);
		// This is the Field medic's +10% max HP on every player unit.
		Assert.All(Team(E_TEAM.PLAYER).BattleObjects, u => Assert.Equal(u.DefaultMaxHP * 11 / 10, u.MaxHP));
	}

	[Fact]
	public void StartBattleWaveAndTurn_TheEnemyComesFromTheStageAndOverTimeEffectsTickAtTheNextTurn()
	{
		Enter();
		battle.CreateStartBattleReq(new StartBattleReq());
		Assert.Equal(3, Last<StartBattleAck>().Players.Count);
		battle.CreateStartWaveNoti();
		// Each monster becomes "mecha x,y", and sorting the strings keeps the check independent of
		// spawn order.
		Assert.Equal(new[] { "301 0,0", "301 0,2", "302 1,0" }, Last<StartWaveNoti>().Monsters.Select(m => m.MechaID + " " + m.X + "," + m.Y).OrderBy(s => s));
		battle.CreateStartTurnNoti();
		Assert.True(Last<StartTurnNoti>().IsPlayerTurn && Last<StartTurnNoti>().IsFirstTurnWave);
		Assert.Equal(E_BATTLE_STAGE_STATUS.START_ACTION, battle.GetStatus());

		// Repair with its 3 turns of Regen on the hurt tanker; at the next turn Regen heals and counts down.
		BattleObjectWrapper tanker = Unit(102);
		// The tanker is hurt by half its max HP, so Regen has HP to restore.
		tanker.Attacked(-tanker.MaxHP / 2);
		BattleDemo.Cast(battle, Unit(103), 1031, tanker);
		PlayUntil(E_BATTLE_STAGE_STATUS.FINISH_TURN);
		battle.CreateStartTurnNoti();
		// This is the newest heal carrying ApplySkillID 1033, the Regen the repair lays.
		AddHpNoti tick = host.System.Packets.OfType<AddHpNoti>().Last(n => n.ApplySkillID == 1033);
		Assert.Equal(tanker.BattleObject.InstID, tick.TargetInstID);
		// The tick heals 5% of the default max HP, for example 200 for a default of 4000.
		Assert.Equal(tanker.DefaultMaxHP * 5 / 100, tick.AdditionalHp);
		Assert.Equal(tanker.HP, tick.AfterHp);
		// The tick comes after StartTurnEndProcess in the packet list, so Regen is applied at the
		// end of the turn start.
		Assert.True(host.System.Packets.IndexOf(tick) > host.System.Packets.IndexOf(Last<StartTurnEndProcess>()));
		// Regen's 3 turns count down to 2 after one tick.
		Assert.Equal(2, host.System.Packets.OfType<RefreshBuffDebuffDuration>().Last(r => r.BuffDebuffSkillID == 1033).NewDuration);
	}

	[Fact]
	public void PvpAndMirrorWaves_TheEnemyIsTheOpponentFromTheServer_OrTheOwnFormationAtTheStageRank()
	{
		List<BattlePos> positions = new List<BattlePos> { new BattlePos(10001, 20001, 1, 0), new BattlePos(10003, 20003, 0, 1) };
		battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "NORMAL_PVP", Positions = positions });
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 3, PvpOpponentUserID = "rival-01", PvpOpponentRandomPassiveIDs = new List<int> { 9101 } });
		// The counts are keyed by mecha ID, and here they come from the opponent's units, not from
		// a stage wave.
		Assert.Equal(new Dictionary<int, int> { { 102, 1 }, { 103, 1 } }, Last<EnterStageAck>().MonstersCountInStages);
		battle.CreateStartBattleReq(new StartBattleReq());
		battle.CreateStartWaveNoti();
		// The opponent's units face the player, with the PvP passive (+20% defence); both teams' power is counted.
		Assert.Equal(new[] { "102 0,0", "103 1,1" }, Last<StartWaveNoti>().Monsters.Select(m => m.MechaID + " " + m.X + "," + m.Y).OrderBy(s => s));
		// This is the PvP passive's +20% defence, with integer division: for example 227 * 12 / 10
		// = 272.
		Assert.All(Team(E_TEAM.ENEMY).BattleObjects, u => Assert.Equal(u.DefaultDefensePoint * 12 / 10, u.DefensePoint));
		Assert.True(Team(E_TEAM.PLAYER).BattlePower > 0 && Team(E_TEAM.ENEMY).BattlePower > 0);

		// Mirror stage 2: the player's own formation faces the player at rank 1, with its mecha skills.
		battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "MIRROR_2", Positions = positions });
		// The same positions list is reused, now under the mirror formation for stage 2.
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 2 });
		battle.CreateStartBattleReq(new StartBattleReq());
		battle.CreateStartWaveNoti();
		// Each mirror unit keeps the player's tiles and is placed at rank 1.
		Assert.Equal(new[] { "101 0,0 1", "103 1,1 1" }, Last<StartWaveNoti>().Monsters.Select(m => m.MechaID + " " + m.X + "," + m.Y + " " + m.MechaRank).OrderBy(s => s));
		Assert.Equal(1011, Team(E_TEAM.ENEMY).BattleObjects.First(u => u.BattleObject.MechaID == 101).GetActiveSkill(0).ID);
	}

	[Fact]
	public void APvpOpponentsSyncedPairGetsItsCombination()
	{
		List<BattlePos> positions = new List<BattlePos> { new BattlePos(10001, 20001, 1, 0), new BattlePos(10003, 20003, 0, 1) };
		battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "NORMAL_PVP", Positions = positions });
		// An empty passive list gives the opponent no random passive.
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 3, PvpOpponentUserID = "rival-02", PvpOpponentRandomPassiveIDs = new List<int>() });
		battle.CreateStartBattleReq(new StartBattleReq());
		battle.CreateStartWaveNoti();
		Assert.Equal(1, Team(E_TEAM.ENEMY).CombinationSetID);   // Striker and Bulwark, each with its own pilot
	}

	[Fact]
	public void CastByHand_RunsTheSkillItsBuffAndTheConditionPassive_AndARefusedCastComesBackWithItsCastErr()
	{
		StartFirstTurn();
		BattleObjectWrapper tanker = Unit(102), drone = Team(E_TEAM.ENEMY).Get(0, 0);
		// Shield bash aimed at an ally is refused with INVALID_TARGET.
		CastSkillNoti refused = BattleDemo.Cast(battle, tanker, 1021, Unit(101));
		Assert.Equal(E_CAST_SKILL_ERR.INVALID_TARGET, refused.CastErr);
		// The refused cast is still sent as a packet and is the same object Cast returned.
		Assert.Same(refused, Last<CastSkillNoti>());
		// A refusal does not use up the tanker's action.
		Assert.True(tanker.IsActionAvailable);

		// Shield bash, with its Taunt on the tanker itself; the tanker below half HP for Iron will.
		tanker.Attacked(-tanker.HP * 6 / 10);
		// Clearing the packets makes the sequence check below cover only this cast.
		host.System.ClearPackets();
		BattleDemo.Cast(battle, tanker, 1021, drone);
		Assert.Equal(new[] { "CastSkillNoti", "AddHpNoti", "AddBuffDebuffNoti" }, host.System.Packets.Select(p => p.GetType().Name));
		// A single hand cast passes the turn to the enemy here.
		Assert.Equal(CastSkillNoti.E_NEXT_ACTION.ENEMY_ACTION, Last<CastSkillNoti>().NextAction);
		Assert.Equal(drone.HP, Last<AddHpNoti>().AfterHp);
		Assert.True(drone.HP < drone.MaxHP);
		Assert.Equal(1023, Last<AddBuffDebuffNoti>().BuffDebuffSkillID);
		// The skill's cooldown starts at 4 once cast.
		Assert.Equal(4, tanker.GetActiveSkill(0).CoolTime);
		Assert.False(tanker.IsActionAvailable);

		// The enemy's attack is drawn to the tanker, whose Iron will answers it.
		battle.CreateGoNextTurnAck(new GoNextTurnReq());
		CastSkillNoti attack = Last<CastSkillNoti>();
		Assert.True(attack.IsProvocated);
		Assert.Equal(tanker.BattleObject.InstID, attack.TargetInstID);
		AddBuffDebuffNoti ironWill = Last<AddBuffDebuffNoti>();
		Assert.Equal(2021, ironWill.BuffDebuffSkillID);
		Assert.True(ironWill.IsConditionPassive);
		// Iron will is credited to the enemy whose attack set it off.
		Assert.Equal(attack.CasterInstID, ironWill.OriginalCasterInstID);
		Assert.True(tanker.DefensePoint > tanker.DefaultDefensePoint);
	}

	[Fact]
	public void AutoAndManual_AndThePriorityUnitActsFirst()
	{
		StartFirstTurn();
		int supporter = Unit(103).BattleObject.InstID;
		// Setting a priority unit is refused while in manual mode.
		Assert.False(battle.CreateSetPriortyBattleObject(supporter));
		battle.CreateGoNextTurnAck(new GoNextTurnReq());
		// In manual mode GoNextTurn makes no cast for the player, so no CastSkillNoti exists.
		Assert.Null(Last<CastSkillNoti>());

		battle.CreateAutoAck();
		Assert.NotNull(Last<AutoAck>());
		Assert.True(battle.CreateSetPriortyBattleObject(supporter));
		battle.CreateManualAck();
		Assert.NotNull(Last<ManualAck>());
		// Switching back to manual drops any reserved priority unit.
		Assert.Empty(Team(E_TEAM.PLAYER).ReservedBattleObjects);

		battle.CreateAutoAck();
		battle.CreateSetPriortyBattleObject(supporter);
		battle.CreateGoNextTurnAck(new GoNextTurnReq());
		// In auto mode the priority unit casts first, and its reservation is used up.
		Assert.Equal(supporter, Last<CastSkillNoti>().CasterInstID);
		Assert.Empty(Team(E_TEAM.PLAYER).ReservedBattleObjects);
	}

	[Fact]
	public void WipedTeam_ResurrectionTimeThenReviveAllWithTheServersUnitsThenNoResurrection()
	{
		StartFirstTurn();
		// The old objects are kept to show that the revive brings new ones.
		List<BattleObject> before = Team(E_TEAM.PLAYER).BattleObjects.Select(u => u.BattleObject).ToList();
		WipePlayers();
		battle.CreateResurrectionTimeNoti();
		// A revive costs 5 gear.
		Assert.Equal(5, Last<ResurrectionTimeNoti>().RequiredGear);
		battle.CreateReviveAllReq(new ReviveAllReq());
		ReviveAllAck revived = Last<ReviveAllAck>();
		Assert.Equal(ReviveAllAck.E_ERR.SUCCESS, revived.Err);
		// One revive costs 5 of the 12 gear held, which leaves 7.
		Assert.Equal(new[] { 1, 5, 7 }, new[] { revived.ReviveCount, revived.ConsumeGear, revived.UserGear });
		Assert.All(Team(E_TEAM.PLAYER).BattleObjects, u => Assert.Equal(u.MaxHP, u.HP));
		Assert.Equal(Team(E_TEAM.PLAYER).BattleObjects.Select(u => u.BattleObject).OrderBy(o => o.InstID), revived.Players.OrderBy(o => o.InstID));
		// No object is shared with the list taken before, so the revived units are new objects
		// from the server.
		Assert.Empty(revived.Players.Intersect(before));
		Assert.Equal(0, Team(E_TEAM.PLAYER).DeadCount);
		// After a revive the battle goes back to START_ACTION.
		Assert.Equal(E_BATTLE_STAGE_STATUS.START_ACTION, battle.GetStatus());

		WipePlayers();
		battle.CreateResurrectionTimeNoti();
		// Declining resurrection ends the stage.
		battle.CreateNoResurrectionReq(new NoResurrectionReq());
		Assert.Equal(NoResurrectionAck.E_ERR.SUCCESS, Last<NoResurrectionAck>().Err);
		Assert.Equal(E_BATTLE_STAGE_STATUS.END_STAGE, battle.GetStatus());
	}

	[Fact]
	public void CallHelper_TheServerSendsTheHelperAndItJoinsTheTeamOnce()
	{
		StartFirstTurn();
		battle.CreateCallHelperReq(new CallHelperReq { CallHelperType = E_CALL_HELPER_TYPE.FRIEND, CallHelperUserID = "friend-01" });
		CallHelperAck ack = Last<CallHelperAck>();
		Assert.Equal(CallHelperAck.E_ERR.SUCCESS, ack.Err);
		Assert.Equal(101, ack.HelperObject.MechaID);
		Assert.True(ack.HelpExpiration > DateTime.Now);
		// The helper is placed at tile 0,0 and is the exact object the ack carries.
		Assert.Same(ack.HelperObject, Team(E_TEAM.PLAYER).Get(0, 0).BattleObject);
		Assert.Equal(4, Team(E_TEAM.PLAYER).BattleObjects.Count);

		battle.CreateCallHelperReq(new CallHelperReq { CallHelperType = E_CALL_HELPER_TYPE.NPC, NPCHelperId = 1 });
		// A second call is refused whatever its type, and the team stays at 4.
		Assert.Equal(CallHelperAck.E_ERR.ALREADY_HELP, Last<CallHelperAck>().Err);
		Assert.Equal(4, Team(E_TEAM.PLAYER).BattleObjects.Count);
	}

	[Fact]
	public void EndStage_AStagePlayedByHandEndsThroughTheServer_AndAForcedEndIsAFailure()
	{
		// Play returns the manager it used, and its IsStageCleared is compared with both the end
		// packet and the server check.
		BattleStageManager played = BattleDemo.Play(host, 1);
		EndStageNoti end = Last<EndStageNoti>();
		Assert.Equal(EndStageNoti.E_ERR.SUCCESS, end.Err);
		Assert.Equal(played.IsStageCleared, end.Success);
		Assert.Equal(played.IsStageCleared, Last<CheckEndStageReq>().IsSuccess);
		Assert.Equal(1, end.LastPlayedStageId);

		StartFirstTurn();
		// Forcing an end and then ending the stage reports a failure.
		battle.CreateForceEndStageNoti();
		battle.CreateEndStageNoti();
		Assert.False(Last<EndStageNoti>().Success);
	}

	[Fact]
	public void BattlePositions_FromTheServerOnceThenFromTheStore_AndSet()
	{
		battle.CreateGetBattlePositionReq(new GetBattlePositionsReq { BattlePositionID = "COMMON" });
		Assert.Equal("COMMON", Last<CheckGetBattlePositionReq>().BattlePositionID);
		Assert.Equal(3, Last<GetBattlePositionsAck>().LocalPositionSet[0].Count);
		// The second request is answered from the store, so only one CheckGetBattlePositionReq is
		// ever sent.
		GetBattlePositionsAck stored = battle.CreateGetBattlePositionReq(new GetBattlePositionsReq { BattlePositionID = "COMMON" });
		Assert.Equal(3, stored.LocalPositionSet[0].Count);
		Assert.Single(host.System.Packets.OfType<CheckGetBattlePositionReq>());

		// An empty slot (mecha UID 0) is not stored.
		List<BattlePos> positions = new List<BattlePos> { new BattlePos(10002, 20002, 1, 0), new BattlePos(0, 0, 1, 1) };
		battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "COMMON", Positions = positions });
		// The ack carries the very list that was passed in.
		Assert.Same(positions, Last<SetBattlePositionsAck>().Positions);
		// Only UID 10002 is read back, because the 0 slot was dropped.
		Assert.Equal(new ulong[] { 10002 }, battle.GetBattlePositionReqFromBattlePos(new GetBattlePositionsReq { BattlePositionID = "COMMON" }).LocalPositionSet[0].Select(p => p.MechaUID));
	}

	[Fact]
	public void UnitStats_ComeFromTheCardsThroughCardStatHelper()
	{
		BattleObjectFactory factory = new BattleObjectFactory(host);
		MechaStat mecha = factory.CalcMechaStat(10001);
		// 3000 HP and 600 attack, +5% for level 10, +1% a rank (rank 2); the attack crystal.
		Assert.Equal(3213, mecha.BaseHP);
		Assert.Equal(642, mecha.BaseAttack);
		Assert.Equal(50, mecha.CrystalAttack);
		// The pilot: control rate, +2% for level 10, +0.5% a rank, +3% for one transcendence.
		BattleObject unit = factory.CreateBattleObjects(new List<BattlePos> { new BattlePos(10001, 20001, 1, 0) })[0];
		Assert.Equal(3579, unit.DefaultHP);
		Assert.Equal(799, unit.DefaultAttackPoint);
		Assert.Equal(227, unit.DefaultDefensePoint);
		Assert.Equal(500, unit.DefaultCriticalPercent);
		Assert.Equal(30, unit.CrystalStartSpecialSkillPoint);
		Assert.True(unit.IsSynced);
	}

	[Fact]
	public void AnAllCoverageConditionPassiveLeavesOutTheDeadAsWidthAndHeightDo()
	{
		Enter();
		Unit(101).Attacked(-Unit(101).HP);
		// An ActionManager is built directly with skill 1022 at level 3, so no cast takes place.
		ActionManager aegis = new ActionManager { Caster = Unit(102), Skill = SkillWrapper.CreateSkill(1022, 3) };
		// Unit 101 is dead, so only 102 and 103 are targets.
		Assert.Equal(new[] { 102, 103 }, battle.GetActionTargetManager().GetTargetsInConditionPassive(aegis).Select(u => u.BattleObject.MechaID).OrderBy(id => id));
	}

	[Fact]
	public void APassiveWhoseCasterHasDiedNoLongerCounts()
	{
		Enter();
		BattleObjectWrapper dealer = Unit(101);   // Fighting spirit: +10% attack from itself
		dealer.Attacked(-dealer.HP);
		// The dealer's own passive no longer adds attack once it is dead.
		Assert.Equal(dealer.DefaultAttackPoint, dealer.AttackPoint);
	}

	[Fact]
	public void ASkillThatGivesSpecialPointsEndsItsActionWithoutATarget()
	{
		StartFirstTurn();
		BattleObjectWrapper dealer = Unit(101);
		// DidSkill is called with a null first argument, and skill 1001 adds 20 to the starting
		// 30.
		Team(E_TEAM.PLAYER).DidSkill(null, new ActionManager { Caster = dealer, Skill = SkillWrapper.CreateSkill(1001, 3) });
		Assert.Equal(30 + 20, Team(E_TEAM.PLAYER).SpecialSkillPoint);
		Assert.False(dealer.IsActionAvailable);
	}

	[Fact]
	public void TheAttackAttributeOrderPutsTheWeakTargetsFirstWhicheverWayAPairIsCompared()
	{
		StartFirstTurn();
		BattleObjectWrapper drone = Team(E_TEAM.ENEMY).Get(0, 0), twin = Team(E_TEAM.ENEMY).Get(0, 2), gunner = Team(E_TEAM.ENEMY).Get(1, 0);
		IBattleObjectWrapperComparer byFire = BattleObjectWrapperComparerBuilder.BuildByAttackAttribute(E_ATTR.FIRE);
		// Two drones of the same kind compare equal.
		Assert.Equal(0, byFire.Compare(drone, twin));   // two tree drones alike
		// Swapping a pair only flips the sign, so the comparer is consistent for Sort.
		Assert.Equal(-byFire.Compare(gunner, drone), byFire.Compare(drone, gunner));
		List<BattleObjectWrapper> targets = new List<BattleObjectWrapper> { gunner, drone, twin };
		targets.Sort(byFire);
		// The gunner sorts last, behind both drones.
		Assert.Same(gunner, targets[2]);
	}

	[Fact]
	public void AnEntryTheServerRefusesComesBackWithItsErrorAndNoWaves()
	{
		// Mecha UID 99999 is refused by the server as INVALID_MECHA.
		List<BattlePos> positions = new List<BattlePos> { new BattlePos(10001, 20001, 1, 0), new BattlePos(99999, 0, 1, 1) };
		battle.CreateSetBattlePositionReq(new SetBattlePositionsReq { BattlePositionID = "COMMON", Positions = positions });
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 1 });
		Assert.Equal(EnterStageAck.E_ERR.INVALID_MECHA, Last<EnterStageAck>().Err);
		// A refused entry sets up no waves.
		Assert.Empty(battle.GetMonsterBattlePositionSetsInWaves());
	}

	[Fact]
	public void AnEntryWithNoFormationStoredYetComesBackWithTheServersError()
	{
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 1 });
		// With nothing stored, an empty formation goes to the server.
		Assert.Empty(Last<CheckEnterStageReq>().BattlePosList);
		Assert.Equal(EnterStageAck.E_ERR.EMPTY_BATTLE_POS, Last<EnterStageAck>().Err);
		// The server's formation has come back meanwhile and is stored: entering again works.
		battle.CreateEnterStageAck(new EnterStageReq { StageID = 1 });
		Assert.Equal(EnterStageAck.E_ERR.SUCCESS, Last<EnterStageAck>().Err);
	}

	[Fact]
	public void HandCastsAreRefusedForAnUnreachableTargetAnEmptyGaugeADeadCasterAndACooldown()
	{
		StartFirstTurn();
		BattleObjectWrapper dealer = Unit(101), supporter = Unit(103), front = Team(E_TEAM.ENEMY).Get(0, 0);
		// Skill 1001 cannot reach the rear enemy at 1,0 past the front row.
		Assert.Equal(E_CAST_SKILL_ERR.INVALID_TARGET, BattleDemo.Cast(battle, dealer, 1001, Team(E_TEAM.ENEMY).Get(1, 0)).CastErr);
		// Skill 1012 needs a full gauge, and none has built up yet.
		Assert.Equal(E_CAST_SKILL_ERR.MIN_MP, BattleDemo.Cast(battle, dealer, 1012, front).CastErr);
		supporter.Attacked(-supporter.HP);
		Assert.Equal(E_CAST_SKILL_ERR.CASTER_IS_DIE, BattleDemo.Cast(battle, supporter, 1003, front).CastErr);

		BattleDemo.Cast(battle, dealer, 1011, front);
		PlayUntil(E_BATTLE_STAGE_STATUS.FINISH_TURN);
		battle.CreateStartTurnNoti();
		// Enemy turns are passed through until the player's side is current again.
		while (battle.GetCurrentTeamManager().Team == E_TEAM.ENEMY)
		{
			battle.CreateGoNextTurnAck(new GoNextTurnReq());
		}
		// Skill 1011's cooldown is still running a turn later.
		Assert.Equal(E_CAST_SKILL_ERR.COOLTIME, BattleDemo.Cast(battle, dealer, 1011, front).CastErr);
	}

	[Fact]
	public void AnAddedSkillWhoseRollFailsStillEndsTheCastersAction()
	{
		StartFirstTurn();
		BattleObjectWrapper dealer = Unit(101), front = Team(E_TEAM.ENEMY).Get(0, 0);
		// Slot 0 is overwritten with Feint at level 3.
		dealer.GetActiveSkills()[0] = SkillWrapper.CreateSkill(1014, 3);   // Feint: its Armor Break never lands
		Assert.Equal(E_CAST_SKILL_ERR.SUCCESS, BattleDemo.Cast(battle, dealer, 1014, front).CastErr);
		Assert.Empty(host.System.Packets.OfType<AddBuffDebuffNoti>());
		Assert.False(dealer.IsActionAvailable);
		// The cooldown is still set even though the added Armor Break did not land.
		Assert.Equal(3, dealer.GetActiveSkill(0).CoolTime);
	}

	// A battle random that always rolls the given end of its range.
	class FixedRoll : Random
	{
		readonly bool m_highest;
		public FixedRoll(bool highest) { m_highest = highest; }
		/// <summary>
		/// maxValue is exclusive in Random.Next, so maxValue - 1 is the highest possible roll. Only
		/// this overload is overridden.
		/// </summary>
		public override int Next(int minValue, int maxValue) { return m_highest ? maxValue - 1 : minValue; }
	}

	class NoChance : SkillWrapper
	{
		/// <summary>
		/// The skill is rebuilt from its Struct at level 3, and the protected m_applyProb is then
		/// set to 0.
		/// </summary>
		public NoChance(SkillWrapper skill) : base(skill.Struct(), 3) { m_applyProb = 0; }
	}

	[Fact]
	public void AnApplyChanceOfZeroNeverPasses_AndAFullChanceAlwaysDoes()
	{
		// Reflection reaches the private static s_random so that fixed rolls can be put in.
		FieldInfo random = typeof(BattleStageManager).GetField("s_random", BindingFlags.NonPublic | BindingFlags.Static);
		SkillWrapper armorBreak = SkillWrapper.CreateSkill(1013, 3);
		StartFirstTurn();
		Team(E_TEAM.ENEMY).Get(0, 0).Attacked(-Team(E_TEAM.ENEMY).Get(0, 0).HP);   // the gunner behind it is in reach
		int frontRatio = GameConfig.Instance.BATTLE.MELEE_FRONT_TARGET_RATIO;
		try
		{
			// The lowest roll is used.
			random.SetValue(null, new FixedRoll(false));
			// A zero chance fails even on the lowest roll.
			Assert.False(new NoChance(armorBreak).CanApplyProb());
			// A front-row chance of 0 sends a melee strike to the rear.
			GameConfig.Instance.BATTLE.MELEE_FRONT_TARGET_RATIO = 0;
			ActionManager strike = new ActionManager { Caster = Unit(101), Skill = SkillWrapper.CreateSkill(1001, 3) };
			// With the front-row chance set to 0, the strike goes to the gunner at 1,0.
			Assert.Same(Team(E_TEAM.ENEMY).Get(1, 0), battle.GetActionTargetManager().GetOpponentTargetManager().FindTarget(strike));
			random.SetValue(null, new FixedRoll(true));
			// The highest roll still passes for Armor Break.
			Assert.True(armorBreak.CanApplyProb());
		}
		finally
		{
			// Resetting the field to null and restoring the config value in finally undoes both
			// changes even when an assertion throws.
			random.SetValue(null, null);
			GameConfig.Instance.BATTLE.MELEE_FRONT_TARGET_RATIO = frontRatio;
		}
	}

	[Fact]
	public void AnAreaAttackHitsEachTargetByItsOwnDamageTakenPassive()
	{
		StartFirstTurn();
		BattleObjectWrapper drone = Team(E_TEAM.ENEMY).Get(0, 0), plated = Team(E_TEAM.ENEMY).Get(0, 2);
		plated.GetPassiveSkills().Add(SkillWrapper.CreateSkill(3041, 1));   // Plating: half the damage taken
		Team(E_TEAM.PLAYER).SetSpecialSkillPointMax();
		FieldInfo random = typeof(BattleStageManager).GetField("s_random", BindingFlags.NonPublic | BindingFlags.Static);
		try
		{
			random.SetValue(null, new FixedRoll(true));   // no critical hit
			BattleDemo.Cast(battle, Unit(101), 1012, drone);
		}
		finally
		{
			random.SetValue(null, null);
		}
		int hit = host.System.Packets.OfType<AddHpNoti>().Single(n => n.TargetInstID == drone.BattleObject.InstID).AdditionalHp;
		// hit - hit / 2 rounds the halved damage up. For example, 101 gives 101 - 50 = 51.
		Assert.Equal(hit - hit / 2, host.System.Packets.OfType<AddHpNoti>().Single(n => n.TargetInstID == plated.BattleObject.InstID).AdditionalHp);
	}

	[Fact]
	public void TheSpecialSkillSpendsAFullGauge_AndItsShieldsTakeTheNextHit()
	{
		StartFirstTurn();
		Team(E_TEAM.PLAYER).SetSpecialSkillPointMax();
		BattleDemo.Cast(battle, Unit(102), 1022, Unit(103));
		// The special grants three shields, all sharing skill ID 1024.
		Assert.Equal(3, host.System.Packets.OfType<AddBuffDebuffNoti>().Count(n => n.BuffDebuffSkillID == 1024));
		// The special spends the whole gauge.
		Assert.Equal(0, Team(E_TEAM.PLAYER).SpecialSkillPoint);

		battle.CreateGoNextTurnAck(new GoNextTurnReq());
		AddHpNoti hit = Last<AddHpNoti>();
		Assert.True(hit.AddHpList.All(h => h.UsingShield));
		// The shields take the enemy's hit entirely, so HP does not change.
		Assert.Equal(hit.BeforeHp, hit.AfterHp);
	}

	[Fact]
	public void ClearingAWaveStartsTheNextFromItsSet_AndClearingTheLastClearsTheStage()
	{
		StartFirstTurn();
		// Clearing the first wave reports FINISH_WAVE.
		Assert.Equal(CastSkillNoti.E_NEXT_ACTION.FINISH_WAVE, FinishEnemies().NextAction);
		Assert.Equal(E_BATTLE_STAGE_STATUS.FINISH_WAVE, battle.GetStatus());
		battle.CreateStartWaveNoti();
		BattleObject boss = Last<StartWaveNoti>().Monsters.Single(m => m.IsBoss);
		Assert.Equal(303, boss.MechaID);
		Assert.Null(Team(E_TEAM.ENEMY).Get(0, 0));   // the first wave's drone is gone from its tile
		// The boss's second active skill starts the wave with a cooldown of 2.
		Assert.Equal(2, Team(E_TEAM.ENEMY).GetByInstID(boss.InstID).GetActiveSkill(1).CoolTime);
		battle.CreateStartTurnNoti();
		// Clearing the boss wave, the last, reports FINISH_STAGE.
		Assert.Equal(CastSkillNoti.E_NEXT_ACTION.FINISH_STAGE, FinishEnemies().NextAction);
		Assert.Equal(E_BATTLE_STAGE_STATUS.FINISH_STAGE, battle.GetStatus());
		Assert.True(battle.IsStageCleared);
	}

	[Fact]
	public void ReviveAllIsRefusedWhilePlayingWithALivingUnitOrWithoutGear_AndLeavesTheHelperOut()
	{
		StartFirstTurn();
		battle.CreateReviveAllReq(new ReviveAllReq());
		// Reviving during play is refused with PLAYING.
		Assert.Equal(ReviveAllAck.E_ERR.PLAYING, Last<ReviveAllAck>().Err);
		battle.CreateNoResurrectionReq(new NoResurrectionReq());
		// Declining resurrection outside that phase is refused with NOT_EXISTS_STAGE.
		Assert.Equal(NoResurrectionAck.E_ERR.NOT_EXISTS_STAGE, Last<NoResurrectionAck>().Err);
		battle.CreateCallHelperReq(new CallHelperReq { CallHelperType = E_CALL_HELPER_TYPE.NPC, NPCHelperId = 1 });
		battle.CreateResurrectionTimeNoti();
		battle.CreateReviveAllReq(new ReviveAllReq());
		// With living units on the team, the revive is refused with NO_ALL_DIE.
		Assert.Equal(ReviveAllAck.E_ERR.NO_ALL_DIE, Last<ReviveAllAck>().Err);

		// 12 gear, 5 a revive: the third is refused by the server.
		for (int revive = 0; revive < 3; revive++)
		{
			WipePlayers();
			battle.CreateResurrectionTimeNoti();
			battle.CreateReviveAllReq(new ReviveAllReq());
		}
		// After the revives only 3 units remain, so the helper is not brought back.
		Assert.Equal(3, Team(E_TEAM.PLAYER).BattleObjects.Count);
		Assert.Equal(ReviveAllAck.E_ERR.NOT_ENOUGH_GEAR, Last<ReviveAllAck>().Err);
		Assert.True(Team(E_TEAM.PLAYER).AreAllDead);
		// The refused revive leaves the battle waiting in RESURRECTION, with every unit still
		// dead.
		Assert.Equal(E_BATTLE_STAGE_STATUS.RESURRECTION, battle.GetStatus());
	}
}
