/*
 * Game-wide tuning values, limits, IDs, asset names and colours, kept as public static fields that
 * any code can read and reassign at run time. PLATFORM_FOLDER is the only property, and
 * BundleSystemDefine.bundleRootPath uses it to pick the bundle subfolder.
 */
using UnityEngine;

public class SystemDefine
{
    /// <summary>
    /// 0.5625 is 9/16, and CRITICAL_RATIO below is 1/2.
    /// </summary>
    public static float STANDARD_RATIO = 0.5625f;
    public static float CRITICAL_RATIO = 0.5f;
    public static float LONG_PRESS_TIME = 1f;
    public static float REPEAT_REQ_MAIL_TIME = 50f;
    public static float REPEAT_REQ_QUEST_TIME = 65f;
    public static float REPEAT_REQ_FRIENDS_TIME = 100f;
    public static float REPEAT_REQ_EVENT_NOTICE = 120f;
    public static float REPEAT_REQ_GACHA_BANNER = 300f;
    public static float REPEAT_REQ_ROLLING_NOTICE = 30f;
    public static float REPEAT_ENCRYPT_CARD_DATA = 5f;
    public static float BATTLE_RESULT_DIRECTION_FRAME = 20f;
    public static float ACTION_CHANGE_DELAY = 1f;
    public static float ORTHOGRAPHIC_CAMERA_SIZE_VALUE = 1f;
    public static float BLANK_SIZE = 20f;
    /// <summary>
    /// 0x40000000 equals 1,073,741,824, which is 2^30.
    /// </summary>
    public static int MAX_ASSET_BUNDLE_CACHE_BYTE_SIZE = 0x40000000;
    public static int PERCENT_UNIT = 10000;
    public static int MIN_MAX_DAMAGE = 1000;
    public static int MINUS_DURABILITY = 10;
    public static int LEADER_SPECIAL_STAT_TERM = 5;
    public static int MAX_HELPER_COUNT = 1;
    public static int MAX_BATTLE_UNIT = 6;
    public static int MAX_INFINITY_TICKET = 5;
    public static int MAX_TRANSCENDENCE = 6;
    public static int MAX_GRADE = 6;
    public static int AWAKENING_GRADE = 10;
    public static int BASIC_CARD_FRAME_GRADE = 3;
    public static int MAX_RANK = 5;
    /// <summary>
    /// 0x1388 is 5000 in decimal.
    /// </summary>
    public static int ATTACK = 0x1388;
    public static int TODAY_MAX_DELETE_FRIEND = 10;
    public static int MAX_CHARACTER_NICK = 8;
    public static int MIN_CHARACTER_NICK = 2;
    public static int MAX_STAGE_STAR = 3;
    public static int MAX_LEVEL_STAGE_STAR_REWARD = 4;
    public static int TUTORIAL_IRIS_MECHA_ID = 1050112;
    public static int TUTORIAL_SAKURA_MECHA_ID = 1020112;
    public static int TUTORIAL_OGAMI_MECHA_ID = 1010112;
    /// <summary>
    /// 0x2710 is 10000, the same value as PERCENT_UNIT.
    /// </summary>
    public static int MAX_BONUS_GACHA_POINT = 0x2710;
    public static int MULTI_SELL_UNIT_MAX_COUNT = 20;
    public static int MULTI_SELL_CRYSTAL_MAX_COUNT = 30;
    public static int WARNING_CRYSTAL_GRADE = 5;
    public static int WARNING_UNIT_GRADE = 4;
    public static int AWAKENING_CONDITION_ABILITY_GRADE = 5;
    /// <summary>
    /// These hex stage IDs are 111, 121 and 122 in decimal.
    /// </summary>
    public static int PROLOGUE_STAGE_ID = 0x6f;
    public static int TUTORIAL_STAGE1_ID = 0x79;
    public static int TUTORIAL_STAGE2_ID = 0x7a;
    public static int MAX_MECHA_MOUNT_COUNT = 20;
    public static string LOCAL_LANG_TYPE = "LocalLangType";
    public static string BASIC_CARD_FRAME = "cardframe_basic";
    public static string GOLD_CARD_FRAME = "cardframe_gold";
    public static string AWAKENING_CARD_FRAME = "cardframe_awakening";
    public static string LAST_BUNDLE_VERSION = "LastBundleVersion";
    public static string PROLOGUE_DIALOGUE_SAVE = "PrologueDialogueEnd";
    public static string PROLOGUE_BATTLE_SAVE = "PrologueBattleEnd";
    public static string TUTORIAL1_SAVE = "Tutorial1End";
    public static string TUTORIAL2_SAVE = "Tutorial2End";
    public static string TUTORIAL3_SAVE = "Tutorial3End";
    public static string TUTORIAL_IRIS_DISPOSE = "DisposeEnd";
    /// <summary>
    /// 0.6588 is about 168/255 on each channel, a neutral gray.
    /// </summary>
    public static Color GRAY_TEXT_COLOR = new Color(0.6588f, 0.6588f, 0.6588f);
    public static string NULL_STRING = "NULL";
    public static string GEAR_ICON_NAME = "cashicon";
    public static string GOLD_ICON_NAME = "goldicon";
    /// <summary>
    /// Bracketed hex colour codes in NGUI label markup; text after such a tag stays coloured until
    /// an NGUI [-] tag.
    /// </summary>
    public static string YELLOW_COLOR_CODE = "[FFFF33]";
    public static string GRAY_COLOR_CODE = "[4F4F4F]";
    public static string BLUE_COLOR_CODE = "[33CCCC]";
    public static string RED_COLOR_CODE = "[FF0000]";
    public static string ATTR_WARTER = "type_blue00";
    public static string ATTR_TREE = "type_green00";
    public static string ATTR_FIRE = "type_red00";
    public static string CHAR_NORMAL_EDGE = "type_silver00";
    public static string CHAR_GOLD_EDGE = "type_gold00";
    /// <summary>
    /// The mecha edge sprite names add a suffix to the character ones, while both awakening edges
    /// share "type_rainbow00".
    /// </summary>
    public static string MECHA_NORMAL_EDGE = "type_silver00_kwangmu";
    public static string MECHA_GOLD_EDGE = "type_gold00_kwangmu";
    public static string MECHA_AWAKENING_EDGE = "type_rainbow00";
    public static string CHAR_AWAKENING_EDGE = "type_rainbow00";
    public static string FAIL_STAGE = "FailStage";
    public static string SAVE_INFINITY_DUNGEON_NAME = "SaveLastInfinityDungeon";
    public static string IOS_LINK_GAME_CENTER = "GuestMode";
    /// <summary>
    /// The Vector3 and Vector2 forms of the same point, with every component set to 99999.
    /// </summary>
    public static Vector3 ANDROMEDA_POS_3D = new Vector3(99999f, 99999f, 99999f);
    public static Vector2 ANDROMEDA_POS_2D = new Vector2(99999f, 99999f);
    public static float WWW_REQUST_TIMEOUT_LENGTH = 20f;
    public static string PLATFORM_FOLDER
    {
         // Returns "android" whatever Application.platform is, so every bundle root path built by
         // BundleSystemDefine contains "/android/".
         get { return "android"; }
    }
}
