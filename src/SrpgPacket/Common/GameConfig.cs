/*
 * Process-wide game settings parsed once from JSON and grouped into nested classes by feature
 * area. CreateGameConfig must run before Instance is read, and it may run only once: a second call
 * throws instead of replacing the settings. The constructor creates each group object and seeds a
 * few PVP, ticket and card values; other numbers start at zero and arrays at null.
 */
using System;
using System.Collections.Generic;

namespace SrpgPacket.Common
{
	public class GameConfig
	{
		/// <summary>
		/// Assigned only in CreateGameConfig; while it is null, Instance throws.
		/// </summary>
		static GameConfig s_instance;

		public class Lobby
		{
			public Lobby()
			{
			}

			//─────────────────────────────────────
			public int NAVIGATOR_MESSAGE_OUTPUT_SECONDS { get; set; }
		}

		public class Gacha
		{
			public Gacha()
			{
			}

			//─────────────────────────────────────
			public int MULTIPLE_COUNT { get; set; }
			public int DETERMINE_GROUP_ID { get; set; }
			public int DETERMINE_COUNT { get; set; }
		}

		/// <summary>
		/// Only holds two limits; nothing in this class checks positions against them.
		/// </summary>
		public class BattlePosition
		{
			public BattlePosition()
			{
			}

			//─────────────────────────────────────
			public int HEIGHT_LIMIT { get; set; }
			public int WIDTH_LIMIT { get; set; }
		}

		public class Battle
		{
			public Battle()
			{
			}

			//─────────────────────────────────────
			public int PROLOGUE_STAGE_ID { get; set; }
			public int HEAL_TARGET_HP_RATIO { get; set; }
			public int MELEE_FRONT_TARGET_RATIO { get; set; }
			public int RANGE_FRONT_TARGET_RATIO { get; set; }
			/// <summary>
			/// The one bool in the battle group; its default is false unless the JSON sets it.
			/// </summary>
			public bool USE_CLIENT_BATTLE_POSITION { get; set; }
		}

		public class Friends
		{
			public Friends()
			{
			}

			//─────────────────────────────────────
			public int INVITATION_LIMIT_COUNT { get; set; }
			public int DAILY_DELETE_COUNT { get; set; }
			public int GUEST_USER_MIN_MAX { get; set; }
			public int SEND_ENERGY_EXPIRATION { get; set; }
			public int SEND_ENERGY_COUNT { get; set; }
			public int RECOMMEND_COUNT { get; set; }
			public int CALL_HELPER_INTERVAL_HOUR { get; set; }
		}

		public class Postbox
		{
			public Postbox()
			{
			}

			//─────────────────────────────────────
			public int POST_LIMIT_COUNT { get; set; }
			public int NORMAL_POST_ARCHIVE_DAY { get; set; }
			public int FRIEND_GIFT_ARCHIVE_DAY { get; set; }
		}

		public class Energy
		{
			public Energy()
			{
			}

			//─────────────────────────────────────
			public int CHARGING_SEC { get; set; }
			public int CHARGING_COUNT { get; set; }
		}

		public class Pvp
		{
			public Pvp()
			{
			}

			//─────────────────────────────────────
			public int CHARGING_SEC { get; set; }
			/// <summary>
			/// Energy, Pvp and InfinityTicket each have their own CHARGING_SEC and CHARGING_COUNT
			/// pair; the values are separate and may differ.
			/// </summary>
			public int CHARGING_COUNT { get; set; }
			public int ADJUST_SKILL_TURN { get; set; }
			public int START_HOUR { get; set; }
			/// <summary>
			/// The constructor seeds START_HOUR 10 and END_MINUTE 30; the other range and score
			/// fields start at zero.
			/// </summary>
			public int END_MINUTE { get; set; }
			public int RANK_RANGE { get; set; }
			public int TOP_RANK_RANGE { get; set; }
			public int FRIEND_RANK_RANGE { get; set; }
			public int MIN_ENEMY_INFO_LETTER_COUNT { get; set; }
			public int WIN_SCORE { get; set; }
			public int DEFEAT_SCORE { get; set; }
			public int WIN_MIN_SCORE { get; set; }
			public int MAX_CONTINUE_WIN_FOR_BONUS { get; set; }
			public int MAX_BONUS_BETWEEN_RANKS { get; set; }
			public int MIN_BONUS_BETWEEN_RANKS { get; set; }
			public int BONUS_RANK_RATIO { get; set; }
			public int CLEAR_TIME_MAX_BONUS_SCORE { get; set; }
			public int CLEAR_TIME_MINUS_SECONDS { get; set; }
			public int ALIVE_BONUS_SCORE { get; set; }
			/// <summary>
			/// The constructor seeds the tournament maintenance window as hours 0 to 3 and the
			/// battle window as hours 12 to 24.
			/// </summary>
			public int TOURNAMENT_MAINTERNANCE_START_HOUR { get; set; }
			public int TOURNAMENT_MAINTERNANCE_END_HOUR { get; set; }
			public int TOURNAMENT_BATTLE_START_HOUR { get; set; }
			public int TOURNAMENT_BATTLE_END_HOUR { get; set; }
			public int TOURNAMENT_DEFEAT_SCORE { get; set; }
		}

		public class InfinityTicket
		{
			public InfinityTicket()
			{
			}

			//------------------------
			public int CHARGING_SEC { get; set; }
			public int CHARGING_COUNT { get; set; }
			/// <summary>
			/// Seeded to 300 by the constructor; the other two ticket fields start at zero.
			/// </summary>
			public int CHARGING_GEAR_COST { get; set; }
		}

		public class Mecha
		{
			public Mecha()
			{
			}

			//────────────────────────────
			public int MIN_MAX_DAMAGE { get; set; }
			public int DAMAGE_MINIMUM { get; set; }
			public int CRITICAL_RATIO { get; set; }

			/// <summary>
			/// メカ最大必殺技ポイント
			/// </summary>
			public int MAX_SPECIAL_SKILL_POINT { get; set; }
		}

		public class Transcendence
		{
			public Transcendence()
			{
			}

			//────────────────────────────
			public int CONDITION_GRADE { get; set; }
			public int ADD_LEVEL { get; set; }
			/// <summary>
			/// The constructor creates Transcendence but never this array, so it stays null unless
			/// assigned later.
			/// </summary>
			public int[] ABILITY_GRADE_MAX_TRANS_LIMIT_COUNTS { get; set; }
		}

		public class Inven
		{
			public Inven()
			{
			}

			//────────────────────────────
			public ushort BUY_SLOT_MAX_COUNT { get; set; }
			/// <summary>
			/// These inventory fields are ushort, so each holds at most 65535.
			/// </summary>
			public ushort BUY_SLOT_COUNT_EACH { get; set; }
			public ushort BUY_SLOT_CONSTANT { get; set; }
			public ushort BUY_SLOT_GEAR_COST { get; set; }
			public int GOLD_LIMIT { get; set; }
			public int GEAR_LIMIT { get; set; }
		}

		public class Enhance
		{
			public Enhance()
			{
			}

			//────────────────────────────
			public int MAX_RANK_ENAHNCE { get; set; }
			public int NORMAL_RANK_EXP_RATIO { get; set; }
			public int SYNCHRO_RANK_EXP_RATIO { get; set; }
		}

		public class Shop
		{
			public Shop()
			{
			}

			//────────────────────────────
			public int REFRESH_SPECIAL_GACHA_PERIOD_HOUR { get; set; }
			public int REFRESH_SPECIAL_GACHA_COST { get; set; }
			public int EXCHANGE_MECHA_CHARACTER_POINT_GEAR_COST_RATIO { get; set; }
			public int EXCHANGE_MECHA_CHARACTER_POINT_GEAR_COST { get; set; }
		}

		public class Card
		{
			public Card()
			{
			}

			//────────────────────────────
			public int[] GRADE_MAX_LEVELS { get; set; }
			/// <summary>
			/// The constructor seeds 58 here and 57 in AWAKENING_MAX_LEVEL; the grade level array
			/// above is not seeded and starts null.
			/// </summary>
			public int AWAKENING_AVAILABLE_MAX_LEVEL { get; set; }
			public int AWAKENING_MAX_LEVEL { get; set; }
		}

		/// <summary>
		/// Every group property gets a fresh object here, and GACHA starts as an empty dictionary
		/// rather than null.
		/// </summary>
		public GameConfig()
		{
			// インスタンス生成
			GACHA = new Dictionary<int, Gacha>();
			BATTLE_POSITION = new BattlePosition();
			BATTLE = new Battle();
			FRIENDS = new Friends();
			POSTBOX = new Postbox();
			ENERGY = new Energy();
			PVP = new Pvp();
			// PVP defaults go on the PVP object just created, so it must be assigned before these
			// lines run.
			PVP.START_HOUR = 10;
			PVP.END_MINUTE = 30;
			PVP.MAX_BONUS_BETWEEN_RANKS = 5;
			PVP.CLEAR_TIME_MAX_BONUS_SCORE = 30;
			PVP.CLEAR_TIME_MINUS_SECONDS = 30;
			PVP.ALIVE_BONUS_SCORE = 2;
			PVP.TOURNAMENT_DEFEAT_SCORE = 30;
			PVP.TOURNAMENT_MAINTERNANCE_START_HOUR = 0;
			PVP.TOURNAMENT_MAINTERNANCE_END_HOUR = 3;
			PVP.TOURNAMENT_BATTLE_START_HOUR = 12;
			PVP.TOURNAMENT_BATTLE_END_HOUR = 24;
			INFINITY_TICKET = new InfinityTicket();
			INFINITY_TICKET.CHARGING_GEAR_COST = 300;
			MECHA = new Mecha();
			TRANSCENDENCE = new Transcendence();
			INVEN = new Inven();
			ENHANCE = new Enhance();
			SHOP = new Shop();
			LOBBY = new Lobby();
			CARD = new Card();
			CARD.AWAKENING_AVAILABLE_MAX_LEVEL = 58;
			CARD.AWAKENING_MAX_LEVEL = 57;
		}

		//─────────────────────────────────────
		public int PERCENT_UNIT { get; set; }

		/// <summary>
		/// 特別ガチャ最大回数
		/// </summary>
		public int SPECIAL_GACHA_MAX_COUNT { get; set; }

		/// <summary>
		/// Gacha settings keyed by an int ID, holding one Gacha group per key.
		/// </summary>
		public Dictionary<int, Gacha> GACHA { get; set; }

		/// <summary>
		/// Each group property has a public setter, so the object made in the constructor can be
		/// swapped out later.
		/// </summary>
		public BattlePosition BATTLE_POSITION { get; set; }

		public Battle BATTLE { get; set; }

		public Friends FRIENDS { get; set; }

		public Postbox POSTBOX { get; set; }

		public Energy ENERGY { get; set; }

		public Pvp PVP { get; set; }

		public InfinityTicket INFINITY_TICKET { get; set; }

		/// <summary>
		/// メカ用設定クラス
		/// </summary>
		public Mecha MECHA { get; set; }

		/// <summary>
		/// 超越用設定クラス
		/// </summary>
		public Transcendence TRANSCENDENCE { get; set; }

		/// <summary>
		/// インベントリ用設定クラス
		/// </summary>
		public Inven INVEN { get; set; }

		/// <summary>
		/// エンハンス用設定クラス
		/// </summary>
		public Enhance ENHANCE { get; set; }

		/// <summary>
		/// ショップ用設定クラス
		/// </summary>
		public Shop SHOP { get; set; }

		/// <summary>
		/// ロビー用設定クラス
		/// </summary>
		public Lobby LOBBY { get; set; }

		/// <summary>
		/// カード用設定クラス
		/// </summary>
		public Card CARD { get; set; }

		/// <summary>
		/// A byte, so its range is 0 to 255.
		/// </summary>
		public byte BEGINNING_LEVEL { get; set; }

		//─────────────────────────────────────
		public static GameConfig CreateGameConfig(string jsonData)
		{
			// 初回の生成時にのみインスタンスを生成する
			// 初期化は一回のみ行われるので、WEBサーバーに変更が出ていた場合は起動しなおせば対応できる
			if (s_instance != null)
			{
				// Throws before anything is parsed, which leaves the first settings in place.
				throw new Exception("GameConfig Was Already Initialized");
			}

			// If the conversion returns null, s_instance stays null: Instance keeps throwing and a
			// later call passes the guard again.
			s_instance = JsonNet.ToObject<GameConfig>(jsonData);
			return s_instance;
		}

		public static GameConfig Instance
		{
			get
			{
				if (s_instance == null)
				{
					// MechaStat totals read PERCENT_UNIT through this property, so they also throw
					// until CreateGameConfig has run.
					throw new Exception("GameConfig Must Be Initialized");
				}
				return s_instance;
			}
		}
	}
}
