/*
 * CallHelperReq plus a StageUID, sent under CHECK_CALL_HELPER_REQ.
 */
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;


namespace SrpgPacket.Packet.Client
{
    public class CheckCallHelperReq : CallHelperReq
    {
        public ulong StageUID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_CALL_HELPER_REQ;
        }
    }
}
