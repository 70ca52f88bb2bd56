using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    /// <summary>
    /// A unit's action chosen by hand: the caster, the skill and its target (by InstID, or by
    /// board position when no InstID matches). Answered by CastSkillNoti (10025).
    /// </summary>
    public class CastSkillReq : SrpgProtocolReq
    {
        public int CasterInstID;
        public int SkillID;
        public int TargetInstID;
        public Position TargetPos;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CAST_SKILL_REQ;
        }
    }
}
