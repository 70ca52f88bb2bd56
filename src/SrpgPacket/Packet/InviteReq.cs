/*
 * Request to send a friend invite to the user named by ToUSN.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class InviteReq : SrpgProtocolReq
    {
        public string ToUSN;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.INVITE_REQ;
        }
    }
}
