/*
 * Carries the answer to a bulk crystal deletion: a result code and the ID of the crystal that was
 * removed.
 */
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：クリスタル一括削除の応答パケット
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class DeleteCrystalAllAck : SrpgProtocolAck
    {
        /// <summary>
        /// SUCCESS is the first member and has no explicit value, so it is 0, and Err holds it
        /// before assignment.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS,						        // 成功
            NOT_EXISTS_CRYSTAL,                     // クリスタルが削除対象リストに存在しない

            DB_REPLACE_ERR,                        // 保存に失敗
        }

        public override ushort ProtocolID() { return (ushort)E_PID.DELETE_CRYSTAL_ALL_ACK; }

        public E_ERR Err;			                 // エラー情報
        public int RemovedCrystalID;
    }
}
