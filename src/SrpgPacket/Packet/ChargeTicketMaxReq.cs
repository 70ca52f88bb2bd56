namespace SrpgPacket.Packet
{
    /// <summary>
	/// 説明：アプリでの発生法入場券購入リクエスト
	/// パケットの流れ：クライアント⇒サーバ
	/// </summary>
    public class ChargeTicketMaxReq : SrpgProtocolReq
    {
		/// <summary>
		/// The stage whose tickets are refilled to their maximum. Protocol 104 is answered by
		/// protocol 105.
		/// </summary>
		public int StageID;								// 回復する冒険ステージのID

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.CHARGE_TICKET_MAX_REQ;} 

    }

}
