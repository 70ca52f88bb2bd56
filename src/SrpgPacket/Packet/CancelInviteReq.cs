/*
 * Request to withdraw the invite sent to the user named by ToUSN.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class CancelInviteReq : SrpgProtocolReq
    {
        public string ToUSN;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CANCEL_INVITE_REQ;
        }
    }
}
