/*
 * Battle notification describing one skill cast: result codes, caster, skill, target and position,
 * cooldown, several flags and the action that follows; ToString gives a one-line log summary.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    public class CastSkillNoti : SrpgProtocolAck
    {
		public enum E_ERR
		{
			SUCCESS = 0,
            MOVER_IS_DIE,
            NOT_EXISTS_MOVER,
            MOVER_STURN,
            ALREADY_SET_POS,
            CASTING_ERR,
			
		}

        /// <summary>
        /// NONE is 0 and FINISH_STAGE is 6; ReviveAllAck reuses this enum, so reordering it changes
        /// both packets.
        /// </summary>
        public enum E_NEXT_ACTION
        {
            NONE = 0,
            PLAYER_ACTION,
            ENEMY_ACTION,
            PLAYER_ALL_DEAD,
            FINISH_TURN,
            FINISH_WAVE,
            FINISH_STAGE,
        }

        public E_ERR Err;
        public E_CAST_SKILL_ERR CastErr;
        public bool IsSynced;
        public int CurrentActionCount;
        public int CasterInstID;
        public int SkillID;
        public int TargetInstID;
        public Position TargetPos;
        public int Cooltime;
        public bool Critical;
        public bool SkillPlaying;
        public bool IsProvocated;
        public E_NEXT_ACTION NextAction;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CAST_SKILL_NOTI;
        }

        /// <summary>
        /// Prints only Err, CastErr and three IDs, for example "[CastSkillNoti] E_ERR:[SUCCESS] ...
        /// CasterInstID[3] TargetInstID[8] SkillID[1001]"; enums print by member name.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[CastSkillNoti] E_ERR:[{0}] CastErr[{1}] CasterInstID[{2}] TargetInstID[{3}] SkillID[{4}]", Err, CastErr, CasterInstID, TargetInstID, SkillID);
        }
    }
}
