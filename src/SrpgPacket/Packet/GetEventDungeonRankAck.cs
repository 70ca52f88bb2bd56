/*
 * Carries the event dungeon rankings: the overall and daily rankings, plus the caller's own
 * overall and daily entries.
 */
using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：イベントダンジョンランキング取得の回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class GetEventDungeonRankAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
			SUCCESS = 0,				// 成功
			DB_GET_ERR,					// DBの取得に失敗
		}

        public E_ERR Err;				// エラー情報

		/// <summary>
		/// Maps a string key to a double score. A Dictionary does not promise any entry order, so
		/// sort before displaying ranks.
		/// </summary>
		public Dictionary<string, double> TotalRankList;	// イベントダンジョンの総合ランキング情報
		public Dictionary<string, double> TodayRankList;    //イベントダンジョンの今日のランキング情報
		public EventDungeonUserInfo UserTotalInfo;			// ユーザー本人のイベントダンジョンの総合情報
		public EventDungeonUserInfo UserTodayInfo;			// ユーザー本人のイベントダンジョンの今日の情報



        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.GET_EVENT_DUNGEON_RANK_ACK;} 
    }
}
