/*
 * Tracks, for one user and one shop entry, a usage count and an expiry time.
 */
namespace SrpgPacket.Common
{
    using System;

    public class ItemShopUserRecord
    {
        public ItemShopUserRecord()
        {
        }

        /// <summary>
        /// Leaves Id at 0. The ref expiration is only read and is stored as a value copy.
        /// </summary>
        public ItemShopUserRecord(string userID, int itemShopID, int count, ref DateTime expiration)
        {
            UserID = userID;
            ItemShopID = itemShopID;
            Count = count;
            Expiration = expiration;
        }

        /// <summary>
        /// No constructor here sets Id, so it holds 0 until something assigns it.
        /// </summary>
        public int Id {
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
        // item_shopurlのID
        //
        public int ItemShopID
        {
            get;
            set;
        }

        //
        // 回数
        //
        public int Count
        {
            get;
            set;
        }

        //
        // 有効期限
        //
        public DateTime Expiration
        {
            get;
            set;
        }
    }
}
