using Protocol;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// Base of every request sent to the game server.
    /// </summary>
    public abstract class SrpgProtocolReq : TcpPacket
    {
    }

    /// <summary>
    /// Base of every reply and notice.
    /// </summary>
    public abstract class SrpgProtocolAck : TcpPacket
    {
    }
}
