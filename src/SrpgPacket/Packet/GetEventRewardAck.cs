/*
 * Reply to claiming an event reward, returning the EventID and a code from SUCCESS = 0 to
 * DB_REPLACE_ERR = 5, including a mail-creation failure.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class GetEventRewardAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
			NOT_FOUND_USER,			    //ユーザー情報がない
            ALREADY_GET,                //既に受け取ってる
            NOT_EXISTS_EVENTS,
            CREATE_MAIL_ERR,
            DB_REPLACE_ERR
        }

		public E_ERR Err;
        public int EventID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_EVENT_REWARD_ACK;
        }
    }
}
