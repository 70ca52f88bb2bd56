/*
 * Static choices of team builder: the player's team, a stage enemy team, or a PVP opponent team
 * built from supplied unit data.
 */
using SrpgPacket.Common;
using System.Collections.Generic;

namespace SrpgPacket.BattleSupport
{
	public class BattleTeamBuilderFactory
	{
		public BattleTeamBuilderFactory()
		{
		}

		public static IBattleTeamBuilder CreatePlayer(
			BattleStageManager battleStageManager,
			string userId)
		{
			// Passes -1 and false, where the mirror branch of CreateEnemy passes a stage-based
			// number and true.
			return new BattlePlayerTeamBuilder(
				battleStageManager, userId, -1, false);
		}

		public static IBattleTeamBuilder CreateEnemy(
			BattleStageManager battleStageManager,
			E_STAGE_TYPE stageType,
			int stageNumber,
			string userId,
			int battlePositionSetID)
		{
			// Mirror stages reuse the player team builder with stageNumber - 1 (stage 1 gives 0).
			// Every other stage type builds from battlePositionSetID.
			if (stageType == E_STAGE_TYPE.MIRROR) {
				return new BattlePlayerTeamBuilder(
					battleStageManager, userId, stageNumber - 1, true);
			}
			return new BattleCommonEnemyTeamBuilder(
				battleStageManager, battlePositionSetID);
		}

		public static IBattleTeamBuilder CreatePVPEnemy(BattleStageManager battleStageManager, Dictionary<int, BattleObjectInfo> enemyInfoDict)
		{
			return new BattleCommonPVPTeamBuilder(battleStageManager, enemyInfoDict);
		}
	}
}
