namespace Protocol
{
    /// <summary>
    /// Base of every packet: each one names its E_PID number through ProtocolID().
    /// </summary>
    public abstract class TcpPacket
    {
        public abstract ushort ProtocolID();
    }
}
