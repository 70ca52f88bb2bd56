using System.Collections.Generic;


namespace SrpgPacket.Packet.Battle
{
    /// <summary>
    /// A change of a unit's HP (damage, heal, damage or heal over time), hit by hit in AddHpList.
    /// </summary>
    public class AddHpNoti : SrpgProtocolAck
    {
        public class AddHp
        {
            public int AdditionalHp;
            public int AfterHp;
            public bool Critical;
            public bool UsingShield;
        }

        public int CasterInstID;
        public int TargetInstID;
        public int ApplySkillID;
        public int BeforeHp;
        public int AfterHp;
        public int AdditionalHp;
        public bool Critical;
        public bool IsHeal;
        public bool IsBeforeActive;
        public bool DotHp;
        public CastSkillNoti.E_NEXT_ACTION NextAction;
        public List<AddHp> AddHpList;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ADD_HP_NOTI;
        }
    }
}
