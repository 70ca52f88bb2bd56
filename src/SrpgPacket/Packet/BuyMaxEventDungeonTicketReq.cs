/*
 * Request naming by ID the event-dungeon ticket to buy, under BUY_MAX_EVENT_DUNGEON_TICKET_REQ.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class BuyMaxEventDungeonTicketReq : SrpgProtocolReq
    {
        public int EventDungeonTicketID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.BUY_MAX_EVENT_DUNGEON_TICKET_REQ;
        }
    }
}
