using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;


namespace SrpgPacket.Packet.Client
{
    /// <summary>
    /// ReviveAllReq plus the StageUID it applies to.
    /// </summary>
    public class CheckReviveAllReq : ReviveAllReq
    {
        public ulong StageUID;

        public override ushort ProtocolID()
        {
            return 10044;
        }
    }
}
