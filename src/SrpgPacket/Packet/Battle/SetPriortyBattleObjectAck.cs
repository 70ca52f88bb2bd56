/*
 * Reply to setting the priority battle object, with the same PriortyBattleObjectInstID and Enabled
 * fields as the request and NOT_FOUND_BATTLE_OBJECT = 1 as its only error.
 */
namespace SrpgPacket.Packet.Battle
{
    public class SetPriortyBattleObjectAck : SrpgProtocolAck
    {
		public enum E_ERR
		{
			SUCCESS = 0,
            NOT_FOUND_BATTLE_OBJECT

        }

        public E_ERR Err;						//エラー応答
        public int PriortyBattleObjectInstID;
        public bool Enabled;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.SET_PRIORITY_BATTLE_OBJECT_ACK;
        }    
    }
}
