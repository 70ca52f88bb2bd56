/*
 * Records a time-limited boost held by a user: its ID, purchase time, expiry and an event flag.
 */
namespace SrpgPacket.Common
{
    using System;

    public class PeriodBoost
    {
        public PeriodBoost()
        {
        }

        /// <summary>
        /// RegDate is stamped with the current local time, while UserID stays null and IsEvent
        /// stays false. The ref expiration is only read.
        /// </summary>
        public PeriodBoost(int itemID, ref DateTime expiration)
        {
            ID = itemID;
            Expiration = expiration;
            RegDate = DateTime.Now;
        }

        //
        // ブーストID
        //
        public int ID
        {
            get;
            set;
        }

        //
        // ユーザーID
        //
        public string UserID
        {
            get;
            set;
        }

        //
        // 購入日
        //
        public DateTime RegDate
        {
            get;
            set;
        }

        //
        // 有効時間
        //
        public DateTime Expiration
        {
            get;
            set;
        }

        //
        // イベントに参加したか
        //
        public bool IsEvent
        {
            get;
            set;
        }
    }
}
