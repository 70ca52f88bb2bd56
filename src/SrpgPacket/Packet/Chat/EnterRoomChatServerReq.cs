/*
 * Request to reach the chat server for a given RoomID, with a cookie defaulting to empty.
 */
namespace SrpgPacket.Packet.Chat
{
    public class EnterRoomChatServerReq : SrpgProtocolReq
    {
        public int RoomID;
        public string ClientCookie = string.Empty;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ENTER_ROOM_CHAT_SERVER_REQ;
        }
    }
}
