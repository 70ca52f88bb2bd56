/*
 * Reuses every member of CallHelperAck and changes only the ID to CHECK_CALL_HELPER_ACK.
 */
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;

namespace SrpgPacket.Packet.Client
{
    public class CheckCallHelperAck : CallHelperAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_CALL_HELPER_ACK;
        }
    }
}
