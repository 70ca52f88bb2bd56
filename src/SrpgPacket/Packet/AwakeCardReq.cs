using System;

namespace SrpgPacket.Packet
{
    /// <summary>
	/// 説明：カードを覚醒させる時の要求パケット
	/// パケットの流れ：クライアント⇒サーバ
	/// </summary>
    public class AwakeCardReq : SrpgProtocolReq
    {
		/// <summary>
		/// Card awakening request, protocol 106. It names the card plus the resource item and the
		/// key item.
		/// </summary>
		public Common.E_CARD_KIND CardKind;    // カードの種類
		public ulong CardUID;                  // カードのUID
		public Int32 ResourceItemID;           // 資源になるアイテムのID
		/// <summary>
		/// Both items are checked for existence and sufficient count on the server.
		/// </summary>
		public Int32 KeyItemID;                // キーになるアイテムのID
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.AWAKE_CARD_REQ;} 

    }

}
