/*
 * Carries the caller's event dungeon standing: total and daily info, points spent and the last
 * claimed reward index. It also gives a separate expiry time for the total and the daily data.
 */
using System;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
	/// <summary>
    /// 説明：イベントダンジョンのユーザー情報取得の回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class GetEventDungeonUserInfoAck : SrpgProtocolAck
    {
		public enum E_ERR
		{
			SUCCESS = 0,							// 成功
			NOT_FOUND_EVENT,						// イベントが見つからない
			DB_GET_ERR,								// DBの取得に失敗

		}

		public E_ERR Err;							// エラー情報
        
		public EventDungeonUserInfo UserTotalInfo;
		public EventDungeonUserInfo UserTodayInfo;


		public int EventDungeonTotalUsedPoint;	// 使用した合計ポイント
		public int EventDungeonReceivedIndex;	// 報酬を受け取ったINDEX

		/// <summary>
		/// Expiry of the total info. EventDungeonExpireTodayDate is the matching limit for the
		/// daily info.
		/// </summary>
		public DateTime EventDungeonExpireDate;			// 合計情報の有効期限
		public DateTime EventDungeonExpireTodayDate;		// 今日の情報の有効期限

		/// <summary>
		/// プロトコルのIDを取得する
		/// </summary>
		/// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.GET_EVENT_DUNGEON_USER_INFO_ACK; }
    }
}
