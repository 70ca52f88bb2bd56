/*
 * Request to claim the reward of the event given by EventID.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class GetEventRewardReq : SrpgProtocolReq
    {
        public int EventID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_EVENT_REWARD_REQ;
        }
    }
}
