/*
 * Same payload and error codes as EnterStageAck, sent under CHECK_ENTER_STAGE_ACK.
 */
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;


namespace SrpgPacket.Packet.Client
{
    public class CheckEnterStageAck : EnterStageAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_ENTER_STAGE_ACK;
        }
    }
}
