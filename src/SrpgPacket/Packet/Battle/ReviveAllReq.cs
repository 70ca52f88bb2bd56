/*
 * Field-less revive-all request; CheckReviveAllReq extends it with a StageUID.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    public class ReviveAllReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REVIVE_ALL_REQ;
        }
    }
}
