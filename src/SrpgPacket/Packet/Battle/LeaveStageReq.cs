/*
 * Field-less leave-stage request; only LEAVE_STAGE_REQ distinguishes it.
 */
namespace SrpgPacket.Packet.Battle
{
    public class LeaveStageReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.LEAVE_STAGE_REQ;
        }
    }
}
