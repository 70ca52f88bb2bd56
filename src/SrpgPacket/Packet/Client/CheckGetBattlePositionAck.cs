/*
 * Reuses GetBattlePositionsAck unchanged except for the CHECK_GET_BATTLE_POSITION_ACK identifier.
 */
using System.Net.Sockets;
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Client
{
    public class CheckGetBattlePositionAck : GetBattlePositionsAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_GET_BATTLE_POSITION_ACK;
        }
    }
}
