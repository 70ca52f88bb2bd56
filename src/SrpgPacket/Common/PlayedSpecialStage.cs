/*
 * Per-user play record for a special stage group: entry and clear counters, a cleared flag, and
 * stage and group expiry times. Reset helpers apply different expiry rules. They take the current
 * time by reference, so one timestamp can serve several calls. The Raid and Infinity variants
 * differ in which fields they reset and in where the group expiry comes from.
 */
using System;

namespace SrpgPacket.Common
{
	/// <summary>
	/// テーブル定義
	/// </summary>
	public class PlayedSpecialStage
	{
		public PlayedSpecialStage()
		{
		}
		public PlayedSpecialStage(PlayedSpecialStage other)
		{
			UserID = other.UserID;
			GroupID = other.GroupID;
			StageID = other.StageID;
			EnterCount = other.EnterCount;
			ClearCount = other.ClearCount;
			Expiration = other.Expiration;
			GroupExpiration = other.GroupExpiration;
			IsCleared = other.IsCleared;
		}
		/// <summary>
		/// A new record always starts with IsCleared false.
		/// </summary>
		public PlayedSpecialStage(string userID, ushort groupID, int stageID, ushort enterCount, ushort clearCount, ref DateTime expiration, ref DateTime groupExpiration)
		{
			UserID = userID;
			GroupID = groupID;
			StageID = stageID;
			EnterCount = enterCount;
			ClearCount = clearCount;
			Expiration = expiration;
			GroupExpiration = groupExpiration;
			IsCleared = false;
		}

		public static DateTime GetRaidGroupExpirationDate()
		{
			return SystemUtil.GetMondayDate();
		}

		/// <summary>
		/// 今月分のインフィニティの期限を生成
		/// </summary>
		public static DateTime GetInfinityGroupExpirationDate()
		{
			DateTime nowDateTime = DateTime.Now;
			// Takes the first day of the current month at midnight, then adds one month. Any time
			// on the 15th gives the 1st of the next month at 00:00, and the last month of a year
			// rolls into the next year.
			DateTime plannedDate = new DateTime(nowDateTime.Year, nowDateTime.Month, 1);
			DateTime currentDate = plannedDate.AddMonths(1);
			return currentDate;
		}

		/// <summary>
		/// ユーザーID
		/// </summary>
		public string UserID { get; set; }

		/// <summary>
		/// グループID
		/// </summary>
		public ushort GroupID { get; set; }

		/// <summary>
		/// ステージID
		/// </summary>
		public int StageID { get; set; }

		/// <summary>
		/// 入場回数
		/// </summary>
		public ushort EnterCount { get; set; }

		/// <summary>
		/// 挑戦回数
		/// </summary>
		public ushort ClearCount { get; set; }

		/// <summary>
		/// ボスを倒したか
		/// </summary>
		public bool IsCleared { get; set; }

		/// <summary>
		/// 期限
		/// </summary>
		public DateTime Expiration { get; set; }

		/// <summary>
		/// グループ期限
		/// </summary>
		public DateTime GroupExpiration { get; set; }

		public void ResetOnlyCountAndExpiration(ref DateTime now)
		{
			EnterCount = 0;
			ClearCount = 0;
			// now.AddDays(1.0).Date is the next midnight, so 00:01 and 23:59 on the same day both
			// give the same expiry.
			Expiration = now.AddDays(1.0).Date;
			IsCleared = false;
		}

		/// <summary>
		/// Unlike ResetOnlyCountAndExpiration, this leaves IsCleared unchanged.
		/// </summary>
		public void ResetRaidOnlyCountAndExpiration(ref DateTime now)
		{
			EnterCount = 0;
			ClearCount = 0;
			Expiration = now.AddDays(1.0).Date;
		}

		public void ResetGroupExpiration(ref DateTime now)
		{
			// Uses the non-raid reset, so IsCleared is cleared as well; the group expiry ends up
			// equal to Expiration.
			ResetOnlyCountAndExpiration(ref now);
			GroupExpiration = now.AddDays(1.0).Date;
		}

		public void ResetRaidGroupExpiration(ref DateTime now)
		{
			ResetOnlyCountAndExpiration(ref now);
			// Also goes through the non-raid reset, so IsCleared is cleared here despite the raid
			// name.
			GroupExpiration = GetRaidGroupExpirationDate();
		}

		public void ResetRaidGMGroupExpiration(ref DateTime now)
		{
			ResetOnlyCountAndExpiration(ref now);
			// Must follow the reset so that it copies the freshly computed next-midnight
			// Expiration.
			GroupExpiration = Expiration;
		}

		public void ResetInfinityExpiration()
		{
			// Sets both expiries to the same monthly boundary; counters and IsCleared are left
			// untouched.
			Expiration = GetInfinityGroupExpirationDate();
			GroupExpiration = Expiration;
		}

		public void IncreaseEnterStageCount()
		{
			// A ushort, so in an unchecked context it wraps from 65535 to 0.
			EnterCount++;
		}
	}
}
