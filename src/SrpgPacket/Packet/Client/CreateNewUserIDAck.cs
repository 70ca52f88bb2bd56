/*
 * Reply to creating a user ID, carrying a status and the new ID. Beyond SUCCESS = 0, codes cover a
 * created user, a device conflict and four states from ONE_NEW_USER = 3 to ONE_MIGRATED_USER = 6.
 */
namespace SrpgPacket.Packet.Client
{
    public class CreateNewUserIDAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            CREATED_NEW_USER,                   //新規で作成した
            REGISTERED_ALREADY_OTHER_DEVICE,    //すでにほかの端末でIDが登録済み
            ONE_NEW_USER,               //新規ユーザー
            ONE_NOT_MIGRATION_USER,     //未引き継ぎのユーザー
            ONE_MIGRATIONING_USER,      //引き継ぎ中のユーザー
            ONE_MIGRATED_USER,          //引き継ぎ済みのユーザー
        }

        public E_ERR Err;
        public string NewUserID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CREATE_NEW_USER_ID_ACK;
        }
    }
}
