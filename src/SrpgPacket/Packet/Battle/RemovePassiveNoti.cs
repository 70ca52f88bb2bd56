/*
 * Notice carrying only OwnerInstID, the battle object whose passive is removed, under
 * REMOVE_PASSIVE.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    //パッシブを除去する
    public class RemovePassiveNoti : SrpgProtocolAck
    {
        public int OwnerInstID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REMOVE_PASSIVE;
        }
    }
}
