/*
 * Declares the lookups a character stat calculation draws on: fetching a character card by UID,
 * with or without a user ID, and integer rates for HP, attack and defense.
 */
namespace SrpgPacket.Common
{
	public interface ICharacterCardStatBuilder
	{
		CharacterCard GetCard(ulong cardUID);

		CharacterCard GetCard(string userID, ulong cardUID);

		/// <summary>
		/// Control rates take ability type, ability grade and grade, while upgrade rates take
		/// ability type and level.
		/// </summary>
		int GetHPControlRate(int abilityType, int abilityGrade, int grade);

		int GetHPUpgradeRate(int abilityType, int level);

		int GetAttackControlRate(int abilityType, int abilityGrade, int grade);

		int GetAttackUpgradeRate(int abilityType, int level);

		int GetDefenseControlRate(int abilityType, int abilityGrade, int grade);

		int GetDefenseUpgradeRate(int abilityType, int level);

		int GetEnhanceAbilityRate(int grade);

		/// <summary>
		/// Transcendence rates take only ability grade and transcendence count, with no ability
		/// type.
		/// </summary>
		int GetTranscendenceHPRate(int abilityGrade, int transcendenceCount);

		int GetTranscendenceAttackRate(int abilityGrade, int transcendenceCount);

		int GetTranscendenceDefenseRate(int abilityGrade, int transcendenceCount);
	}
}
