/*
 * Pairs an item ID with its expiry time. GiftResult decodes BOOST gifts into this type.
 */
namespace SrpgPacket.Common
{
    using System;

    public class ItemAndExpiration
    {
        public ushort ID;
        public DateTime Expiration;

        public ItemAndExpiration()
        {
        }

        /// <summary>
        /// The expiration is passed by ref but only read. Since DateTime is a struct, the field
        /// receives its own copy of the value.
        /// </summary>
        public ItemAndExpiration(ushort itemID, ref DateTime expiration)
        {
            ID = itemID;
            Expiration = expiration;
        }
    }
}
