/*
 * Client request to view another user, chosen by UserID and battle position set.
 */
namespace SrpgPacket.Packet
{
    public class VisitUserReq : SrpgProtocolReq
    {
        public string UserID;
		/// <summary>
		/// Starts as NORMAL_PVP, the same default as GetBattlePositionsReq.
		/// </summary>
		public string BattlePositionID = "NORMAL_PVP";
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.VISIT_USER_REQ;} 

    }

}
