/*
 * Carries the answer to upgrading an item: the result code, the item kind, the resulting item, the
 * consumed material and the gold left.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet
{
	/// <summary>
	/// アイテムを強化する
	/// </summary>
	public class UpgradeItemAck : SrpgProtocolAck
	{

		/// <summary>
		/// Six members numbered 0 to 5, so NOT_ENOUGHT_GOLD_COST is 5.
		/// </summary>
		public enum E_ERR
		{
			SUCCESS = 0,
			NOT_FOUND_ITEM,
			NOT_ENOUGH_ITEM_COUNT,                // アイテムが足りない
			NOT_FOUND_ITEM_CSV,
			NOT_FOUND_ITEM_UPGRADE_CSV,
			NOT_ENOUGHT_GOLD_COST,          //ゴールド足りない

		}
		public override ushort ProtocolID() { return (ushort)E_PID.UPGRADE_ITEM_ACK; }

		public E_ERR Err;                                    // エラー内容
		public E_ITEM_KIND ItemKind;                      // 強化したアイテムの種類

		public ItemAndCount NewItem;                    // 新しいアイテム
		public ItemAndCount MaterialItem;               // 消費したアイテム

		public int TotalUserGold;   //アイテムの合成によるゴールドの消費があるため所持数のせ値を入れる

	}
}
