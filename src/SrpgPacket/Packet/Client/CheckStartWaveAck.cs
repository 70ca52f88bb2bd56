/*
 * Reply to a wave-start check: stage UID, next wave index, clear flag, PVP user and the wave's
 * monsters. Its Err reuses EnterStageAck.E_ERR, so codes match the enter packets.
 */
using System.Collections.Generic;
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;


namespace SrpgPacket.Packet.Client
{
    public class CheckStartWaveAck : SrpgProtocolAck
    {
        //各戦闘情報
        public EnterStageAck.E_ERR Err;
        public ulong StageUID;                  //探索用UID

        public int NextWaveIndex;               //戦闘続行可能かの判定に使用
        public bool IsWaveClear;                //クリア判定
        public string PvpUserID;
        public List<BattleObject> Monsters;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_START_WAVE_ACK;
        }
    }
}
