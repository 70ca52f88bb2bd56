/*
 * Raid state for one stage: its difficulty, boss HP and an expiration time.
 */
using System;

namespace SrpgPacket.Common
{
    public class RaidInfo
    {
        public ushort StageID;
        public E_STAGE_DIFFICULTY Difficulty;
        public int BossHP;
        public DateTime Expiration;

        public RaidInfo()
        {
        }

        public RaidInfo(ushort stageID, E_STAGE_DIFFICULTY difficulty, int bossHP, System.DateTime expiration)
        {
            StageID = stageID;
            Difficulty = difficulty;
            BossHP = bossHP;
            // Rebuilding the time from year through second drops any fraction of a second and
            // gives the stored value DateTimeKind.Unspecified, whatever the argument's kind.
            Expiration = new DateTime(expiration.Year, expiration.Month, expiration.Day, expiration.Hour, expiration.Minute, expiration.Second);
        }
    }
}
