namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：クリスタル一括削除の要求パケット
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class DeleteCrystalAllReq : SrpgProtocolReq
    {
        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.DELETE_CRYSTAL_ALL_REQ;} 

        /// <summary>
        /// ID of the crystal to remove. Protocol 42 is answered by protocol 43.
        /// </summary>
        public int CrystalID;
    }
}
