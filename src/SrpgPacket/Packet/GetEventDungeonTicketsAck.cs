/*
 * Reply listing event-dungeon tickets keyed by int, so each key appears once; its only codes are
 * SUCCESS = 0 and NOT_FOUND_USER = 1.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class GetEventDungeonTicketsAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
			NOT_FOUND_USER,			    //ユーザー情報がない
        }

		public E_ERR Err;
        public Dictionary<int, EventDungeonTicket> EventDungeonTickets;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_EVENT_DUNGEON_TICKETS_ACK;
        }
    }
}
