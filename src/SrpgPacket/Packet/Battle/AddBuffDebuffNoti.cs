namespace SrpgPacket.Packet.Battle
{
    /// <summary>
    /// A buff or debuff put on a unit.
    /// </summary>
    public class AddBuffDebuffNoti : SrpgProtocolAck
    {
        public int CasterInstID;
        public int TargetInstID;
        public int BuffDebuffSkillID;
        public int BuffDebuffInstID;
        /// <summary>
        /// For a condition passive: the unit whose action triggered it.
        /// </summary>
        public int OriginalCasterInstID;
        public bool IsConditionPassive;
        public bool IsBuffBeforeActive;
        public bool IsAnimation;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ADD_BUFF_DEBUFF_NOTI;
        }
    }
}
