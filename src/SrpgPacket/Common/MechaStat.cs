namespace SrpgPacket.Common
{
	/// <summary>
	/// Combined stats for one mecha; the Total getters read GameConfig.Instance, so it must be
	/// created first.
	/// </summary>
	public class MechaStat
	{
		/// <summary>
		/// メカベースHP
		/// </summary>
		public int BaseHP { get; set; }
		/// <summary>
		/// メカボーナスHP
		/// </summary>
		public int BonusHP { get; set; }
		/// <summary>
		/// コントロールボーナスHP
		/// </summary>
		public float ControlHP { get; set; }
		/// <summary>
		/// メカキャラボーナスHP
		/// </summary>
		public int MechaCharacterHP { get; set; }
		/// <summary>
		/// クリスタルHP
		/// </summary>
		public int CrystalHP { get; set; }

		/// <summary>
		/// メカベース攻撃力
		/// </summary>
		public int BaseAttack { get; set; }
		/// <summary>
		/// メカボーナス攻撃力
		/// </summary>
		public int BonusAttack { get; set; }
		/// <summary>
		/// コントロールボーナス攻撃力
		/// </summary>
		public float ControlAttack { get; set; }
		/// <summary>
		/// メカキャラボーナス攻撃力
		/// </summary>
		public int MechaCharacterAttack { get; set; }
		/// <summary>
		/// クリスタル攻撃力
		/// </summary>
		public int CrystalAttack { get; set; }

		/// <summary>
		/// メカベース防御力
		/// </summary>
		public int BaseDefence { get; set; }
		/// <summary>
		/// メカボーナス防御力
		/// </summary>
		public int BonusDefence { get; set; }
		/// <summary>
		/// コントロールボーナス防御力
		/// </summary>
		public float ControlDefence { get; set; }
		/// <summary>
		/// メカキャラボーナス防御力
		/// </summary>
		public int MechaCharacterDefence { get; set; }
		/// <summary>
		/// クリスタル防御力
		/// </summary>
		public int CrystalDefence { get; set; }

		/// <summary>
		/// メカベースクリティカル率
		/// </summary>
		public int BaseCritical { get; set; }
		/// <summary>
		/// メカボーナスクリティカル率
		/// </summary>
		public int BonusCritical { get; set; }
		/// <summary>
		/// コントロールボーナスクリティカル率
		/// </summary>
		public float ControlCritical { get; set; }
		/// <summary>
		/// メカキャラボーナスクリティカル率
		/// </summary>
		public int MechaCharacterCritical { get; set; }
		/// <summary>
		/// クリスタルクリティカル率
		/// </summary>
		public int CrystalCritical { get; set; }
		/// <summary>
		/// クリスタルによってマイナスされる初期必殺ポイント数
		/// </summary>
		public int CrystalStartSpecialSkillPoint { get; set; }
		/// <summary>
		/// クリスタルによって増える必殺技回復量
		/// </summary>
		public int CrystalRecoverySpecialSkillPoint { get; set; }

		/// <summary>
		/// ベースの貫通
		/// </summary>
		public int BasePenetrate { get; set; }
		/// <summary>
		/// 特殊付与効果適用率
		/// </summary>
		public int AbilityRate { get; set; }
		/// <summary>
		/// 超越級によるクリティカル率
		/// </summary>
		public int TranscendenceCriticalPercent { get; set; }
		/// <summary>
		/// 特殊付与効果によるクリティカル時のダメージ倍率
		/// </summary>
		public int TranscendenceCriticalDamageRate { get; set; }
		/// <summary>
		/// 特殊付与効果による必殺技威力増減倍率
		/// </summary>
		public int TranscendenceSkillAmountRate { get; set; }

		/// <summary>
		/// 総合HP
		/// </summary>
		public int TotalHP
		{
			get
			{
				// Ability rate scales base plus bonus HP; with PERCENT_UNIT 100, rate 20 and
				// 1000+200 HP, the result is 1440, with fractions cut off.
				return (int)((BaseHP + BonusHP) * (1.0f + (float)AbilityRate / GameConfig.Instance.PERCENT_UNIT));
			}
		}
		/// <summary>
		/// 総合攻撃力
		/// </summary>
		public int TotalAttack
		{
			get
			{
				// Same scaling as HP; control, mecha-character and crystal bonuses are not added
				// here.
				return (int)((BaseAttack + BonusAttack) * (1.0f + (float)AbilityRate / GameConfig.Instance.PERCENT_UNIT));
			}
		}
		/// <summary>
		/// 総合防御力
		/// </summary>
		public int TotalDefence
		{
			get
			{
				// Same formula as HP and attack; a negative AbilityRate lowers the total.
				return (int)((BaseDefence + BonusDefence) * (1.0f + (float)AbilityRate / GameConfig.Instance.PERCENT_UNIT));
			}
		}
		/// <summary>
		/// 総合貫通
		/// </summary>
		public int TotalPenetrate
		{
			get
			{
				return BasePenetrate;
			}
		}
		/// <summary>
		/// 特殊付与効果によるクリティカル時のダメージ倍率
		/// </summary>
		public int TotalCriticalDamageRate
		{
			get
			{
				return TranscendenceCriticalDamageRate;
			}
		}
		/// <summary>
		/// 特殊付与効果による必殺技威力増減倍率
		/// </summary>
		public int TotalSkillAmountRate
		{
			get
			{
				return TranscendenceSkillAmountRate;
			}
		}
		/// <summary>
		/// 総合クリティカル率
		/// </summary>
		public int TotalCritical
		{
			get
			{
				// Only base and bonus count; the control, crystal and transcendence critical
				// values are left out.
				return BaseCritical + BonusCritical;
			}
		}
	}
}
