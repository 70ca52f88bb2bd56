/*
 * Carries the server's answer to a login bonus claim: a result code, the month and day the claim
 * applied to, and the gift that was handed out. ProtocolID returns the ATTENDANCE_REWARD_ACK
 * identifier as a ushort.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet
{
    /// <summary>
	/// 説明：ログインボーナス受け取りへの応答
	/// パケットの流れ：サーバ⇒クライアント
	/// </summary>
    public class AttendanceRewardAck : SrpgProtocolAck
    {
        /// <summary>
        /// Only SUCCESS has an explicit value, so the other members count up from 1 in declaration
        /// order.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,			// ログインしているユーザが見つからないとき

            ALREADY_GET,			// 受け取り済み
            NOT_EXISTS_ATTENDACE,	// 月次ログインボーナスデータがない
            NOT_EXITS_GIFT,			// 配布するアイテムがない
            INVALID_DAY,			// 日付が前方一致しない
            FAILED_SEND_GIFT,		// 配布に失敗した
            CREATE_MAIL_ERR,		// メール生成に失敗した
            DB_REPLACE_ERR,			// 保存に失敗した
        }


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.ATTENDANCE_REWARD_ACK;} 

        /// <summary>
        /// A newly constructed instance reads SUCCESS here, because SUCCESS is 0.
        /// </summary>
        public E_ERR Err; // エラー情報
        public int Month;
        public int Day;
        public GiftResult GiftResult;

    }

}
