/*
 * One row of star progress: the stars a user earned on a stage, identified by difficulty, area and
 * stage ID. StageStars holds the same data in nested dictionaries.
 */
namespace SrpgPacket.Common
{
    public class StageStar
    {
        public StageStar()
        {
        }

        public StageStar(string userID, E_STAGE_DIFFICULTY difficulty, E_STAGE_AREA area, int stageID, int starCount)
        {
            UserID = userID;
            Difficulty = difficulty;
            Area = area;
            StageID = stageID;
            // StarCount is an int here, but StageStars stores each count as a byte.
            StarCount = starCount;
        }
        /// <summary>
        /// ユーザーID.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 難易度.
        /// </summary>
        public E_STAGE_DIFFICULTY Difficulty { get; set; }

        /// <summary>
        /// エリア.
        /// </summary>
        public E_STAGE_AREA Area { get; set; }

        /// <summary>
        /// ステージID.
        /// </summary>
        public int StageID { get; set; }

        /// <summary>
        /// スター数.
        /// </summary>
        public int StarCount { get; set; }
    }
}
