/*
 * Reply giving a chat server address as IP and port plus the client cookie; both strings start
 * empty rather than null. E_ERR is ushort-based, with NONE = 0 as the initial value.
 */
using System.Net.Sockets;

namespace SrpgPacket.Packet.Chat
{
    public class EnterRandomChatServerAck : SrpgProtocolAck
    {
        public enum E_ERR : ushort
        { 
            NONE = 0, // 初期化
            GET_ENDPOINT_SUCCEED, // エンドポイント取得成功
			GET_ENDPOINT_FAILED  // エンドポイント取得失敗
        }
        
        public E_ERR Err;
        public int PortToChatServer;
        public string ClientCookie = string.Empty;
        public string IPToChatServer = string.Empty;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ENTER_RANDOM_CHAT_SERVER_ACK;
        }

    }
}
