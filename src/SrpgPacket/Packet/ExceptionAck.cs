/*
 * Derives from TcpPacket directly, not SrpgProtocolAck, carrying an exception message and stack
 * trace.
 */
using Protocol;

namespace SrpgPacket.Packet
{
    public class ExceptionAck : TcpPacket
    {
        public string Message;
        public string StackTrace;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.EXCEPTION_ACK;
        }
    }
}
