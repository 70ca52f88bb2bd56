/*
 * Records, per user and reward ID, the reward Level already received. It is a plain data carrier
 * with no logic.
 */
namespace SrpgPacket.Common
{
    public class CollectStageStarsReward
    {
        public CollectStageStarsReward()
        {
        }

        /// <summary>
        /// Leaves UserID null. The three-argument overload also stores the owner.
        /// </summary>
        public CollectStageStarsReward(int id, int level)
        {
            ID = id;
            Level = level;
        }

        public CollectStageStarsReward(string userID, int id, int level)
        {
            UserID = userID;
            ID = id;
            Level = level;
        }

        /// <summary>
        /// ユーザーID.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// ID.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 受け取り済みのレベル.
        /// </summary>
        public int Level { get; set; }
    }
}
