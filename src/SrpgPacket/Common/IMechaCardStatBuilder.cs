/*
 * Declares the lookups a mecha stat calculation draws on: fetching a mecha card by UID, with or
 * without a user ID. It also covers integer values for HP, attack, defense and penetrate, upgrade
 * rates by level, an enhance rate by grade, crystal ability data, and transcendence critical and
 * skill figures.
 */
namespace SrpgPacket.Common
{
    public interface IMechaCardStatBuilder
	{
		MechaCard GetCard(ulong cardUID);

		MechaCard GetCard(string userID, ulong cardUID);

		/// <summary>
		/// Unlike the character builder, these return stat values rather than rates.
		/// </summary>
		int GetHP(int abilityType, int abilityGrade, int grade);

		int GetHPUpgradeRate(int abilityType, int level);

		int GetAttack(int abilityType, int abilityGrade, int grade);

		int GetAttackUpgradeRate(int abilityType, int level);

		int GetDefense(int abilityType, int abilityGrade, int grade);

		int GetDefenseUpgradeRate(int abilityType, int level);

		int GetPenetrate(int abilityType, int abilityGrade, int grade);

		int GetEnhanceAbilityRate(int grade);

		/// <summary>
		/// Returns nothing directly; both results come back through the ref parameters.
		/// </summary>
		void GetCrystalAbilityType(int crystalID, ref E_EQUIP_ABILITY_TYPE abilityType, ref int abilityValue);

		int GetTranscendenceCriticalPercent(int abilityGrade, int transcendenceCount);

		int GetTranscendenceCriticalDamageRate(int abilityGrade, int transcendenceCount);

		int GetTranscendenceSkillAmountRate(int abilityGrade, int transcendenceCount);
	}
}
