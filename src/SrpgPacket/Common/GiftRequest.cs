/*
 * Describes one reward to grant: its kind, ID, count, attribute option and a bonus count. Static
 * Create overloads build requests either from typed values or from parallel arrays of strings,
 * parsing each column.
 */
using System;
using System.Text;

namespace SrpgPacket.Common
{
    public class GiftRequest
    {

        public E_GIFT_KIND Type;
        public int Id;
        public int Count;
        public E_ATTR Option;
        public int BonusCount;

        public GiftRequest()
        {
        }

        public GiftRequest(E_GIFT_KIND type, int id, int count, E_ATTR option)
        {
            Type = type;
            Id = id;
            Count = count;
            Option = option;
        }

        /// <summary>
        /// True for both gacha kinds, set and item.
        /// </summary>
        public bool IsGacha()
        {
            return (Type == E_GIFT_KIND.GACHA_SET || Type == E_GIFT_KIND.GACHA_ITEM);
        }

        /// <summary>
        /// BonusCount is not part of the text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("Type [{0}] ID[{1}] Count[{2}] Option[{3}]", Type, Id, Count, Option));
            return sb.ToString();
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <returns></returns>
        public GiftRequest Clone()
        {
            // Copies through the four-argument constructor, so the copy's BonusCount starts at 0.
            return new GiftRequest(Type, Id, Count, Option);
        }

        /// <summary>
        /// Builds one request per entry of rewardTypes from four parallel arrays whose elements
        /// must be strings; the other arrays need at least as many entries. Kinds and options go
        /// through Enum.Parse, which accepts member names or numeric strings and is case-sensitive,
        /// and IDs and counts go through int.Parse. A non-string element throws
        /// InvalidCastException and unparsable text throws, so no partial array is returned.
        /// </summary>
        public static GiftRequest[]Create(object[] rewardTypes, object[] rewardIds, object[] rewardCounts,object[] rewardOptions)
        {

            GiftRequest[] giftRequest = new GiftRequest[rewardTypes.Length];

            for (int i = 0;i < rewardTypes.Length; i++)
            {
                giftRequest[i] = Create(
                       (E_GIFT_KIND)System.Enum.Parse(typeof(E_GIFT_KIND),(string)rewardTypes[i]),
                       int.Parse((string)rewardIds[i]),
                       int.Parse((string)rewardCounts[i]),
                       (E_ATTR)System.Enum.Parse(typeof(E_ATTR),(string)rewardOptions[i])
                       );
            }
            return giftRequest;

        }

        /// <summary>
        /// Same as the four-array form, with every option set to NONE.
        /// </summary>
        public static GiftRequest[] Create(object[] rewardTypes, object[] rewardIds, object[] rewardCounts)
        {

            GiftRequest[] giftRequest = new GiftRequest[rewardTypes.Length];

            for (int i = 0; i < rewardTypes.Length; i++)
            {
                giftRequest[i] = Create(
                       (E_GIFT_KIND)System.Enum.Parse(typeof(E_GIFT_KIND), (string)rewardTypes[i]),
                       int.Parse((string)rewardIds[i]),
                       int.Parse((string)rewardCounts[i]), E_ATTR.NONE
                      
                       );
            }
            return giftRequest;

        }



        /// <summary>
        /// BonusCount is not a parameter and stays 0.
        /// </summary>
        public static GiftRequest Create(E_GIFT_KIND rewardType, int rewardId, int rewardCount, E_ATTR rewardOption = E_ATTR.NONE)
        {
            GiftRequest giftRequest = new GiftRequest();
            giftRequest.Type = rewardType;
            giftRequest.Id = rewardId;
            giftRequest.Option = rewardOption;
            giftRequest.Count = rewardCount;
            return giftRequest;
        }
    }


}
