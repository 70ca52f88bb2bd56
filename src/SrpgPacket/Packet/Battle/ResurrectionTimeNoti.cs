/*
 * Notice with seconds left before resurrection and the RequiredGear cost, both plain ints with no
 * range set here.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    //復活までの残り時間
    public class ResurrectionTimeNoti : SrpgProtocolAck
    {
        public int RemainSec;           // 復活までの残り時間
        public int RequiredGear;        // 復活に必要なジェム

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.RESURRECTION_TIME_NOTI;
        }
    }
}
