using SrpgPacket.Common;
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：ステージスター報酬の回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class GetStageStarRewardAck : SrpgProtocolAck
    {
        /// <summary>
        /// NOT_ENOUGH_STARS means the star condition is not met.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,						// 成功
            ALREADY_GET,						// 受け取り済み
			NOT_ENOUGH_STARS,				    // 条件のスターが足りない
			NOT_EXITS_GIFT,						// 配布するアイテムがない
			SEND_ERR,							// 配布に失敗した
			DB_REPLACE_ERR,						// 失敗
        }

        public E_ERR Err;							// エラー情報

		/// <summary>
		/// The star collection state after the claim, along with the reward mail.
		/// </summary>
		public CollectStageStarsReward CollectStageStarsReward;			// 集めたスター情報
		public Mail RewardMail;						// 報酬メール

		/// <summary>
		/// プロトコルのIDを取得する
		/// </summary>
		/// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.GET_STAGE_STAR_REWARD_ACK; }
	}
}
