/*
 * Reply to a chat-ticket request with a ushort-based code, the cookie and the ticket; both strings
 * start empty, so unless overwritten they are never null.
 */
namespace SrpgPacket.Packet.Chat
{
    public class GetChatTicketAck : SrpgProtocolAck
    {
        public enum E_ERR : ushort
        {
            SUCCESS= 0,
            NOT_FOUND_USER, // ユーザーいない
            TICKET_GENERATE_FAIL  // チケット発行失敗
        }

        public E_ERR Err;						//エラー応答

        public string ClientCookie = string.Empty;
        public string Ticket       = string.Empty;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_CHAT_TICKET_ACK;
        }
    }
}
