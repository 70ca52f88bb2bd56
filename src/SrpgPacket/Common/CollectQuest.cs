/*
 * Holds one quest's definition together with a user's progress on it. ID and Level identify the
 * quest, Category and Condition say what is counted, and Count is the target value. UnlockDate,
 * IsCompleted and ReceivedReward track the user's state. CollectQuestComparer orders instances,
 * and ToString renders most fields as one line of text.
 */
namespace SrpgPacket.Common
{
    using System;
    using System.Text;

    public class CollectQuest
    {
        public CollectQuest()
        {
        }

        /// <summary>
        /// Full constructor. The two flags default to false, so an unlocked, unfinished quest can
        /// be built from the first six values alone. UserID is left null.
        /// </summary>
        public CollectQuest(ushort id, byte level, E_QUEST_CATEGORY category, E_QUEST_CONDITION condition, int count, DateTime unlockDate, bool isCompleted = false, bool receivedReward = false)
        {
            ID = id;
            Level = level;
            Category = category;
            Condition = condition;
            Count = count;
            UnlockDate = unlockDate;
            IsCompleted = isCompleted;
            ReceivedReward = receivedReward;
        }

        /// <summary>
        /// Leaves UnlockDate at default(DateTime), both flags false and UserID null, so the result
        /// describes the quest itself without any unlock time.
        /// </summary>
        public CollectQuest(ushort id, byte level, E_QUEST_CATEGORY category, E_QUEST_CONDITION condition, int count)
        {
            ID = id;
            Level = level;
            Category = category;
            Condition = condition;
            Count = count;
        }

        /// <summary>
        /// ユーザーID.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// クエストのID.
        /// </summary>
        public ushort ID { get; set; }

        /// <summary>
        /// クエストのレベル.
        /// </summary>
        public byte Level { get; set; }

        /// <summary>
        /// クエストのカテゴリ.
        /// </summary>
        public E_QUEST_CATEGORY Category { get; set; }

        /// <summary>
        /// クエストの条件.
        /// </summary>
        public E_QUEST_CONDITION Condition { get; set; }

        /// <summary>
        /// クエストの条件の上限値.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// クエストの解除日時.
        /// </summary>
        public DateTime UnlockDate { get; set; }

        /// <summary>
        /// クエスト達成状況.
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// クエスト報酬の受け取り状況.
        /// </summary>
        public bool ReceivedReward { get; set; }

        /// <summary>
        /// toString.
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // UserID, Category and Condition are left out of the text, and UnlockDate is formatted
            // with the current culture. The result looks like "ID[3] Level[1] Count[10]
            // UnlockDate[...] IsCompleted[False] ReceivedReward[False]".
            sb.Append(string.Format("ID[{0}] Level[{1}] Count[{2}] UnlockDate[{3}] IsCompleted[{4}] ReceivedReward[{5}]", this.ID, this.Level, this.Count, this.UnlockDate, this.IsCompleted, this.ReceivedReward));

            return sb.ToString();
        }
    }
}
