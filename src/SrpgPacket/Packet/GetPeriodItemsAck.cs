using System.Collections.Generic;
using SrpgPacket.Common;
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：期間アイテム受け取りの回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class GetPeriodItemsAck : SrpgProtocolAck
    {
        /// <summary>
        /// PERIOD_EXPIRED rejects items whose time window has ended.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,							// 成功
            NOT_FOUND_USER,					// ユーザ情報が見つからない
			ALREADY_GET,					// すでにプレゼントを受け取っている
			NOT_EXITS_GIFT,					// 配布するアイテムがない
			SEND_ERR,						// 配布に失敗した
			DB_REPLACE_ERR,                 // 失敗
			PERIOD_EXPIRED,					// 期間が終了しているアイテムはもらえない
		}

        public E_ERR Err;				// エラー情報

		/// <summary>
		/// Gifts and Mails together report what was given out.
		/// </summary>
		public List<GiftResult> Gifts;			// ギフト
		public List<Mail> Mails;		// 期間アイテムが入ったMailList

		/// <summary>
		/// プロトコルのIDを取得する
		/// </summary>
		/// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.GET_PERIOD_ITEMS_ACK; }
	}
}
