/*
 * Carries a stored battle formation: a result code, the position set ID, and the positions grouped
 * into nested lists.
 */
using System.Collections.Generic;
using SrpgPacket.Common;
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：バトルポジションの取得回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class GetBattlePositionsAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,							// 成功
            DB_GET_ERR,								// DBの取得に失敗
            ALREADY_GET,							// すでに受け取り済み
        }

        public E_ERR Err;							// エラー情報

		/// <summary>
		/// Starts as COMMON on construction, while the request's field starts as NORMAL_PVP.
		/// </summary>
		public string BattlePositionID = "COMMON";	// ポジションID
		/// <summary>
		/// The inner lists are expected to hold five positions each, but nothing in this class
		/// enforces that count.
		/// </summary>
		public List<List<BattlePos>> LocalPositionSet;	// ポジション機体５箇所ずつ

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.GET_BATTLE_POSITIONS_ACK;} 
    }
}
