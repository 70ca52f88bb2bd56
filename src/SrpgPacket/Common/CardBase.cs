using System;

namespace SrpgPacket.Common
{
	/// <summary>
	/// カードテーブル共通クラス
	/// </summary>
	public class CardBase
	{
		/// <summary>
		/// RegDate defaults to local creation time; deserialized values replace it.
		/// </summary>
		public CardBase()
		{
			RegDate = DateTime.Now;
		}

		#region member

		/// <summary>
		/// ユーザーカードのユニーク値
		/// </summary>
		public ulong UID;

		/// <summary>
		/// ユーザーカードのカテゴリ
		/// </summary>
		public E_CARD_KIND Category { get; set; }

		/// <summary>
		/// カードID
		/// </summary>
		public int CardID { get; set; }

		/// <summary>
		/// ユーザーカードのユーザー
		/// </summary>
		public string UserID { get; set; }

		/// <summary>
		/// 未参照時True
		/// </summary>
		public bool IsNew { get; set; }

		/// <summary>
		/// 特殊付与効果区分
		/// </summary>
		public int AbilityType { get; set; }

		/// <summary>
		/// 特殊付与効果区分レベル
		/// </summary>
		public int AbilityGrade { get; set; }

		/// <summary>
		/// ユーザーカードのランク
		/// </summary>
		public int Grade { get; set; }

		/// <summary>
		/// レベル
		/// </summary>
		public int Level { get; set; }

		/// <summary>
		/// 経験値
		/// </summary>
		public int Exp { get; set; }

		/// <summary>
		/// 強化ランク
		/// </summary>
		public int Rank { get; set; }

		/// <summary>
		/// 強化ランク経験値
		/// </summary>
		public int RankExp { get; set; }

		/// <summary>
		/// 超越回数
		/// </summary>
		public int TranscendenceCount { get; set; }

		public DateTime RegDate { get; set; }

		#endregion
	}
}
