/*
 * Migration check reply with a Google account status and two sets of user IDs and nicknames, sent
 * under MIGRATION_CHECK_GOOGLE_ACCOUNT_ACK, whose name differs from the class. Codes run from
 * SUCCESS = 0 to EXISTS_GOOGLE_NICK = 3.
 */
namespace SrpgPacket.Packet.Client
{
    public class CheckGoogleAccountAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            FAIL_CHECKED_GOOGLE_ACCOUNT,    //UserIDに紐づくGoogleアカウントの有無が確認できない
            EXISTS_GOOGLE_ACCOUNT,          //UserIDにGoogleアカウントが紐づいている
            EXISTS_GOOGLE_NICK              //UserIDに紐づくGoogleニックネームがセットされている
        }

        public E_ERR Err;
        public string OneUserID;
        public string OneUserNick;
        public string GoogleUserID;
        public string GoogleUserNick;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.MIGRATION_CHECK_GOOGLE_ACCOUNT_ACK;
        }
    }
}
