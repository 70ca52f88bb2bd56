/*
 * Looks up a combination key in table data supplied by a delegate, matching either by bit-flag
 * subset or by list membership; both forms return 0 when nothing matches.
 */
using System;
using System.Collections.Generic;
namespace SrpgPacket.Common
{
    public class CombinationBuilder
    {
        public CombinationBuilder()
        {
        }

        /// <summary>
        /// An entry qualifies when all of its flags are set in syncIDs. Keys are visited in
        /// ascending order, and a qualifying entry replaces the current pick when its flag value is
        /// at least the previous pick's, so the largest qualifying value wins and ties go to the
        /// higher key. With syncIDs 0b011 and entries 10→0b001, 20→0b011 and 30→0b100, key 10 is
        /// picked, then 20; 30 fails, so 20 is returned.
        /// </summary>
        public static int FindCombination(E_SYNC_ID syncIDs, CombinationSumDictDelegate sumDictDelegate)
        {
            SortedDictionary<int, E_SYNC_ID> dict = sumDictDelegate();

            int ret = 0;
            E_SYNC_ID tmp = E_SYNC_ID.NONE;
            foreach (KeyValuePair<int, E_SYNC_ID> pair in dict)
            {
                if ((syncIDs & pair.Value) == pair.Value && tmp <= pair.Value)
                {
                    ret = pair.Key;
                    tmp = pair.Value;
                }
            }

            return ret;
        }

        /// <summary>
        /// An entry qualifies when every ID in its list appears in synchroID_list, so an empty list
        /// always qualifies. The last qualifying entry enumerated wins, so with several matches the
        /// result follows the Dictionary's enumeration order.
        /// </summary>
        public static int FindCombination(List<E_SYNC_ID> synchroID_list, CombinationSetDictDelegate setDictDelegate)
        {
            Dictionary<int, List<E_SYNC_ID>> dict = setDictDelegate();

            bool hitFlag = true;
            int ret = 0;
            foreach (KeyValuePair<int, List<E_SYNC_ID>> pair in dict)
            {
                hitFlag = true;
                foreach (E_SYNC_ID synchroID in pair.Value)
                {
                    if (!synchroID_list.Contains(synchroID))
                    {
                        hitFlag = false;
                    }
                }

                if (hitFlag)
                {
                    // ヒットしていたら格納
                    ret = pair.Key;
                }
            }

            return ret;
        }
    }
}
