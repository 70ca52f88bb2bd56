/*
 * ReviveAllReq plus a StageUID, sent under CHECK_REVIVE_ALL_REQ.
 */
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;


namespace SrpgPacket.Packet.Client
{
    public class CheckReviveAllReq : ReviveAllReq
    {
        public ulong StageUID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_REVIVE_ALL_REQ;
        }
    }
}
