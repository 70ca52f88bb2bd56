/*
 * Shared constants for the packet layer: two delegate types returning int-keyed combination
 * tables, and the enums used by battle, shop, mail, quest and account data. A trailing __COUNT__
 * member takes one more than the member before it, so for members numbered from 0 without gaps it
 * equals their count and ends a 0-based loop. FlagsAttribute enums hold bit values combined with
 * bitwise OR. Where members are numbered implicitly, inserting one in the middle shifts every
 * later value.
 */
namespace SrpgPacket.Common
{
    /// <summary>
    /// Parameterless delegate yielding a table that maps each int key to a list of E_SYNC_ID
    /// values.
    /// </summary>
    public delegate System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<E_SYNC_ID>> CombinationSetDictDelegate();
    /// <summary>
    /// SortedDictionary keeps its int keys in ascending order, so enumerating the returned table
    /// visits the smallest key first.
    /// </summary>
    public delegate System.Collections.Generic.SortedDictionary<int, E_SYNC_ID> CombinationSumDictDelegate();

    public enum E_ADMIN_EVENT_PERIOD
    {
        DAILY = 0,
        PERIOD = 1,
        JOIN = 2,
        DAY_OF_WEEK = 3,
    }

    public enum E_ADMIN_EVENT_TYPE
    {
        GIFT = 0,
        BOOST = 1,
        NAVER_CAFE_EVENT = 2,
        FIRST_PURCHASE = 3,
    }

    public enum E_APPLY_STAT
    {
        NONE = 0,
        ATTACK = 1,
        DEFENSE = 2,
        CRITICAL = 3,
        SPECIAL_GAGE = 4,
        HP = 5,
        MAX_HP = 6,

        /// <summary>
        /// Evaluates to 7, one past MAX_HP, so it counts NONE through MAX_HP; a 0-based array
        /// indexed by this enum needs that length.
        /// </summary>
        __COUNT__
    }

    public enum E_APPLY_TARGET
    {
        NONE = 0,
        MYSELF = 1,
        TARGET = 2,
        LEADER = 3,

        /// <summary>
        /// Evaluates to 4, covering NONE through LEADER.
        /// </summary>
        __COUNT__
    }

    public enum E_APPLY_TYPE
    {
        NONE = 0,
        ABSOLUTE = 1,
        PERCENT = 2,

        /// <summary>
        /// Evaluates to 3: NONE, ABSOLUTE and PERCENT.
        /// </summary>
        __COUNT__
    }

    /// <summary>
    /// FIRE through DARK take 0 to 4, so __COUNT__ becomes 5 and a loop from 0 below __COUNT__
    /// visits exactly the five attributes; NONE is set to 6 so it stays outside that range and does
    /// not collide with __COUNT__.
    /// </summary>
    public enum E_ATTR
    {
        FIRE = 0,
        WATER,
        TREE,
        LIGHT,
        DARK,
        __COUNT__,
        NONE = 6
    }

    /// <summary>
    /// Bits combine with OR: STRONG | SAME is 0x09, and (value &amp; WEAK) != 0 tests the weak bit;
    /// ITableAdapter.GetTargetAttributeProb takes such a combined value.
    /// </summary>
    [System.FlagsAttribute]
    public enum E_ATTR_RELATIVITY
    {
        NONE = 0,
        STRONG = 0x01,
        WEAK = 0x04,
        SAME = 0x08,
    }

    /// <summary>
    /// Restrictions combine as bits, e.g. CHATTING_BAN | SHOP_BAN = 0x28; a value with no
    /// restriction set equals NONE (0).
    /// </summary>
    [System.FlagsAttribute]
    public enum E_BAN_TYPE
    {
        NONE = 0,
        LOGIN_FOREVER_BAN = 0x02,
        LOGIN_PERIOD_BAN = 0x04,
        CHATTING_BAN = 0x08,
        MAILBOX_BAN = 0x10,
        SHOP_BAN = 0x20
    }

    /// <summary>
    /// Starts at BONUS_GOLD = 0, so default(E_BOOST_TYPE) is BONUS_GOLD rather than an empty value.
    /// </summary>
    public enum E_BOOST_TYPE
    {
        BONUS_GOLD = 0,
        BONUS_LEADER_EXP,
        BONUS_UNIT_EXP,
        EXTEND_MAX_ENERGY,
        EXTEND_MAX_TICKET,
    }

    /// <summary>
    /// ISkill.BuffAnimation holds one of these; __COUNT__ evaluates to 3.
    /// </summary>
    public enum E_BUFF_ANIMATION_TYPE
    {
        NONE = 0,
        BEFORE_ANI = 1,
        AFTER_EFFECT = 2,

        __COUNT__
    }

    public enum E_CALL_HELPER_TYPE
    {
        NPC = 0,
        GUEST,
        FRIEND,
    }

    public enum E_CALL_KIND
    {
        /// <summary>
        /// CALL is 0, so __COUNT__ is 1.
        /// </summary>
        CALL,

        __COUNT__
    }

    /// <summary>
    /// NONE holds 0, so an unset class reads as NONE; DEALER, TANKER and SUPPORTER follow as 1 to
    /// 3.
    /// </summary>
    public enum E_CARD_CLASS
    {
        NONE = 0,
        DEALER,
        TANKER,
        SUPPORTER,
    }

    /// <summary>
    /// CHARACTER = 0 and MECHA = 1 give __COUNT__ = 2; IUpgradeTableManager.GetAbilityRate takes
    /// this kind.
    /// </summary>
    public enum E_CARD_KIND
    {
        CHARACTER = 0,
        MECHA,

        __COUNT__
    }

    /// <summary>
    /// SUCCESS is 0 and each failure takes the next implicit value, up to CANNOT_MELEE_ATTACK = 13;
    /// inserting a code in the middle renumbers every code after it.
    /// </summary>
    public enum E_CAST_SKILL_ERR
    {
        SUCCESS = 0,
        ALREADY_USE_TURN,
        NOT_EXISTS_CASTER,
        CASTER_IS_DIE,
        INVALID_TARGET,
        NOT_THAT_TURN,
        COOLTIME,
        STURN,
        SILENCE,
        NOT_IN_PLAY,
        AUTO,
        MIN_MP,
        NOT_SYNCED,
        CANNOT_MELEE_ATTACK,
    }

    public enum E_CONDITION_STAT
    {
        NONE = 0,
        HP = 1,

        __COUNT__
    }

    public enum E_CONDITION_TARGET
    {
        NONE = 0,
        MYSELF = 1,
        LEADER = 2,
        ENEMY = 3,

        __COUNT__
    }

    /// <summary>
    /// ISkill.ConditionType holds one of these; __COUNT__ = 5 covers NONE through DEAD.
    /// </summary>
    public enum E_CONDITION_TYPE
    {
        NONE = 0,
        BEFORE_ATTACKING = 1,
        AFTER_ATTACKING = 2,
        ATTACKED = 3,
        DEAD = 4,

        __COUNT__
    }

    /// <summary>
    /// PERCENT is 0, so default(E_CONDITION_VALUE_TYPE) and any unset field read as PERCENT; ISkill
    /// pairs this type with ConditionValue.
    /// </summary>
    public enum E_CONDITION_VALUE_TYPE
    {
        PERCENT = 0,
        ABSOLUTE = 1,

        __COUNT__
    }

    /// <summary>
    /// ABOVE is 0 and therefore the default; __COUNT__ is 2.
    /// </summary>
    public enum E_CONDITION_VOLUME
    {
        ABOVE = 0,
        BELOW = 1,

        __COUNT__
    }

    /// <summary>
    /// NONE is -1 and ENERGY is 0, so default(E_COST_TYPE) is ENERGY, not NONE; an unset cost has
    /// to be assigned NONE explicitly. EVENT_DUNGEON_TICKET ends the list at 5.
    /// </summary>
    public enum E_COST_TYPE
    {
        NONE = -1,
        ENERGY,
        GOLD,
        GEAR,
        PVP_TICKET,
        INFINITY_TICKET,
        EVENT_DUNGEON_TICKET,
    }

    public enum E_COVERAGE
    {
        NONE = 0,
        ALL = 1,
        WIDTH = 2,
        HEIGHT = 3,

        /// <summary>
        /// Evaluates to 4: NONE, ALL, WIDTH and HEIGHT.
        /// </summary>
        __COUNT__
    }

    public enum E_CRYSTAL_TYPE
    {
        NONE = 0,
        RED = 1,
        BLUE = 2,
        GREEN = 3,
        YELLOW = 4,
        PURPLE = 5,
    }

    /// <summary>
    /// SUCCESS is 0 and errors follow implicitly from NOT_EXISTS_LEADER_SPEC = 1 to
    /// INVALID_CARD_KIND = 12.
    /// </summary>
    public enum E_CSV_TABLE_ERR
    {
        SUCCESS = 0,
        NOT_EXISTS_LEADER_SPEC,
        NOT_EXISTS_CHARACTER_DB,
        NOT_EXISTS_CHARACTER_SPEC,
        NOT_EXISTS_CHARACTER_GRADE_SPEC,
        NOT_EXISTS_CHARACTER_LEVEL_SPEC,
        NOT_EXISTS_MECHA_DB,
        NOT_EXISTS_MECHA_SPEC,
        NOT_EXISTS_MECHA_GRADE_SPEC,
        NOT_EXISTS_MECHA_LEVEL_SPEC,
        NOT_EXISTS_ABILITY_RANK_SPEC,
        INVALID_ABILITY_RANK,
        INVALID_CARD_KIND,
    }

    /// <summary>
    /// SUNDAY = 0 through SATURDAY = 6 follows System.DayOfWeek numbering, so a cast between the
    /// two keeps the day; NONE = -1 has no DayOfWeek counterpart.
    /// </summary>
    public enum E_DAY_OF_WEEK
    {
        NONE = -1,
        SUNDAY = 0,
        MONDAY,
        TUESDAY,
        WEDNESDAY,
        THURSDAY,
        FRIDAY,
        SATURDAY,
    }

    public enum E_DEVICE_KIND
    {
        OTHER = 0,
        ANDROID = 1,
        IOS = 2,
    }

    public enum E_ENVIRONMENT
    {
        DEVELOPMENT = 0,
        PRODUCTION = 1,
    }

    /// <summary>
    /// NONE is 0 and the rest run implicitly from FRIENDSHIP_CHARGING_UP = 1 to SPECIAL_START = 12.
    /// </summary>
    public enum E_EQUIP_ABILITY_TYPE
    {
        NONE = 0,
        FRIENDSHIP_CHARGING_UP,
        DURABILITY_COOLTIME_DOWN,
        SYNCHRO_CHARGING_UP,
        REWARD_GOLD_UP,
        REWARD_EXP_UP,
        HP,
        MP,
        ATTACK,
        DEFENSE,
        CRITICAL,
        SPECIAL_RECOVERY,
        SPECIAL_START,
    }

    public enum E_EVENT_DUNGEON_RANKING_TYPE
    {
        ABSOLUTE = 0,
        PERCENT = 1,
    }

    public enum E_EVENT_DUNGEON_REWARD_TYPE
    {
        DAY = 0,
        TOTAL = 1,
    }

    public enum E_EVENT_TYPE
    {
        NOTICE = 0,
        EVENT = 1,
    }

    public enum E_GACHA_CATEGORY
    {
        MECHA = 0,
        CHARACTER = 1,
        SPECIAL = 2,
        EVENT = 3,
    }

    public enum E_GACHA_EVENT_TYPE
    {
        ALL_GACHA_EVENT = 0,
        DETERMINE_GACHA_EVENT = 1,
        STAGE_CLEAR_ITEM_EVENT = 2,
    }

    /// <summary>
    /// SUCCESS = 0, then implicit codes from INVALID_TYPE = 1 to DB_REPLCAE_MECHA_ERR = 14.
    /// </summary>
    public enum E_GIFT_ERR
    {
        SUCCESS = 0,
        INVALID_TYPE,
        NOT_ENOUGH_SPACE,
        CANT_CREATE,
        FAIL_CREATION,
        ALREADY_EXISTS,
        NOT_EXISTS_GROUP_SPEC,
        NOT_EXISTS_SPEC,
        NOT_EXISTS_GRADE_INFO,
        NOT_EXISTS_ABILITY_RANK,
        NOT_EXISTS_INVALID_SPEC_VALUE,
        NOT_EXISTS_INVALID_GROUP_SPEC_VALUE,
        DB_ERR,
        DB_REPLCAE_CHARACTER_ERR,
        DB_REPLCAE_MECHA_ERR
    }

    /// <summary>
    /// Kinds combine with bitwise OR, e.g. MECHA | CHARACTER = 48; the largest value,
    /// EVENT_DUNGEON_POINT = 65536, is bit 16 and fits easily in an int.
    /// </summary>
    [System.FlagsAttribute]
    public enum E_GIFT_KIND
    {
        NONE = 0,
        GOLD = 1,
        GEAR = 2,
        ENERGY = 4,
        MILEAGE_EXP = 5,
        PVP_TICKET = 8,
        MECHA = 16,
        CHARACTER = 32,
        ITEM = 64,
        CALL = 128,
        CRYSTAL = 256,
        BOOST = 512,
        LEADER_EXP = 1024,
        GACHA_SET = 2048,
        PACKAGE_ITEM = 4096,
        GACHA_ITEM = 8192,
        MECHA_CARD_REWARD_POINT = 16384,
        CHARACTER_CARD_REWARD_POINT = 32768,
        EVENT_DUNGEON_POINT = 65536,
    }

    /// <summary>
    /// Implicit numbering gives NONE = 0, MAILBOX = 1 and IMMEDIATELY_GIVE = 2.
    /// </summary>
    public enum E_GIVE_TYPE
    {
        NONE = 0,
        MAILBOX,
        IMMEDIATELY_GIVE,
    }

    /// <summary>
    /// Every value is written out, 0 to 10, so reordering the lines does not change any value.
    /// </summary>
    public enum E_ITEM_KIND
    {
        MECHA_ENHANCE_RESOURCE = 0,
        CHARACTER_ENHANCE_RESOURCE = 1,
        QUEST_ITEM = 2,
        GACHA_ITEM = 3,
        MECHA_TRANSCENDENCE_RESOURCE = 4,
        CHARACTER_TRANSCENDENCE_RESOURCE = 5,
        CRYSTAL = 6,
        AWAKENING_MAIN_RESOURCE = 7,
        AWAKENING_KEY_RESOURCE = 8,
        AWAKENING_SUB_RESOURCE = 9,
        EVENT_ITEM = 10,
	}

    /// <summary>
    /// Only NONE and JOIN_ITEM are explicit; later members count up from 2, e.g. TRANSCENDENCE = 45
    /// and GACHA_COUNT_EVENT = 53, so a new path appended at the end leaves existing values
    /// unchanged.
    /// </summary>
    public enum E_ITEM_PATH
    {
        NONE = 0,
        JOIN_ITEM = 1,
        ATTENDANCE_REWARD,
        STAGE_CLEAR_REWARD,
        EVENT_GIFT,
        LEADER_LEVEL_REWARD,
        LEADER_LEVEL_UP,
        SHOP,
        GACHA_SHOP,
        GACHA,
        SPECIAL_GACHA,
        QUEST_REWARD,
        ENTER_BATTLE,
        REVIVE_BATTLE,
        EQUIP_CRYSTAL,
        SEND_ENEGRY,
        SELL_CARD,
        SELL_CRYSTAL,
        REPAIR_MECHA,
        ENHANCE_MECHA,
        ENHANCE_CHARACTER,
        EVOLVE_MECHA,
        EVOLVE_CHARACTER,
        FUSION_MECHA,
        FUSION_CHARACTER,
        BUY_MECHA_SLOT,
        BUY_CHARACTER_SLOT,
        BUY_ITEM,
        PEROID_ITEM,
        PACKAGEITEM_GIVE,
        STAGE_STAR_REWARD,
        COUPON,
        BONUS_GACHA,
        EXTRACTION_CARD,
        BUY_CARD_REWARD_POINT,
        EXCHANGE_CARD_REWARD_POINT,
        EVENT_DUNGEON_POINT_REWARD,
        EVENT_DUNGEON_TOTAL_REWARD,
        EVENT_DUNGEON_TODAY_REWARD,
        PVP_GRADE_REWARD,
        PVP_RANKING_REWARD,
        GACHA_SHOP_MECHA,
        GACHA_SHOP_CHARACTER,
        MILEAGE_LEVEL_REWARD,
        MILEAGE_LEVEL_UP,
        TRANSCENDENCE,
        FIRST_PURCHASE_GIVE,
        REFRESH_SPECIAL_GACHA,
        FIRST_PEROID_ITEM,
        CHARAGE_EVENT_DUNGEON_COST,
		MIX_ITEM,
        UPGRADE_ITEM,
        UNEQUIP_CRYSTAL,
        GACHA_COUNT_EVENT,
    }

    public enum E_ITEM_SHOP_CHECK_TYPE
    {
        NONE = 0,
        NEW = 1,
        HOT = 2,
        EVENT = 3,
    }

    public enum E_ITEM_SHOP_LIMIT_COUNT_RENEW_TIME_TYPE
    {
        NONE = 0,
        DAY = 1,
        WEEK = 2,
        MONTH = 3,
        USER = 4,
    }

    /// <summary>
    /// Lowercase members numbered 0 (gold) to 5 (item).
    /// </summary>
    public enum E_KIND
    {
        gold,
        cash,
        character,
        robot,
        gamble,
        item,
    }

    public enum E_LOGIN_NOTICE_TYPE
    {
        NONE = 0,
        TEXT = 1,
        IMAGE = 2,
    }

    /// <summary>
    /// Values are written in hex but the enum has no FlagsAttribute, and NAVER = 0x03 equals
    /// GOOGLE_PLUS | APPLE_GAME_CENTER, so these are compared by equality rather than by testing
    /// bits.
    /// </summary>
    public enum E_LOGIN_PLATFORM_TYPE
    {
        NONE = 0x00,
        GOOGLE_PLUS = 0x01,
        APPLE_GAME_CENTER = 0x02,
        NAVER = 0x03
    }

    /// <summary>
    /// Every value is explicit, 0 to 23, with ALL = 0 as the default.
    /// </summary>
    public enum E_MAIL_TYPE
    {
        ALL = 0,                     //전체
        SYSTEM_GIVE = 1,             //일반지급
        FRIEND_GIFT = 2,             //선물
        LEADER_LEVEL_REWARD = 3,     //리더레벨업보상
        DAILY_QUEST_REWARD = 4,      //일간퀘스트보상
        WEEK_QUEST_REWARD = 5,       //주간퀘스트보상
        ACHIEVEMENT_QUEST_REWARD = 6, //업적퀘스트
        EVENT_REWARD = 7,            //이벤트보상
        PVP_RANKING_REWARD = 8,      //PVP랭킹보상
        OFFERINGPERIOD_REWARD = 9,   // 기간한정 판매보상
        ATTENDANCE_REWARD = 10,      // 출석보상
        PACKAGEITEM_GIVE = 11,       // 구매한 패키지 아이템
        STAGE_COMPLETE_REWARD = 12,  // 스테이지을 클리어했을때 받는 일반보상
        ADMIN_GIVE = 13,             // 관리자페이지에서 지급하는 보상
        ACHIEVEMENT_STAGE_REWARD = 14,  // 스테이지 달성 미션
        DAY_EVENT_DUNGEON_REWARD = 15,
        TOTAL_EVENT_DUNGEON_REWARD = 16,
        POINT_EVENT_DUNGEON_REWARD = 17,  // 이벤트 던전 점수 교환
        PVP_GRADE_REWARD = 18,      // PVP 등급 보상
        MILEAGE_LEVEL_REWARD = 19,  // 마일리지 레벨보상
        MILEAGE_SHOP_ITEM_GIVE = 20,        // 마일리지 상점 - 아이템타입
        MILEAGE_SHOP_PACKAGEITEM_GIVE = 21, // 마일리지 상점 - 패키지타입
        ITEM_SHOP_GIVE = 22,
        PVP_TOURNAMENT_REWARD = 23,   //PVP 토너먼트
    }

    /// <summary>
    /// NONE is 0 and __COUNT__ evaluates to 3.
    /// </summary>
    public enum E_MAIN_TARGETTING
    {
        NONE = 0,
        ALLY = 1,
        ENEMY = 2,

        __COUNT__
    }

    public enum E_NAVIGATOR_MESSAGE_TYPE
    {
        NONE = 0,
        QUEST = 1,
        CONVERSATION = 2,
    }

    public enum E_NOTICE_TYPE
    {
        NONE = 0,
        LOGIN = 1,
        PUSH = 2,
        ROLLING = 3,
    }

    /// <summary>
    /// TOKYO, PARIS and NEWYORK are 0 to 2 here but 2 to 4 in E_STAGE_AREA, so a plain cast between
    /// the two enums shifts the city; converting needs an offset of 2 or a mapping by name.
    /// </summary>
    public enum E_ORGANIZATION
    {
        TOKYO = 0,
        PARIS,
        NEWYORK,
    }

    public enum E_POP_MAIL_TYPE
    {
        ALL = 0,
        WITHOUT_FRIEND_GIFT = 1,        //선물 제외
        ONLY_FRIEND_GIFT = 2,           //선물 전용
    }

    /// <summary>
    /// NONE = -1, then ENERGY = 0 up to MILEAGE_CATEGORY_1 = 14; default(E_PRODUCT_CATEGORY) is
    /// ENERGY.
    /// </summary>
    public enum E_PRODUCT_CATEGORY
    {
        NONE = -1,
        ENERGY,
        PVP_TICKET,
        GOLD,
        GACHA_TICKET,
        CALL,
        CRYSTAL,
        EVOLVE_RESOURCE,
        BOOST,
        GEAR,
        CASH,
        FUNCTIONALITY,
        PACKAGE,
        CHAR_POINT,
        MECHA_POINT,
        MILEAGE_CATEGORY_1,
    }

    public enum E_PURCHASE_TYPE
    {
        NORMAL,
        END,
        CLOSE,
        RESET,
    }

    public enum E_PUSH_NOTICE_TYPE
    {
        NONE = 0,
        NOW = 1,
        RESERVATION = 2,
    }

    /// <summary>
    /// Implicit values run from MAX_DURABILITY = 0 to GENERAL_EVENT_NOTICE = 14.
    /// </summary>
    public enum E_PUSH_NOTI_TYPE
    {
        MAX_DURABILITY = 0,          // 내구도 MAX 회복
        MAX_ENERY,                   // 에너지 MAX 회복
        OPEN_RAID_STAGE,             // 레이드 이벤트 오픈
        DAILY_LEADER_REWARD,         // 리더 정규 보상 알림
        EXPIRATION_BOOSTER_GOLD,     // 부스터 소멸 알림
        EXPIRATION_BOOSTER_LEADER_EXP,
        EXPIRATION_BOOSTER_UNIT_EXP,
        EXPIRATION_PACKAGE_IN_THREE_DAY,   //패키지 소멸 알림
        AVAILABLE_FREE_GACHA,        // 무료 뽑기 알림
        MAX_TICKET,                  // 티켓 MAX 회복
        NOTICE,                      // 직접 입력한 공지사항
        LAUNCH_TIME_EVENT,
        EVENING_TIME_EVENT,
        WEEKEND_TIME_EVENT,
        GENERAL_EVENT_NOTICE
    }

    /// <summary>
    /// INVALID = -1 leaves ROUND1 at 0 and FINAL at 4, so later rounds have larger values and the
    /// default is ROUND1, not INVALID.
    /// </summary>
    public enum E_PVP_TOURNAMENT_ROUND
    {
        INVALID = -1,

        ROUND1,
        ROUND2,
        ROUND3,
        SEMI_FINALS,
        FINAL
    }

    public enum E_PVP_TYPE
    {
        ARENA = 0,  // 아레나
        TOURNAMENT, // 토너먼트
    }

    public enum E_QUEST_CATEGORY
    {
        NONE = 0,
        DAILY,
        WEEK,
        SEASON,
        COLLECTION,
    }

    /// <summary>
    /// NONE is 0 and conditions count up implicitly from CLEAR_STAGE = 1 to ENTER_PVP = 54.
    /// </summary>
    public enum E_QUEST_CONDITION
    {
        NONE = 0,
        CLEAR_STAGE,
        DEFEAT_STAGE,
        NEVER_DIED_CLEAR,
        CLEAR_EASY_STAGE,
        CLEAR_NORMAL_STAGE,
        CLEAR_HARD_STAGE,
        REVIVE_STAGE,
        ENTER_SPECIAL_STAGE,
        ENTER_RAID_STAGE,
        CLEAR_RAID_STAGE,
        ENTER_MIRROR_STAGE,
        ENTER_ATTRIBUTE_STAGE,
        ENTER_SYNCHRO_STAGE,
        ENTER_INFINITY_STAGE,
        CLEAR_INFINITY_STAGE,
        ENTER_LIKABILITY_STAGE,
        KILL_MECHA,
        BATTLE_COMBINATION,
        CLEAR_COMBINATION,
        LEADER_LEVEL,
        MECHA_LEVEL,
        CHARACTER_LEVEL,
        ENHANCE_MECHA,
        ENHANCE_CHARACTER,
        EVOLVE_MECHA,
        EVOLVE_CHARACTER,
        FUSION_MECHA,
        FUSION_CHARACTER,
        FIX_DURABILITY,
        GET_MECHA,
        GET_CHARACTER,
        GACHA_MECHA,
        GACHA_CHARACTER,
        EQUIP_CRYSTAL,
        GET_CRYSTAL,
        GACHA_CRYSTAL,
        GET_MECHA_ENHANCE_RESOURCE,
        GET_CHARACTER_ENHANCE_RESOURCE,
        INVITE_FRIENDS,
        REGISTER_FRIENDS,
        PRESENT_FRIENDS,
        HELP_FRIENDS,
        CLEAR_DAILY_QUEST,
        CLEAR_WEEK_QUEST,
        SPEND_GOLD,
        CLEAR_TUTORIAL,
        BUY_ITEMSHOP,
        VICTORY_PVP,
        DEFEAT_PVP,
        GET_COMBINATION,
        VISIT_FRIENDS,
        COMPLETE_MECHA_ALBUM,
        COMPLETE_CHARACTER_ALBUM,
        ENTER_PVP,
    }

    /// <summary>
    /// ISkill.RangeType holds one of these; MELEE = 0 is the default and __COUNT__ is 2.
    /// </summary>
    public enum E_RANGE_TYPE
    {
        MELEE = 0,
        RANGE = 1,

        __COUNT__
    }

    public enum E_REMOVE_BUFF_TYPE
    {
        ALL = 0,
        BUFF = 1,
        DEBUFF = 2,
    }

    public enum E_REWARD_RANKING_TYPE
    {
        ABSOLUTE = 0,
        PERCENT = 1,
    }

    public enum E_SELL_COST_TYPE
    {
        GOLD,
        GEAR,
        CASH,
    }

    public enum E_SHOP_CATEGORY
    {
        SHOP = 0,
        POINT_SHOP = 1,
        MILEAGE_SHOP = 2,
    }

    public enum E_SKILL_TYPE
    {
        NORMAL = 0,     // 평타
        ACTIVE = 1,     // 액티브 스킬
        BUFF = 2,       // 버프 스킬
        SPECIAL = 3,    // 특수 스킬
        PASSIVE = 4,    // 패시브 스킬
        CONDITION_PASSIVE = 5,    // 조건부패시브 스킬
        /// <summary>
        /// Evaluates to 6, one past CONDITION_PASSIVE.
        /// </summary>
        __COUNT__,
    }

    /// <summary>
    /// TUTORIAL = 1, then TOKYO = 2 through TOURNAMENT = 8, with MAX = 9 above every area.
    /// </summary>
    public enum E_STAGE_AREA
    {
        NONE = 0,
        TUTORIAL = 1,
        TOKYO,
        PARIS,
        NEWYORK,
        SPECIAL,
        EVENT_DUNGEON,
        PVP,
        TOURNAMENT,
        MAX,
    }

    public enum E_STAGE_CATEGORY
    {
        SINGLE,
        RAID,
        ARENA,
    }

    /// <summary>
    /// NONE = -1 keeps EASY at 0, so __COUNT__ = 4 counts EASY through VERYHARD and a 0-based loop
    /// skips NONE.
    /// </summary>
    public enum E_STAGE_DIFFICULTY
    {
        NONE = -1,
        EASY = 0,
        NORMAL,
        HARD,
        VERYHARD,
        __COUNT__,
    }

    /// <summary>
    /// NONE = -1 and COMMON = 0, then implicit values up to TOURNAMENT_PVP = 20;
    /// default(E_STAGE_TYPE) is COMMON.
    /// </summary>
    public enum E_STAGE_TYPE
    {
        NONE = -1,
        COMMON = 0,
        LIKABILITY,
        RAID,
        MIRROR,
        ATTRIBUTE,
        SYNCHRO,
        INFINITY,
        EVENT,
        NORMAL_PVP,
        TUTORIAL,
        PROLOGUE,
        BOSS,
        SPECIAL,
        INFINITY_EX,
        RAID_GM,
        WAVE_DEFENSE,
        WAVE_GM,
        WAVE_COMBINATION,
        WAVE_COMMON,
        INFINITY_SPECIAL,
        TOURNAMENT_PVP,
    }

    public enum E_STORE_TYPE
    {
        NONE = 0,
        APPLE = 1,
        GOOGLE = 2,
        ONE = 3,
        NAVER = 4,
        CULTURE_LAND = 5,
    }

    /// <summary>
    /// NONE is -1, so default(E_SUB_SKILL_TYPE) is HP, not NONE.
    /// </summary>
    public enum E_SUB_SKILL_TYPE
    {
        NONE = -1,
        HP = 0,
        RELEASE_BUFF = 1,
        ATTACK = 2,
        DEFENSE = 3,
        IMMUNE = 4,
        MEZ_IMMUNE = 5,
        STUN = 6,
        SILENCE = 7,
        CRITICAL_PERCENT = 8,
        MAX_HP = 9,
        SHIELD = 10,
        PROVOCATION = 11,
        DOT_DAMAGE = 12,
        HP_ABSORB = 13,
        SPECIAL = 14,
        ORDER_LAST = 15,
        ORDER_FIRST = 16,
        COUNTDOWN_EXPLOSION = 17,
        REVIVE = 18,
        SPAWN = 19,
        UNRECOVERABLE = 20,
        RESIST_STUN = 21,
        RESIST_SILENCE = 22,
        ATTACKING_DAMAGE_RATE = 23,
        ATTACKED_DAMAGE_RATE = 24,

        /// <summary>
        /// Evaluates to 25, one past ATTACKED_DAMAGE_RATE, counting HP through ATTACKED_DAMAGE_RATE
        /// but not NONE.
        /// </summary>
        __COUNT__
    }

    /// <summary>
    /// Each member other than NONE sets a single bit, so a group is an OR of members, e.g. OGAMI |
    /// SAKURA = 0x03. The trailing numbers give the one-based bit position (MARIA = 0x04 = 1
    /// &lt;&lt; 2 is 3). The top member, ANRI = 0x20000000, is bit 29 and fits in a signed int.
    /// </summary>
    [System.FlagsAttribute]
    public enum E_SYNC_ID
    {
        NONE = 0,
        OGAMI = 0x01,//1
        SAKURA = 0x02,//2
        MARIA = 0x04,//3
        KOHRAN = 0x08,//4
        SUMIRE = 0x10,//5
        IRIS = 0x20,//6
        KANNA = 0x40,//7
        ORIHIME = 0x80,//8
        RENI = 0x0100,//9
        ERICA = 0x0200,//10
        GLYCINE = 0x0400,//11
        COQUELICOT = 0x0800,//12
        LOBELIA = 0x1000,//13
        HANABI = 0x2000,//14
        SHINJIRO = 0x4000,//15
        GEMINI = 0x8000,//16
        SAGITTA = 0x010000,//17
        RIKARITTA = 0x020000,//18
        DIANA = 0x040000,//19
        SUBARU = 0x080000,//20
        RATCHET = 0x100000,//21
        KASUMI = 0x200000,//22
        YURI = 0x400000,//23
        TSUBAKI = 0x800000,//24
        AYAME = 0x1000000,//25
        KAEDE = 0x02000000,//26
        MELL = 0x04000000,//27
        /// <summary>
        /// CI, PLUM and ANRI continue the sequence at bits 27, 28 and 29.
        /// </summary>
        CI = 0x08000000,
        PLUM = 0x10000000,
        ANRI = 0x20000000,
    }

    /// <summary>
    /// No NONE member: MYSELF = 0 is the default, and __COUNT__ evaluates to 4.
    /// </summary>
    public enum E_TARGETTING
    {
        MYSELF = 0,
        ALLY = 1,
        ENEMY = 2,
        LEADER = 3,

        __COUNT__
    }

    /// <summary>
    /// Explicit values 0 to 14, with NONE at 0.
    /// </summary>
    public enum E_TARGET_BUFF_TYPE
    {
        NONE = 0,
        ATTACK_UP = 1,
        DEFENSE_UP = 2,
        CRITICAL_UP = 3,
        ATTACK_DOWN = 4,
        DEFENSE_DOWN = 5,
        CRITICAL_DOWN = 6,
        DOT_DAMAGE = 7,
        STUN = 8,
        SILENCE = 9,
        IMMUNE = 10,
        MEZ_IMMUNE = 11,
        RESIST_STUN = 12,
        RESIST_SILENCE = 13,
        SHIELD = 14,
    }

    /// <summary>
    /// Each unban flag uses the same bit as its E_BAN_TYPE counterpart (CHATTING_UNBAN and
    /// CHATTING_BAN are both 0x08), so the two enums can be matched by numeric value.
    /// </summary>
    [System.FlagsAttribute]
    public enum E_UNBAN_TYPE
    {
        NONE = 0,
        LOGIN_FOREVER_UNBAN = 0x02,
        LOGIN_PERIOD_UNBAN = 0x04,
        CHATTING_UNBAN = 0x08,
        MAILBOX_UNBAN = 0x10,
        SHOP_UNBAN = 0x20
    }

    /// <summary>
    /// ISkill.UseArea holds one of these; ALL = 0 is the default, followed by PVP, SPECIAL and
    /// EVENT_DUNGEON as 1 to 3.
    /// </summary>
    public enum E_USE_AREA
    {
        ALL = 0,
        PVP,
        SPECIAL,
        EVENT_DUNGEON,
    }
}
