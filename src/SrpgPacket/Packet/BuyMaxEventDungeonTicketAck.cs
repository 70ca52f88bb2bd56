/*
 * Reply to a max ticket purchase for an event dungeon: a result code, the resulting ticket and the
 * user's total gear count. Codes run from SUCCESS = 0 to EVENT_DUNGEON_TICKET_EXPIRED = 5.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class BuyMaxEventDungeonTicketAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
			NOT_FOUND_USER,			    //ユーザー情報がない
			NOT_FOUND_EVENT_DUNGEON_TICKET_CSV,        //チケット定義がない
            NOT_ENOUGH_COST,            //ジェム不足
            NOT_FOUND_EVENT_DUNGEON_TICKET,//チケットが無い
            EVENT_DUNGEON_TICKET_EXPIRED, //チケットが期限切れ
        }

        public E_ERR Err;
        public EventDungeonTicket EventDungeonTicket;
        public int TotalGearCount;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.BUY_MAX_EVENT_DUNGEON_TICKET_ACK;
        }
    }
}
