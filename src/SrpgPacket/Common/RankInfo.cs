namespace SrpgPacket.Common
{
	/// <summary>
	/// One ranking row as sent by the server; a plain field holder with no checks.
	/// </summary>
	public class RankInfo
	{
		/// <summary>
		/// ユーザーID
		/// </summary>
		public long Uid;
		/// <summary>
		/// ユーザーエンブレム変更ID
		/// </summary>
		public int EmblemID;
		/// <summary>
		/// ユーザーレベル
		/// </summary>
		public int Level;
		/// <summary>
		/// ユーザーニックネーム
		/// </summary>
		public string Nick;
		/// <summary>
		/// ユーザーウィン数
		/// </summary>
		public int Win;
		/// <summary>
		/// ユーザーロス数
		/// </summary>
		public int Lose;
		/// <summary>
		/// ユーザーレーティングポイント
		/// </summary>
		public int RatingPoint;
	}
}
