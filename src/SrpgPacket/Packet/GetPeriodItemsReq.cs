using System.Collections.Generic;

namespace SrpgPacket.Packet
{
	/// <summary>
    /// 説明：期間アイテム受け取りのリクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class GetPeriodItemsReq : SrpgProtocolReq
    {
		/// <summary>
		/// IDs of the period items to claim. Protocol 20 is answered by protocol 21.
		/// </summary>
		public List<int> PeriodItems;

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.GET_PERIOD_ITEMS_REQ; }
    }
}
