namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：イベントダンジョン報酬受け取りの回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class GetEventDungeonRewardAck : SrpgProtocolAck
    {
        /// <summary>
        /// The reward needs enough points and a reward spec.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,							// 成功
			NOT_FOUND_EVENT,						// イベントがない
			INVALID_REWARD_INDEX,					// 報酬のインデックスが不正
			NOT_ENOUGH_POINT,						// ポイントが足りない
			NOT_FOUND_REWARD_SPEC,					// 報酬情報が見つからない
			DB_REPLACE_ERR,							// 保存に失敗
        }

        public E_ERR Err;							// エラー情報
        
		/// <summary>
		/// The reward index that was claimed, echoed back.
		/// </summary>
		public int EventDungeonReceivedIndex;	// EventDungeonRewardIndex


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.GET_EVENT_DUNGEON_REWARD_ACK;} 
    }
}
