/*
 * Request naming by UserID the user to mark ready for migration.
 */
namespace SrpgPacket.Packet.Client
{
    public class SetUserMigrationReadyReq : SrpgProtocolReq
    {
        public string UserID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.SET_USER_MIGRATION_READY_REQ;
        }
    }
}
