/*
 * GetBattlePositionsReq resent under CHECK_GET_BATTLE_POSITION_REQ.
 */
namespace SrpgPacket.Packet.Client
{
    public class CheckGetBattlePositionReq : GetBattlePositionsReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_GET_BATTLE_POSITION_REQ;
        }
    }
}
