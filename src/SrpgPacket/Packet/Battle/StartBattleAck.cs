namespace SrpgPacket.Packet.Battle
{
    /// <summary>
    /// Same payload as EnterStageAck, only the protocol number differs.
    /// </summary>
    public class StartBattleAck : EnterStageAck
    {
        public override ushort ProtocolID()
        {
            return 10003;
        }

    }
}
