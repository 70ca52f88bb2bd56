/*
 * Stage table lookups linked by ids: a stage gives wave ids and, per wave index, a wave set id,
 * which leads to battle position sets and their monster positions.
 */
using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
    public interface IStageTableManager
    {
        IStage GetStage(int stageID);
        E_STAGE_TYPE GetStageType(int stageID);
        int GetStageNumber(int stageID);

        List<int> GetWaveIds(int stageID);
        int GetWaveSetID(int stageID, int waveIndex);
        List<int> GetBattlePositionSet(int waveSetID);
        List<IMonsterBattlePosition> GetMonsterBattlePositionSet(int battlePositionSetID);
    }
}
