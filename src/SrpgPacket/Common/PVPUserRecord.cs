/*
 * Holds one user's weekly PvP standing: rank, match totals, win streaks, score and reward index.
 * No holds the week number the record belongs to, computed by GetNo.
 */
namespace SrpgPacket.Common
{
    using System;
    using System.Globalization;

    public class PVPUserRecord
    {
        public PVPUserRecord()
        {
            // A new record is stamped with the current week number. The copy constructor keeps the
            // source's No instead.
            No = GetNo();
        }

        public PVPUserRecord(PVPUserRecord other)
        {
            UserID = other.UserID;
            Nick = other.Nick;
            Rank = other.Rank;
            No = other.No;
            Total = other.Total;
            Win = other.Win;
            ContinueWin = other.ContinueWin;
            MaxContinueWin = other.MaxContinueWin;
            Score = other.Score;
            RewardIndex = other.RewardIndex;
        }

        public static int GetNo()
        {
            DateTime now = DateTime.Now;
            // Under CalendarWeekRule.FirstDay, week 1 begins on January 1 and each later week
            // begins on a Thursday.
            int No = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(now, CalendarWeekRule.FirstDay, DayOfWeek.Thursday);
            // Before START_HOUR on a Thursday, the previous week's number is used, so the week
            // effectively rolls over at that hour. If January 1 is a Thursday, calling this before
            // that hour yields 0.
            if (now.DayOfWeek == DayOfWeek.Thursday && now.Hour < GameConfig.Instance.PVP.START_HOUR)
            {
                No--;
            }
            return No;
        }

        public string UserID { get; set; }
        public string Nick { get; set; }
        public int Rank { get; set; }
        public string RankStr
        {
            get
            {
                // A zero score shows "- " instead of the rank. Any other score shows the rank
                // formatted by SystemUtil.GetAddCommaText.
                if (Score == 0)
                {
                    return "- ";
                }

                return Common.SystemUtil.GetAddCommaText(Rank);
            }
        }

        public int No { get; set; }
        public int Total { get; set; }
        public int Win { get; set; }
        public int ContinueWin { get; set; }
        public int MaxContinueWin { get; set; }
        public int Score { get; set; }
        public int RewardIndex { get; set; }
    }
}
