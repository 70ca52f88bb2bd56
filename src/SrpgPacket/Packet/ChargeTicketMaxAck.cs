using System;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    /// <summary>
	/// 説明：アプリでの発生法入場券購入のレスポンス
	/// パケットの流れ：サーバ⇒クライアント
	/// </summary>
    public class ChargeTicketMaxAck : SrpgProtocolAck
    {
        /// <summary>
        /// Refills can be paid only in gear, and one that is already at maximum is rejected.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,							// 成功
            NOT_ENOUGH_GEAR,						// ギア不足
            NOT_FOUND_STAGE_CSV,					// ステージのcsvが見つからない
            INVALID_COST_TYPE,						// 回復種類は、ギアのみ
            ALREADY_TICKET_MAX,						// すでにチケットはMax
        }
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.CHARGE_TICKET_MAX_ACK;} 

        public E_ERR Err; 						// エラー情報
		public int StageID;						// 回復する冒険ステージID
		public E_COST_TYPE CostType;            // 石かギアか
		/// <summary>
		/// The ticket count after the refill, together with the time it was refreshed, so the
		/// client can resync its recovery timer.
		/// </summary>
		public int TicketCount;                 // 所持チケット数
		public DateTime LastUpdateTicketDate;	// チケット最終更新時間
		public int UserTotalGear;				// 消費後の所持ギア
	}

}
