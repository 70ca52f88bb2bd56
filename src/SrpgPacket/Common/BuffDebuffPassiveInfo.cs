/*
 * Plain record of OwnerUSN, InstID, SkillID and RemainTurn; the parameterless constructor leaves
 * every field at zero, and the other one only copies its arguments in.
 */
using System;

namespace SrpgPacket.Common
{
    public class BuffDebuffPassiveInfo
    {
        public Int64 OwnerUSN;
        public Int64 InstID;
        public int SkillID;
        public int RemainTurn;

        public BuffDebuffPassiveInfo()
        {
        }

        public BuffDebuffPassiveInfo(Int64 ownerUsn, Int64 instID, int skillID, int remainTurn)
        {
            OwnerUSN = ownerUsn;
            InstID = instID;
            SkillID = skillID;
            RemainTurn = remainTurn;
        }
    }
}
