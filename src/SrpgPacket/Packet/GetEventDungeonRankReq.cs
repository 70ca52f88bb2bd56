namespace SrpgPacket.Packet
{
	/// <summary>
    /// 説明：イベントダンジョンランキング取得のリクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class GetEventDungeonRankReq : SrpgProtocolReq
    {
		/// <summary>
		/// The event to rank. Protocol 30012 is answered by protocol 30013.
		/// </summary>
		public int EventID;
        
        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() {return (ushort)E_PID.GET_EVENT_DUNGEON_RANK_REQ;} 

    }
}
