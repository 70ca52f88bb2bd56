/*
 * Checks packet types and shared game data classes through their wire form. Zip turns a packet
 * into JSON, encodes it as UTF-8 and gzips it, and JsonNet.ZipToObject reads that form back. Round
 * trips cover single acks and every concrete TcpPacket type found by reflection. Other tests call
 * helpers on cards, stars, gifts, tournament battles, special stages and mails directly.
 * WithFreshConfig swaps out the process-wide GameConfig around the tests that need it, reading the
 * GameConfig.json found beside the sources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Protocol;
using SrpgPacket;
using SrpgPacket.Common;
using SrpgPacket.Packet;
using Xunit;

public class PacketTests
{
	static byte[] Zip(object packet)
	{
		// The stream is read after the using block, so the gzip footer has been written; ToArray
		// still works on a closed MemoryStream.
		MemoryStream ms = new MemoryStream();
		using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
		{
			byte[] json = Encoding.UTF8.GetBytes(JsonNet.ToJson(packet));
			zip.Write(json, 0, json.Length);
		}
		return ms.ToArray();
	}

	static string ConfigJson([CallerFilePath] string here = "")
	{
		// CallerFilePath gives this source file's path at compile time, so the config is found
		// relative to the sources rather than the run folder.
		return File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "..", "src", "Resources", "Text", "GameConfig.json"));
	}

	// GameConfig is created once per process: each use here starts from none and puts back what was there.
	static void WithFreshConfig(Action<GameConfig> body)
	{
		// The private static field is reached by reflection; its old value is kept and restored in
		// finally so other tests still see it.
		FieldInfo field = typeof(GameConfig).GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static);
		object saved = field.GetValue(null);
		field.SetValue(null, null);
		try
		{
			// With the field cleared, Instance throws instead of creating a config.
			Assert.Throws<Exception>(() => GameConfig.Instance);
			body(GameConfig.CreateGameConfig(ConfigJson()));
		}
		finally
		{
			field.SetValue(null, saved);
		}
	}

	[Fact]
	public void LoginAckGoesOutZippedAndComesBack()
	{
		LoginAck ack = new LoginAck { Err = LoginAck.E_ERR.SUCCESS, Nick = "leader", LastLoginDate = new DateTime(2024, 5, 6, 7, 8, 9) };
		MechaCard mecha = new MechaCard("u1", 7, 0, 1010112, 1, 2, 3, 4, 5, E_ATTR.NONE, 0, 0, 0);
		// Sets index 2 of the five crystal slots; the rest stay 0.
		mecha.Crystals[2] = 33;
		ack.MechaInven = new SortedDictionary<ulong, MechaCard> { { 7, mecha } };
		ack.ItemInven = new Dictionary<int, ItemAndCount> { { 5, new ItemAndCount(5, 9) { UserID = "u1" } } };
		ack.StageStars = new StageStars();
		ack.StageStars.SetStageStarCount(E_STAGE_DIFFICULTY.HARD, E_STAGE_AREA.PARIS, 12, 3);

		LoginAck back = JsonNet.ZipToObject<LoginAck>(Zip(ack));

		Assert.Equal((ushort)E_PID.LOGIN_ACK, back.ProtocolID());
		Assert.Equal("leader", back.Nick);
		Assert.Equal(ack.LastLoginDate, back.LastLoginDate);
		Assert.Equal(new List<int> { 0, 0, 33, 0, 0 }, back.MechaInven[7].Crystals);
		Assert.Equal(E_CARD_KIND.MECHA, back.MechaInven[7].Category);
		Assert.Equal(9, back.ItemInven[5].Count);
		// UserID is set before sending but comes back null, so it is not part of the serialized
		// form.
		Assert.Null(back.ItemInven[5].UserID);
		Assert.Equal(3, back.StageStars.GetStarCount(E_STAGE_DIFFICULTY.HARD, E_STAGE_AREA.PARIS, 12));
	}

	[Fact]
	public void EveryPacketHasAnE_PIDNumberAndComesBackAsItWent()
	{
		MethodInfo read = typeof(JsonNet).GetMethod("ZipToObject");
		Type[] packets = typeof(TcpPacket).Assembly.GetTypes().Where(t => typeof(TcpPacket).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
		// This guards against a reflection scan that finds almost nothing.
		Assert.True(packets.Length > 180);
		foreach (Type type in packets)
		{
			TcpPacket packet = (TcpPacket)Activator.CreateInstance(type);
			Assert.True(Enum.IsDefined(typeof(E_PID), packet.ProtocolID()), type.Name);
			// The type is known only at run time, so the generic ZipToObject is closed over it by
			// reflection.
			object back = read.MakeGenericMethod(type).Invoke(null, new object[] { Zip(packet) });
			// Comparing the JSON of both sides checks every serialized field without each type
			// needing its own equality.
			Assert.Equal(JsonNet.ToJson(packet), JsonNet.ToJson(back));
		}
	}

	[Fact]
	public void AckJsonGettersReadTheirStrings()
	{
		List<PVPTournamentLeagueBattle> battles = new List<PVPTournamentLeagueBattle> { new PVPTournamentLeagueBattle { ID = 4, HomeUserID = "h" } };
		GetTournamentLeagueBattleInfoAck ack = new GetTournamentLeagueBattleInfoAck();
		// The ack carries each round's battle list as a JSON string, which the getter parses.
		ack.TournamentLeagueBattleInfoDict = new Dictionary<E_PVP_TOURNAMENT_ROUND, string> { { E_PVP_TOURNAMENT_ROUND.ROUND1, JsonNet.ToJson(battles) } };
		ack = JsonNet.ZipToObject<GetTournamentLeagueBattleInfoAck>(Zip(ack));
		Assert.Equal("h", ack.GetPVPTournamentLeagueBattle(E_PVP_TOURNAMENT_ROUND.ROUND1)[0].HomeUserID);
		// A round missing from the dictionary gives null.
		Assert.Null(ack.GetPVPTournamentLeagueBattle(E_PVP_TOURNAMENT_ROUND.ROUND2));

		VisitUserAck visit = new VisitUserAck { BattleInfoListStr = JsonNet.ToJson(new Dictionary<int, BattleObjectInfo> { { 3, new BattleObjectInfo { MechaID = 8 } } }) };
		Assert.Equal(8, visit.GetBattleObjectInfoList()[3].MechaID);
		// With no string set, the getter returns an empty dictionary rather than null.
		Assert.Empty(new VisitUserAck().GetBattleObjectInfoList());
	}

	[Fact]
	public void GameConfigIsCreatedOnceFromTheShippedFile()
	{
		WithFreshConfig(config =>
		{
			Assert.Same(config, GameConfig.Instance);
			Assert.Equal(10000, GameConfig.Instance.PERCENT_UNIT);
			Assert.Equal(10, config.PVP.ADJUST_SKILL_TURN);
			Assert.Equal(10, config.PVP.START_HOUR); // a default the file leaves out stays
			// A second creation throws and leaves the first instance in place.
			Assert.Throws<Exception>(() => GameConfig.CreateGameConfig("{}"));
			Assert.Same(config, GameConfig.Instance);
		});
	}

	[Fact]
	public void SynchroCombinationFindsTheMatchOrNone()
	{
		E_SYNC_ID a = (E_SYNC_ID)1, b = (E_SYNC_ID)2, c = (E_SYNC_ID)4;
		// Each key maps to a flag set. a|b matches 20 exactly, even though 10 and 30 each hold
		// part of it.
		SortedDictionary<int, E_SYNC_ID> sums = new SortedDictionary<int, E_SYNC_ID> { { 10, a }, { 20, a | b }, { 30, b } };
		Assert.Equal(20, CombinationBuilder.FindCombination(a | b, () => sums));
		// a|c matches no key exactly, and 10, holding a alone, is the only entry within it. c fits
		// no entry, giving 0.
		Assert.Equal(10, CombinationBuilder.FindCombination(a | c, () => sums));
		Assert.Equal(0, CombinationBuilder.FindCombination(c, () => sums));

		Dictionary<int, List<E_SYNC_ID>> sets = new Dictionary<int, List<E_SYNC_ID>> { { 1, new List<E_SYNC_ID> { a, b } }, { 2, new List<E_SYNC_ID> { c } } };
		// Order in the list does not matter; a list covering only part of a set gives 0.
		Assert.Equal(1, CombinationBuilder.FindCombination(new List<E_SYNC_ID> { b, a }, () => sets));
		Assert.Equal(0, CombinationBuilder.FindCombination(new List<E_SYNC_ID> { a }, () => sets));
	}

	[Fact]
	public void GiftResultLogLineForEveryKindWithACase()
	{
		DateTime expiration = new DateTime(2024, 1, 2);
		// Each case gives a kind, its Data bytes and the text expected after the prefix. Ints take
		// four bytes and ushorts two, so 60000 prints unsigned and 70000 needs the four-byte form.
		// Empty data for GACHA_SET adds nothing.
		object[][] cases =
		{
			new object[] { E_GIFT_KIND.GEAR, BitConverter.GetBytes(1200), " COUNT[1200]" },
			new object[] { E_GIFT_KIND.GOLD, BitConverter.GetBytes(-5), " COUNT[-5]" },
			new object[] { E_GIFT_KIND.ENERGY, BitConverter.GetBytes((ushort)60000), " COUNT[60000]" },
			new object[] { E_GIFT_KIND.PVP_TICKET, BitConverter.GetBytes((ushort)3), " COUNT[3]" },
			new object[] { E_GIFT_KIND.LEADER_EXP, BitConverter.GetBytes(70000), " COUNT[70000]" },
			new object[] { E_GIFT_KIND.MILEAGE_EXP, BitConverter.GetBytes(8), " COUNT[8]" },
			new object[] { E_GIFT_KIND.MECHA, new MechaCard("u", 11, 0, 1020112, 0, 0, 0, 1, 0, E_ATTR.WATER, 0, 0, 0), " UID[11] CardID[1020112] ATTR[" + E_ATTR.WATER + "]" },
			new object[] { E_GIFT_KIND.CHARACTER, new CharacterCard(12, 300, 0, 0, 0, 1, 0, 0, 0, 0), " UID[12] CardID[300]" },
			new object[] { E_GIFT_KIND.CALL, BitConverter.GetBytes((ushort)77), " CallID[77]" },
			new object[] { E_GIFT_KIND.ITEM, new ItemAndCount(40, 2), " ID[40] Count[2]" },
			new object[] { E_GIFT_KIND.CRYSTAL, new ItemAndCount(41, 1), " ID[41] Count[1]" },
			new object[] { E_GIFT_KIND.BOOST, new ItemAndExpiration(9, ref expiration), " ID[9] Expiration[" + expiration + "]" },
			new object[] { E_GIFT_KIND.GACHA_SET, new byte[0], "" },
		};
		foreach (object[] c in cases)
		{
			// Byte arrays are used as they are, while cards and items go in as UTF-8 JSON.
			byte[] data = c[1] as byte[] ?? Encoding.UTF8.GetBytes(JsonNet.ToJson(c[1]));
			GiftResult result = new GiftResult { Type = (E_GIFT_KIND)c[0], Data = data };
			Assert.Equal("GIFT TYPE[" + c[0] + "]" + c[2], result.ToString());
		}
	}

	[Fact]
	public void RewardPathQuestOrderStarsAndWeeks()
	{
		Assert.Equal(E_MAIL_TYPE.ACHIEVEMENT_STAGE_REWARD, RewardGetPathUtil.ConvertGetPathToMail(E_ITEM_PATH.STAGE_STAR_REWARD));
		Assert.Equal(E_MAIL_TYPE.EVENT_REWARD, RewardGetPathUtil.ConvertGetPathToMail(E_ITEM_PATH.COUPON));
		// An unmapped path falls back to SYSTEM_GIVE.
		Assert.Equal(E_MAIL_TYPE.SYSTEM_GIVE, RewardGetPathUtil.ConvertGetPathToMail((E_ITEM_PATH)(-1)));

		List<CollectQuest> quests = new List<CollectQuest> { new CollectQuest { ID = 2, Level = 1 }, new CollectQuest { ID = 1, Level = 3 }, new CollectQuest { ID = 1, Level = 2 } };
		// The comparer orders by ID, then by Level.
		quests.Sort(new CollectQuestComparer());
		Assert.Equal("1/2 1/3 2/1", string.Join(" ", quests.Select(q => q.ID + "/" + q.Level)));

		StageStars stars = new StageStars();
		stars.SetStageStarCount(E_STAGE_DIFFICULTY.EASY, E_STAGE_AREA.TOKYO, 1, 2);
		stars.SetStageStarCount(E_STAGE_DIFFICULTY.EASY, E_STAGE_AREA.TOKYO, 2, 1);
		// Setting a stage again replaces its count, 1 becomes 3, so the area total is 2 + 3 = 5.
		stars.SetStageStarCount(E_STAGE_DIFFICULTY.EASY, E_STAGE_AREA.TOKYO, 2, 3);
		Assert.Equal(3, stars.GetStarCount(E_STAGE_DIFFICULTY.EASY, E_STAGE_AREA.TOKYO, 2));
		Assert.Equal(0, stars.GetStarCount(E_STAGE_DIFFICULTY.HARD, E_STAGE_AREA.TOKYO, 2));
		Assert.Equal(5, stars.GetAreaTotalStarsCount(E_STAGE_DIFFICULTY.EASY, E_STAGE_AREA.TOKYO));
		Assert.Equal(0, stars.GetAreaTotalStarsCount(E_STAGE_DIFFICULTY.EASY, E_STAGE_AREA.PARIS));

		// Weeks start on Monday; 2023-01-01 is a Sunday.
		Assert.Equal(1, Utility.GetWeekOfYear(new DateTime(2023, 1, 1)));
		Assert.Equal(2, Utility.GetWeekOfYear(new DateTime(2023, 1, 2)));
	}

	[Fact]
	public void PVPRecordRankText()
	{
		WithFreshConfig(config =>
		{
			PVPUserRecord record = new PVPUserRecord { Rank = 1234567 };
			// With Score 0 the text is "- " whatever the rank; once a score exists, it is
			// formatted with thousands separators.
			Assert.Equal("- ", record.RankStr);
			record.Score = 10;
			Assert.Equal("1,234,567", record.RankStr);
		});
	}

	[Fact]
	public void TournamentBattleScoresWinnerAndLoser()
	{
		PVPTournamentLeagueBattle battle = new PVPTournamentLeagueBattle(E_PVP_TOURNAMENT_ROUND.ROUND1, 5, new PVPTournamentLeague(3, 2, "home", "H"), new PVPTournamentLeague(3, 2, "away", "A"));
		battle.SetScore("away", 40, 1, 60, true, true);
		// A second score for the same user is ignored, so 40 stays.
		battle.SetScore("away", 99, 1, 60, true, true);
		battle.SetScore("home", 25, 0, 90, false, true);
		Assert.Equal(40, battle.GetScore("away"));
		Assert.Equal(25, battle.GetScore("home"));
		Assert.Equal(0, battle.GetScore("nobody"));
		battle.IsDone = true;
		// Once IsDone is set, scores no longer change.
		battle.SetScore("home", 70, 0, 90, false, true);
		Assert.Equal(25, battle.GetScore("home"));

		battle.SetWinner("away");
		PVPTournamentLeague winner = battle.GetBattleWinner(), loser = battle.GetBattleLoser();
		// The winner's BattlePower is its recorded score, 40; ID 3 and TournamentID 2 come from
		// the constructor.
		Assert.Equal(new object[] { "away", 40, 3, 2 }, new object[] { winner.UserID, winner.BattlePower, winner.ID, winner.TournamentID });
		Assert.Equal(new object[] { "home", 25 }, new object[] { loser.UserID, loser.BattlePower });
	}

	[Fact]
	public void SpecialStageResets()
	{
		DateTime now = new DateTime(2024, 3, 5, 23, 50, 0);
		PlayedSpecialStage stage = new PlayedSpecialStage { EnterCount = 4, ClearCount = 2, IsCleared = true };
		// The counts drop to 0, and Expiration moves to the midnight after now, 2024-03-06.
		stage.ResetRaidGroupExpiration(ref now);
		Assert.Equal(new object[] { (ushort)0, (ushort)0, new DateTime(2024, 3, 6) }, new object[] { stage.EnterCount, stage.ClearCount, stage.Expiration });
		Assert.Equal(DayOfWeek.Monday, stage.GroupExpiration.DayOfWeek);
		Assert.Equal(TimeSpan.Zero, stage.GroupExpiration.TimeOfDay);
		// The group expiration is measured against the real clock's today, not against now, so
		// only a range is checked.
		Assert.InRange((stage.GroupExpiration - DateTime.Today).TotalDays, 1, 7);

		stage.ResetRaidGMGroupExpiration(ref now);
		// The GM variant sets the group expiration equal to the daily Expiration.
		Assert.Equal(stage.Expiration, stage.GroupExpiration);

		// Both expirations become the first of next month, taken from today's date.
		stage.ResetInfinityExpiration();
		DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);
		Assert.Equal(new[] { month, month }, new[] { stage.Expiration, stage.GroupExpiration });
	}

	[Fact]
	public void GiftRequestsFromTextAndMailAcceptance()
	{
		// Four parallel arrays of text give kinds, ids, counts and options, one request per index.
		GiftRequest[] requests = GiftRequest.Create(new object[] { "GOLD", "MECHA" }, new object[] { "0", "1010112" }, new object[] { "500", "1" }, new object[] { "NONE", "WATER" });
		Assert.Equal("Type [GOLD] ID[0] Count[500] Option[NONE]", requests[0].ToString());
		Assert.Equal(new object[] { E_GIFT_KIND.MECHA, 1010112, 1, E_ATTR.WATER }, new object[] { requests[1].Type, requests[1].Id, requests[1].Count, requests[1].Option });
		// Without an options array, Option is NONE. An unknown kind throws an ArgumentException,
		// and a non-numeric id throws a FormatException.
		Assert.Equal(E_ATTR.NONE, GiftRequest.Create(new object[] { "ITEM" }, new object[] { "4" }, new object[] { "2" })[0].Option);
		Assert.ThrowsAny<ArgumentException>(() => GiftRequest.Create(new object[] { "NO_SUCH_KIND" }, new object[] { "1" }, new object[] { "1" }));
		Assert.Throws<FormatException>(() => GiftRequest.Create(new object[] { "GOLD" }, new object[] { "x" }, new object[] { "1" }));

		DateTime reg = DateTime.Now, expiration = reg.AddDays(7);
		Mail mail = new Mail(1, E_MAIL_TYPE.SYSTEM_GIVE, "u", "admin", 0, requests[0], E_ITEM_PATH.COUPON, ref reg, ref expiration);
		// A mail counts as accepted once AcceptDate is set.
		Assert.False(mail.IsAccepted());
		mail.AcceptDate = reg;
		Assert.True(mail.IsAccepted());
	}
}
