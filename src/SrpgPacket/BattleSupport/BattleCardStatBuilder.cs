/*
 * Lookup facades for mecha and character card stats. Each method passes its arguments to one table
 * manager or card lookup on the shared ICardStatHelper and returns the value unchanged. Mecha
 * cards get base stats and penetration from the mecha table, and character cards get control rates
 * from the character table. Both kinds read upgrade, enhance and transcendence rates.
 */
using UnityEngine;
using SrpgPacket;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public abstract class BattleCardStatBuilder
	{
		/// <summary>
		/// Static, so constructing a builder of either subclass replaces the helper that every
		/// existing builder uses; all instances read whichever helper was passed last.
		/// </summary>
		protected static ICardStatHelper s_cardStatHelper;

		protected BattleCardStatBuilder(ICardStatHelper cardStatHelper)
		{
			s_cardStatHelper = cardStatHelper;
		}
	}

	public class MechaCardStatBuilder
		: BattleCardStatBuilder, IMechaCardStatBuilder
	{
		public MechaCardStatBuilder(ICardStatHelper cardStatHelper)
			: base(cardStatHelper) 
		{ }

		/// <summary>
		/// One GetCard overload takes the card UID alone and the other takes a user ID and a card
		/// UID; the result for an unknown card depends on the helper.
		/// </summary>
		public MechaCard GetCard(ulong cardUID)
		{
			return s_cardStatHelper.GetMechaCard(cardUID);
		}

		public MechaCard GetCard(string userID, ulong cardUID)
		{
			return s_cardStatHelper.GetMechaCard(userID, cardUID);
		}

		/// <summary>
		/// Base values are keyed by ability type, ability grade and grade; the upgrade rates below
		/// are keyed by ability type and level instead.
		/// </summary>
		public int GetHP(int abilityType, int abilityGrade, int grade)
		{
			return s_cardStatHelper.MechaTableManager.GetHP(abilityType, abilityGrade, grade);
		}

		public int GetHPUpgradeRate(int abilityType, int level)
		{
			return s_cardStatHelper.UpgradeTableManager.GetMechaHpUpgradeRate(abilityType, level);
		}

		public int GetAttack(int abilityType, int abilityGrade, int grade)
		{
			return s_cardStatHelper.MechaTableManager.GetAttack(abilityType, abilityGrade, grade);
		}

		public int GetAttackUpgradeRate(int abilityType, int level)
		{
			return s_cardStatHelper.UpgradeTableManager.GetMechaAttackUpgradeRate(abilityType, level);
		}

		public int GetDefense(int abilityType, int abilityGrade, int grade)
		{
			return s_cardStatHelper.MechaTableManager.GetDefense(abilityType, abilityGrade, grade);
		}

		public int GetDefenseUpgradeRate(int abilityType, int level)
		{
			return s_cardStatHelper.UpgradeTableManager.GetMechaDefenseUpgradeRate(abilityType, level);
		}

		public int GetPenetrate(int abilityType, int abilityGrade, int grade)
		{
			return s_cardStatHelper.MechaTableManager.GetPenetrate(abilityType, abilityGrade, grade);
		}

		/// <summary>
		/// Enhance rates depend only on grade, with the card kind passed as MECHA.
		/// </summary>
		public int GetEnhanceAbilityRate(int grade)
		{
			return s_cardStatHelper.UpgradeTableManager.GetAbilityRate(E_CARD_KIND.MECHA, grade);
		}

		/// <summary>
		/// Results come back through the two ref parameters rather than a return value.
		/// </summary>
		public void GetCrystalAbilityType(int crystalID, ref E_EQUIP_ABILITY_TYPE abilityType, ref int abilityValue)
		{
			s_cardStatHelper.GetCrystalAbility(crystalID, ref abilityType, ref abilityValue);
		}

		/// <summary>
		/// Transcendence values are keyed by ability grade and transcendence count; mecha cards get
		/// critical chance, critical damage and skill amount rates.
		/// </summary>
		public int GetTranscendenceCriticalPercent(int abilityGrade, int transcendenceCount)
		{
			return s_cardStatHelper.TranscendenceTableManager.GetCriticalPercent(abilityGrade, transcendenceCount);
		}

		public int GetTranscendenceCriticalDamageRate(int abilityGrade, int transcendenceCount)
		{
			return s_cardStatHelper.TranscendenceTableManager.GetCriticalDamageRate(abilityGrade, transcendenceCount);
		}

		public int GetTranscendenceSkillAmountRate(int abilityGrade, int transcendenceCount)
		{
			return s_cardStatHelper.TranscendenceTableManager.GetSkillAmountRate(abilityGrade, transcendenceCount);
		}
	}

	public class CharacterCardStatBuilder
		: BattleCardStatBuilder, ICharacterCardStatBuilder
	{
		public CharacterCardStatBuilder(ICardStatHelper cardStatHelper)
			: base(cardStatHelper)
		{ }

		public CharacterCard GetCard(ulong cardUID)
		{
			return s_cardStatHelper.GetCharacterCard(cardUID);
		}

		public CharacterCard GetCard(string userID, ulong cardUID)
		{
			return s_cardStatHelper.GetCharacterCard(userID, cardUID);
		}

		/// <summary>
		/// Characters expose control rates rather than absolute base values, keyed like the mecha
		/// base stats by ability type, ability grade and grade.
		/// </summary>
		public int GetHPControlRate(int abilityType, int abilityGrade, int grade)
		{
			return s_cardStatHelper.CharacterTableManager.GetHPControlRate(abilityType, abilityGrade, grade);
		}

		public int GetHPUpgradeRate(int abilityType, int level)
		{
			return s_cardStatHelper.UpgradeTableManager.GetCharacterHpUpgradeRate(abilityType, level);
		}

		public int GetAttackControlRate(int abilityType, int abilityGrade, int grade)
		{
			return s_cardStatHelper.CharacterTableManager.GetAttackControlRate(abilityType, abilityGrade, grade);
		}

		public int GetAttackUpgradeRate(int abilityType, int level)
		{
			return s_cardStatHelper.UpgradeTableManager.GetCharacterAttackUpgradeRate(abilityType, level);
		}

		public int GetDefenseControlRate(int abilityType, int abilityGrade, int grade)
		{
			return s_cardStatHelper.CharacterTableManager.GetDefenceControlRate(abilityType, abilityGrade, grade);
		}

		public int GetDefenseUpgradeRate(int abilityType, int level)
		{
			return s_cardStatHelper.UpgradeTableManager.GetCharacterDefenseUpgradeRate(abilityType, level);
		}

		public int GetEnhanceAbilityRate(int grade)
		{
			return s_cardStatHelper.UpgradeTableManager.GetAbilityRate(E_CARD_KIND.CHARACTER, grade);
		}

		/// <summary>
		/// Character transcendence yields HP, attack and defense rates, keyed by ability grade and
		/// count.
		/// </summary>
		public int GetTranscendenceHPRate(int abilityGrade, int transcendenceCount)
		{
			return s_cardStatHelper.TranscendenceTableManager.GetHPRate(abilityGrade, transcendenceCount);
		}

		public int GetTranscendenceAttackRate(int abilityGrade, int transcendenceCount)
		{
			return s_cardStatHelper.TranscendenceTableManager.GetAttackRate(abilityGrade, transcendenceCount);
		}

		public int GetTranscendenceDefenseRate(int abilityGrade, int transcendenceCount)
		{
			return s_cardStatHelper.TranscendenceTableManager.GetDefenceRate(abilityGrade, transcendenceCount);
		}
	}
}
