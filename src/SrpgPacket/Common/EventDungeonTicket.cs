/*
 * Holds a user's ticket count for one event dungeon ID, together with its last-update and expiry
 * timestamps.
 */
using System;
 
namespace SrpgPacket.Common
{
    public class EventDungeonTicket
    {
        public EventDungeonTicket() { }
        public Int32 ID { get; set; }
        public String UserID { get; set; }
        public Int32 Count { get; set; }
        public DateTime LastUpdateDate { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
