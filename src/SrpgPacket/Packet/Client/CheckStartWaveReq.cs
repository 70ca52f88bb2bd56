/*
 * Client request for the server to check a wave start, sending stage UID, ID and difficulty, the
 * current wave, the monster position set, the PVP user and the player objects.
 */
using System.Collections.Generic;
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Client
{
    public class CheckStartWaveReq : SrpgProtocolReq
    {
        //各戦闘情報
        public ulong StageUID;                  //探索用UID
        public int StageID;                     //クライアントのステージの照合用
        public E_STAGE_DIFFICULTY Difficulty;
        public int CurrentWaveIndex;
        public int MonsterBattlePositionSetID;
        public string PvpUserID;

        public List<BattleObject> Players;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_START_WAVE_REQ;
        }
    }
}
