/*
 * Builds the player's team by asking the table adapter for the battle objects of the stored user
 * at the given battle position, passing the rank value, which defaults to -1. When the team is
 * used as an enemy, each object's X is mirrored. GetBattleObjectIds returns the mecha UIDs from
 * the last BuildTeam call and null before the first one.
 */
using UnityEngine;
using System.Collections.Generic;
using SrpgPacket.Common;
using System.Linq;

namespace SrpgPacket.BattleSupport
{
    /// <summary>
    /// BattlePlayerTeamBuilder
    /// プレイヤー側のバトルキャラデータ生成クラス
    /// </summary>
    public class BattlePlayerTeamBuilder : IBattleTeamBuilder
    {
        private int _rankVar = -1;
        bool _isUserEnemy;
        BattleStageManager _battleStageManager;
        string _userId;
        List<ulong> _battleObjectIds;

        public BattlePlayerTeamBuilder(BattleStageManager battleStageManager, string userId, int rankVar = -1, bool isUserEnemy = false)
        {
            this._battleStageManager = battleStageManager;
            this._userId = userId;
            this._rankVar = rankVar;
            this._isUserEnemy = isUserEnemy;
        }

        public List<ulong> GetBattleObjectIds()
        {
            return this._battleObjectIds;
        }

        public List<SrpgPacket.Common.BattleObject> BuildTeam(string battlePositionID)
        {
            ITableAdapter adaptor = this._battleStageManager.GetTableAdapter();
            List<SrpgPacket.Common.BattleObject> ret = adaptor.GetBattleObjects(this._userId, battlePositionID, this._rankVar);
            // The UIDs are taken before mirroring, which changes only X, so they match the objects
            // either way.
            _battleObjectIds = ret.Select(e => e.MechaUID).ToList();
            if (this._isUserEnemy)
            {
                for (int i = 0;i < ret.Count;i++)
                {
                    var obj = ret[i];
                    // Mirroring swaps the two columns: X 0 becomes 1, and any other X, normally 1,
                    // becomes 0.
                    if (obj.X == 0)
                    {
                        obj.X = 1;
                    }
                    else
                    {
                        obj.X = 0;
                    }
                }
            }
            return ret;
        }
    }
}
