/*
 * Holds a user's event dungeon point total, rank and count as auto-properties, each starting at
 * zero.
 */
using System;

namespace SrpgPacket.Common
{
    public class EventDungeonUserInfo
    {
        public EventDungeonUserInfo()
        {
        }

        public Int32 Point
        {
            get;
            set;
        }

        public Int32 Rank
        {
            get;
            set;
        }

        public Int32 Count
        {
            get;
            set;
        }
    }
}
