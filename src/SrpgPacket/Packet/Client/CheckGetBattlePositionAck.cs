using System.Net.Sockets;
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Client
{
    /// <summary>
    /// GetBattlePositionsAck under protocol 10035.
    /// </summary>
    public class CheckGetBattlePositionAck : GetBattlePositionsAck
    {
        public override ushort ProtocolID()
        {
            return 10035;
        }
    }
}
