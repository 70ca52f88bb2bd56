/*
 * Field-less request for event-dungeon tickets.
 */
namespace SrpgPacket.Packet
{
    public class GetEventDungeonTicketsReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_EVENT_DUNGEON_TICKETS_REQ;
        }
    }
}
