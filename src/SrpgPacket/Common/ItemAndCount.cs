/*
 * Pairs an item ID with a quantity. GiftResult decodes ITEM and CRYSTAL gifts into this type.
 */
namespace SrpgPacket.Common
{
    using Newtonsoft.Json;

    public class ItemAndCount
    {
        /// <summary>
        /// Newtonsoft.Json skips UserID, so the JSON carries only ID and Count, and a deserialized
        /// instance has UserID null.
        /// </summary>
        [JsonIgnore]
        public string UserID;
        public int ID;
        public int Count;

        public ItemAndCount()
        {
        }

        public ItemAndCount(int itemID, int count)
        {
            ID = itemID;
            Count = count;
        }
    }
}
