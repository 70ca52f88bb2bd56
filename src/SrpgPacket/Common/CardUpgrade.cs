/*
 * Carries an experience gain for the card with the given UID, split into AddExp and BonusExp; both
 * subclasses only forward to these constructors.
 */
namespace SrpgPacket.Common
{
    public class CardUpgrade
    {
        public ulong UID;
        public int AddExp;
        public int BonusExp;

        public CardUpgrade()
        {
        }

        public CardUpgrade(ulong uid, int addExp, int bonusExp)
        {
            UID = uid;
            AddExp = addExp;
            BonusExp = bonusExp;
        }
    }
}
