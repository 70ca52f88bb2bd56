/*
 * Notice naming caster, applying skill and target for removing a group of buffs or debuffs, with
 * TargetIsBuff and RemoveBuffType as the selecting fields.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    //同じ種類のバフ・デバフを除去する
    //SkillIDはエフェクト用
    public class RemoveBuffDebuffAllNoti : SrpgProtocolAck
    {
        public int CasterInstID;
        public int ApplySkillID;
        public int TargetInstID;

        public bool TargetIsBuff;
        public E_REMOVE_BUFF_TYPE RemoveBuffType;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REMOVE_BUFF_DEBUFF_ALL_NOTI;
        }
    }
}
