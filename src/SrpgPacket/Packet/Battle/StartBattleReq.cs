/*
 * Field-less start-battle request, distinguished only by START_BATTLE_REQ.
 */
namespace SrpgPacket.Packet.Battle
{
    public class StartBattleReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.START_BATTLE_REQ;
        }    
    }
}
