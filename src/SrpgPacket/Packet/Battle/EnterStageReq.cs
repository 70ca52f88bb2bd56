/*
 * Client request to enter a stage, naming stage, event, category and difficulty, auto-battle mode,
 * the chosen position set and enemy combination, and PVP opponent data; CheckEnterStageReq extends
 * it with a position list.
 */
using System.Collections.Generic;
using SrpgPacket.Common;
 

namespace SrpgPacket.Packet.Battle
{
    public class EnterStageReq : SrpgProtocolReq
    {
		public int StageID;
        public int EventID;
		public E_STAGE_CATEGORY Category;
        public E_STAGE_DIFFICULTY Difficulty;
        //各オートバトル用変数
        //通常のスタートはfalse
        public bool AutoBattle;

        public byte PositionSetIndex;

        public int CombinationSetID;
        //ランダムマッチはここにランダムで導出したパッシブ候補のIDが入る
        public List<int> PvpPlayerRandomPassiveIDs;
        public string PvpOpponentUserID;
        public List<int> PvpOpponentRandomPassiveIDs;
        public E_PVP_TOURNAMENT_ROUND BattleRoundID;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ENTER_STAGE_REQ;
        }
    }
}
