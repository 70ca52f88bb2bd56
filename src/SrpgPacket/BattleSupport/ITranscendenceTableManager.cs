/*
 * Integer rate lookups keyed by ability grade and transcendence count; each of the six methods
 * covers one stat: critical chance, critical damage, skill amount, attack, defence or HP.
 */
namespace SrpgPacket.BattleSupport
{
    public interface ITranscendenceTableManager
    {
        int GetCriticalPercent(int abilityGrade, int transcendenceCount);
        int GetCriticalDamageRate(int abilityGrade, int transcendenceCount);
        int GetSkillAmountRate(int abilityGrade, int transcendenceCount);
        int GetAttackRate(int abilityGrade, int transcendenceCount);
        int GetDefenceRate(int abilityGrade, int transcendenceCount);
        int GetHPRate(int abilityGrade, int transcendenceCount);
    }
}
