/*
 * Holds one user's entry in a PvP tournament league: the IDs, the user and nickname, battle power
 * and registration time. PVPTournamentLeagueBattle builds pairings from two such entries. It also
 * creates fresh entries for a battle's winner and loser.
 */
namespace SrpgPacket.Common
{
    using System;

    public class PVPTournamentLeague
    {
        public PVPTournamentLeague()
        {
        }

        /// <summary>
        /// Leaves BattlePower at 0. Both constructors stamp RegDate with the current local time
        /// rather than taking it as an argument.
        /// </summary>
        public PVPTournamentLeague(int id, int tournamentID, string userID, string userNick)
        {
            ID = id;
            TournamentID = tournamentID;
            UserID = userID;
            UserNick = userNick;
            RegDate = DateTime.Now;
        }

        public PVPTournamentLeague(int id, int tournamentID, string userID, string userNick, int battlePower)
        {
            ID = id;
            TournamentID = tournamentID;
            UserID = userID;
            UserNick = userNick;
            BattlePower = battlePower;
            RegDate = DateTime.Now;
        }

        //////////////////////////////////////////
        // プロパティ info_pvp_tournament_league //
        //////////////////////////////////////////

        // UID（シーケンス）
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

        // ユーザーID
        public string UserID
        {
            get;
            set;
        }

        // ユーザーニックネーム
        public string UserNick
        {
            get;
            set;
        }

        // 戦力
        public int BattlePower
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
    }
}
