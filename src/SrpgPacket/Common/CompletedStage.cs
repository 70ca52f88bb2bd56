using StageDifficultyManager = SrpgPacket.Common.E_STAGE_DIFFICULTY;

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

		/// <summary>
		/// StageDifficultyManager is an alias for the difficulty enum, not a manager type.
		/// </summary>
		public CompletedStage(StageDifficultyManager diff, int stageID)
		{
			Difficulty = diff;
			StageID = stageID;
		}

		public int StageID;

		/// <summary>
		/// 難易度
		/// </summary>
		public StageDifficultyManager Difficulty;

		public ushort CommonStageID;

		/// <summary>
		/// クリア回数(Normalのみ)
		/// </summary>
		public ushort CompleteCount;
	}
}
