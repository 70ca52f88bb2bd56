/*
 * Builds the enemy team for a stage from the monster position set selected by the stored position
 * set ID. Each entry's grid position is checked first. Its mecha record, plus the linked character
 * record when there is one, is then fetched from the stage manager's table adapter. Level,
 * attribute and ability rate are taken from the entry, and the stage manager's factory turns the
 * records into a battle object with its grid position and boss flag. BuildTeam also stores the
 * mecha IDs of the set for GetBattleObjectIds, which returns null until BuildTeam has run.
 */
using System.Collections.Generic;
using System.Linq;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport {
	/// <summary>
	/// BattleEnemyTeamBuilder
	/// 敵データ生成
	/// ストーリー,イベント,ボス,チュートリアルで使用
	/// </summary>
	public class BattleCommonEnemyTeamBuilder : IBattleTeamBuilder {
		BattleStageManager _battleStageManager;
		int _battlePositionSetID = 0;
		List<ulong> _battleObjectIds;

		public BattleCommonEnemyTeamBuilder(BattleStageManager battleStageManager, int battlePositionSetID) {
			this._battleStageManager = battleStageManager;
			this._battlePositionSetID = battlePositionSetID;
		}

		/// <summary>
		/// Only affects BuildTeam calls made after this; a team that was already built keeps its
		/// objects.
		/// </summary>
		public void SetBattlePositionSetID(int battlePositionSetID) {
			this._battlePositionSetID = battlePositionSetID;
		}

		public List<ulong> GetBattleObjectIds() {
			return this._battleObjectIds;
		}

		public List<SrpgPacket.Common.BattleObject> BuildTeam(string battlePositionID) {
			List<SrpgPacket.Common.BattleObject> ret = new List<SrpgPacket.Common.BattleObject>();
			var adaptor = this._battleStageManager.GetTableAdapter();
			var monsterBattlePositionList = adaptor.StageTableManager.GetMonsterBattlePositionSet(this._battlePositionSetID);
			// The IDs are collected before the position check, so an entry later skipped for a bad
			// position still has its mecha ID in this list.
			this._battleObjectIds = monsterBattlePositionList.Select(e => (ulong)e.MonsterMechaID).ToList();
			BattleDebugLogger.Debug("[battlePositionSetID:" + this._battlePositionSetID + "] Count [" + monsterBattlePositionList.Count + "]");
			for (int i = 0; i < monsterBattlePositionList.Count; i++)
			{
				var monsterBattlePositionStruct = monsterBattlePositionList[i];
				
				// X must be 0 or 1 and Y 0 to 2, a 2 by 3 grid; an entry at (1,3) is logged and
				// left out of the returned team.
				if (monsterBattlePositionStruct.PositionX < 0 ||
				    monsterBattlePositionStruct.PositionX > 1 ||
				    monsterBattlePositionStruct.PositionY < 0 ||
				    monsterBattlePositionStruct.PositionY > 2)
				{
					BattleDebugLogger.Debug(
						"Invalid BattleTeamManager, monsterBattlePositionStruct[" + monsterBattlePositionStruct.PositionX +
						"," + monsterBattlePositionStruct.PositionY + "] must be in (0,0) - (1, 2)");
					continue;
				}
				var mechaID = monsterBattlePositionStruct.MonsterMechaID;
				var battleObjectData = adaptor.MechaTableManager.GetMonsterData(mechaID);
				// The level stored in the position entry replaces the level that the mecha table
				// returned for this monster.
				battleObjectData.Level = monsterBattlePositionStruct.LevelVar;

				battleObjectData.Attribute = monsterBattlePositionStruct.Attribute;
				battleObjectData.AbilityRate = monsterBattlePositionStruct.AbilityRate;

				ICard characterData = null;
				var characterID = battleObjectData.LinkedCharacterID;
				// A LinkedCharacterID of 0 means no character, so characterData stays null when it
				// is passed to the factory.
				if (characterID != 0)
				{
					characterData = adaptor.CharacterTableManager.GetMonsterData(characterID);
					characterData.Level = monsterBattlePositionStruct.LevelVar;
				}
                SrpgPacket.Common.BattleObject battleObject = this._battleStageManager.BattleObjectFactory.CreateBattleObject(battleObjectData, characterData, 0);

				// Attribute, position and boss flag are written after creation, so these values
				// from the entry are the ones the battle object keeps.
				battleObject.MechaAttriType = monsterBattlePositionStruct.Attribute;
				battleObject.X = monsterBattlePositionStruct.PositionX;
				battleObject.Y = monsterBattlePositionStruct.PositionY;
                battleObject.IsBoss = monsterBattlePositionStruct.IsBoss;
				ret.Add(battleObject);
			}
			return ret;
		}

	}
}
