/*
 * Field-less request for friend and invitation data, sent under GET_FRIENDS_INFO_REQ.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class GetFriendsInfoReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_FRIENDS_INFO_REQ;
        }
    }
}
