/*
 * Reply to leaving a stage, with codes SUCCESS = 0, END_STAGE = 1 and NOT_EXISTS_STAGE = 2.
 */
namespace SrpgPacket.Packet.Battle
{
    public class LeaveStageAck : SrpgProtocolAck
    {
		public enum E_ERR
		{
			SUCCESS = 0,            // 成功
			END_STAGE,
			NOT_EXISTS_STAGE
			
		}

        public E_ERR Err;						//エラー応答
        
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.LEAVE_STAGE_ACK;
        }
    }
}
