/*
 * Request to link a login platform ID, sending device kind and ID together with platform type and
 * ID.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Packet.Client
{
    public class LinkPlatformIDReq : SrpgProtocolReq
    {
        public E_DEVICE_KIND DeviceKind;
        public string DeviceID;
        public E_LOGIN_PLATFORM_TYPE LoginPlatformType;
        public string LoginPlatformID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.LINK_PLATFORM_ID_REQ;
        }
    }
}
