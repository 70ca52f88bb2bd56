/*
 * Request naming a battle object by instance ID and whether its priority setting is enabled.
 */
namespace SrpgPacket.Packet.Battle
{
    public class SetPriortyBattleObjectReq : SrpgProtocolReq
    {
        public int PriortyBattleObjectInstID;
        public bool Enabled;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.SET_PRIORITY_BATTLE_OBJECT_REQ;
        }
    }
}
