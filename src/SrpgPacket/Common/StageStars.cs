/*
 * Keeps a user's earned stars in a three-level map from difficulty to area to stage ID.
 * SetStageStarCount creates missing levels on demand and overwrites the stage's value.
 * GetStarCount and GetAreaTotalStarsCount read the values back and return 0 for anything absent
 * instead of throwing.
 */
namespace SrpgPacket.Common
{
    using System.Collections.Generic;

    public class StageStars
    {
        public StageStars()
        {
            // The map starts empty, so a new instance answers 0 to every query.
            this.StarsCountInfo = new Dictionary<E_STAGE_DIFFICULTY, Dictionary<E_STAGE_AREA, Dictionary<int, byte>>>();
        }

        /// <summary>
        /// ユーザーID.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 難易度ごとの獲得した星の数を保持している.
        /// </summary>
        public Dictionary<E_STAGE_DIFFICULTY, Dictionary<E_STAGE_AREA, Dictionary<int, byte>>> StarsCountInfo { get; set; }

        /// <summary>
        /// ユーザーがクリアしたステージの、獲得した星の数を格納する.
        /// </summary>
        /// <param name="difficulty">難易度</param>
        /// <param name="area">ステージエリア</param>
        /// <param name="stageID">ステージID</param>
        /// <param name="starCount">星の数</param>
        public void SetStageStarCount(E_STAGE_DIFFICULTY difficulty, E_STAGE_AREA area, int stageID, int starCount)
        {
            // Intermediate dictionaries are added lazily, so the indexer reads in the final step
            // cannot miss.
            if (!this.StarsCountInfo.ContainsKey(difficulty))
            {
                this.StarsCountInfo.Add(difficulty, new Dictionary<E_STAGE_AREA, Dictionary<int, byte>>());
            }

            if (!this.StarsCountInfo[difficulty].ContainsKey(area))
            {
                this.StarsCountInfo[difficulty].Add(area, new Dictionary<int, byte>());
            }

            // Indexer assignment replaces an existing count instead of throwing on a duplicate
            // stage ID. In an unchecked context the cast keeps only the low 8 bits, so 300 stores
            // 44 and -1 stores 255.
            this.StarsCountInfo[difficulty][area][stageID] = (byte)starCount;
        }

        /// <summary>
        /// ユーザーがクリアしたステージの、獲得した星の数を取得.
        /// </summary>
        /// <param name="difficulty">難易度</param>
        /// <param name="area">ステージエリア</param>
        /// <param name="stageID">ステージID</param>
        /// <returns>獲得した星数.</returns>
        public int GetStarCount(E_STAGE_DIFFICULTY difficulty, E_STAGE_AREA area, int stageID)
        {
            // The short-circuit order matters: each level is checked before the next one is
            // indexed. A missing difficulty, area or stage therefore returns 0.
            if (!this.StarsCountInfo.ContainsKey(difficulty) || !this.StarsCountInfo[difficulty].ContainsKey(area) || !this.StarsCountInfo[difficulty][area].ContainsKey(stageID))
            {
                return 0;
            }

            return this.StarsCountInfo[difficulty][area][stageID];
        }

        /// <summary>
        /// エリアに存在する全ステージで獲得したスターの数を取得.
        /// クリアしたステージでのスター数のみを加算する.
        /// </summary>
        /// <param name="difficulty">難易度</param>
        /// <param name="area">エリア</param>
        /// <returns>エリアに存在する全ステージで獲得したスターの数</returns>
        public int GetAreaTotalStarsCount(E_STAGE_DIFFICULTY difficulty, E_STAGE_AREA area)
        {
            if (this.StarsCountInfo.ContainsKey(difficulty) && this.StarsCountInfo[difficulty].ContainsKey(area))
            {
                int totalStarsCount = 0;
                // Sums every stored stage in the area, so stages holding 3, 2 and 0 stars give 5.
                // Stages never stored add nothing.
                foreach (var stageStarData in this.StarsCountInfo[difficulty][area])
                {
                    totalStarsCount += stageStarData.Value;
                }
                return totalStarsCount;
            }

            return 0;
        }
    }
}
