namespace SrpgPacket.Packet
{
	/// <summary>
    /// 説明：リーダー昇格報酬のリクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class GetLeaderRewardReq : SrpgProtocolReq
    {
        

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.GET_LEADER_REWARD_REQ; }
    }

}
