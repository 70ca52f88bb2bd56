/*
 * Server notice that gives an existing buff or debuff on a target a new duration, identified by
 * both skill ID and instance ID, under REFRESH_BUFF_DEBUFF_DURATION_NOTI.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    //バフ・デバフ（継続ターンの経過で消滅する効果）の継続時間をリフレッシュする
    //CasterInstID以下はエフェクトを出す用
    public class RefreshBuffDebuffDuration : SrpgProtocolAck
    {
        public int CasterInstID;
        public int TargetInstID;
        public int BuffDebuffSkillID;
        public int BuffDebuffInstID;
        public int NewDuration;     //新しい継続時間

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REFRESH_BUFF_DEBUFF_DURATION_NOTI;
        }
    }
}
