/*
 * Tracks a user's time-limited item with two separate clocks, a cool-time expiry and a period
 * expiry. It also records the last time the item was received.
 */
namespace SrpgPacket.Common
{
    using System;

    public class PeriodItem
    {
        public PeriodItem()
        {
        }

        /// <summary>
        /// Leaves LastReceivedTime at default(DateTime) and UserID null. The ref arguments are only
        /// read and copied.
        /// </summary>
        public PeriodItem(int id, ref DateTime coolTimeExpiration, ref DateTime periodExpiration)
        {
            ID = id;
            CoolTimeExpiration = coolTimeExpiration;
            PeriodExpiration = periodExpiration;
        }

        /// <summary>
        /// Same as the overload above, but also records the last receipt time.
        /// </summary>
        public PeriodItem(int id, ref DateTime coolTimeExpiration, ref DateTime periodExpiration, ref DateTime lastReceivedTime)
        {
            ID = id;
            CoolTimeExpiration = coolTimeExpiration;
            PeriodExpiration = periodExpiration;
            LastReceivedTime = lastReceivedTime;
        }

        //
        // ItemのID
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
        // クールタイムの有効期限
        //
        public DateTime CoolTimeExpiration
        {
            get;
            set;
        }

        //
        // 有効期限
        //
        public DateTime PeriodExpiration
        {
            get;
            set;
        }

        //
        // 受け取り日時
        //
        public DateTime LastReceivedTime
        {
        	get;
        	set;
        }
    }
}
