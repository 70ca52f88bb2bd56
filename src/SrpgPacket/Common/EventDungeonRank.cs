/*
 * Ranking row for an event dungeon, holding rank, player ID, nickname and score as settable
 * properties.
 */
using System;

namespace SrpgPacket.Common
{
    public class EventDungeonRank
    {
        public EventDungeonRank() { }
        public Int32 Rank { get; set; }
        public String ID { get; set; }
        public String Nick { get; set; }
        public Int32 Score { get; set; }

    }
}
