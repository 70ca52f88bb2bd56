using System;

namespace SrpgPacket.Common
{
	/// <summary>
	/// テーブル定義構造体
	/// </summary>
	public class ProgressSpecialStage
	{
		public ProgressSpecialStage()
		{
		}
		/// <summary>
		/// UserID is not copied, so the copy's UserID is null.
		/// </summary>
		public ProgressSpecialStage(ProgressSpecialStage other)
		{
			GroupID = other.GroupID;
			StageID = other.StageID;
			MaxBossHP = other.MaxBossHP;
			BossHP = other.BossHP;
			Expiration = other.Expiration;
			GroupExpiration = other.GroupExpiration;
		}
		/// <summary>
		/// MaxBossHP and BossHP are stored as given; nothing checks BossHP &lt;= MaxBossHP.
		/// </summary>
		public ProgressSpecialStage(string userID, ushort groupID, int stageID, int maxBossHP, int bossHP, ref DateTime expiration, ref DateTime groupExpiration)
		{
			UserID = userID;
			GroupID = groupID;
			StageID = stageID;
			MaxBossHP = maxBossHP;
			BossHP = bossHP;
			Expiration = expiration;
			GroupExpiration = groupExpiration;
		}
		/// <summary>
		/// ユーザーID
		/// </summary>
		public string UserID;
		/// <summary>
		/// グループID
		/// </summary>
		public ushort GroupID;

		/// <summary>
		/// ステージID
		/// </summary>
		public int StageID;

		/// <summary>
		/// ボスHP
		/// </summary>
		public int BossHP;

		/// <summary>
		/// ボスHP(MAX)
		/// </summary>
		public int MaxBossHP;

		/// <summary>
		/// 期限
		/// </summary>
		public DateTime Expiration;

		/// <summary>
		/// グループ期限
		/// </summary>
		public DateTime GroupExpiration;
	}
}
