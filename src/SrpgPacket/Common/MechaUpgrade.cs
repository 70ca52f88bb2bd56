/*
 * Mecha-specific experience gain; it adds nothing to CardUpgrade and only forwards its
 * constructor.
 */
namespace SrpgPacket.Common
{
    public class MechaUpgrade : CardUpgrade
    {
        public MechaUpgrade()
        {
        }

        public MechaUpgrade(ulong uid, int addExp, int bonusExp)
            : base(uid, addExp, bonusExp)
        {
        }
    }
}
