/*
 * Field-less request for friend recommendations, sent under RECOMMEND_FRIENDS_REQ.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class RecommendFriendsReq : SrpgProtocolReq
    {

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.RECOMMEND_FRIENDS_REQ;
        }
    }
}
