/*
 * Identifies a quest clear condition by its type and target ID, optionally together with the
 * quest's ID and Level.
 */
namespace SrpgPacket.Common
{
    using System.Text;
    using SrpgPacket.Common;

    /// <summary>
    /// Equals and GetHashCode are not overridden. As a dictionary or set key, two instances holding
    /// the same values therefore remain distinct.
    /// </summary>
    public class QuestConditionKey
    {
        public ushort ID;
        public byte Level;
        public E_QUEST_CONDITION ClearConditionType;
        public int ClearConditionID;

        public QuestConditionKey()
        {
        }

        /// <summary>
        /// Leaves ID and Level at 0, giving a key that names only the condition.
        /// </summary>
        public QuestConditionKey(E_QUEST_CONDITION clearConditionType, int clearConditionID)
        {
            ClearConditionType = clearConditionType;
            ClearConditionID = clearConditionID;
        }

        public QuestConditionKey(ushort id, byte level, E_QUEST_CONDITION clearConditionType, int clearConditionID)
        {
            ID = id;
            Level = level;
            ClearConditionType = clearConditionType;
            ClearConditionID = clearConditionID;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("ID[{0}] Level[{1}] ClearConditionType[{2}] ClearConditionID[{3}]", this.ID, this.Level, this.ClearConditionType, this.ClearConditionID));

            return sb.ToString();
        }
    }
}
