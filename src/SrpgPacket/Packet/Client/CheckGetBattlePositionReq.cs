namespace SrpgPacket.Packet.Client
{
    /// <summary>
    /// GetBattlePositionsReq under protocol 10034.
    /// </summary>
    public class CheckGetBattlePositionReq : GetBattlePositionsReq
    {
        public override ushort ProtocolID()
        {
            return 10034;
        }
    }
}
