/*
 * Client request for a stored battle formation, chosen by its position set ID.
 */
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：バトルポジションの取得リクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class GetBattlePositionsReq : SrpgProtocolReq
    {
        
		/// <summary>
		/// Keeps NORMAL_PVP unless the sender assigns another ID.
		/// </summary>
		public string BattlePositionID = "NORMAL_PVP";
        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.GET_BATTLE_POSITIONS_REQ;} 

    }

}
