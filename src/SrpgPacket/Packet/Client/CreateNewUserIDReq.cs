/*
 * Request to create a user ID from a login platform type, platform ID and device ID; the enum type
 * is named with its full namespace.
 */
namespace SrpgPacket.Packet.Client
{
    public class CreateNewUserIDReq : SrpgProtocolReq
    {
        public SrpgPacket.Common.E_LOGIN_PLATFORM_TYPE LoginPlatformType;
        public string LoginPlatformID;
        public string DeviceID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CREATE_NEW_USER_ID_REQ;
        }
    }
}
