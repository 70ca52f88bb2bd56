/*
 * Plain reward entry holding a kind, an ID and a count, all left at their defaults by the
 * constructor.
 */
namespace SrpgPacket.Common
{
        public class Reward
        {
                public E_KIND Kind;
                public int ID;
                public int Count;

                public Reward()
                {
                }
        }
}
