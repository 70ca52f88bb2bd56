/*
 * Stage-end result sent to the client: an error code and success flag, per-wave and stage-clear
 * rewards, mecha and character upgrade lists, bonus amounts, last played and cleared stage IDs,
 * star count, special-stage data and PVP results. CheckEndStageAck derives from it and changes
 * only its protocol ID.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    public class EndStageNoti : SrpgProtocolAck
    {
        /// <summary>
        /// Members run from SUCCESS = 0 to IN_MAINTERNANCE_TOURNAMENT = 21 in declaration order;
        /// adding one anywhere but the end renumbers the codes after it.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,
            NOT_EXISTS,
            NOT_FOUND_MECHA,
            NOT_FOUND_LEADER_LEVEL,
            NOT_FOUND_MILEAGE_LEVEL,
            NOT_FOUND_RAID_PROGRESS,
            NOT_ENTER_TOURNAMENT,
            INVALID_MECHA,
            INVALID_CHARACTER,
            INVALID_MOUNT_CHARACTER,
            INVALID_WAVE_INDEX,
            INVALID_RAID_BOSS_HP,
            INVALID_EVENT_DUNGEON,
            INVALID_TOURNAMENT_ROUND,
            EMPTY_PLAYERS,
            DB_UPDATE_USER_ERR,
            DB_BATTLE_STAGE_ERR,
            DB_MECHA_ERR,
            DB_CHARACTER_ERR,
            INVALID_TOURNAMENT_BATTLE_DATE,
            IN_MAINTERNANCE_TOURNAMENT
        }
        public E_ERR Err;
        /// <summary>
        /// Err and Success are separate fields; nothing in this type keeps them consistent with
        /// each other.
        /// </summary>
        public bool Success;
        public List<GiftResult> WaveClearGifts;
        public GiftResult StageClearGift; //クリア報酬(クリア定義はStageSpec参照)
        //メカアップグレードリスト
        public List<MechaUpgrade> MechaUpgradeInfoList;
        public List<CharacterUpgrade> CharacterUpgradeInfoList;
        public int BonusGold;
        public int BonusLeaderExp;
        public int BonusDungeonEventPoint;
        public int LastPlayedStageId;
        public int LastClearedStageId; //最終クリアID
        public int StarsCount;//クリアステージのスター獲得数
        public PlayedSpecialStage PlayedSpecialStage;//特別ステージ結果
        public ProgressSpecialStage ProgressSpecialStage;//特別ステージ
        public PVPUserRecord PVPUserRecord;
        public int PVPTournamentScore;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.END_STAGE_NOTI;
        }
    }
}
