/*
 * Declares the callbacks that report each kind of gift taken. Every method pairs an E_GIFT_ERR
 * status with one payload: an amount, a card, an emblem ID, an item with count, a crystal, or a
 * boost with expiration.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Gift
{
	public interface IDeserializerObserver
	{
		void TakeGear(E_GIFT_ERR err, int gear);

		void TakeGold(E_GIFT_ERR err, int gold);

		void TakeEventDungeonPoint(E_GIFT_ERR err, int eventDungeonPoint);

		void TakeEnergy(E_GIFT_ERR err, int energy);

		void TakePVPTicket(E_GIFT_ERR err, int ticket);

		void TakeLeaderExp(E_GIFT_ERR err, int exp);

		void TakeMileageExp(E_GIFT_ERR err, int mileageExp);

		/// <summary>
		/// Cards arrive as whole objects, whereas emblems arrive only as an int ID.
		/// </summary>
		void TakeMecha(E_GIFT_ERR err, MechaCard mecha);

		void TakeCharacter(E_GIFT_ERR err, CharacterCard character);

		void TakeEmblem(E_GIFT_ERR err, int emblemID);

		void TakeItem(E_GIFT_ERR err, ItemAndCount itemAndCount);

		void TakeCrystal(E_GIFT_ERR err, ItemAndCount crystal);

		void TakeBoost(E_GIFT_ERR err, ItemAndExpiration boost);
	}
}
