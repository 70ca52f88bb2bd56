namespace SrpgPacket.Packet
{
    /// <summary>
	/// 説明：ログインボーナス受け取り状況取得リクエスト
	/// パケットの流れ：クライアント⇒サーバ
	/// </summary>
    public class AttendanceRewardReq : SrpgProtocolReq
    {
        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.ATTENDANCE_REWARD_REQ;} 

    }

}
