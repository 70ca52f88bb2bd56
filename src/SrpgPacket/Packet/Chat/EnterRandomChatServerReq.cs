/*
 * Request for a randomly assigned chat server, carrying a cookie that defaults to an empty string.
 */
namespace SrpgPacket.Packet.Chat
{
    public class EnterRandomChatServerReq : SrpgProtocolReq
    {
        public string ClientCookie = string.Empty;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ENTER_RANDOM_CHAT_SERVER_REQ;
        }
    }
}
