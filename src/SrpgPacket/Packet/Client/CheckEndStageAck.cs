/*
 * Same payload and error codes as EndStageNoti, sent under CHECK_END_STAGE_ACK.
 */
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;


namespace SrpgPacket.Packet.Client
{
    public class CheckEndStageAck : EndStageNoti
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_END_STAGE_ACK;
        }
    }
}
