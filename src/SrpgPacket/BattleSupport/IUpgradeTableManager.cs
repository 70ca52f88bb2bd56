/*
 * Upgrade rate lookups keyed by ability type and level, with separate HP, attack and defense
 * methods for mechas and for characters, plus a rate keyed by card kind and grade.
 */
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
    public interface IUpgradeTableManager
    {
        int GetMechaHpUpgradeRate(int abilityType, int level);
        int GetMechaAttackUpgradeRate(int abilityType, int level);
        int GetMechaDefenseUpgradeRate(int abilityType, int level);

        int GetCharacterHpUpgradeRate(int abilityType, int level);
        int GetCharacterAttackUpgradeRate(int abilityType, int level);
        int GetCharacterDefenseUpgradeRate(int abilityType, int level);

        int GetAbilityRate(E_CARD_KIND cardKind, int grade);
    }
}
