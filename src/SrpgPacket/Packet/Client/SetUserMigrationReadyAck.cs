/*
 * Reply to marking a user ready for migration, with codes from SUCCESS = 0 to DB_ERR = 3.
 */
namespace SrpgPacket.Packet.Client
{
    public class SetUserMigrationReadyAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,
            INVALID_MIGRATION_STATUS,   //Migration_StatusがMigrated済み
            DB_ERR,
        }

        public E_ERR Err;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.SET_USER_MIGRATION_READY_ACK;
        }
    }
}
