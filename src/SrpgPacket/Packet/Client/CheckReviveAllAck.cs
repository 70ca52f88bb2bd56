/*
 * Same payload and codes as ReviveAllAck, sent under CHECK_REVIVE_ALL_ACK.
 */
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;

namespace SrpgPacket.Packet.Client
{
    public class CheckReviveAllAck : ReviveAllAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_REVIVE_ALL_ACK;
        }
    }
}
