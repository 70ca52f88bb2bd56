/*
 * Notice to remove one buff or debuff instance from a target, identified by skill ID and instance
 * ID; IsAfterAttack sets when the client removes it, and IsRemovedByReleaseBuff flags removal by a
 * release effect.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    //バフ・デバフを除去する
    //継続ターン式消滅のバフデバフはRemoveBuffDebuffAllつかう
    public class RemoveBuffDebuffNoti : SrpgProtocolAck
    {
        public int CasterInstID;
        public int TargetInstID;
        public int BuffDebuffSkillID;
        public int BuffDebuffInstID;
        //バフ・デバフ効果のタイミング。
        //=falseなら効果発揮と同時に消滅。
        //攻撃後ならダメージ等を当てたあとにClientが除去を行う
        public bool IsAfterAttack;

        //解除されたよっていうSkillEffect_Normal用bool
        public bool IsRemovedByReleaseBuff;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REMOVE_BUFF_DEBUFF_NOTI;
        }
    }
}
