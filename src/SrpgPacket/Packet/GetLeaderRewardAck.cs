using System.Collections.Generic;
using SrpgPacket.Common;
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：リーダー昇格報酬の回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class GetLeaderRewardAck : SrpgProtocolAck
    {
        /// <summary>
        /// ALREADY_GET means the leader reward was claimed earlier.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,					// 成功
            NOT_FOUND_USER,					// ユーザがいない
			DB_GET_ERR,						// 受信者リスト取得失敗
			ALREADY_GET,						// すでに受け取っている
        }

        public E_ERR Err;				// エラー情報
        /// <summary>
        /// The reward is delivered as mail rather than straight to the inventory.
        /// </summary>
        public List<Mail> Mails;//報酬のメール

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.GET_LEADER_REWARD_ACK; }
    }

}
