/*
 * Client request to combine two material items of one kind into a new item.
 */
using SrpgPacket;
using SrpgPacket.Common;
using SrpgPacket.Packet;

namespace SrpgPacket.Packet
{
	public class MixItemReq : SrpgProtocolReq
	{
		public E_ITEM_KIND ItemKind;                // 強化するアイテム種類

		/// <summary>
		/// Pairs with MaterialItemID2, and both name items by ID only, with no counts.
		/// </summary>
		public int MaterialItemID1;                 // 素材を使用する
		public int MaterialItemID2;

		public override ushort ProtocolID() { return (ushort)E_PID.MIX_ITEM_REQ; }
	}
}
