/*
 * SetLeaderNickReq plus an explicit UserID, sent under SET_GOOGLE_LEADER_NICK_REQ.
 */
namespace SrpgPacket.Packet.Client
{
	public class SetGoogleLeaderNickReq : SetLeaderNickReq
    {
        public string UserID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.SET_GOOGLE_LEADER_NICK_REQ;
        }
    }
}
