/*
 * Single entry point to game table data. It also acts as an ICardStatHelper and exposes the battle
 * system, stage and combination table managers. It answers skill, attribute, disposition and
 * battle object lookups.
 */
using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
    public interface ITableAdapter : ICardStatHelper
    {
        IBattleSystemManager BattleSystemManager { get; }
        IStageTableManager StageTableManager { get; }
        ICombinationTableManager CombinationTabeManager { get; }


        ISkill GetSkill(int skillID);

        int GetSkillAmount(int skillID, int casterGrade);
        int GetApplyProb(int skillID, int casterGrade);

        int GetAttackWeightRate(E_ATTR attributeA, E_ATTR attributeB);

        /// <summary>
        /// E_ATTR_RELATIVITY is a flags enum, so the argument can combine bits, e.g. STRONG | WEAK
        /// = 0x05; the result pairs relativity values with ints.
        /// </summary>
        List<KeyValuePair<E_ATTR_RELATIVITY, int>> GetTargetAttributeProb(E_ATTR_RELATIVITY attrReplativitySum);

        List<BattlePos> GetBattleDispos(int indexDispos);

        List<BattleObject> GetBattleObjects(string userId, string battlePositionID, int rankVar = -1);

        BattleObject GetBattleObject(MechaCard mechaCard, CharacterCard characterCard);

        ulong GetLeaderMechaUID();
    }
}
