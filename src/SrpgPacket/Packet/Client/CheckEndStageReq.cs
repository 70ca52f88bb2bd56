/*
 * Client's stage-end report for the server to check: stage UID, ID, event and difficulty, wave
 * index, outcome, enemy combination, kill and survivor counts, total damage, PVP data and
 * per-player values.
 */
using System.Collections.Generic;
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Client
{
    public class CheckEndStageReq : SrpgProtocolReq
    {
        //戦闘情報
        public ulong StageUID;                  //探索用UID
        public int StageID;
        public int EventID;                     //イベント識別
        public E_STAGE_DIFFICULTY Difficulty;
        
        public int CurrentWaveIndex;            //現在のWave
        public bool IsSuccess;                  //成功判定
        /// <summary>
        /// A ushort, so IDs above 65535 cannot be sent, unlike the int CombinationSetID in the
        /// enter packets.
        /// </summary>
        public ushort CombinationID;            //敵編成定義ID
        public int EnemyDeadCount;
        public int PlayerAliveCount;
        public int PlayerTotalDamage;
		
		public int PVPDeltaBattlePower;
		public E_PVP_TOURNAMENT_ROUND BattleRoundID;

        //キーがID バリューがスピード
        public List<KeyValuePair<ulong, ulong>> Players;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_END_STAGE_REQ;
        }
    }
}
