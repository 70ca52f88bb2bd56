using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：カードの進化リクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class EvolveReq : SrpgProtocolReq
    {
		/// <summary>
		/// This field names the kind of the base card.
		/// </summary>
		public Common.E_CARD_KIND SrcCardKind;			    // 進化先のカード種類
		public ulong SrcCardUid;			// base(進化先)カードのUID
		/// <summary>
		/// A HashSet, so a UID listed twice counts only once.
		/// </summary>
		public HashSet<ulong> DestCardUids;	// 素材カードのUID
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.EVOLVE_REQ;} 

    }

}
