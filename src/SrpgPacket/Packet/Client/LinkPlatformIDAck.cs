/*
 * Reply to linking a login platform ID, with codes from SUCCESS = 0 to DB_ERR = 5. The three
 * Duplicated fields carry another user's ID, nickname and level.
 */
namespace SrpgPacket.Packet.Client
{
    public class LinkPlatformIDAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS,
            INVALID_DEVICE,             //デバイスID未登録
            INVALID_LOGIN_PLATFORM,     //LoginPlatform未ログイン
            DUPLICATED_LOGIN_PLATFORM_ID,   //LoginPlatformID重複
            ALREADY_LINK_PLATFORM_ID,       //既に連携済み
            DB_ERR                         //DBへの保存失敗
        }

        public E_ERR Err;
        public string DuplicatedUserID;
        public string DuplicatedUserNick;
        public int DuplicatedUserLevel;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.LINK_PLATFORM_ID_ACK;
        }
    }
}
