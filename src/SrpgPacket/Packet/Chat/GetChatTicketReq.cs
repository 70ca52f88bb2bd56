/*
 * Chat-ticket request sending the client's cookie, IP and nickname, each defaulting to an empty
 * string.
 */
namespace SrpgPacket.Packet.Chat
{
    public class GetChatTicketReq : SrpgProtocolReq
    {
        public string ClientCookie = string.Empty;
        public string ClientIP = string.Empty;
        public string NickName = string.Empty;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_CHAT_TICKET_REQ;
        }
    }
}
