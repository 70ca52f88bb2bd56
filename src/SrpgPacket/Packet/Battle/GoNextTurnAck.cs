/*
 * Reply to a next-turn request; its E_ERR has only SUCCESS = 0.
 */
namespace SrpgPacket.Packet.Battle
{
    public class GoNextTurnAck : SrpgProtocolAck
    {
		public enum E_ERR
		{
			SUCCESS = 0
			
		}

        public E_ERR Err;						//エラー応答
        
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GO_NEXT_TURN_ACK;
        }    
    }
}
