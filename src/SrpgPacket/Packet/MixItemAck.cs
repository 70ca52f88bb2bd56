/*
 * Carries the answer to combining two material items into a new item. It returns the result code,
 * the item kind, the new item, both consumed materials and the gold left.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
	/// <summary>
	/// アイテムを生成する
	/// </summary>
	public class MixItemAck : SrpgProtocolAck
	{

		/// <summary>
		/// Numbered from 0 in declaration order, so the gold shortage code is 7.
		/// </summary>
		public enum E_ERR
		{
			SUCCESS = 0,
			NOT_FOUND_ITEM,
			NOT_ENOUGH_ITEM_COUNT,           // アイテムが足りない
			NOT_FOUND_ITEM_CSV,
			INVALID_TYPE,                    // 不正な種類
			INVALID_GRADE,                   // 不正なグレイド
			NOT_FOUND_ITEM_MIX_CSV,
			NOT_ENOUGHT_GOLD_COST,			//ゴールド足りない
		}
		public override ushort ProtocolID() { return (ushort)E_PID.MIX_ITEM_ACK; }

		public E_ERR Err;                                 // エラー内容
		public E_ITEM_KIND ItemKind;                      // 強化したアイテムの種類

		public ItemAndCount NewItem;                    // 生成したアイテム
		/// <summary>
		/// MaterialItem1 and MaterialItem2 line up with MaterialItemID1 and MaterialItemID2 in
		/// MixItemReq.
		/// </summary>
		public ItemAndCount MaterialItem1;               // 消費したアイテム
		public ItemAndCount MaterialItem2;

		public int TotalUserGold;

	}
}
