namespace SrpgPacket.Packet
{
	/// <summary>
    /// 説明：ステージスター報酬のリクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class GetStageStarRewardReq : SrpgProtocolReq
    {
		/// <summary>
		/// ID and Level pick the star reward. Protocol 22 is answered by protocol 23.
		/// </summary>
		public int ID;
		public int Level;

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.GET_STAGE_STAR_REWARD_REQ; }
    }
}
