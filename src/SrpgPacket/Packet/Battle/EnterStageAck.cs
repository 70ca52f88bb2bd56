/*
 * Server reply to entering a stage: a result code, stage identifiers and difficulty, server time,
 * enemy setup, player battle objects, guest and special-stage data, and the entry cost. Some data
 * travels as strings; GetGuestUserInfo turns the guest string back into a UserInfo. StartBattleAck
 * and CheckEnterStageAck derive from this class, and CheckStartWaveAck reuses its E_ERR.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Protocol;
using SrpgPacket.Common;

namespace SrpgPacket.Packet.Battle
{
    public class EnterStageAck : SrpgProtocolAck
    {
        /// <summary>
        /// Numbered implicitly from SUCCESS = 0 to ALREADY_DONE_TOURNAMENT = 38; because derived
        /// acks and CheckStartWaveAck share this enum, renumbering it changes all of them.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,                         //ユーザーいない
            NOT_EXISTS_STAGE_SPEC,                  //ステージ定義いない
            NOT_EXISTS_BATTLE_INFO,                 //戦闘情報がない
            NOT_FOUND_MECHA,                        //メカいない
            NOT_FOUND_MONSTER_BATTLE_POSITION_SPEC, //敵編成定義のIDが敵編成定義に設定されてない
            INVALID_UNLOCK_STAGEID,                 //無効なステージID
            INVALID_UNLOCK_CONDITION,               //解放条件満たしてない
            INVALID_UNLOCK_LEADERLEVEL,
            OVER_ENTER_COUNT,                       //挑戦可能回数を超えてる
            OVER_CLEAR_COUNT,
            CANNOT_RETRY_STAGE,                     //やり直し可能なステージではない
            INVALID_ATTRIBUTE_CONDITON,             //属性がおかしい
            INVALID_POSITION_AMOUNT_CONDITION,      //配置制限おかしい
            INVALID_COMBINATION_CONDITION,          //同じキャラ禁止に違反してる
            INVALID_SYNCHRO_CONDITION,              //シンクロ禁止に違反してる
            INVALID_GRADE_CONDITION,                //グレード条件に違反してる
            ALREADY_CLEARED_STAGE,                  //クリア済み
            NOT_ENOUGH_COST,                        //体力足りない
            NOT_ENOUGH_DURABILITY,
            INVALID_MECHA,                          //編成情報おかしい
            INVALID_CHARACTER,                      
            INVALID_MOUNT_CHARACTER,
            INVALID_WAVE_INDEX,                     //最終Waveを越えている
            INVALID_COMBINATION_ID,
			INVALID_RAID_GROUP_INDEX,
			INVALID_EVENT_DUNGEON,					//開放期間じゃなかった
            INVALID_INFINITY_STAGE,
            TIME_LIMIT_EVENT_DUNGEON,
			EMPTY_BATTLE_POS,						// 編成が空
            DB_BATTLE_STAGE_ERR,                    // 戦闘情報DB処理失敗
            DB_STORE_BATTLE_POS_ERR,                // 編成情報DB処理失敗
            NOT_FOUND_PVP_ENEMY,
            NOT_LEADER_LEVEL,
            NOT_MILEAGE_LEVEL,
            INVALID_TOURNAMENT_BATTLE_DATE,
            IN_MAINTERNANCE_TOURNAMENT,
            NOT_ENTER_TOURNAMENT,
            ALREADY_DONE_TOURNAMENT
        }

        public E_ERR Err;                        //エラー応答

        //戦闘情報
        public ulong StageUID;                  //探索用UID
        public int StageID;
        public int EventID;                     // イベント識別用
        public DateTime ServerDateTime;         // サーバ日時
        public E_STAGE_DIFFICULTY Difficulty;
        public bool FirstTurnRight;             //初回時のターンはプレイヤーか

        public int CombinationSetID;            //最終的な敵編成定義
        /// <summary>
        /// Keyed by stage ID, so each stage appears at most once; a stage without an entry simply
        /// has no count here.
        /// </summary>
        public Dictionary<int, int> MonstersCountInStages;      //ステージIDごとの敵の配置数
        public List<BattleObject> Players;

        /// <summary>
        /// GuestUserInfo and GuestUserInfoStr are separate fields; GetGuestUserInfo reads only the
        /// string, so filling just the object leaves that method returning null.
        /// </summary>
        public UserInfo GuestUserInfo;
        public PlayedSpecialStage PlayedSpecialStage;
        public ProgressSpecialStage ProgressSpecialStage;
        public E_COST_TYPE EnterCostType;
        public int EnterCostValue;

        //クライアント用に消費したコストの最終消費値・消費日時を渡す
        public DateTime LastCostUpdate;

        /// <summary>
        /// Of these three strings, only GuestUserInfoStr has a decoding helper in this class.
        /// </summary>
        public string GuestUserInfoStr;
        public string PvpOpponentBatleInfosStr;
        public string PlayerBattleInfoStr;

        /// <summary>
        /// Returns null for a null or empty string without calling the deserializer; otherwise
        /// passes the string to JsonNet.ToObject&lt;UserInfo&gt; and returns its result.
        /// </summary>
        public UserInfo GetGuestUserInfo()
        {
            if (string.IsNullOrEmpty(GuestUserInfoStr)) return null;
            return JsonNet.ToObject<UserInfo>(GuestUserInfoStr);
        }

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ENTER_STAGE_ACK;
        }
    }
}
