using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：カードの強化リクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class EnhanceReq : SrpgProtocolReq
    {
        public Common.E_CARD_KIND CardKind;							// カード種類
        /// <summary>
        /// The UID of the card that receives the enhancement.
        /// </summary>
        public ulong SrcCardUid;				// ベースとなるカードのUID
        /// <summary>
        /// Maps item ID to quantity. Protocol 44 is answered by protocol 45.
        /// </summary>
        public Dictionary<int, int> ResourceItems;      // 使う強化素材アイテム<アイテムID,所持数>
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.ENHANCE_REQ;} 

    }

}
