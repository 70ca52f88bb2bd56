/*
 * Carries the answer to removing large robots. It echoes the request's all-or-one flags and gives
 * both an overall result and a result for each robot.
 */
using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：大型ロボ脱いで素材としてーの応答パケット
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class DismountMechaAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,							    // ユーザが見つかりません
            NOT_INVALID_POS_SET,						// ポジション登録エラー
            NOT_EXISTS_MECHA_ID,                        // 大型ロボの種類がありません
            ALREADY_DISMOUNT,                           // 既に脱着完了してます。
            CANT_DISMOUNT_CAPTAIN,                      // キャプテンロボは取り外し不可
            DB_REPLACE_ERR,                             // テーブル登録失敗。
            POSSET_DB_REPLACE_ERR,                      // テーブル登録失敗。
        }

        public override ushort ProtocolID() { return (ushort)E_PID.DISMOUNT_MECHA_ACK; }

        public E_ERR Err;			                 // エラー情報
        public bool DismountAll;
        public bool DismountOne;
        /// <summary>
        /// Keyed by robot UID, with each robot's own E_ERR as the value. One reply can therefore
        /// report success for some robots and failure for others, independent of Err.
        /// </summary>
        public Dictionary<ulong, E_ERR> DismountResult; // 外した順番とその結果
    }

}
