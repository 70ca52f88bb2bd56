using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：溶解で経験値取得のリクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class FusionReq : SrpgProtocolReq
    {
		/// <summary>
		/// Fusion request, protocol 48. The materials are merged into the base card as experience.
		/// </summary>
		public Common.E_CARD_KIND CardKind;     // カードの種類
		public ulong SrcCardUid;				// ベースとなるカードのUID
		/// <summary>
		/// The base card's UID must not appear in this set, or EXITS_SRC_CARD_IN_DEST_CARDS is
		/// returned.
		/// </summary>
		public HashSet<ulong> DestCardUids;	// 素材カードとなるカードのUID

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.FUSION_REQ;} 

    }

}
