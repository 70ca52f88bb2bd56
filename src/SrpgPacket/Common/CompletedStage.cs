/*
 * A cleared stage keyed by stage ID and difficulty. The two-argument constructor leaves
 * CommonStageID and CompleteCount at zero.
 */
namespace SrpgPacket.Common
{
	/// <summary>
	/// ノーマルクエスト(過去2ヶ月分)と期間限定クエスト(過去1ヶ月分)のクリア済クエストを管理する
	/// </summary>
	public class CompletedStage
	{
		public CompletedStage()
		{
		}

		public CompletedStage(E_STAGE_DIFFICULTY diff, int stageID)
		{
			Difficulty = diff;
			StageID = stageID;
		}

		public int StageID;

		/// <summary>
		/// 難易度
		/// </summary>
		public E_STAGE_DIFFICULTY Difficulty;

		public ushort CommonStageID;

		/// <summary>
		/// クリア回数(Normalのみ)
		/// </summary>
		public ushort CompleteCount;
	}
}
