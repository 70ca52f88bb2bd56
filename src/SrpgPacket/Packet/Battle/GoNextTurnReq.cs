/*
 * Request to advance the turn, carrying whether it is the player's turn.
 */
namespace SrpgPacket.Packet.Battle
{
    public class GoNextTurnReq : SrpgProtocolReq
    {
        public bool isPlayerTurn;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GO_NEXT_TURN_REQ;
        }
    }
}
