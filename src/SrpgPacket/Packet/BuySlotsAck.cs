/*
 * Carries the server's answer to buying extra card slots: a result code, the slot kind bought, the
 * slot total, the gear spent and the gear left.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet
{
    /// <summary>
	/// 説明：カードスロットハコ追加購入の応答パケット
	/// パケットの流れ：サーバ⇒クライアント
	/// </summary>
    public class BuySlotsAck : SrpgProtocolAck
    {
        /// <summary>
        /// Members after SUCCESS take implicit values 1 to 3, so inserting a member shifts every
        /// later value.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_ENOUGH_GEAR,                    // ギアの個数が足りない

            SLOT_MAX_COUNT,                     // 最大数以上はかえません

            REPLACE_USER_DB_ERR,            //DBの保存に失敗
        }
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.BUY_SLOTS_ACK;} 

        /// <summary>
        /// The zero-valued default is SUCCESS.
        /// </summary>
        public E_ERR Err; // エラー情報
        public Common.E_CARD_KIND SlotKind;
        public int TotalBuySlotCount;
        public int GearCost;            // 使用したギアの数
        public int UserGear;					// 消費後の所持ギア
    }

}
