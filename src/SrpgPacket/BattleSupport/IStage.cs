/*
 * Read-only stage record: ID, group and stage number, difficulty, type and area, plus entry
 * conditions on attribute, position amount, synchro, combination and grade.
 */
using SrpgPacket.Common;
using System;

namespace SrpgPacket.BattleSupport
{
    public interface IStage
    {
        int ID { get; }
        int GroupID { get; }
        int StageNumber { get; }
        E_STAGE_DIFFICULTY Difficulty { get; }
        E_STAGE_TYPE Type { get; }
        E_STAGE_AREA Area { get; }
        E_ATTR AttributeCondition { get; }
        int PositionAmountCondition { get; }
        bool SynchroCondition { get; }
        int CombinationCondition { get; }
        int GradeCondition { get; }
    }
}
