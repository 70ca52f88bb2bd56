/*
 * Pairs a 16-bit boost ID with a 64-bit amount as a plain data holder; both constructors only set
 * the two fields.
 */
using System;

namespace SrpgPacket.Common
{
    public class BoostAndAmount
    {
        public UInt16 BoostID;
        public Int64 Amount;

        public BoostAndAmount()
        {
        }

        public BoostAndAmount(UInt16 boostID, Int64 amount)
        {
            BoostID = boostID;
            Amount = amount;
        }
    }
}
