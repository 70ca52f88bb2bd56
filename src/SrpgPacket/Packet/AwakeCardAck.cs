/*
 * Carries the server's answer to a card awakening request: a result code and the card as it stands
 * after awakening. It also reports the remaining counts of the consumed resource and key items and
 * the gold left afterwards.
 */
using System;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
	/// <summary>
	/// 説明：カードを覚醒させる時の応答パケット
	/// パケットの流れ：サーバ⇒クライアント
	/// </summary>
	public class AwakeCardAck : SrpgProtocolAck
	{
		/// <summary>
		/// Failures cover missing card or item data, the transcend-count and level conditions, and
		/// shortfalls in items or gold. Members after SUCCESS are numbered implicitly from 1.
		/// </summary>
		public enum E_ERR
		{
			SUCCESS = 0,
			NOT_FOUND_CARD,                      // カードが見つからない
			NOT_FOUND_RESOURCE_ITEM,			// 素材になるるアイテムが見つからない
			NOT_FOUND_RESOURCE_KEY_ITEM,		// キーになるアイテムが見つからない
			NOT_FOUND_CARD_CSV,
			NOT_FOUND_AWAKENING_CSV,
			NOT_AVAILABLE_AWAKENING,             // 覚醒できない
			INVALID_CONDITION_TRANSCOUNT,       // トランセンドUP制限
			INVALID_CONDITION_LEVEL,                       // レベル制限
			NOT_ENOUGH_RESOURCE_ITEM,                       // 素材が不足
			NOT_ENOUGH_RESOURCE_KEY_ITEM,                       // キーアイテムが不足
			NOT_ENOUGH_COST,                       // 料金不足
		}

		public override ushort ProtocolID() { return (ushort)E_PID.AWAKE_CARD_ACK; }

		/// <summary>
		/// Reads SUCCESS (0) until it is assigned.
		/// </summary>
		public E_ERR Err; // エラー情報
		public E_CARD_KIND CardKind;    // 覚醒後のカードの種類
		public ulong CardUID;           // 覚醒後のカードのUID
		public Int32 CardID;            // 覚醒後のカードのID

		// 消費後の各アイテム
		public ItemAndCount RemainResourceItems;
		/// <summary>
		/// Pairs with RemainResourceItems, and AwakeCardReq names these items by ResourceItemID and
		/// KeyItemID.
		/// </summary>
		public ItemAndCount RemainResourceKeyItems;

		public int UserTotalGold;                       // 消費後の所持金

	}

}
