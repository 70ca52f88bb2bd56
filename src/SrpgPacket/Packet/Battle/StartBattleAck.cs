/*
 * Same payload and E_ERR as EnterStageAck, sent under START_BATTLE_ACK instead.
 */
namespace SrpgPacket.Packet.Battle
{
    public class StartBattleAck : EnterStageAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.START_BATTLE_ACK;
        }

    }
}
