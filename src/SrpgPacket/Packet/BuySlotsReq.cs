namespace SrpgPacket.Packet
{
    /// <summary>
	/// 説明：カードスロットハコ追加購入の要求パケット
	/// パケットの流れ：クライアント⇒サーバ
	/// </summary>
    public class BuySlotsReq : SrpgProtocolReq
    {
        /// <summary>
        /// The card kind whose slot box is being expanded. Protocol 34 is answered by protocol 35.
        /// </summary>
        public Common.E_CARD_KIND SlotKind;
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.BUY_SLOTS_REQ;} 

    }

}
