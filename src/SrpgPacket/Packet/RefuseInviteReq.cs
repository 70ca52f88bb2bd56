/*
 * Client request to decline the invitation sent by the user named in FromUSN.
 */
namespace SrpgPacket.Packet
{
    public class RefuseInviteReq : SrpgProtocolReq
    {
        public string FromUSN;
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.REFUSE_INVITE_REQ;} 

    }

}
