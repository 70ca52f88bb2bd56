/*
 * Migration check request for a UserID plus a force flag, sent under
 * MIGRATION_CHECK_GOOGLE_ACCOUNT_REQ.
 */
namespace SrpgPacket.Packet.Client
{
	public class CheckGoogleAccountReq : SrpgProtocolReq
    {
        public string UserID;
        public bool IsForceMigration; //引き継ぎを強制的に行い、GoogleUserIDのデータに切り替えるか

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.MIGRATION_CHECK_GOOGLE_ACCOUNT_REQ;
        }
    }
}
