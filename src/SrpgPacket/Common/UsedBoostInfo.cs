/*
 * Pairs a boost ID with a count. It is a plain carrier with no logic.
 */
namespace SrpgPacket.Common
{
    public class UsedBoostInfo
    {
        public int BoostID;
        public int Count;

        public UsedBoostInfo()
        {
        }

        public UsedBoostInfo(int boostID, int count)
        {
            BoostID = boostID;
            Count = count;
        }
    }
}
