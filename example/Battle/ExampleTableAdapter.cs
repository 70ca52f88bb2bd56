// The battle library's tables, as the example's host hands them in (ITableAdapter and the table
// managers behind it), read from the example's own data file, Battle/tables.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GameServer;
using SrpgPacket;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;

namespace Example.Battle
{
	/// <summary>
	/// One mecha or character row (also a monster's); the card the battle reads through ICard.
	/// </summary>
	public class CardRow : ICard
	{
		/// <summary>
		/// Each property takes its value from the matching field of a row in the data file, and the
		/// battle reads that value through ICard.
		/// </summary>
		public int ID { get; set; }
		public E_SYNC_ID SynchroID { get; set; }
		public E_CARD_CLASS Class { get; set; }
		public int AbilityType { get; set; }
		/// <summary>
		/// Starts as NONE, so a row that gives no attribute reads as NONE through ICard.
		/// </summary>
		public E_ATTR Attribute { get; set; } = E_ATTR.NONE;
		public int AbilityGrade { get; set; }
		public int Grade { get; set; }
		public int BaseSkillID { get; set; }
		public int ActionCount { get; set; }
		public int Level { get; set; }
		public int Rank { get; set; }
		public int LinkedCharacterID { get; set; }
		public int AbilityRate { get; set; }
		public int TranscendenceCount { get; set; }
		public string Icon { get; set; }
		/// <summary>
		/// A mecha's active and special skill; a monster's active skills; a character's passives.
		/// </summary>
		public List<int> Skills { get; set; } = new List<int>();

		/// <summary>
		/// MemberwiseClone is shallow: the copy gets its own scalar fields, such as the Level,
		/// Attribute and AbilityRate that the stage entry overwrites, but Skills stays the same
		/// list object as the table row's.
		/// </summary>
		public CardRow Copy() { return (CardRow)MemberwiseClone(); }
	}

	public class SkillRow : ISkill
	{
		public int ID { get; set; }
		public int GiveSpecial { get; set; }
		public int GetSpecial { get; set; }
		public bool LastTurnEffect { get; set; }
		public E_TARGETTING Targetting { get; set; }
		public E_SUB_SKILL_TYPE SubSkillType { get; set; }
		public E_COVERAGE Coverage { get; set; }
		public E_MAIN_TARGETTING MainTargetting { get; set; }
		public E_USE_AREA UseArea { get; set; }
		public E_TARGET_BUFF_TYPE TargetBuffType { get; set; }
		/// <summary>
		/// Starts as NONE, so a skill row with no target attribute reads as NONE.
		/// </summary>
		public E_ATTR TargetAttribute { get; set; } = E_ATTR.NONE;
		public E_APPLY_STAT ApplyStat { get; set; }
		public E_APPLY_TARGET ApplyTarget { get; set; }
		public int AddSkillProb { get; set; }
		public int AddSkillID { get; set; }
		public int CoolTime { get; set; }
		public int Duration { get; set; }
		public E_APPLY_TYPE ApplyType { get; set; }
		public E_RANGE_TYPE RangeType { get; set; }
		public E_SKILL_TYPE SkillType { get; set; }
		public int ConditionValue { get; set; }
		public E_CONDITION_VALUE_TYPE ConditionValueType { get; set; }
		public E_CONDITION_VOLUME ConditionVolume { get; set; }
		public E_CONDITION_TYPE ConditionType { get; set; }
		public E_CONDITION_STAT ConditionStat { get; set; }
		public E_CONDITION_TARGET ConditionTarget { get; set; }
		public E_BUFF_ANIMATION_TYPE BuffAnimation { get; set; }
		/// <summary>
		/// A row that gives no attack count counts as a single attack.
		/// </summary>
		public int AttackCount { get; set; } = 1;
		public string Icon { get; set; }
		/// <summary>
		/// Amount and apply chance by the caster's grade (grade 1 first; the last one serves the grades above).
		/// </summary>
		public List<int> Amounts { get; set; } = new List<int>();
		/// <summary>
		/// Unlike Amounts, this list has no initializer and can stay null; ByGrade treats null the
		/// same as an empty list.
		/// </summary>
		public List<int> ApplyProbs { get; set; }
	}

	public class StageRow : IStage
	{
		public int ID { get; set; }
		public int GroupID { get; set; }
		public int StageNumber { get; set; }
		public E_STAGE_DIFFICULTY Difficulty { get; set; }
		public E_STAGE_TYPE Type { get; set; }
		public E_STAGE_AREA Area { get; set; }
		public E_ATTR AttributeCondition { get; set; } = E_ATTR.NONE;
		public int PositionAmountCondition { get; set; }
		public bool SynchroCondition { get; set; }
		public int CombinationCondition { get; set; }
		public int GradeCondition { get; set; }
		/// <summary>
		/// A wave index passed to GetWaveSetID is an index into this list, and each ID in it is a
		/// key of BattleTables.WaveSets.
		/// </summary>
		public List<int> WaveSetIDs { get; set; }
	}

	public class MonsterPositionRow : IMonsterBattlePosition
	{
		public int ID { get; set; }
		public int MonsterMechaID { get; set; }
		public int PositionX { get; set; }
		public int PositionY { get; set; }
		public E_ATTR Attribute { get; set; } = E_ATTR.NONE;
		public byte LevelVar { get; set; }
		public int AbilityRate { get; set; }
		public bool IsBoss { get; set; }
	}

	/// <summary>
	/// One row shape serves five tables, and each reads only some of the fields: MechaStats and
	/// CharacterRates match on AbilityType, AbilityGrade and Grade; Upgrades on Kind, AbilityType
	/// and Level; AbilityRates on Kind and Grade for Rate; Transcendences on AbilityGrade and
	/// Count.
	/// </summary>
	public class StatRow
	{
		public E_CARD_KIND Kind;
		public int AbilityType, AbilityGrade, Grade, Level, Count;
		public int HP, Attack, Defense, Penetrate, Rate;
		public int CriticalPercent, CriticalDamageRate, SkillAmountRate;
	}

	public class CrystalRow
	{
		public int ID;
		public E_EQUIP_ABILITY_TYPE AbilityType;
		public int Value;
	}

	public class CombinationRow
	{
		public int ID;
		public List<E_SYNC_ID> SyncIDs;
		public int EffectSkillID;
	}

	public class AttackWeightRow
	{
		public E_ATTR Attacker, Defender;
		public int Rate;
	}

	/// <summary>
	/// The data file: the tables, the user's cards and what the game server stand-in knows.
	/// </summary>
	public class BattleTables
	{
		/// <summary>
		/// Each field is filled from the data file in one piece, and MechaTable, CharacterTable and
		/// ExampleTableAdapter all read this single instance.
		/// </summary>
		public List<CardRow> Mechas, Characters, MonsterMechas, MonsterCharacters;
		public List<StatRow> MechaStats, CharacterRates, Upgrades, AbilityRates, Transcendences;
		public List<CrystalRow> Crystals;
		public List<SkillRow> Skills;
		public List<CombinationRow> Combinations;
		public List<AttackWeightRow> AttackWeights;
		public Dictionary<E_ATTR_RELATIVITY, int> TargetAttributeProbs;
		public List<StageRow> Stages;
		public Dictionary<int, List<int>> WaveSets;
		public Dictionary<int, List<MonsterPositionRow>> MonsterPositionSets;
		/// <summary>
		/// The adapter returns this value as stored; nothing checks that MechaCards holds a card
		/// with this UID.
		/// </summary>
		public ulong LeaderMechaUID;
		public List<MechaCard> MechaCards;
		public List<CharacterCard> CharacterCards;
		/// <summary>
		/// The ExampleTableAdapter constructor sets this store's Cards to the adapter before it
		/// builds BattleCheckServer on the store.
		/// </summary>
		public ServerStore Server;
	}

	public class MechaTable : IMechaTableManager
	{
		readonly BattleTables m_tables;

		public MechaTable(BattleTables tables) { m_tables = tables; }

		public ICard GetData(int cardID, int abilityType, int abilityGrade, int grade) { return GetData(cardID); }
		/// <summary>
		/// FirstOrDefault returns null for an unknown card ID, while the getters below use First
		/// and throw InvalidOperationException instead.
		/// </summary>
		public ICard GetData(int cardID) { return m_tables.Mechas.FirstOrDefault(r => r.ID == cardID); }
		// The stage entry overwrites level, attribute and ability rate of what it gets: a copy each time.
		public ICard GetMonsterData(int monsterMechaID) { return m_tables.MonsterMechas.First(r => r.ID == monsterMechaID).Copy(); }

		/// <summary>
		/// All four stats come from the single MechaStats row that Stat finds; when no row matches
		/// the triple, each getter returns 0 instead of failing.
		/// </summary>
		public int GetHP(int abilityType, int abilityGrade, int grade) { return Stat(abilityType, abilityGrade, grade).HP; }
		public int GetAttack(int abilityType, int abilityGrade, int grade) { return Stat(abilityType, abilityGrade, grade).Attack; }
		public int GetDefense(int abilityType, int abilityGrade, int grade) { return Stat(abilityType, abilityGrade, grade).Defense; }
		public int GetPenetrate(int abilityType, int abilityGrade, int grade) { return Stat(abilityType, abilityGrade, grade).Penetrate; }

		/// <summary>
		/// Returns the row's own Skills list, not a copy, so any change a caller makes to it shows
		/// up in the table; an unknown ID throws.
		/// </summary>
		public List<int> GetSkillSetList(int mechaID, int abilityType, int abilityGrade, int grade) { return m_tables.Mechas.First(r => r.ID == mechaID).Skills; }
		public List<int> GetMonsterSkillSetList(int mechaID) { return m_tables.MonsterMechas.First(r => r.ID == mechaID).Skills; }

		/// <summary>
		/// First throws when the mecha ID is missing, and monster mechas are not searched here.
		/// </summary>
		public E_ATTR GetAttribute(int mechaID) { return m_tables.Mechas.First(r => r.ID == mechaID).Attribute; }
		public E_CARD_CLASS GetClass(int mechaID) { return m_tables.Mechas.First(r => r.ID == mechaID).Class; }
		public E_SYNC_ID GetSynchro(int mechaID) { return m_tables.Mechas.First(r => r.ID == mechaID).SynchroID; }

		StatRow Stat(int abilityType, int abilityGrade, int grade)
		{
			// For an unmatched key, a blank StatRow stands in, and every stat on it is 0.
			return m_tables.MechaStats.FirstOrDefault(r => r.AbilityType == abilityType && r.AbilityGrade == abilityGrade && r.Grade == grade) ?? new StatRow();
		}
	}

	public class CharacterTable : ICharacterTableManager
	{
		readonly BattleTables m_tables;

		public CharacterTable(BattleTables tables) { m_tables = tables; }

		/// <summary>
		/// The card lookups follow the MechaTable pattern: the grade arguments are ignored, an
		/// unknown ID gives null, and each monster lookup returns a copy.
		/// </summary>
		public ICard GetData(int cardID, int abilityType, int abilityGrade, int grade) { return GetData(cardID); }
		public ICard GetData(int cardID) { return m_tables.Characters.FirstOrDefault(r => r.ID == cardID); }
		public ICard GetMonsterData(int monsterCharacterID) { return m_tables.MonsterCharacters.First(r => r.ID == monsterCharacterID).Copy(); }

		/// <summary>
		/// The three rates come from one CharacterRates row; a missing row gives 0 for each.
		/// </summary>
		public int GetHPControlRate(int abilityType, int abilityGrade, int grade) { return Rate(abilityType, abilityGrade, grade).HP; }
		public int GetDefenceControlRate(int abilityType, int abilityGrade, int grade) { return Rate(abilityType, abilityGrade, grade).Defense; }
		public int GetAttackControlRate(int abilityType, int abilityGrade, int grade) { return Rate(abilityType, abilityGrade, grade).Attack; }

		public List<int> GetMonsterSkillSetList(int cardID) { return m_tables.MonsterCharacters.First(r => r.ID == cardID).Skills; }
		public List<int> GetSkillSetList(int characterID, int characterAbilityType, int abilityGrade, int grade) { return m_tables.Characters.First(r => r.ID == characterID).Skills; }

		public E_SYNC_ID GetSynchro(int characterID) { return m_tables.Characters.First(r => r.ID == characterID).SynchroID; }
		public E_CARD_CLASS GetClass(int characterID) { return m_tables.Characters.First(r => r.ID == characterID).Class; }

		StatRow Rate(int abilityType, int abilityGrade, int grade)
		{
			return m_tables.CharacterRates.FirstOrDefault(r => r.AbilityType == abilityType && r.AbilityGrade == abilityGrade && r.Grade == grade) ?? new StatRow();
		}
	}

	/// <summary>
	/// The host's side of the battle library: the tables, the user's cards, and (through
	/// BattleSystemManager) the packet sink, the stored formations and the game server stand-in.
	/// </summary>
	public class ExampleTableAdapter : ITableAdapter, IStageTableManager, ICombinationTableManager, IUpgradeTableManager, ITranscendenceTableManager
	{
		readonly BattleTables m_tables;

		/// <summary>
		/// The step order matters here: the game config comes first, the tables must be loaded
		/// before the two table managers receive them, and the server store needs its Cards before
		/// BattleCheckServer is built.
		/// </summary>
		public ExampleTableAdapter(string tablesPath)
		{
			LoadGameConfig();
			// All table lookups below read this one deserialized object, so the adapter never
			// reads the file again after construction.
			m_tables = JsonNet.ToObject<BattleTables>(File.ReadAllText(tablesPath));
			MechaTableManager = new MechaTable(m_tables);
			CharacterTableManager = new CharacterTable(m_tables);
			// This hands the adapter to the server store, so the server side reads the same
			// MechaCards and CharacterCards that the battle does.
			m_tables.Server.Cards = this;
			System = new ExampleBattleSystem(new BattleCheckServer(m_tables.Server));
		}

		/// <summary>
		/// The data file beside this source file.
		/// </summary>
		public static string DefaultTablesPath()
		{
			// The path is built from the folder this source file had at compile time, not from the
			// working directory or the build output.
			return Path.Combine(SourceFolder(), "tables.json");
		}

		static string SourceFolder([CallerFilePath] string here = "")
		{
			// The compiler fills in the argument through CallerFilePath, so the result is this
			// source file's folder at build time.
			return Path.GetDirectoryName(here);
		}

		/// <summary>
		/// The game's settings, which the battle reads: created once per process, from the file the game ships.
		/// </summary>
		static void LoadGameConfig()
		{
			try
			{
				// This read only checks whether a config exists: any exception it throws leads to
				// the creation below.
				GameConfig unused = GameConfig.Instance;
			}
			catch (Exception)
			{
				// GameConfig.json is read from src/Resources/Text, two folders above this source
				// folder.
				GameConfig.CreateGameConfig(File.ReadAllText(Path.Combine(SourceFolder(), "..", "..", "src", "Resources", "Text", "GameConfig.json")));
			}
		}

		/// <summary>
		/// Built once in the constructor, it serves as both BattleSystemManager and the source of
		/// the stored formations.
		/// </summary>
		public ExampleBattleSystem System { get; private set; }

		/// <summary>
		/// Most managers are the adapter itself; only the mecha and character tables are separate
		/// objects that share m_tables.
		/// </summary>
		public IBattleSystemManager BattleSystemManager { get { return System; } }
		public IStageTableManager StageTableManager { get { return this; } }
		public ICombinationTableManager CombinationTabeManager { get { return this; } }
		public IMechaTableManager MechaTableManager { get; private set; }
		public ICharacterTableManager CharacterTableManager { get; private set; }
		public IUpgradeTableManager UpgradeTableManager { get { return this; } }
		public ITranscendenceTableManager TranscendenceTableManager { get { return this; } }

		#region Cards
		/// <summary>
		/// Returns null when no card has the UID.
		/// </summary>
		public MechaCard GetMechaCard(ulong mechaUid) { return m_tables.MechaCards.FirstOrDefault(c => c.UID == mechaUid); }
		/// <summary>
		/// The user ID is ignored because the example has one user's cards.
		/// </summary>
		public MechaCard GetMechaCard(string userId, ulong mechaUid) { return GetMechaCard(mechaUid); }
		public CharacterCard GetCharacterCard(ulong mountCharacterUID) { return m_tables.CharacterCards.FirstOrDefault(c => c.UID == mountCharacterUID); }
		public CharacterCard GetCharacterCard(string userId, ulong mountCharacterUID) { return GetCharacterCard(mountCharacterUID); }

		public void GetCrystalAbility(int crystalID, ref E_EQUIP_ABILITY_TYPE abilityType, ref int abilityValue)
		{
			// An empty slot (0) or an unknown crystal leaves the arguments as they are.
			CrystalRow crystal = m_tables.Crystals.FirstOrDefault(c => c.ID == crystalID);
			if (crystal != null)
			{
				abilityType = crystal.AbilityType;
				abilityValue = crystal.Value;
			}
		}

		public ulong GetLeaderMechaUID() { return m_tables.LeaderMechaUID; }

		/// <summary>
		/// The units of a stored formation, built from the user's cards.
		/// </summary>
		public List<BattleObject> GetBattleObjects(string userId, string battlePositionID, int rankVar = -1)
		{
			// When no formation is stored under the ID, an empty list goes to the factory instead
			// of null, with rankVar passed through unchanged.
			List<BattlePos> positions = System.GetBattlePosition(battlePositionID) ?? new List<BattlePos>();
			return new BattleObjectFactory(this).CreateBattleObjects(positions, rankVar);
		}

		public BattleObject GetBattleObject(MechaCard mechaCard, CharacterCard characterCard)
		{
			return new BattleObjectFactory(this).CreateBattleObject(mechaCard, characterCard);
		}

		/// <summary>
		/// The formation sets by index: the example keeps one, the common formation.
		/// </summary>
		public List<BattlePos> GetBattleDispos(int indexDispos)
		{
			// Index 0 gives the COMMON formation, which is still null until one is stored; any
			// other index gives null.
			return indexDispos == 0 ? System.GetBattlePosition("COMMON") : null;
		}
		#endregion

		#region Skills and attributes
		public ISkill GetSkill(int skillID)
		{
			// An unknown ID gives an empty row (ID 0), which the battle reports as an invalid skill.
			return m_tables.Skills.FirstOrDefault(s => s.ID == skillID) ?? new SkillRow();
		}

		public int GetSkillAmount(int skillID, int casterGrade)
		{
			// The cast always succeeds because GetSkill only returns SkillRow objects; a skill
			// with no Amounts gives 0.
			return ByGrade(((SkillRow)GetSkill(skillID)).Amounts, casterGrade, 0);
		}

		public int GetApplyProb(int skillID, int casterGrade)
		{
			// A skill with no ApplyProbs gets PERCENT_UNIT, the same unit that
			// GetTargetAttributeProb's shares are scaled to.
			return ByGrade(((SkillRow)GetSkill(skillID)).ApplyProbs, casterGrade, GameConfig.Instance.PERCENT_UNIT);
		}

		/// <summary>
		/// Grades start at 1, and any grade above the list's length uses the last entry; for
		/// example, with values 10, 20, 30, grade 2 gives 20, grade 5 gives 30, and grade 0 or
		/// below gives 10.
		/// </summary>
		static int ByGrade(List<int> values, int grade, int none)
		{
			if (values == null || values.Count == 0)
			{
				return none;
			}
			return values[Math.Max(0, Math.Min(grade, values.Count) - 1)];
		}

		public int GetAttackWeightRate(E_ATTR attributeA, E_ATTR attributeB)
		{
			// The lookup is by ordered pair, so the attacker against the defender can differ from
			// the reverse; an unlisted pair gives 0.
			AttackWeightRow row = m_tables.AttackWeights.FirstOrDefault(w => w.Attacker == attributeA && w.Defender == attributeB);
			return row == null ? 0 : row.Rate;
		}

		/// <summary>
		/// The weights of the relativities present in the sum, scaled to add up to PERCENT_UNIT.
		/// </summary>
		public List<KeyValuePair<E_ATTR_RELATIVITY, int>> GetTargetAttributeProb(E_ATTR_RELATIVITY attrReplativitySum)
		{
			// The relativity values are treated as bit flags: a key stays only when all of its
			// bits are set in the sum, and NONE is left out explicitly.
			List<KeyValuePair<E_ATTR_RELATIVITY, int>> present = m_tables.TargetAttributeProbs
				.Where(p => p.Key != E_ATTR_RELATIVITY.NONE && (attrReplativitySum & p.Key) == p.Key).ToList();
			int total = present.Sum(p => p.Value);
			// Each weight is multiplied by PERCENT_UNIT before the integer division by the total,
			// and each share is rounded down; with weights 1, 1 and 1, each gets a third of
			// PERCENT_UNIT, rounded down.
			return present.Select(p => new KeyValuePair<E_ATTR_RELATIVITY, int>(p.Key, p.Value * GameConfig.Instance.PERCENT_UNIT / total)).ToList();
		}
		#endregion

		#region IStageTableManager
		/// <summary>
		/// An unknown stage ID throws InvalidOperationException, and the stage getters below it
		/// share that behaviour.
		/// </summary>
		public IStage GetStage(int stageID) { return m_tables.Stages.First(s => s.ID == stageID); }
		public E_STAGE_TYPE GetStageType(int stageID) { return GetStage(stageID).Type; }
		public int GetStageNumber(int stageID) { return GetStage(stageID).StageNumber; }
		public List<int> GetWaveIds(int stageID) { return m_tables.Stages.First(s => s.ID == stageID).WaveSetIDs; }
		/// <summary>
		/// An index past the stage's last wave throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetWaveSetID(int stageID, int waveIndex) { return GetWaveIds(stageID)[waveIndex]; }
		public List<int> GetBattlePositionSet(int waveSetID) { return m_tables.WaveSets[waveSetID]; }
		public List<IMonsterBattlePosition> GetMonsterBattlePositionSet(int battlePositionSetID)
		{
			// A new list is built on each call, but it holds the same row objects as the table.
			return m_tables.MonsterPositionSets[battlePositionSetID].ToList<IMonsterBattlePosition>();
		}
		#endregion

		#region ICombinationTableManager
		public SortedDictionary<int, E_SYNC_ID> CombinationSumDict()
		{
			// Combination IDs are the keys, and a SortedDictionary keeps them in ascending order;
			// a duplicate ID throws ArgumentException on Add.
			SortedDictionary<int, E_SYNC_ID> sums = new SortedDictionary<int, E_SYNC_ID>();
			foreach (CombinationRow row in m_tables.Combinations)
			{
				// The row's sync IDs are ORed into one flag value; for example, a row with A and B
				// gives A | B, and an empty list gives NONE.
				sums.Add(row.ID, row.SyncIDs.Aggregate(E_SYNC_ID.NONE, (sum, id) => sum | id));
			}
			return sums;
		}

		public Dictionary<int, List<E_SYNC_ID>> CombinationSetDict()
		{
			// The values are the rows' own lists, and a duplicate combination ID throws
			// ArgumentException.
			return m_tables.Combinations.ToDictionary(row => row.ID, row => row.SyncIDs);
		}

		public int GetCombinationEffectID(int combinationSetID)
		{
			return m_tables.Combinations.First(row => row.ID == combinationSetID).EffectSkillID;
		}
		#endregion

		#region IUpgradeTableManager and ITranscendenceTableManager
		/// <summary>
		/// The upgrade rows are keyed by card kind, ability type and level; a missing row makes
		/// every upgrade rate 0.
		/// </summary>
		StatRow Upgrade(E_CARD_KIND kind, int abilityType, int level)
		{
			return m_tables.Upgrades.FirstOrDefault(r => r.Kind == kind && r.AbilityType == abilityType && r.Level == level) ?? new StatRow();
		}

		public int GetMechaHpUpgradeRate(int abilityType, int level) { return Upgrade(E_CARD_KIND.MECHA, abilityType, level).HP; }
		public int GetMechaAttackUpgradeRate(int abilityType, int level) { return Upgrade(E_CARD_KIND.MECHA, abilityType, level).Attack; }
		public int GetMechaDefenseUpgradeRate(int abilityType, int level) { return Upgrade(E_CARD_KIND.MECHA, abilityType, level).Defense; }
		public int GetCharacterHpUpgradeRate(int abilityType, int level) { return Upgrade(E_CARD_KIND.CHARACTER, abilityType, level).HP; }
		public int GetCharacterAttackUpgradeRate(int abilityType, int level) { return Upgrade(E_CARD_KIND.CHARACTER, abilityType, level).Attack; }
		public int GetCharacterDefenseUpgradeRate(int abilityType, int level) { return Upgrade(E_CARD_KIND.CHARACTER, abilityType, level).Defense; }

		public int GetAbilityRate(E_CARD_KIND cardKind, int grade)
		{
			// Only Kind and Grade are matched, and a missing row gives 0.
			StatRow row = m_tables.AbilityRates.FirstOrDefault(r => r.Kind == cardKind && r.Grade == grade);
			return row == null ? 0 : row.Rate;
		}

		StatRow Transcendence(int abilityGrade, int transcendenceCount)
		{
			// The transcendence rows are keyed by ability grade and transcendence count; a missing
			// row makes each of the six rates below 0.
			return m_tables.Transcendences.FirstOrDefault(r => r.AbilityGrade == abilityGrade && r.Count == transcendenceCount) ?? new StatRow();
		}

		public int GetCriticalPercent(int abilityGrade, int transcendenceCount) { return Transcendence(abilityGrade, transcendenceCount).CriticalPercent; }
		public int GetCriticalDamageRate(int abilityGrade, int transcendenceCount) { return Transcendence(abilityGrade, transcendenceCount).CriticalDamageRate; }
		public int GetSkillAmountRate(int abilityGrade, int transcendenceCount) { return Transcendence(abilityGrade, transcendenceCount).SkillAmountRate; }
		public int GetAttackRate(int abilityGrade, int transcendenceCount) { return Transcendence(abilityGrade, transcendenceCount).Attack; }
		public int GetDefenceRate(int abilityGrade, int transcendenceCount) { return Transcendence(abilityGrade, transcendenceCount).Defense; }
		public int GetHPRate(int abilityGrade, int transcendenceCount) { return Transcendence(abilityGrade, transcendenceCount).HP; }
		#endregion
	}
}
