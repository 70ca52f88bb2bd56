/*
 * Reply for joining a chat room's server: room ID, IP and port, and cookie, with strings
 * defaulting to empty. Its ushort-based E_ERR has FOUND_MATCHING_END_POINT = 2 and
 * NOT_FOUND_MATCHING_END_POINT = 3 beside SUCCESS = 0.
 */
using System.Net.Sockets;

namespace SrpgPacket.Packet.Chat
{
    public class EnterRoomChatServerAck : SrpgProtocolAck
    {
        public enum E_ERR : ushort
        {
            SUCCESS = 0,
            NOT_FOUND_USER,                         // ユーザーいない
            FOUND_MATCHING_END_POINT,
            NOT_FOUND_MATCHING_END_POINT
        }

        public E_ERR Err;
        public int RoomID;
        public int PortToChatServer;
        public string ClientCookie = string.Empty;
        public string IPToChatServer = string.Empty;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ENTER_ROOM_CHAT_SERVER_ACK;
        }
    }
}
