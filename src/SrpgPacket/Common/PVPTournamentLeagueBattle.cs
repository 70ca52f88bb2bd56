/*
 * Holds one match between a home and an away league entry. For each side it stores the score,
 * remaining count, play time, clear and entry flags and submission time, plus the winner and a
 * done flag. SetScore fills a side only while that side's score is still 0 and IsDone is false.
 * SetWinner then records a winner, and GetBattleWinner and GetBattleLoser build new league entries
 * from the stored side data. Both getters read WinnerID, so it must be set before either is
 * called.
 */
namespace SrpgPacket.Common
{
    using System;

    public class PVPTournamentLeagueBattle
    {
        public PVPTournamentLeagueBattle()
        {
        }

        public PVPTournamentLeagueBattle(E_PVP_TOURNAMENT_ROUND roundID,
                                         int battleID,
                                         PVPTournamentLeague homePVPTournamentLeague,
                                         PVPTournamentLeague awayPVPTournamentLeague)
        {
            // Only the home entry supplies TournamentID and LeagueID. The away entry contributes
            // just its user ID and nickname, and its own IDs are never read.
            TournamentID = homePVPTournamentLeague.TournamentID;
            LeagueID = homePVPTournamentLeague.ID;
            RoundID = roundID;
            ID = battleID;
            HomeUserID = homePVPTournamentLeague.UserID;
            HomeUserNick = homePVPTournamentLeague.UserNick;
            HomeUserScore = 0;
            AwayUserID = awayPVPTournamentLeague.UserID;
            AwayUserNick = awayPVPTournamentLeague.UserNick;
            AwayUserScore = 0;
            // A new battle starts not done and with no winner. The remaining per-side fields stay
            // at their defaults.
            IsDone = false;
            RegDate = DateTime.Now;
        }

        #region プロパティ

        // goldie_battleのID
        public int ID
        {
            get;
            set;
        }

        // リーグタイプ
        public int TournamentID
        {
            get;
            set;
        }

        // リーグID
        public int LeagueID
        {
            get;
            set;
        }

        // リーグラウンドのID
        public E_PVP_TOURNAMENT_ROUND RoundID
        {
            get;
            set;
        }

        #region ホームユーザー情報

        // ユーザーID
        public string HomeUserID
        {
            get;
            set;
        }

        // ユーザーニックネーム
        public string HomeUserNick
        {
            get;
            set;
        }

        // ユーザースコア
        public int HomeUserScore
        {
            get;
            set;
        }

        // ユーザーバトルの残基地数
        public int HomeUserRemainCount
        {
            get;
            set;
        }

        // ユーザーバトルの掛かった時間
        public int HomeUserPlayTime
        {
            get;
            set;
        }

        // ユーザーバトルが入った or 放棄
        public bool HomeUserEntered
        {
            get;
            set;
        }

        // ユーザーが中央珠をクリアしたか
        public bool HomeUserClear
        {
            get;
            set;
        }

        // ユーザーのスコア時間
        public DateTime HomeUserDate
        {
            get;
            set;
        }

        #endregion

        #region アウェイユーザー情報

        // ユーザーID
        public string AwayUserID
        {
            get;
            set;
        }

        // ユーザーニックネーム
        public string AwayUserNick
        {
            get;
            set;
        }

        // ユーザースコア
        public int AwayUserScore
        {
            get;
            set;
        }

        // ユーザーバトルの残基地数
        public int AwayUserRemainCount
        {
            get;
            set;
        }

        // ユーザーバトルの掛かった時間
        public int AwayUserPlayTime
        {
            get;
            set;
        }

        // ユーザーバトルが入った or 放棄
        public bool AwayUserEntered
        {
            get;
            set;
        }

        // ユーザーが中央珠をクリアしたか
        public bool AwayUserClear
        {
            get;
            set;
        }

        // ユーザーのスコア時間
        public DateTime AwayUserDate
        {
            get;
            set;
        }

        #endregion

        // 勝利ユーザーID
        public string WinnerID
        {
            get;
            set;
        }

        // バトルが完了したか
        public bool IsDone
        {
            get;
            set;
        }

        // 参加登録日
        public DateTime RegDate
        {
            get;
            set;
        }
        #endregion

        public void SetScore(string userID, int score, int remainCount, int playTime, bool isCleared, bool entered)
        {
            // Once IsDone is set, further score submissions are ignored without any signal.
            if (IsDone)
            {
                return;
            }

            // The home side is checked first. A score of 0 counts as not yet submitted, so a side
            // can be filled only while its score is 0. For example, if home submits 120, a later
            // home submission of 150 is ignored. If home submits 0, the slot stays open and a
            // later home submission can replace it.
            if (HomeUserID.Equals(userID) && HomeUserScore == 0)
            {
                HomeUserScore = score;
                HomeUserRemainCount = remainCount;
                HomeUserPlayTime = playTime;
                HomeUserDate = DateTime.Now;
                HomeUserClear = isCleared;
                HomeUserEntered = entered;
            }
            else if (AwayUserID.Equals(userID) && AwayUserScore == 0)
            {
                // The away side follows the same rule. If userID matches neither side, no field
                // changes and the caller is not told.
                AwayUserScore = score;
                AwayUserRemainCount = remainCount;
                AwayUserPlayTime = playTime;
                AwayUserDate = DateTime.Now;
                AwayUserClear = isCleared;
                AwayUserEntered = entered;
            }
        }

        public int GetScore(string userID)
        {
            // Returns 0 both for an unknown userID and for a side that has not submitted, so the
            // result cannot tell these cases apart.
            if (HomeUserID.Equals(userID))
            {
                return HomeUserScore;
            }
            else if (AwayUserID.Equals(userID))
            {
                return AwayUserScore;
            }
            return 0;
        }

        public void SetWinner(string userID)
        {
            // Only stores the ID. It neither checks that the ID belongs to either side nor sets
            // IsDone.
            WinnerID = userID;
        }

        public PVPTournamentLeague GetBattleWinner()
        {
            PVPTournamentLeague pvpTournamentLeague = null;

            // Any WinnerID other than the home user's, including one that matches neither side,
            // selects the away side. WinnerID must be non-null, because Equals is called on it.
            if (WinnerID.Equals(HomeUserID))
            {
                // Returns a new entry rather than the original one. Its ID is LeagueID, the side's
                // battle score goes into BattlePower, and RegDate is set to the current time.
                pvpTournamentLeague = new PVPTournamentLeague(LeagueID, TournamentID, HomeUserID, HomeUserNick, HomeUserScore);
            }
            else
            {
                pvpTournamentLeague = new PVPTournamentLeague(LeagueID, TournamentID, AwayUserID, AwayUserNick, AwayUserScore);
            }

            return pvpTournamentLeague;
        }

        public PVPTournamentLeague GetBattleLoser()
        {
            PVPTournamentLeague pvpTournamentLeague = null;

            // Mirrors GetBattleWinner: home loses whenever WinnerID differs from HomeUserID. As a
            // result, the two getters always return opposite sides.
            if (!WinnerID.Equals(HomeUserID))
            {
                pvpTournamentLeague = new PVPTournamentLeague(LeagueID, TournamentID, HomeUserID, HomeUserNick, HomeUserScore);
            }
            else
            {
                pvpTournamentLeague = new PVPTournamentLeague(LeagueID, TournamentID, AwayUserID, AwayUserNick, AwayUserScore);
            }

            return pvpTournamentLeague;
        }
    }
}
