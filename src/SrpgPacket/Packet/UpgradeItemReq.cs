/*
 * Client request to upgrade an item of one kind, naming the material together with its count.
 */
using SrpgPacket;
using SrpgPacket.Common;
using SrpgPacket.Packet;

namespace SrpgPacket.Packet
{
	public class UpgradeItemReq : SrpgProtocolReq
	{
		public E_ITEM_KIND ItemKind;                // 強化するアイテム種類

		/// <summary>
		/// Unlike MixItemReq, this carries an ItemAndCount rather than a bare ID.
		/// </summary>
		public ItemAndCount MaterialItem;                 // 素材を使用する

		public override ushort ProtocolID() { return (ushort)E_PID.UPGRADE_ITEM_REQ; }

	}
}
