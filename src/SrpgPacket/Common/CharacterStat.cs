namespace SrpgPacket.Common
{
	/// <summary>
	/// Rate modifiers for a pilot; the totals add base and transcendence rates only.
	/// </summary>
	public class CharacterStat
	{
		public CharacterStat()
		{
		}

		/// <summary>
		/// ベース耐久アップ値
		/// </summary>
		public float BaseHPRate { get; set; }
		/// <summary>
		/// ベース攻撃アップ値
		/// </summary>
		public float BaseAttackRate { get; set; }
		/// <summary>
		/// ベース防御アップ値
		/// </summary>
		public float BaseDefenceRate { get; set; }

		/// <summary>
		/// 素材獲得による耐久アップ値
		/// </summary>
		public float TranscendenceHPRate { get; set; }
		/// <summary>
		/// 素材獲得による攻撃アップ値
		/// </summary>
		public float TranscendenceAttackRate { get; set; }
		/// <summary>
		/// 素材獲得による防御アップ値
		/// </summary>
		public float TranscendenceDefenceRate { get; set; }

		/// <summary>
		/// 一時的な耐久アップ値
		/// </summary>
		public float TempHPRate { get; set; }
		/// <summary>
		/// 一時的な攻撃アップ値
		/// </summary>
		public float TempAttackRate { get; set; }
		/// <summary>
		/// 一時的な防御アップ値
		/// </summary>
		public float TempDefenceRate { get; set; }
		/// <summary>
		/// 総合耐久アップ値
		/// </summary>
		public float TotalHPRate
		{
			get
			{
				// Temp rates are not part of the totals; they must be applied wherever they are
				// used.
				return BaseHPRate + TranscendenceHPRate;
			}
		}
		/// <summary>
		/// 総合攻撃アップ値
		/// </summary>
		public float TotalAttackRate
		{
			get
			{
				return BaseAttackRate + TranscendenceAttackRate;
			}
		}
		/// <summary>
		/// 総合防御アップ値
		/// </summary>
		public float TotalDefenceRate
		{
			get
			{
				return BaseDefenceRate + TranscendenceDefenceRate;
			}
		}
	}
}
