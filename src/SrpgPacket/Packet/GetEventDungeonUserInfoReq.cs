namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：イベントダンジョンのユーザー情報取得のリクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class GetEventDungeonUserInfoReq : SrpgProtocolReq
    {
		/// <summary>
		/// The event to query. Protocol 30010 is answered by protocol 30011.
		/// </summary>
		public int EventID;

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() {return (ushort)E_PID.GET_EVENT_DUNGEON_USER_INFO_REQ;} 

    }
}
