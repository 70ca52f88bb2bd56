/*
 * Field-less manual-mode request; only MANUAL_REQ distinguishes it.
 */
namespace SrpgPacket.Packet.Battle
{
    public class ManualReq: SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.MANUAL_REQ;
        }
    }

}
