/*
 * Field-less no-resurrection request, told apart only by NO_RESURRECTION_REQ.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    public class NoResurrectionReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.NO_RESURRECTION_REQ;
        }
    }
}
