/*
 * Converts opponent unit data, keyed by slot index, into PVP enemy battle objects. The stage
 * manager's factory creates each object, and the builder then places it on a grid derived from the
 * key and flags it as a user enemy.
 */
using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class BattleCommonPVPTeamBuilder : IBattleTeamBuilder
	{
		private BattleStageManager _battleStageManager;
		private List<ulong> _battleObjectIds;
		private Dictionary<int, BattleObjectInfo> _enemyInfoDict;

		public BattleCommonPVPTeamBuilder(BattleStageManager battleStageManager, Dictionary<int, BattleObjectInfo> enemyInfoDict)
		{
			_battleStageManager = battleStageManager;
			_enemyInfoDict = enemyInfoDict;
		}

		public List<ulong> GetBattleObjectIds()
		{
			return _battleObjectIds;
		}

		public List<BattleObject> BuildTeam(string battlePositionID)
		{
			List<BattleObject> battleObjects = new List<BattleObject>();

			// 敵情報
			foreach (KeyValuePair<int, BattleObjectInfo> kvp in _enemyInfoDict)
			{
				int battlePosition = kvp.Key;
				BattleObjectInfo battlePlayer = kvp.Value;

				BattleObject battleObject = _battleStageManager.BattleObjectFactory.CreateBattleObject(battlePlayer);

				// 座標
				battleObject.X = battlePosition / 3;
				// The slot gives X = index / 3 and Y = index % 3. X is then mirrored: 0 becomes 1
				// and any other value becomes 0. Slot 4 gives X = 1, Y = 1, so the unit ends at X
				// = 0, Y = 1.
				battleObject.Y = battlePosition % 3;
				if(battleObject.X == 0) battleObject.X = 1; else battleObject.X = 0;

				battleObject.IsBoss = false;
				battleObject.IsUserEnemy = true;
				battleObjects.Add(battleObject);
			}

			return battleObjects;
		}

	}

}
