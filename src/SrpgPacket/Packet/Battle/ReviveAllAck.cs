/*
 * Reply to a revive-all request: result code, gear spent and held, revive count, the next action
 * after revival and recomputed player objects. The next action reuses CastSkillNoti.E_NEXT_ACTION,
 * so it ranges from NONE = 0 to FINISH_STAGE = 6. CheckReviveAllAck derives from it.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet.Battle
{
    public class ReviveAllAck : SrpgProtocolAck
    {
        /// <summary>
        /// Numbered from SUCCESS = 0 to DB_REPLACE_BATTLE_STAGE_ERR = 9; the blank line does not
        /// break the sequence.
        /// </summary>
        public enum E_ERR
        {
			SUCCESS,						// 成功
			NOT_FOUND_USER,					// ユーザーが存在しない
			NOT_FOUND_BATTLE_STAGE,
            PLAYING,
			ALREAY_CLEAR,
			NO_ALL_DIE,

            NOT_FOUND_STAGE_SPEC,           // ステージ定義が無い
            NOT_ENOUGH_GEAR,
            DB_REPLACE_USER_ERR,			// ユーザー情報のリプレースに失敗
            DB_REPLACE_BATTLE_STAGE_ERR		// 戦闘情報のリプレースに失敗
        }

        public E_ERR Err;                       // エラー応答
        public int ConsumeGear;                 // 消費ジェム数
		public int UserGear;			        // 所有ギア数
        //コンティニュー回数
        public int ReviveCount;
        //コンティニュー後、次のアクション
        public CastSkillNoti.E_NEXT_ACTION NextActionAfterRevival;
        public List<BattleObject> Players;      // サーバが計算するプレイヤーのステータス


        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REVIVE_ALL_ACK;
        }
    }
}
