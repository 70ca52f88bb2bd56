/*
 * Character-specific experience gain; it adds nothing to CardUpgrade and only forwards its
 * constructor.
 */
namespace SrpgPacket.Common
{
    public class CharacterUpgrade : CardUpgrade
    {
        public CharacterUpgrade()
        {
        }

        public CharacterUpgrade(ulong uid, int addExp, int bonusExp)
            : base(uid, addExp, bonusExp)
        {
        }
    }


}
