/*
 * Carries the answer to equipping an emblem: the result code plus the kind and ID that were
 * equipped.
 */
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：エンブレム着用の応答パケット
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class EquipCallAck : SrpgProtocolAck
    {
        /// <summary>
        /// Values follow declaration order from 0, so add new members at the end to keep the
        /// existing numbers unchanged.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,			// 	ユーザ情報が見つからない

            NOT_EXISTS_EMBLEM,      // 着用しようとしたエンブレムの所有が確認できない
            INVALID_EMBLEM_KIND,
            DB_REPLACE_USER_ERR,   // ユーザー情報DBテーブル登録に失敗
        }
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.EQUIP_CALL_ACK;} 

        public E_ERR Err; 						// エラー情報
        /// <summary>
        /// Kind and CallID together identify the emblem, mirroring the two fields of EquipCallReq.
        /// </summary>
        public Common.E_CALL_KIND Kind;
        public ushort CallID;
    }

}
