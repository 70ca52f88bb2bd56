/*
 * Field-less TcpPacket subclass sent under EXCEPTION_REQ.
 */
using Protocol;

namespace SrpgPacket.Packet
{
    public class ExceptionReq : TcpPacket
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.EXCEPTION_REQ;
        }
    }
}
