/*
 * Client request to claim one event dungeon reward, identified by event, group and reward index.
 */
namespace SrpgPacket.Packet
{
	/// <summary>
    /// 説明：イベントダンジョン報酬受け取りのリクエスト
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class GetEventDungeonRewardReq : SrpgProtocolReq
    {
		public int EventID;
		public int GroupID;
		/// <summary>
		/// An index the server rejects corresponds to the reply code INVALID_REWARD_INDEX.
		/// </summary>
		public int EventDungeonRewardIndex;

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() {return (ushort)E_PID.GET_EVENT_DUNGEON_REWARD_REQ;} 

    }
}
