/*
 * SetLeaderNickAck resent under SET_GOOGLE_LEADER_NICK_ACK.
 */
namespace SrpgPacket.Packet.Client
{
    public class SetGoogleLeaderNickAck : SetLeaderNickAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.SET_GOOGLE_LEADER_NICK_ACK;
        }
    }
}
