/*
 * Orders quests by ID and then by Level, both ascending, for any sorting API that accepts an
 * IComparer<CollectQuest>.
 */
namespace SrpgPacket.Common
{
    using System.Collections.Generic;

    public class CollectQuestComparer : IComparer<CollectQuest>
    {
        public CollectQuestComparer()
        {
        }

        /// <summary>
        /// クエストのソートロジック.
        /// </summary>
        /// <param name="x">クエスト情報</param>
        /// <param name="y">クエスト情報</param>
        /// <returns>結果</returns>
        public int Compare(CollectQuest x, CollectQuest y)
        {
            // IDでソート.
            if (x.ID < y.ID)
            {
                return -1;
            }
            else if (x.ID > y.ID)
            {
                return 1;
            }

            // IDが等しい場合はレベルでソート.
            if (x.Level < y.Level)
            {
                return -1;
            }
            else if (x.Level > y.Level)
            {
                return 1;
            }

            // Reached only when ID and Level both match. Category, Condition and Count are
            // ignored, so two such quests tie, and an unstable sort such as List<T>.Sort may place
            // them in either order.
            return 0;
        }
    }
}
