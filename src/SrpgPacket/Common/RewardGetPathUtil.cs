/*
 * Maps the path by which an item was obtained to the mail type used to deliver it, through one
 * static switch with a fallback.
 */
namespace SrpgPacket.Common
{
        public class RewardGetPathUtil
        {
                public RewardGetPathUtil()
                {
                }

                public static E_MAIL_TYPE ConvertGetPathToMail(E_ITEM_PATH getPath)
                {
                        switch (getPath) {
                        // PEROID_ITEM is delivered as an OFFERINGPERIOD_REWARD mail, and each of
                        // the three event dungeon reward paths (today, total, point) has its own
                        // mail type.
                        case E_ITEM_PATH.PEROID_ITEM:
                                return E_MAIL_TYPE.OFFERINGPERIOD_REWARD;
                        case E_ITEM_PATH.STAGE_STAR_REWARD:
                                return E_MAIL_TYPE.ACHIEVEMENT_STAGE_REWARD;
                        // Coupons and event gifts share EVENT_REWARD, and the gacha, extraction
                        // and reward-point paths share SYSTEM_GIVE.
                        case E_ITEM_PATH.COUPON:
                        case E_ITEM_PATH.EVENT_GIFT:
                                return E_MAIL_TYPE.EVENT_REWARD;
                        case E_ITEM_PATH.BONUS_GACHA:
                        case E_ITEM_PATH.GACHA:
                        case E_ITEM_PATH.EXTRACTION_CARD:
                        case E_ITEM_PATH.BUY_CARD_REWARD_POINT:
                        case E_ITEM_PATH.EXCHANGE_CARD_REWARD_POINT:
                                return E_MAIL_TYPE.SYSTEM_GIVE;
                        case E_ITEM_PATH.STAGE_CLEAR_REWARD:
                                return E_MAIL_TYPE.STAGE_COMPLETE_REWARD;
                        case E_ITEM_PATH.QUEST_REWARD:
                                return E_MAIL_TYPE.DAILY_QUEST_REWARD;
                        case E_ITEM_PATH.ATTENDANCE_REWARD:
                                return E_MAIL_TYPE.ATTENDANCE_REWARD;
                        case E_ITEM_PATH.EVENT_DUNGEON_TODAY_REWARD:
                                return E_MAIL_TYPE.DAY_EVENT_DUNGEON_REWARD;
                        case E_ITEM_PATH.EVENT_DUNGEON_TOTAL_REWARD:
                                return E_MAIL_TYPE.TOTAL_EVENT_DUNGEON_REWARD;
                        case E_ITEM_PATH.EVENT_DUNGEON_POINT_REWARD:
                                return E_MAIL_TYPE.POINT_EVENT_DUNGEON_REWARD;
                        case E_ITEM_PATH.PVP_GRADE_REWARD:
                                return E_MAIL_TYPE.PVP_GRADE_REWARD;
                        case E_ITEM_PATH.PVP_RANKING_REWARD:
                                return E_MAIL_TYPE.PVP_RANKING_REWARD;
                        // Any path not listed, including values outside the enum, also falls back
                        // to SYSTEM_GIVE, so the explicit SYSTEM_GIVE cases return the same result
                        // as the default.
                        default:
                                return E_MAIL_TYPE.SYSTEM_GIVE;
                        }
                }
        }
}
