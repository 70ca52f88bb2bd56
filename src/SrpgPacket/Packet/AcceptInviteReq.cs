/*
 * Request to accept the invite from the user named by FromUSN, sent under ACCEPT_INVITE_REQ.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class AcceptInviteReq : SrpgProtocolReq
    {
        public string FromUSN;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ACCEPT_INVITE_REQ;
        }
    }
}
