namespace SrpgPacket.Packet.Battle
{
    /// <summary>
    /// Reply that the battle now runs in auto mode; counterpart of ManualAck (10017).
    /// </summary>
    public class AutoAck : SrpgProtocolAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.AUTO_ACK;
        }
    }
}
