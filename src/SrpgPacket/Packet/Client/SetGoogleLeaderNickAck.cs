namespace SrpgPacket.Packet.Client
{
    /// <summary>
    /// Same payload as SetLeaderNickAck under 40005.
    /// </summary>
    public class SetGoogleLeaderNickAck : SetLeaderNickAck
    {
        public override ushort ProtocolID()
        {
            return 40005;
        }
    }
}
