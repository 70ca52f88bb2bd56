/*
 * Request to remove the friend identified by FriendUSN.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class DeleteFriendReq : SrpgProtocolReq
    {
        public string FriendUSN;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.DELETE_FRIEND_REQ;
        }
    }
}
