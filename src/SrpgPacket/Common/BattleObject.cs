namespace SrpgPacket.Common
{
	/// <summary>
	/// Runtime state of one unit on the battle grid; X and Y are set by the team builders.
	/// </summary>
	public class BattleObject
	{

		/// <summary>
		/// 識別コード
		/// </summary>
		public int InstID;
		/// <summary>
		/// プレイヤーチームかどうか
		/// </summary>
		public bool IsPlayerTeam;
		/// <summary>
		/// ユーザー戦闘用エネミーかどうか
		/// </summary>
		public bool IsUserEnemy;
		/// <summary>
		/// 蘇生可能かどうか
		/// </summary>
		public bool Revivable;
		/// <summary>
		/// ボスかどうか
		/// </summary>
		public bool IsBoss;
		/// <summary>
		/// フレンドかどうか
		/// </summary>
		public bool IsFriend;
		/// <summary>
		/// 行動したかどうか
		/// </summary>
		public bool UsedAction;
		/// <summary>
		/// シンクロ条件を満たしているかどうか
		/// </summary>
		public bool IsSynced;
		/// <summary>
		/// シンクロID
		/// </summary>
		public E_SYNC_ID SyncID;
		/// <summary>
		/// 移動前の行動回数
		/// </summary>
		public int ActionCount;

		/// <summary>
		/// キャラクターUID(実データ)
		/// </summary>
		public ulong CharacterUID;
		/// <summary>
		/// キャラクタークラス(実データ)
		/// </summary>
		public E_CARD_CLASS CharacterClass;
		/// <summary>
		/// キャラクターID(実データ)
		/// </summary>
		public int CharacterID;
		/// <summary>
		/// キャラクター特殊付与効果区分(実データ)
		/// </summary>
		public int CharacterAbilityType;
		/// <summary>
		/// キャラクター特殊付与効果区分レベル(実データ)
		/// </summary>
		public int CharacterAbilityGrade;
		/// <summary>
		/// キャラクター階級(実データ)
		/// </summary>
		public int CharacterGrade;
		/// <summary>
		/// キャラクターレベル(実データ)
		/// </summary>
		public int CharacterLevel;
		/// <summary>
		/// キャラクターランク(実データ)
		/// </summary>
		public int CharacterRank;
		/// <summary>
		/// 現在の超越回数
		/// </summary>
		public int CharacterTranscendenceCount;

		/// <summary>
		/// メカUID(実データ)
		/// </summary>
		public ulong MechaUID;
		/// <summary>
		/// メカクラス(実データ)
		/// </summary>
		public E_CARD_CLASS MechaClass;
		/// <summary>
		/// メカID(実データ)
		/// </summary>
		public int MechaID;
		/// <summary>
		/// メカ特殊付与効果区分(実データ)
		/// </summary>
		public int MechaAbilityType;
		/// <summary>
		/// メカ特殊付与効果区分レベル(実データ)
		/// </summary>
		public int MechaAbilityGrade;
		/// <summary>
		/// メカ階級(実データ)
		/// </summary>
		public int MechaGrade;
		/// <summary>
		/// メカレベル(実データ)
		/// </summary>
		public int MechaLevel;
		/// <summary>
		/// メカ耐久力(残存コスト)
		/// </summary>
		public int MechaDurability;
		/// <summary>
		/// メカの属性
		/// </summary>
		public E_ATTR MechaAttriType;
		/// <summary>
		/// メカランク(実データ)
		/// </summary>
		public int MechaRank;
		/// <summary>
		/// メカ現在の超越回数
		/// </summary>
		public int MechaTranscendenceCount;

		#region ===================== ステータス =====================
		/// <summary>
		/// 合計HP
		/// </summary>
		public int MaxHP;
		/// <summary>
		/// 合計MP
		/// </summary>
		public int MaxMP;
		/// <summary>
		/// 攻撃力
		/// </summary>
		public int AttackPoint;
		/// <summary>
		/// 防御力
		/// </summary>
		public int DefensePoint;
		/// <summary>
		/// クリティカル率
		/// </summary>
		public int CriticalPercent;
		/// <summary>
		/// キャラクター初期化時のみのHP（現在値から増減を算出するので必要だった）
		/// </summary>
		public int DefaultHP;
		/// <summary>
		/// キャラクター初期化時のみの攻撃力（現在値から増減を算出するので必要だった）
		/// </summary>
		public int DefaultAttackPoint;
		/// <summary>
		/// キャラクター初期化時のみの防御力（現在値から増減を算出するので必要だった）
		/// </summary>
		public int DefaultDefensePoint;
		/// <summary>
		/// キャラクター初期化時のみのクリティカル（現在値から増減を算出するので必要だった）
		/// </summary>
		public int DefaultCriticalPercent;
		/// <summary>
		/// 超越によるクリティカル時のダメージ増加倍率
		/// </summary>
		public int DefaultCriticalDamageRate;
		/// <summary>
		/// 初期化用デフォルトの貫通力
		/// </summary>
		public int DefaultPenetrate;
		/// <summary>
		/// 超越による必殺技の威力増減倍率
		/// </summary>
		public int DefaultSkillAmountRate;
		#endregion

		#region ===================== 現在のステータス =====================
		/// <summary>
		/// 現在HP
		/// </summary>
		public int CurrentHP;
		/// <summary>
		/// クリスタルによってマイナスされる初期必殺ポイント数
		/// </summary>
		public int CrystalStartSpecialSkillPoint;
		/// <summary>
		/// クリスタルによって増える必殺技回復量
		/// </summary>
		public int CrystalRecoverySpecialSkillPoint;
		#endregion

		/// <summary>
		/// Column on the grid; PVP enemies get 0 or 1.
		/// </summary>
		public int X;
		/// <summary>
		/// Row on the grid, 0 to 2 for the PVP builder.
		/// </summary>
		public int Y;


		public BattleObject()
		{
		}
	}
}
