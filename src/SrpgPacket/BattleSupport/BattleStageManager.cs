/*
 * Runs one battle stage on the client as a single shared state machine. CreateBattleStageManager
 * builds or reuses the instance, and CreateEnterStageAck sets up both teams and sends an entry
 * check to the server; the prologue answers that check locally. UpdateCheckEnterStageAck then
 * picks a monster formation for each wave. After that, wave start, turn start, skill casts and AI
 * steps each build packets, move m_status along and hand the packets to the IBattleSystemManager.
 * The two team managers, the current team, the wave index and the turn count are shared by every
 * step, so calls must follow the order enter, start battle, start wave, start turn, then actions.
 * Revival, helper calls, end-of-stage reporting and the locally stored battle positions also pass
 * through here.
 */
using System;
using System.Collections.Generic;
using SrpgPacket;
using SrpgPacket.Common;
using SrpgPacket.Packet;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Packet.Client;
using SrpgPacket.BattleSupport;
using UnityEngine;
using Protocol;
using SrpgPacket.BattleSupport.Helper;

namespace SrpgPacket.BattleSupport
{
        public class BattleStageManager
        {
            /// <summary>
            /// Single shared instance. CreateBattleStageManager creates it once and reinitializes
            /// it on every later call, so Instance stays null until that factory has run at least
            /// once.
            /// </summary>
            private static BattleStageManager s_instance;
            /// <summary>
            /// Shared by every stage. BattleRandom creates it the first time it is read, and this
            /// class never seeds it again afterwards.
            /// </summary>
            protected static System.Random s_random = null;

            private IBattleSystemManager m_systemManager;
            private ITableAdapter m_tableAdapter;
            private EnterStageReq m_enterStageReq;
            /// <summary>
            /// Stage instance ID taken from CheckEnterStageAck.StageUID during entry. It is sent
            /// back with the wave, revival, helper and end-stage checks. On the prologue path the
            /// locally built reply sets it to 1.
            /// </summary>
            private ulong m_stageInstID;
            /// <summary>
            /// These four values are copied from the entry reply. CreateStartBattleReq repeats them
            /// in StartBattleAck without asking the server again.
            /// </summary>
            private System.DateTime m_serverDateTime;
            private E_COST_TYPE m_enterCostType;
            private int m_enterCostValue;
            private System.DateTime m_lastCostUpdate;
            private E_STAGE_CATEGORY m_stageCategory;
            private SkillManager m_skillManager;
            private ActionTargetManager m_actionTargetManager;
            /// <summary>
            /// CreateCastSkillNoti runs these in list order for every cast and stops at the first
            /// one that leaves CASTING_ERR on the packet.
            /// </summary>
            private List<ICastSkillProcessor> m_castSkillProcessors;
            private int m_eventID;
            /// <summary>
            /// Index into m_monsterBattlePositionSetsInWaves. It is -1 before the first wave, and
            /// CreateStartWaveNoti raises it by one at the start of each wave.
            /// </summary>
            private int m_currentWaveIndex;
            /// <summary>
            /// Set only when a non-final wave of a SINGLE stage is cleared; InitStage puts it back
            /// to -1.
            /// </summary>
            private int m_lastClearWaveIndex;
            /// <summary>
            /// Raised once per SendActionPackets call and passed to CheckAIAction. Nothing in this
            /// class sets it back to zero, InitStage included.
            /// </summary>
            private int m_currentActionCount;
            private int m_combinationSetID;
            private string m_pvpOpponentUserID;
            /// <summary>
            /// Team whose units act now. It is used as an index into the two-slot m_teamManagers
            /// array, so its integer value must be 0 or 1.
            /// </summary>
            private E_TEAM m_currentTeam;
            /// <summary>
            /// Set after a helper has joined, which makes CreateCallHelperReq refuse a second call.
            /// InitStage clears it on the next stage entry.
            /// </summary>
            private bool m_hasCalledHelper;
            /// <summary>
            /// Taken from the entry request. CreateAutoAck and CreateManualAck switch it, and
            /// CreateGoNextTurnAck and CreateSetPriortyBattleObject read it.
            /// </summary>
            private bool m_isAutoBattle;
            /// <summary>
            /// Current stage state. IsBattleEndStatus lists the states that stop turn progress, and
            /// the revival handlers accept a request only in RESURRECTION.
            /// </summary>
            private E_BATTLE_STAGE_STATUS m_status;
            private UserInfo m_guestUserInfo;

            public static System.Random BattleRandom
            {
                // Created on first read and seeded from the current tick count. The (int) cast
                // keeps only the low 32 bits of the long tick value, wrapping in the default
                // unchecked context rather than throwing. UpdateCheckEnterStageAck uses this
                // generator to pick each wave's formation set.
                get {
                    if(s_random == null)
                    {
                        s_random = new System.Random((int)System.DateTime.Now.Ticks);
                    }
                    return s_random;
                }
            }

            public ActionTargetManager GetActionTargetManager()
            {
                // InitStage builds a new instance on every stage entry, so a reference kept from
                // an earlier stage points at the old teams.
                return this.m_actionTargetManager;
            }
            /// <summary>
        /// 現在プレイしてるステージ本体の情報。
        /// 敵編成情報などは別の変数に持たせてる。
        /// </summary>
        public IStage Stage { get; private set; }
    public bool IsPrologue
    {
        // Stage is only assigned in InitStage, so this and the other stage-type properties need a
        // stage entry to have happened first.
        get { return Stage.Type == E_STAGE_TYPE.PROLOGUE; }
    }
    public bool IsTutorial
    {
        get { return Stage.Type == E_STAGE_TYPE.TUTORIAL; }
    }

    public bool IsPVPStage
    {
        get
        {
            return Stage.Area == E_STAGE_AREA.PVP;
        }
    }

    public bool IsBattleEndStatus
    {
        get
        {
            // When any of these states holds, CreateGoNextTurnAck returns null and
            // CreateStartTurnNoti skips the enemy team's StartTurn. RESURRECTION counts as an end
            // state here even though a revival can resume the battle.
            return m_status == E_BATTLE_STAGE_STATUS.FINISH_STAGE
                || m_status == E_BATTLE_STAGE_STATUS.END_STAGE
                || m_status == E_BATTLE_STAGE_STATUS.RESURRECTION
                ;
        }
    }

    public bool IsFirstTurnRight
    {
        get
        {
            // Mirror and PVP stages flip which side opens the even and odd turns in
            // CreateStartTurnNoti. TOURNAMENT_PVP replaces this value there with a battle-power
            // comparison.
            return Stage.Type == E_STAGE_TYPE.MIRROR
                || Stage.Area == E_STAGE_AREA.PVP
                ;
        }

    }

    public bool IsTheLastWave
    {
        get
        {
            // True once the wave index has reached the last chosen formation set. Example: with 3
            // sets, index 2 or higher counts as the last wave. With an empty list the count is 0,
            // so even index -1 counts, because -1 >= -1.
            int waveSetCount = this.m_monsterBattlePositionSetsInWaves.Count;
            return this.m_currentWaveIndex >= (waveSetCount - 1);
        }
    }

        /// <summary>
        /// Replaced by Initiailize on every CreateBattleStageManager call. It also builds helper
        /// objects and hands out new instance IDs.
        /// </summary>
        public BattleObjectFactory BattleObjectFactory { get; protected set; }

        /// <summary>
        /// プレイヤーが所属しているチームと敵チーム
        /// </summary>
        private BattlePlayerTeamManager[] m_teamManagers = new BattlePlayerTeamManager[2];
        /// <summary>
        /// クリアしたか否か
        /// </summary>
        public bool IsStageCleared { get; protected set; }
        /// <summary>
        /// CreateForceEndStageNoti sets this to true; this class never sets it back to false.
        /// </summary>
        public bool IsForcedEnd { get; set; }



        /// <summary>
        /// スペシャルスキルポイント無限テスト用
        /// </summary>
        public bool IsSpecialSkillTest
        {
            get;
            set;
        }

        public static BattleStageManager Instance
        {
            get
            {
                // Null until CreateBattleStageManager has been called once.
                return s_instance;
            }
        }

        public Dictionary<int, BattleObjectInfo> PVPUserInfoDict
        {
            get;
            private set;
        }
        /// <summary>
        /// Filled only for PVP stages during the entry reply, by parsing the opponent info JSON.
        /// Each entry adds one placeholder wave, and the whole dictionary becomes the enemy team at
        /// wave start.
        /// </summary>
        public Dictionary<int, BattleObjectInfo> PVPEnemyInfoDict
        {
            get;
            private set;
        }

        /// <summary>
        /// Raw opponent JSON kept next to the parsed dictionary it was read into.
        /// </summary>
        private string PVPEnemyInfoStr;

        public string PVPOpponentUserID
        {
            get { return this.m_pvpOpponentUserID; }
        }

        public List<int> PVPPlayerRandomPassiveIDs
        {
            // Both lists come from the entry request. The player list is applied once entry is
            // confirmed, and the opponent list is applied when the enemy team is built at wave
            // start.
            get;
            private set;
        }
        public List<int> PVPOpponentRandomPassiveIDs
        {
            get;
            private set;
        }

        /// <summary>
        /// 現在のターン数
        /// </summary>
        public int CurrentTurnCount
        {
            // Set to 0 at each wave start and to 1 after a revival, and raised at the end of every
            // CreateStartTurnNoti. Its parity picks which side opens the turn.
            get;
            private set;
        }

        public static BattleStageManager CreateBattleStageManager(ITableAdapter tableAdapterManager)
        {
            // Creates the instance on first use. On every call it then swaps in the given adapter
            // and reruns Initiailize, which replaces the factory, skill manager and processors and
            // sets the status to IDLE. Team managers and wave data keep their old values until the
            // next InitStage.
            if (BattleStageManager.s_instance == null)
            {
                BattleStageManager.s_instance = new BattleStageManager(tableAdapterManager);
            }
            // Needed on the reuse path, where the constructor ran only for the first adapter.
            BattleStageManager.s_instance.m_tableAdapter = tableAdapterManager;
            BattleStageManager.s_instance.Initiailize();
            return BattleStageManager.s_instance;

        }


        private BattleStageManager(ITableAdapter tableAdapterManager)
        {
            // Private, so instances come only from CreateBattleStageManager.
            this.m_tableAdapter = tableAdapterManager;
        }

        /// <summary>
        /// Behaviorクラスで行動を開始する前に初期化を行う
        /// </summary>
        private void Initiailize()
        {
            // Every step here reads m_tableAdapter, which CreateBattleStageManager assigns before
            // calling this method.
            this.BattleObjectFactory = new BattleObjectFactory(m_tableAdapter, null);

            this.m_status = E_BATTLE_STAGE_STATUS.IDLE;
            this.m_systemManager = m_tableAdapter.BattleSystemManager;
            this.m_skillManager = new SkillManager();
            // CreateCastSkillNoti runs these in this list order and stops at the first that
            // reports CASTING_ERR. Changing the order therefore changes which checks run on a
            // failing cast.
            this.m_castSkillProcessors = new List<ICastSkillProcessor>() {
                new CastSkillCasterProcessor(),
                new CastSkillValidProcessor(),
                new CastSkillTargetProcessor(),
                new CastSkillCastingProcessor(),
            };
        }

        #region Singleton-Change
        /// <summary>
        /// どこからでもTableAdapterManagerを参照できる用
        /// </summary>
        /// <returns></returns>
        public ITableAdapter GetTableAdapter() { return this.m_tableAdapter; }
        /// <summary>
        /// どこからでもSkillManagerを参照できる用
        /// </summary>
        /// <returns></returns>
        public SkillManager GetSkillManager() { return this.m_skillManager; }
        public E_BATTLE_STAGE_STATUS GetStatus() { return this.m_status; }
        #endregion



        #region WaveManagement

        #region PlayerTeamManager
        /// <summary>
        /// 現在操作中のチーム。
        /// </summary>
        /// <returns></returns>
        public BattlePlayerTeamManager GetCurrentTeamManager() { return this.m_teamManagers[(int)this.m_currentTeam]; }
        /// <summary>
        /// 指定したチーム。
        /// </summary>
        /// <returns></returns>
        public BattlePlayerTeamManager GetTeamManager(E_TEAM team) { return this.m_teamManagers[(int)team]; }
        public BattlePlayerTeamManager GetOpponentTeamManager(E_TEAM team)
        {
            // Any value other than PLAYER counts as ENEMY here and gives back the player team.
            E_TEAM teamEnd = (team == E_TEAM.PLAYER) ? E_TEAM.ENEMY : E_TEAM.PLAYER;
            return this.m_teamManagers[(int)teamEnd];
        }
        /// <summary>
        /// The cast works because InitStage puts a BattleEnemyTeamManager in the enemy slot. Before
        /// any InitStage the slot is null, and casting null gives null rather than throwing.
        /// </summary>
        public BattleEnemyTeamManager GetEnemyTeamManager() { return (BattleEnemyTeamManager)this.GetTeamManager(E_TEAM.ENEMY); }
        #endregion

        //waveに対するMonsterBattlePositionSetのリスト
        private List<int> m_monsterBattlePositionSetsInWaves;
        /// <summary>
        /// Indexed by wave, so an index outside the list throws ArgumentOutOfRangeException, for
        /// example -1 before the first wave starts.
        /// </summary>
        public List<int> GetMonsterBattlePositionSetsInWaves() { return this.m_monsterBattlePositionSetsInWaves; }
        public int GetMonsterBattlePositionSetID(int indexWave) { return this.m_monsterBattlePositionSetsInWaves[indexWave]; }

        /// <summary>
        /// 上から順番にwaveを消化していく。
        /// </summary>
        private List<int> m_waves;
        /// <summary>
        /// Filled only for SINGLE stages during the entry reply with the stage table's wave IDs.
        /// Its count sets how many formation sets are drawn.
        /// </summary>
        public List<int> GetWaves() { return this.m_waves; }

        /// <summary>
        /// Stageのボスモンスターが出現するwave
        /// </summary>
        private int m_indexBossWave;
        /// <summary>
        /// -1 when no chosen formation has a boss; otherwise the first wave index whose chosen set
        /// has one.
        /// </summary>
        public int GetIndexBossWave() { return this.m_indexBossWave; }

        /// <summary>
        /// 現在の経過Index
        /// </summary>
        public int GetIndexCurrentWave() { return this.m_currentWaveIndex; }

        /// <summary>
        /// 最後にクリアしたWaveのIndex
        /// </summary>
        public int GetIndexLastClearWave() { return this.m_lastClearWaveIndex; }

        /// <summary>
        /// それぞれのwaveに登場するモンスターの数
        /// </summary>
        private Dictionary<int, int> m_monstersCountInStages;

        #endregion

        #region BattlePositionParams

        /// <summary>
        /// バトル画面にEnterしたとき
        /// </summary>
        /// <param name="req"></param>
        private void InitStage(EnterStageReq req)
        {
            // Resets all per-stage state from the entry request and builds both team managers. It
            // must run before anything reads Stage or the teams. CreateEnterStageAck calls it
            // first.
            this.Stage = this.m_tableAdapter.StageTableManager.GetStage(req.StageID);

            this.IsStageCleared = false;
            this.m_indexBossWave = -1;
            this.m_hasCalledHelper = false;

            this.m_enterStageReq = req;
            // -1 means no wave has started yet; the first CreateStartWaveNoti raises it to 0.
            this.m_currentWaveIndex = -1;
            this.m_lastClearWaveIndex = -1;
            this.CurrentTurnCount = 0;
            this.m_isAutoBattle = req.AutoBattle;
            this.m_stageCategory = req.Category;
            this.m_combinationSetID = 0;

            //プレイヤーチームは一塊しか必要なくて、敵チームだけ複数。
            this.m_pvpOpponentUserID = req.PvpOpponentUserID;
            this.PVPPlayerRandomPassiveIDs = req.PvpPlayerRandomPassiveIDs;
            this.PVPOpponentRandomPassiveIDs = req.PvpOpponentRandomPassiveIDs;
            // Each entry gets a fresh player team, and the stage type and prologue flag decide
            // which enemy manager is created.
            this.m_teamManagers[(int)E_TEAM.PLAYER] = new BattlePlayerTeamManager(E_TEAM.PLAYER, false, false);
            this.m_teamManagers[(int)E_TEAM.ENEMY] = BattleEnemyTeamManager.CreateBattleEnemyTeamManager(this.Stage.Type, this.IsPrologue);
            this.m_actionTargetManager = new ActionTargetManager(this);

            // Emptied here and filled only when the entry reply arrives, so until then
            // IsTheLastWave sees an empty list.
            this.m_monsterBattlePositionSetsInWaves = new List<int>();
            // Created here, so SendCommonPacket and the buff notices that queue during START_TURN
            // need InitStage to have run.
            this.m_startTurnPackets = new List<TcpPacket>();

            //戦闘開始時はプレイヤー側のポジションを仕込む。
            string battlePositionID = BattlePositionHelper.GetBattlePositionID(this.Stage);
            // Player units are built from the formation stored for this stage's battle position
            // ID, before the server confirms entry. CreateEnterStageAck can then send their
            // CombinationSetID right away.
            this.m_teamManagers[(int)E_TEAM.PLAYER].AddBattleObjects(BattleTeamBuilderFactory.CreatePlayer(this, string.Empty).BuildTeam(battlePositionID));

        }

        #endregion


        #region PacketCheckIsStageOver
        /// <summary>
        /// どちらかのチームが全滅しているかを判定し、次のアクションを返す。
        /// </summary>
        public CastSkillNoti.E_NEXT_ACTION CheckNextActionIfAllDead()
        {
            // Decides the outcome without changing the turn owner. The enemy wipe is checked
            // first, so when both teams are dead the result is a wave or stage finish. Only a
            // non-PVP player wipe changes m_status.
            BattlePlayerTeamManager playerTeamManager = GetTeamManager(E_TEAM.PLAYER);
            BattlePlayerTeamManager enemyTeamManager = GetTeamManager(E_TEAM.ENEMY);

            // Only SINGLE stages have several waves; any other category ends the stage on the
            // first enemy wipe. Example with 3 sets: index 1 gives FINISH_WAVE, and index 2 gives
            // FINISH_STAGE and marks the stage cleared.
            if (enemyTeamManager.AreAllDead)
            {
                // 敵をすべて倒したのでWave終了

                if (IsPVPStage)
                {
                    // In PVP an enemy wipe always ends the stage as a win, whatever the wave list
                    // holds.
                    this.IsStageCleared = true;
                    return CastSkillNoti.E_NEXT_ACTION.FINISH_STAGE;
                }

                // 通常戦闘の場合
                if (m_stageCategory == E_STAGE_CATEGORY.SINGLE && !this.IsTheLastWave)
                {
                    // Waveクリア
                    return CastSkillNoti.E_NEXT_ACTION.FINISH_WAVE;
                }
                else
                {
                    // 最終Waveまでクリアしているのでステージクリア
                    this.IsStageCleared = true;
                    return CastSkillNoti.E_NEXT_ACTION.FINISH_STAGE;
                }

            }
            else if (playerTeamManager.AreAllDead)
            {
                // 味方をすべて倒されたので負けか復活
                if (IsPVPStage)
                {
                    this.IsStageCleared = false;
                    // A PVP player wipe only clears IsStageCleared and leaves m_status unchanged.
                    return CastSkillNoti.E_NEXT_ACTION.PLAYER_ALL_DEAD;

                }
                else
                {
                    // ステージ失敗
                    this.m_status = E_BATTLE_STAGE_STATUS.RESURRECTION;
                    // RESURRECTION is both an end state for IsBattleEndStatus and the state that
                    // CreateReviveAllReq and CreateNoResurrectionReq require.
                    return CastSkillNoti.E_NEXT_ACTION.PLAYER_ALL_DEAD;
                }
            }
            // Returned when both teams still have a living unit.
            return CastSkillNoti.E_NEXT_ACTION.NONE;
        }

        public void IncreaseWaveIndex()
        {
            // No range check is made here, so the caller must make sure a formation set exists at
            // the new index before reading it.
            m_currentWaveIndex++;
        }

        /// <summary>
        /// 全滅判定の後、次に行動するチームか、ターン終了かを返す。
        /// </summary>
        private CastSkillNoti.E_NEXT_ACTION CheckNextAction()
        {
            // Predicts, without changing m_currentTeam, what follows the current action;
            // SendActionPackets stamps this onto each CastSkillNoti. It follows the same rule as
            // DecideNextActionOrFinishTurn: control passes to the opponent whenever the opponent
            // still has units to act, stays if only the current team does, and otherwise the turn
            // ends.
            CastSkillNoti.E_NEXT_ACTION ret = this.CheckNextActionIfAllDead();
            if (ret != CastSkillNoti.E_NEXT_ACTION.NONE) { return ret; }

            BattlePlayerTeamManager currentTeamManager = GetCurrentTeamManager();
            BattlePlayerTeamManager opponentTeamManager = GetOpponentTeamManager(currentTeamManager.Team);

            bool existsOpponentAction = opponentTeamManager.RemainBattleObjectToDoAction;
            bool existsCurrentAction = currentTeamManager.RemainBattleObjectToDoAction;

            // Example with PLAYER current: enemy units left gives ENEMY_ACTION. No enemy units
            // left but player units left gives PLAYER_ACTION. Neither side left gives FINISH_TURN.
            if (!existsCurrentAction && !existsOpponentAction)
            {
                return CastSkillNoti.E_NEXT_ACTION.FINISH_TURN;

            }
            else if (existsOpponentAction)
            {
                if (this.m_currentTeam == E_TEAM.ENEMY)
                {
                    return CastSkillNoti.E_NEXT_ACTION.PLAYER_ACTION;
                }
                return CastSkillNoti.E_NEXT_ACTION.ENEMY_ACTION;
            }
            else
            {
                if (this.m_currentTeam == E_TEAM.ENEMY)
                {
                    return CastSkillNoti.E_NEXT_ACTION.ENEMY_ACTION;
                }
                return CastSkillNoti.E_NEXT_ACTION.PLAYER_ACTION;
            }



        }



        /// <summary>
        /// 勝ち負けの判定
        /// </summary>
        /// <returns></returns>
        private bool CheckWaveClearedOrFailed()
        {
            // Unlike CheckNextActionIfAllDead, this writes the outcome into m_status. It returns
            // true when either team is wiped, which makes SendActionPackets skip the turn handoff.
            BattlePlayerTeamManager playerTeamManager = GetTeamManager(E_TEAM.PLAYER);
            BattlePlayerTeamManager enemyTeamManager = GetTeamManager(E_TEAM.ENEMY);


            if (enemyTeamManager.AreAllDead)
            {
                // 敵をすべて倒した

                if ( m_stageCategory == E_STAGE_CATEGORY.SINGLE)
                {
                    int waveSetCount = m_monsterBattlePositionSetsInWaves.Count;
                    BattleDebugLogger.Debug("m_currentWaveIndex/waveSetCount:" + m_currentWaveIndex + "/" + waveSetCount);
                    // Uses == against count - 1, so only the index that equals that value finishes
                    // the stage. Example with 3 sets: index 2 gives FINISH_STAGE, and index 0 or 1
                    // records the clear and gives FINISH_WAVE.
                    if (m_currentWaveIndex == (waveSetCount - 1))
                    {
                        //ステージクリア
                        this.IsStageCleared = true;
                        this.m_status = E_BATTLE_STAGE_STATUS.FINISH_STAGE;
                    }
                    else
                    {
                        // Waveクリア
                        this.m_lastClearWaveIndex = m_currentWaveIndex;
                        this.m_status = E_BATTLE_STAGE_STATUS.FINISH_WAVE;
                        // On a wave clear only the team that just acted gets DidTurn; at a normal
                        // turn end both teams get it.
                        GetCurrentTeamManager().DidTurn();
                    }
                }
                else
                {
                    // ステージクリア
                    this.IsStageCleared = true;
                    this.m_status = E_BATTLE_STAGE_STATUS.FINISH_STAGE;
                }

                return true;

            }
            else if (playerTeamManager.AreAllDead)
            {
                // 味方をすべて倒されたのでステージ失敗

                this.IsStageCleared = false;
                // Unlike CheckNextActionIfAllDead, a PVP player wipe also leads to RESURRECTION
                // here.
                this.m_status = E_BATTLE_STAGE_STATUS.RESURRECTION;
                return true;
            }

            return false;
        }


        /// <summary>
        /// 次に行動するチームを決めるか、ターンを終了する。
        /// </summary>
        private bool DecideNextActionOrFinishTurn()
        {
            // Carries out the handoff that CheckNextAction predicted. It switches to the opponent
            // if the opponent has units left to act, keeps the current team if only it does, or
            // otherwise sets FINISH_TURN and calls DidTurn on both teams. It returns true only
            // when the turn ends.
            BattlePlayerTeamManager currentTeamManager = GetCurrentTeamManager();
            BattlePlayerTeamManager opponentTeamManager = GetOpponentTeamManager(currentTeamManager.Team);

            bool existsOpponentAction = opponentTeamManager.RemainBattleObjectToDoAction;
            bool existsCurrentAction = currentTeamManager.RemainBattleObjectToDoAction;




            if (existsOpponentAction)
            {
                //相手チームに行動できるユニットがいる時はチェンジ
                BattleDebugLogger.Debug("[DecideNextActionOrFinishTurn] Action Change " + this.m_currentTeam + "->" + opponentTeamManager.Team);
                this.m_currentTeam = opponentTeamManager.Team;
            }
            else
            if(existsCurrentAction)
            {
                BattleDebugLogger.Debug("[DecideNextActionOrFinishTurn] Action Change " + this.m_currentTeam + "->" + this.m_currentTeam);
            }else
            if ((existsCurrentAction == false) && (existsOpponentAction == false))
            {
                // ターン終了
                this.m_status = E_BATTLE_STAGE_STATUS.FINISH_TURN;
                currentTeamManager.DidTurn();
                opponentTeamManager.DidTurn();

                return true;
            }

            return false;
        }
        #endregion

        #region PacketHandling
        public bool CreateSetPriortyBattleObject(int instID)
        {
            // Priorities only apply in auto battle. In manual mode this logs and returns false
            // without touching the player team.
            if (this.m_isAutoBattle == false)
            {
                BattleDebugLogger.Debug("[BattleStageManager] CreateSetPriortyBattleObject is available in AUTO BATTLE");
                return false;
            }
            return GetTeamManager(E_TEAM.PLAYER).SetPriorityBattleObject(instID);
        }

        public ManualAck CreateManualAck()
        {
            // Leaving auto mode also drops every priority unit set through
            // CreateSetPriortyBattleObject. The ack is handed over whether or not the mode
            // changed.
            ManualAck ack = new ManualAck();
            //オート設定は終了
            if (this.m_isAutoBattle)
            {
                this.m_isAutoBattle = false;
                this.GetTeamManager(E_TEAM.PLAYER).ClearAllPriorityBattleObjects();
            }
            this.m_systemManager.HandleBattlePacket(ack);
            return ack ;
        }

        public AutoAck CreateAutoAck()
        {
            // Switching to auto keeps any existing priorities, and the ack is sent even when auto
            // was already on.
            AutoAck ack = new AutoAck();
            if (this.m_isAutoBattle == false)
            {
                this.m_isAutoBattle = true;
            }
            this.m_systemManager.HandleBattlePacket(ack);
            return ack;
        }

        public void ResetEnterStageReq()
        {
            // Only puts the status back to IDLE; the stored request, teams and wave data stay
            // until the next InitStage.
            this.m_status = E_BATTLE_STAGE_STATUS.IDLE;
        }
        /// <summary>
        /// パーティ編成画面/ゲスト選択画面からステージ戦闘に入場
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public EnterStageAck CreateEnterStageAck(EnterStageReq req)
        {
            // Starts entry by resetting the stage from req and building the entry check from the
            // request and the stored formation. It then sends that check to the server, or answers
            // it locally for the prologue. The returned EnterStageAck is empty; the real result
            // reaches the system manager later through UpdateCheckEnterStageAck.
            BattleDebugLogger.Debug("BattleStageManager.CreateEnterStageAck");
            this.InitStage(req);

            // Stays REQ_ENTER_STAGE until the reply handler sets ACK_ENTER_STAGE.
            this.m_status = E_BATTLE_STAGE_STATUS.REQ_ENTER_STAGE;

            // The player starts as the current team, so the reply's FirstTurnRight is false unless
            // the mirror/PVP override applies.
            this.m_currentTeam = E_TEAM.PLAYER;

            // 編成情報をサーバにリクエストを送る（チートチェック）
            CheckEnterStageReq checkEnterStageReq = new CheckEnterStageReq();
            checkEnterStageReq.StageID = this.m_enterStageReq.StageID;
            checkEnterStageReq.Difficulty = this.m_enterStageReq.Difficulty;
            checkEnterStageReq.EventID = this.m_enterStageReq.EventID;
            checkEnterStageReq.PvpPlayerRandomPassiveIDs = this.m_enterStageReq.PvpPlayerRandomPassiveIDs;
            checkEnterStageReq.PvpOpponentUserID = this.m_enterStageReq.PvpOpponentUserID;
            checkEnterStageReq.PvpOpponentRandomPassiveIDs = this.m_enterStageReq.PvpOpponentRandomPassiveIDs;

            GetBattlePositionsReq getBattlePositionsReq = new GetBattlePositionsReq();
            getBattlePositionsReq.BattlePositionID = BattlePositionHelper.GetBattlePositionID(this.Stage);
            // Only the first stored formation set is sent for the entry check; with none stored
            // an empty list goes to the server, which answers with its error.
            List<List<BattlePos>> positionSets = CreateGetBattlePositionReq(getBattlePositionsReq).LocalPositionSet;
            checkEnterStageReq.BattlePosList = positionSets.Count > 0 ? positionSets[0] : new List<BattlePos>();

            // Read after InitStage built the player team, so it reflects the formation loaded
            // there.
            checkEnterStageReq.CombinationSetID = this.GetTeamManager(E_TEAM.PLAYER).CombinationSetID;
            checkEnterStageReq.BattleRoundID = this.m_enterStageReq.BattleRoundID;

            // The prologue never contacts the server. A reply is built and handled synchronously,
            // so the stage is already at ACK_ENTER_STAGE when this call returns.
            if (this.IsPrologue)
            {
                this.CreateEnterPrologueStageAck(checkEnterStageReq);
            }
            else
            {
                // Asynchronous; UpdateCheckEnterStageAck(byte[]) runs when the reply arrives.
                m_systemManager.SendPacket<CheckEnterStageReq>(checkEnterStageReq, UpdateCheckEnterStageAck);
            }
            return new EnterStageAck();

        }

        private void CreateEnterPrologueStageAck(CheckEnterStageReq checkEnterStageReq)
        {

            // Only the stage UID, the stage ID and the current player units are filled; every
            // other field keeps its default value.
            CheckEnterStageAck checkEnterStageAck = new CheckEnterStageAck();
            checkEnterStageAck.StageUID = 1;
            checkEnterStageAck.StageID = checkEnterStageReq.StageID;
            checkEnterStageAck.Players = this.GetTeamManager(E_TEAM.PLAYER).CommonBattleObjects;

            this.UpdateCheckEnterStageAck(checkEnterStageAck);
        }


        public void UpdateCheckEnterStageAck(byte[] bodyArray)
        {
            // Turns the raw reply body into a CheckEnterStageAck through JsonNet.ZipToObject, then
            // runs the typed overload.
            CheckEnterStageAck checkEnterStageAck = JsonNet.ZipToObject<CheckEnterStageAck>(bodyArray);
            UpdateCheckEnterStageAck(checkEnterStageAck);
        }

        public void UpdateCheckEnterStageAck(CheckEnterStageAck checkEnterStageAck)
        {
            // Shared by the server path and the prologue path. On error it forwards only the error
            // code and returns, leaving the wave list, passives and cost data as they were. On
            // success it stores the instance ID and cost data, applies passives, and chooses the
            // per-wave formation sets and monster counts before handing the EnterStageAck on.
            BattleDebugLogger.Debug("UpdateCheckEnterStageAck!");
            this.m_status = E_BATTLE_STAGE_STATUS.ACK_ENTER_STAGE;

            EnterStageAck createdAck = new EnterStageAck();

            // エラーは弾く
            if (checkEnterStageAck.Err != CheckEnterStageAck.E_ERR.SUCCESS)
            {
                createdAck.Err = checkEnterStageAck.Err;
                BattleDebugLogger.Error("UpdateCheckEnterStageAck : Do Not here!:" + checkEnterStageAck.Err);
                if (this.IsPrologue)
                {
                    m_systemManager.HandlePacket(createdAck);
                }
                else
                {
                    m_systemManager.HandlePacket(createdAck);
                }
                return;
            }

            // サーバから割り振られるステージインスタンスID
            this.m_stageInstID = checkEnterStageAck.StageUID;


            createdAck.StageID = checkEnterStageAck.StageID;
            createdAck.Difficulty = checkEnterStageAck.Difficulty;
            createdAck.CombinationSetID = 0;
            createdAck.Players = GetTeamManager(E_TEAM.PLAYER).CommonBattleObjects;
            // Always false at this point, because CreateEnterStageAck made PLAYER current; mirror
            // and PVP stages override it just below.
            createdAck.FirstTurnRight = this.m_currentTeam != E_TEAM.PLAYER;
            createdAck.ServerDateTime = checkEnterStageAck.ServerDateTime;
            createdAck.EnterCostType = checkEnterStageAck.EnterCostType;
            createdAck.EnterCostValue = checkEnterStageAck.EnterCostValue;
            createdAck.LastCostUpdate = checkEnterStageAck.LastCostUpdate;
            createdAck.ProgressSpecialStage = checkEnterStageAck.ProgressSpecialStage;
            createdAck.PlayedSpecialStage = checkEnterStageAck.PlayedSpecialStage;
            createdAck.GuestUserInfo = checkEnterStageAck.GuestUserInfo;
            this.m_guestUserInfo = checkEnterStageAck.GuestUserInfo;

            if (this.Stage.Type == E_STAGE_TYPE.MIRROR || (this.IsPVPStage))
            {
                // ミラーステージとPVPステージでは先攻側を確定させる
                createdAck.FirstTurnRight = true;
            }



            this.m_serverDateTime = checkEnterStageAck.ServerDateTime;
            this.m_enterCostType = checkEnterStageAck.EnterCostType;
            this.m_enterCostValue = checkEnterStageAck.EnterCostValue;
            this.m_lastCostUpdate = checkEnterStageAck.LastCostUpdate;

            // パッシブスキルを付与する
            BattlePlayerTeamManager playerTeamManager = GetTeamManager(E_TEAM.PLAYER);

            // PVP random passives are added first, so they are in place when ApplyPassiveSkills
            // runs.
            if (this.IsPVPStage)
            {
                playerTeamManager.AddPVpRandomPassiveSkills(PVPPlayerRandomPassiveIDs);
            }
            playerTeamManager.ApplyPassiveSkills();

            // 特殊戦闘スキルポイントを初期化する。
            playerTeamManager.InitSpecialSkillPoint();

            // Read again after passives and special points are set, so the reply carries the
            // updated team.
            createdAck.CombinationSetID = playerTeamManager.CombinationSetID;
            createdAck.Players = playerTeamManager.CommonBattleObjects;


            BattleDebugLogger.Debug("[CreateEnterStageAck] GetPlayerTeamManager().BattleObjects[" + GetTeamManager(E_TEAM.PLAYER).BattleObjects.Count + "]");

            // A new dictionary on each entry. For categories that are neither PVP nor SINGLE it
            // stays empty and no wave sets are added.
            m_monstersCountInStages = new Dictionary<int, int>();
            // Waveごとの出現モンスター数をMonsterBattlePositionSetIdから計算する
            m_monsterBattlePositionSetsInWaves.Clear();

            if (IsPVPStage)
            {
                // Each opponent unit adds one 0 to the wave list and one to the count for its
                // MechaID. Example: opponents with MechaIDs 7, 7 and 9 give the wave list [0,0,0]
                // and the counts {7:2, 9:1}.
                PVPEnemyInfoStr = checkEnterStageAck.PvpOpponentBatleInfosStr;
                PVPEnemyInfoDict = JsonNet.ToObject <Dictionary<int, SrpgPacket.Common.BattleObjectInfo>>(PVPEnemyInfoStr);
                foreach (var battleObjectInfo in PVPEnemyInfoDict)
                {
                    m_monsterBattlePositionSetsInWaves.Add(0);
                    var monsterBattleObjectInfo = battleObjectInfo.Value;
                    if (m_monstersCountInStages.ContainsKey(monsterBattleObjectInfo.MechaID))
                    {
                        m_monstersCountInStages[monsterBattleObjectInfo.MechaID] +=1;
                    }
                    else
                    {
                        m_monstersCountInStages.Add(monsterBattleObjectInfo.MechaID, 1);
                    }
                }
            }
            else if (m_stageCategory == E_STAGE_CATEGORY.SINGLE)
            {
                // For SINGLE stages, one formation set is drawn at random for each wave index. Its
                // monsters are counted per MonsterMechaID, and the set ID is stored for the wave
                // start request.
                m_waves = m_tableAdapter.StageTableManager.GetWaveIds(m_enterStageReq.StageID);
                BattleDebugLogger.Debug("StageID:" + m_enterStageReq.StageID);
                var waveCount = m_waves.Count;
                for (int i = 0; i < waveCount; i++)
                {
                    var waveSetID = m_tableAdapter.StageTableManager.GetWaveSetID(m_enterStageReq.StageID, i);

                    // Random.Next(0, Count) returns a value from 0 to Count - 1, so each candidate
                    // set is equally likely. Each wave needs at least one candidate.
                    var battlePositionSet = m_tableAdapter.StageTableManager.GetBattlePositionSet(waveSetID);

                    //waveの編成セットからランダムで選択する。
                    var eachIndex = BattleRandom.Next(0, battlePositionSet.Count);

                    //ランダムで選択された編成セットに登場するモンスターの数をカウントする。
                    var battlePositionSetID = battlePositionSet[eachIndex];
                    var monsterBattlePositionSets = m_tableAdapter.StageTableManager.GetMonsterBattlePositionSet(battlePositionSetID);

                    var monstersCountInEachStage = new Dictionary<int, int>();

                    for (int j = 0; j < monsterBattlePositionSets.Count; j++)
                    {
                        // Counts each MonsterMechaID within this one set. Example: positions with
                        // IDs 5, 5 and 8 give {5:2, 8:1}.
                        var monsterBattlePositionSet = monsterBattlePositionSets[j];

                        if (!monstersCountInEachStage.ContainsKey(monsterBattlePositionSet.MonsterMechaID))
                        {
                            monstersCountInEachStage.Add(monsterBattlePositionSet.MonsterMechaID, 0);
                        }
                        ++monstersCountInEachStage[monsterBattlePositionSet.MonsterMechaID];

                        //ボスが何Waveにいるかを覚えておく。
                        if (m_indexBossWave == -1)
                        {
                            // The check is skipped once m_indexBossWave is no longer -1, so only
                            // the first wave with a boss is kept.
                            if (monsterBattlePositionSet.IsBoss)
                            {
                                m_indexBossWave = i;
                            }
                        }
                    }

                    foreach (var monsterId in monstersCountInEachStage.Keys)
                    {
                        int monsterLayoutCount = monstersCountInEachStage[monsterId];
                        // Merging across waves keeps the smallest count seen for each monster, not
                        // the sum. Example: 3 of ID 5 in wave 0 and 2 in wave 1 stores 2. An ID
                        // seen in only one wave keeps that wave's count.
                        if (m_monstersCountInStages.ContainsKey(monsterId))
                        {
                            int currentCount = m_monstersCountInStages[monsterId];
                            if (monsterLayoutCount < currentCount)
                            {
                                m_monstersCountInStages[monsterId] = monsterLayoutCount;
                            }
                        }
                        else
                        {
                            m_monstersCountInStages.Add(monsterId, monsterLayoutCount);
                        }
                    }

                    // Wave開始時に敵のモンスター編成情報を送るためにSetIDをストアしておく。
                    m_monsterBattlePositionSetsInWaves.Add(battlePositionSetID);
                }
            }

            // Holds the per-monster counts computed above, or an empty dictionary when neither
            // branch ran.
            createdAck.MonstersCountInStages = m_monstersCountInStages;

            if (this.IsPrologue)
            {
                m_systemManager.HandlePacket(createdAck);
            }
            else
            {
                m_systemManager.HandlePacket(createdAck);
            }

        }



        /// <summary>
        /// 戦闘開始前準備の通信完了
        /// （バトル開始）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public StartBattleAck CreateStartBattleReq(StartBattleReq req)
        {
            // Repeats the player team and the entry cost and time data saved from the entry reply,
            // and does not change m_status. The prologue hands the ack over with HandlePacket,
            // while other stages use HandleBattlePacket.
            BattleDebugLogger.Debug("BattleStageManager.CreateStartBattleReq");
            StartBattleAck startBattleAck = new StartBattleAck();

            startBattleAck.CombinationSetID = this.GetTeamManager(E_TEAM.PLAYER).CombinationSetID;

            startBattleAck.Players = this.GetTeamManager(E_TEAM.PLAYER).CommonBattleObjects;

            startBattleAck.ServerDateTime = this.m_serverDateTime;
            startBattleAck.EnterCostType = this.m_enterCostType;
            startBattleAck.EnterCostValue = this.m_enterCostValue;
            startBattleAck.LastCostUpdate = this.m_lastCostUpdate;
            startBattleAck.GuestUserInfo = this.m_guestUserInfo;

            if (this.IsPrologue)
            {

                this.m_systemManager.HandlePacket(startBattleAck);
            }
            else
            {
                this.m_systemManager.HandleBattlePacket(startBattleAck);
            }

            return startBattleAck;
        }


        /// <summary>
        /// Created by CreateStartWaveNoti and given its enemy list by UpdateCheckStartWaveAck,
        /// which reads it, so it must exist before that handler runs.
        /// </summary>
        StartWaveNoti m_currentStartWaveNoti = null;
        /// <summary>
        /// Waveの通信完了（次のウェーブ開始）
        /// </summary>
        public StartWaveNoti CreateStartWaveNoti()
        {
            // Moves to the next wave and builds its enemy team locally, without a server round
            // trip. START_WAVE is replaced by START_TURN before this method returns.
            m_status = E_BATTLE_STAGE_STATUS.START_WAVE;

            this.m_currentTeam = E_TEAM.PLAYER;
            this.CurrentTurnCount = 0;
            this.IncreaseWaveIndex();
            m_currentStartWaveNoti = new StartWaveNoti();
            m_status = E_BATTLE_STAGE_STATUS.START_TURN;
            BattleDebugLogger.Debug("[CreateStartWaveNoti] GetEnemyTeamManager().BattleObjects[" + GetEnemyTeamManager().BattleObjects.Count + "]");
            CheckStartWaveReq checkStartWaveReq = new CheckStartWaveReq();
            // Reads the formation set for the new index, which must be below the number of sets
            // chosen at entry or this throws.
            checkStartWaveReq.MonsterBattlePositionSetID = m_monsterBattlePositionSetsInWaves[m_currentWaveIndex];
            checkStartWaveReq.StageUID = this.m_stageInstID;
            checkStartWaveReq.StageID = this.m_enterStageReq.StageID;
            checkStartWaveReq.Difficulty = this.m_enterStageReq.Difficulty;
            if (m_currentWaveIndex == -1)
            {
                checkStartWaveReq.CurrentWaveIndex = -1;

            }
            else
            {
                BattleDebugLogger.Debug("m_currentWaveIndex[" + m_currentWaveIndex + "] request to server");
                // The request carries the index of the wave just finished, one less than the new
                // index. Example: starting the second wave sets the index to 1 and sends 0.
                checkStartWaveReq.CurrentWaveIndex = m_currentWaveIndex - 1;

                checkStartWaveReq.StageID = this.m_enterStageReq.StageID;

                checkStartWaveReq.Difficulty = this.m_enterStageReq.Difficulty;


                // 味方編成情報
                checkStartWaveReq.Players = this.GetTeamManager(E_TEAM.PLAYER).CommonBattleObjects;
            }
            // サーバには送らず、クライアントで結果を作る。

            this.CreateCheckStartWaveAck(checkStartWaveReq);

            // The enemy team is built synchronously, so this notice has already been filled and
            // handed over by UpdateCheckStartWaveAck when it is returned.
            return m_currentStartWaveNoti;
        }

        private void CreateCheckStartWaveAck(CheckStartWaveReq checkStartWaveReq)
        {
            // Non-PVP enemies come from the chosen MonsterBattlePositionSetID together with the
            // stage type and number. PVP enemies come from PVPEnemyInfoDict and are built with an
            // empty position ID.
            string battlePositionID = BattlePositionHelper.GetBattlePositionID(this.Stage);
            CheckStartWaveAck checkStartWaveAck = new CheckStartWaveAck();
            checkStartWaveAck.StageUID = 1;

            if (this.Stage.Area != E_STAGE_AREA.PVP)
            {
                checkStartWaveAck.Monsters = BattleTeamBuilderFactory.CreateEnemy(this, this.Stage.Type, this.Stage.StageNumber, string.Empty, checkStartWaveReq.MonsterBattlePositionSetID).BuildTeam(battlePositionID);
            }
            else
            {
                checkStartWaveAck.Monsters = BattleTeamBuilderFactory.CreatePVPEnemy(this, PVPEnemyInfoDict).BuildTeam(string.Empty);
            }

            this.UpdateCheckStartWaveAck(checkStartWaveAck);
        }

        /// <summary>
        /// Wave開始の結果を処理
        /// </summary>
        /// <param name="checkStartWaveAck"></param>
        public void UpdateCheckStartWaveAck(CheckStartWaveAck checkStartWaveAck)
        {
            // Errors are only logged; processing continues with whatever Monsters the ack holds.
            if (checkStartWaveAck.Err != EnterStageAck.E_ERR.SUCCESS)
            {
                BattleDebugLogger.Error("UpdateCheckStartWaveAck : Do Not here!:" + checkStartWaveAck.Err);
            }

            // Raid stages resume the boss with the HP the system manager reports, and -1 means
            // there is no stored value. The first monster in the list is treated as the boss.
            if (!IsPrologue && Stage.Type == E_STAGE_TYPE.RAID)
            {
                int bossCurrentHP = this.m_systemManager.GetBossCurrentHP(Stage.GroupID, Stage.ID);
                if (bossCurrentHP != -1)
                {
                    checkStartWaveAck.Monsters[0].CurrentHP = bossCurrentHP;
                }
            }

            BattlePlayerTeamManager enemyTeamManager = GetTeamManager(E_TEAM.ENEMY);
            // This fills the enemy manager that InitStage created at entry.
            enemyTeamManager.AddBattleObjects(checkStartWaveAck.Monsters);
            // In PVP both teams' battle power is computed after the enemy units are added.
            // CreateStartTurnNoti compares these values on TOURNAMENT_PVP stages.
            if (IsPVPStage)
            {
                GetTeamManager(E_TEAM.PLAYER).UpdateBattlePower();
                GetTeamManager(E_TEAM.ENEMY).UpdateBattlePower();
                enemyTeamManager.AddPVpRandomPassiveSkills(PVPOpponentRandomPassiveIDs);
            }

            m_currentStartWaveNoti.Monsters = enemyTeamManager.CommonBattleObjects;
            // Both teams are sorted and enemy passives are applied before the notice is handed
            // over.
            this.GetTeamManager(E_TEAM.PLAYER).SortBattleObjects();
            enemyTeamManager.SortBattleObjects();
            enemyTeamManager.ApplyPassiveSkills();

            this.m_systemManager.HandleBattlePacket(m_currentStartWaveNoti);
        }

        /// <summary>
        /// 新しくターンの動作通信完了
        /// </summary>
        public StartTurnNoti CreateStartTurnNoti()
        {
            // The status stays START_TURN while the teams start their turn. Packets produced
            // during that step are queued in m_startTurnPackets and sent after StartTurnNoti and
            // StartTurnEndProcess.
            this.m_status = E_BATTLE_STAGE_STATUS.START_TURN;
            this.m_currentTeam = E_TEAM.PLAYER;


            m_startTurnPackets.Clear();

            this.GetTeamManager(E_TEAM.PLAYER).StartTurn();
            // If the player's StartTurn moved the stage into an end state, the enemy team does not
            // start its turn.
            if (this.IsBattleEndStatus == false)
            {
                this.GetTeamManager(E_TEAM.ENEMY).StartTurn();
            }
            StartTurnNoti startTurnNoti = new StartTurnNoti();
            // Even turn counts give the player the opening and odd counts give it to the enemy,
            // unless the opening side is flipped. Example: on a normal stage, count 0 gives PLAYER
            // and count 1 gives ENEMY; on a mirror or PVP stage, count 0 gives ENEMY.
            bool basePlayerFirst = this.CurrentTurnCount % 2 == 0;

            bool chnageFirstTurnRight = this.IsFirstTurnRight;
            if (this.Stage.Type == E_STAGE_TYPE.TOURNAMENT_PVP)
            {
                // On tournament PVP the opening side is flipped when the player's battle power is
                // at least the enemy's, so a tie also flips.
                chnageFirstTurnRight = GetTeamManager(E_TEAM.PLAYER).BattlePower >= GetTeamManager(E_TEAM.ENEMY).BattlePower;
            }

            if (chnageFirstTurnRight)
            {
                this.m_currentTeam = (basePlayerFirst == false) ? E_TEAM.PLAYER : E_TEAM.ENEMY;
            }
            else
            {
                this.m_currentTeam = basePlayerFirst ? E_TEAM.PLAYER : E_TEAM.ENEMY;
            }

            //行動できるユニットがいなければ相手チームから始める
            if (this.CurrentTurnCount != 0 && this.GetCurrentTeamManager().RemainBattleObjectToDoAction == false)
            {
                // From the second turn on, a team with no unit left to act hands the opening to
                // the other side. Turn 0 never swaps.
                this.m_currentTeam = this.GetOpponentTeamManager(this.m_currentTeam).Team;
            }

            startTurnNoti.IsPlayerTurn = (this.m_currentTeam == E_TEAM.PLAYER);
            startTurnNoti.IsFirstTurnWave = this.CurrentTurnCount == 0;

            StartTurnEndProcess startTurnEndProcess = new StartTurnEndProcess();
            startTurnEndProcess.IsPlayerTurn = this.m_currentTeam == E_TEAM.PLAYER;

            this.m_systemManager.HandleBattlePacket(startTurnNoti);
            this.m_systemManager.HandleBattlePacket(startTurnEndProcess);

            // The queue is sent after the turn notices and is cleared only at the next turn start.
            for (int i = 0; i < this.m_startTurnPackets.Count; ++i)
            {
                this.m_systemManager.HandleBattlePacket(this.m_startTurnPackets[i]);
            }
            // Raised after the notice is built, so IsFirstTurnWave above used the count before
            // this increment.
            CurrentTurnCount++;
            // If the status was changed while the teams started their turn, that status is kept
            // instead of START_ACTION.
            if (this.m_status == E_BATTLE_STAGE_STATUS.START_TURN)
            {
                this.m_status = E_BATTLE_STAGE_STATUS.START_ACTION;
            }
            return startTurnNoti;

        }

        private void SendActionPackets()
        {
            // Runs after every action, whether a player cast or an AI step. It computes the next
            // action once and stamps it, together with the caster's action count, onto every
            // CastSkillNoti in the current team's results. It then sends those results followed by
            // the condition-passive results. Finally it either records a wave or stage outcome or
            // hands control on.
            m_currentActionCount++;
            // Must run before DecideNextActionOrFinishTurn changes m_currentTeam, because it
            // predicts from the team that just acted.
            CastSkillNoti.E_NEXT_ACTION nextAction = CheckNextAction();

            for (int i = 0; i < GetCurrentTeamManager().ActionResultList.Count; i++)
            {
                TcpPacket tcpPacket = GetCurrentTeamManager().ActionResultList[i];
                if (tcpPacket is CastSkillNoti)
                {
                    CastSkillNoti castSkillNoti = (CastSkillNoti)tcpPacket;
                    castSkillNoti.NextAction = nextAction;
                    // GetByInstID searches only the current team, so each caster in this list must
                    // belong to it.
                    castSkillNoti.CurrentActionCount = GetCurrentTeamManager().GetByInstID(castSkillNoti.CasterInstID).CurrentActionCount;
                }
                m_systemManager.HandleBattlePacket(tcpPacket);
            }
            //条件Passiveは最後に来る
            for (int i = 0; i < GetCurrentTeamManager().ConditionPassiveResultList.Count; i++)
            {
                TcpPacket tcpPacket = GetCurrentTeamManager().ConditionPassiveResultList[i];
                m_systemManager.HandleBattlePacket(tcpPacket);
            }
            // CheckWaveClearedOrFailed sets the end status itself; the handoff runs only when
            // neither team is wiped.
            if (!CheckWaveClearedOrFailed())
            {
                DecideNextActionOrFinishTurn();

            }

        }



        /// <summary>
        /// 通常攻撃や必殺技を含む、アクションのリクエスト。
        /// （アクションにはスキル扱いされるものも含む）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public CastSkillNoti CreateCastSkillNoti(CastSkillReq req)
        {
            // Builds the notice from the request and runs each processor on it in turn. On the
            // first CASTING_ERR the failed notice is handed over with HandlePacket and returned. A
            // successful cast continues into SendActionPackets, and the returned notice is the
            // same object the processors filled.
            var actionManager = new ActionManager();
            CastSkillNoti ackPacket = actionManager.CreateCastSkillNoti(req);

            //各プロセッサでエラーがないかのチェック
            for (int i = 0; i < this.m_castSkillProcessors.Count; i++ )
            {
                ICastSkillProcessor processor = this.m_castSkillProcessors[i];
                processor.Do(ackPacket, actionManager);

                // Only CASTING_ERR stops the chain; any other error value lets the later
                // processors run.
                if (ackPacket.Err == CastSkillNoti.E_ERR.CASTING_ERR)
                {
                    BattleDebugLogger.Debug(processor.GetType() + " CreateCastSkillNoti (caster[" + req.CasterInstID + "] targetObject[" + req.TargetPos.X + "," + req.TargetPos.Y + "]");
                    BattleDebugLogger.Error("CreateCastSkillNoti Err:" + ackPacket.Err);
                    BattleDebugLogger.Error("CreateCastSkillNoti CastErr:" + ackPacket.CastErr);
                    this.m_systemManager.HandlePacket(ackPacket);
                    return ackPacket;
                }
            }
            SendActionPackets();
            return ackPacket;
        }

        /// <summary>
        /// Holds packets produced while the status is START_TURN. InitStage creates it, and each
        /// turn start clears it and then sends its contents at the end.
        /// </summary>
        private List<TcpPacket> m_startTurnPackets = null;

        public SrpgPacket.Packet.Battle.GoNextTurnAck CreateGoNextTurnAck(SrpgPacket.Packet.Battle.GoNextTurnReq req)
        {
            // Runs one AI step for the current team. It returns null in an end state. It returns
            // an unfilled ack when either team is wiped, or when a manual battle asks the AI to
            // act for the player. Otherwise it sets START_ACTION, lets the team fill the ack,
            // hands the ack over and sends the resulting action packets.
            BattleDebugLogger.Debug("[CreateGoNextTurnAck] START[" + this.m_currentTeam + "] wave[" + this.m_currentWaveIndex + "] Turn[" + this.CurrentTurnCount + "] Status["+ this.m_status +"]");

            if (this.IsBattleEndStatus)
            {
                return null;
            }

            GoNextTurnAck ack = new GoNextTurnAck();

            BattlePlayerTeamManager currentTeamManager = this.GetCurrentTeamManager();
            BattlePlayerTeamManager opponentTeamManager = GetOpponentTeamManager(this.m_currentTeam);

            // Wipes are only reported here; CheckWaveClearedOrFailed sets the outcome itself after
            // an action.
            if (currentTeamManager.AreAllDead)
            {
                BattleDebugLogger.Debug("[CreateGoNextTurnAck] " + currentTeamManager.Team + " All DEAD!");
                return ack;
            }
            if (opponentTeamManager.AreAllDead)
            {
                BattleDebugLogger.Debug("[CreateGoNextTurnAck] " + opponentTeamManager.Team + " All DEAD!");
                return ack;
            }

            // Actionに移る
            this.m_status = E_BATTLE_STAGE_STATUS.START_ACTION;

            bool isPlayerAction = this.m_currentTeam == E_TEAM.PLAYER;
            // In manual mode the AI may act only for the enemy; in auto mode it also plays the
            // player's units. START_ACTION has already been set when the manual refusal returns.
            if (this.m_isAutoBattle == false)
            {
                if (isPlayerAction == true)
                {
                    BattleDebugLogger.Debug("Current Battle is Manual and Now action is in Player, invalid Command!");
                    return ack;
                }
            }

            // m_currentActionCount is passed in before SendActionPackets raises it.
            currentTeamManager.CheckAIAction(ack, m_currentActionCount);

            this.m_systemManager.HandleBattlePacket(ack);
            SendActionPackets();
            return ack;
        }


        /// <summary>
        /// 復活タイム
        /// </summary>
        /// <returns></returns>
        public ResurrectionTimeNoti CreateResurrectionTimeNoti()
        {
            // Enters RESURRECTION and reports the revival window. RemainSec 10 and RequiredGear 5
            // are set here as fixed values, not read from any table.
            BattleDebugLogger.Debug("CreateResurrectionTimeNoti");
            this.m_status = E_BATTLE_STAGE_STATUS.RESURRECTION;

            ResurrectionTimeNoti resurrectionTimeNoti = new ResurrectionTimeNoti();
            resurrectionTimeNoti.RemainSec = 10;
            resurrectionTimeNoti.RequiredGear = 5;
            this.m_systemManager.HandleBattlePacket(resurrectionTimeNoti);
            return resurrectionTimeNoti;
        }
        /// <summary>
        /// 復活時間中に仲間起こし
        /// </summary>
        /// <returns></returns>
        public ReviveAllAck CreateReviveAllReq(ReviveAllReq req)
        {
            // Revival is accepted only in RESURRECTION with the whole player team dead. In that
            // case the check goes to the server and the result arrives through UpdateCheckAllAck.
            // The returned ack is handed over at once only when its Err is not SUCCESS.
            BattleDebugLogger.Debug("CreateReviveAllReq m_status:" + m_status);
            ReviveAllAck ack = new ReviveAllAck();

            if (this.m_status != E_BATTLE_STAGE_STATUS.RESURRECTION)
            {
                ack.Err = ReviveAllAck.E_ERR.PLAYING;
            }
            else
            {
                // プレイヤー側が全滅しているかチェック
                BattlePlayerTeamManager playerTeamManager = this.GetTeamManager(E_TEAM.PLAYER);
                if (playerTeamManager.AreAllDead == false)
                {
                    ack.Err = ReviveAllAck.E_ERR.NO_ALL_DIE;
                }
                else
                {
                    CheckReviveAllReq checkReq = new CheckReviveAllReq();
                    checkReq.StageUID = this.m_stageInstID;
                    this.m_systemManager.SendPacket<CheckReviveAllReq>(checkReq, UpdateCheckAllAck);
                }
            }
            if (ack.Err != ReviveAllAck.E_ERR.SUCCESS)
            {
                this.m_systemManager.HandleBattlePacket(ack);
            }
            return ack;
        }

        public void UpdateCheckAllAck(byte[] bodyArray)
        {
            // Reply path for the revival check; it parses the body and runs
            // UpdateCheckReviveAllReq.
            CheckReviveAllAck checkAck = JsonNet.ZipToObject<CheckReviveAllAck>(bodyArray);
            this.UpdateCheckReviveAllReq(checkAck);

        }




        public ReviveAllAck UpdateCheckReviveAllReq(CheckReviveAllAck checkAck)
        {
            // On success the player units are replaced with the server's copies and all revived. A
            // wipe check then runs only to report whether the revival ended the wave or stage, and
            // it starts no action. Control returns to the player at START_ACTION with the turn
            // count at 1. The next CreateStartTurnNoti then sees an odd count, which on a normal
            // stage opens with the enemy. The ack is handed over on both success and error.
            BattleDebugLogger.Debug("CreateReviveAllReq m_status:" + this.m_status);
            ReviveAllAck ack = new ReviveAllAck();
            if (checkAck.Err != CheckReviveAllAck.E_ERR.SUCCESS)
            {
                ack.Err = checkAck.Err;

                BattleDebugLogger.Error("CreateReviveAllReq m_status:" + this.m_status);
            }
            else
            {
                BattlePlayerTeamManager playerTeamManager = this.GetTeamManager(E_TEAM.PLAYER);
                playerTeamManager.ReplaceBattleObjects(checkAck.Players);
                playerTeamManager.ReviveAll();

                // 全滅判定だけして停止する
                CastSkillNoti.E_NEXT_ACTION nextAction = this.CheckNextActionIfAllDead();
                // CheckNextActionIfAllDead may also set IsStageCleared here; with the players just
                // revived, only the enemy-wipe results are reported.
                if (nextAction == CastSkillNoti.E_NEXT_ACTION.FINISH_WAVE
                    || nextAction == CastSkillNoti.E_NEXT_ACTION.FINISH_STAGE)
                {
                    // 仲間を復活させた瞬間、Waveをクリアしたことになった。
                    ack.NextActionAfterRevival = nextAction;
                }



                ack.ReviveCount = checkAck.ReviveCount;
                ack.ConsumeGear = checkAck.ConsumeGear;
                ack.UserGear = checkAck.UserGear;
                ack.Players = playerTeamManager.CommonBattleObjects;
                this.m_status = E_BATTLE_STAGE_STATUS.START_ACTION;
                this.m_currentTeam = E_TEAM.PLAYER;
                this.CurrentTurnCount = 1;
                BattleDebugLogger.Debug("CreateReviveAllReq ack.Players.Count[" + ack.Players.Count + "]");

            }

            this.m_systemManager.HandleBattlePacket(ack);
            return ack;
        }

        /// <summary>
        /// 復活しないことを選択
        /// </summary>
        /// <returns></returns>
        public NoResurrectionAck CreateNoResurrectionReq(NoResurrectionReq req)
        {
            // Declining revival moves RESURRECTION to END_STAGE. In any other state the ack
            // carries NOT_EXISTS_STAGE and the status stays as it was. The ack is handed over in
            // both cases.
            NoResurrectionAck ack = new NoResurrectionAck();
            if (this.m_status != E_BATTLE_STAGE_STATUS.RESURRECTION)
            {
                ack.Err = NoResurrectionAck.E_ERR.NOT_EXISTS_STAGE;
            }
            else
            {
                this.m_status = E_BATTLE_STAGE_STATUS.END_STAGE;
            }
            BattleDebugLogger.Debug("NoResurrectionAck:" + JsonNet.ToJson(ack));
            this.m_systemManager.HandleBattlePacket(ack);
            return ack;
        }

        public void CreateForceEndStageNoti()
        {
            // Marks the stage as a forced loss. FINISH_STAGE makes IsBattleEndStatus true, so
            // later CreateGoNextTurnAck calls return null. No packet is sent here.
            this.IsForcedEnd = true;
            this.m_status = E_BATTLE_STAGE_STATUS.FINISH_STAGE;
            this.IsStageCleared = false;
        }



        public EndStageNoti CreateEndStageNoti()
        {
            // Reports the stage result. The prologue builds a local reply at once; other stages
            // send CheckEndStageReq, and the real EndStageNoti comes through
            // UpdateCheckEndStageAck. The returned notice is empty.
            BattleDebugLogger.Debug("[CreateEndStageNoti] START:" + this.m_currentTeam);
            this.m_status = E_BATTLE_STAGE_STATUS.END_STAGE;


            BattlePlayerTeamManager playerTeamManager = this.GetTeamManager(E_TEAM.PLAYER);

            //生存数は編成数を超えないようにガード
            int alivePlayerCount = playerTeamManager.AliveCount;

            // Example: an AliveCount of 6 with 5 card UIDs reports 5.
            if (alivePlayerCount > playerTeamManager.CardUIDList.Count)
            {
                alivePlayerCount = playerTeamManager.CardUIDList.Count;
            }


            SrpgPacket.Packet.Client.CheckEndStageReq checkEndStageReq = new SrpgPacket.Packet.Client.CheckEndStageReq();
            checkEndStageReq.StageUID = m_stageInstID;
            checkEndStageReq.EventID = this.m_enterStageReq.EventID;

            // Sent as the index minus one, as in the wave start request. Example: ending during
            // the third wave (index 2) sends 1.
            checkEndStageReq.CurrentWaveIndex = m_currentWaveIndex - 1;
            checkEndStageReq.StageID = this.m_enterStageReq.StageID;
            checkEndStageReq.Difficulty = this.m_enterStageReq.Difficulty;
            checkEndStageReq.IsSuccess = this.IsStageCleared;
            checkEndStageReq.Players = playerTeamManager.CardUIDList;
            checkEndStageReq.PlayerAliveCount = alivePlayerCount;
            checkEndStageReq.EnemyDeadCount = this.GetTeamManager(E_TEAM.ENEMY).DeadCount;
            if (this.Stage.Type == E_STAGE_TYPE.RAID)
            {
                // Raid stages report the first enemy unit's HP field as PlayerTotalDamage. PVP
                // stages report the enemy team's TotalDamage together with the round ID.
                checkEndStageReq.PlayerTotalDamage = this.GetTeamManager(E_TEAM.ENEMY).BattleObjects[0].HP;
            }
            else if (this.Stage.Area == E_STAGE_AREA.PVP)
            {
                checkEndStageReq.PlayerTotalDamage = this.GetTeamManager(E_TEAM.ENEMY).TotalDamage;
                checkEndStageReq.BattleRoundID = this.m_enterStageReq.BattleRoundID;
            }



            if (this.IsPrologue)
            {
                this.CreateCheckEndStageAck(checkEndStageReq);
            }
            else
            {
                
                m_systemManager.SendPacket<CheckEndStageReq>(checkEndStageReq, UpdateCheckEndStageAck);
            }

            return new EndStageNoti();

        }

        private void CreateCheckEndStageAck(SrpgPacket.Packet.Client.CheckEndStageReq checkEndStageReq)
        {
            // Prologue reply: only Success and the last played stage are set.
            CheckEndStageAck checkEndStageAck = new CheckEndStageAck();
            checkEndStageAck.Success = true;
            checkEndStageAck.LastPlayedStageId = this.Stage.ID;
            this.UpdateCheckEndStageAck(checkEndStageAck);
        }

        public void UpdateCheckEndStageAck(byte[] bodyArray)
        {
            CheckEndStageAck checkEndStageAck = JsonNet.ZipToObject<CheckEndStageAck>(bodyArray);
            UpdateCheckEndStageAck(checkEndStageAck);
        }

        public void UpdateCheckEndStageAck(CheckEndStageAck checkEndStageAck)
        {
            // Errors are logged but still copied into the notice, which is always handed over.
            // Afterwards, a player wipe with enemies still alive puts the stage back to
            // RESURRECTION, replacing the END_STAGE set by CreateEndStageNoti.
            if (checkEndStageAck.Err != CheckEndStageAck.E_ERR.SUCCESS)
            {
                BattleDebugLogger.Error("UpdateCheckEndStage : Do Not here!:" + checkEndStageAck.Err);
            }
            SrpgPacket.Packet.Battle.EndStageNoti endStageNoti = new SrpgPacket.Packet.Battle.EndStageNoti();
            endStageNoti.Err = checkEndStageAck.Err;
            endStageNoti.BonusGold = checkEndStageAck.BonusGold;
            endStageNoti.BonusLeaderExp = checkEndStageAck.BonusLeaderExp;
            endStageNoti.BonusDungeonEventPoint = checkEndStageAck.BonusDungeonEventPoint;
            endStageNoti.StageClearGift = checkEndStageAck.StageClearGift;
            endStageNoti.WaveClearGifts = checkEndStageAck.WaveClearGifts;

            endStageNoti.MechaUpgradeInfoList = checkEndStageAck.MechaUpgradeInfoList;
            endStageNoti.CharacterUpgradeInfoList = checkEndStageAck.CharacterUpgradeInfoList;

            endStageNoti.Success = checkEndStageAck.Success;
            endStageNoti.StarsCount = checkEndStageAck.StarsCount;
            endStageNoti.LastPlayedStageId = checkEndStageAck.LastPlayedStageId;
            endStageNoti.LastClearedStageId = checkEndStageAck.LastClearedStageId;
            endStageNoti.ProgressSpecialStage = checkEndStageAck.ProgressSpecialStage;
            endStageNoti.PlayedSpecialStage = checkEndStageAck.PlayedSpecialStage;
            endStageNoti.PVPUserRecord = checkEndStageAck.PVPUserRecord;
            endStageNoti.PVPTournamentScore = checkEndStageAck.PVPTournamentScore;

            this.m_systemManager.HandleBattlePacket(endStageNoti);

            // 全滅判定
            if ((this.GetTeamManager(E_TEAM.ENEMY).AreAllDead == false)
                && this.GetTeamManager(E_TEAM.PLAYER).AreAllDead == true)
            {
                // プレイヤーが全滅しているけど敵が存命　＝　復活パターン
                this.m_status = E_BATTLE_STAGE_STATUS.RESURRECTION;

            }



        }


        #endregion


        public CallHelperAck CreateCallHelperReq(CallHelperReq req)
        {
            CallHelperAck ack = new CallHelperAck();

            // The slot check comes first, so a full team reports NOT_EXIST_EMPTY_SLOT even if a
            // helper was already called. On the forwarding path the returned ack has none of its
            // fields set; the real result arrives through UpdateCheckCallHelperAck.
            if (this.GetTeamManager(E_TEAM.PLAYER).HasEmptySlotIndex == false)
            {
                ack.CallHelperUserID = req.CallHelperUserID;
                ack.Err = CallHelperAck.E_ERR.NOT_EXIST_EMPTY_SLOT;
                m_systemManager.HandleBattlePacket(ack);
            }
            else if (this.m_hasCalledHelper)
            {
                ack.CallHelperUserID = req.CallHelperUserID;
                ack.Err = CallHelperAck.E_ERR.ALREADY_HELP;
                m_systemManager.HandleBattlePacket(ack);
            }
            else
            {
                CheckCallHelperReq checkReq = new CheckCallHelperReq();
                checkReq.StageUID = this.m_stageInstID;
                checkReq.CallHelperType = req.CallHelperType;
                checkReq.CallHelperUserID = req.CallHelperUserID;
                checkReq.NPCHelperId = req.NPCHelperId;
                checkReq.NPCAttribute = req.NPCAttribute;
                this.m_systemManager.SendPacket<CheckCallHelperReq>(checkReq, UpdateCheckCallHelperAck);
            }

            return ack;
        }

        public void UpdateCheckCallHelperAck(byte[] bodyArray)
        {
            CheckCallHelperAck checkAck = JsonNet.ZipToObject<CheckCallHelperAck>(bodyArray);
            UpdateCheckCallHelperAck(checkAck);
        }


        public void UpdateCheckCallHelperAck(CheckCallHelperAck checkAck)
        {
            // On success the helper is built from the JSON in HelperObjectStr, given a new
            // instance ID and added to the player team. If AddHelper returns null, nothing is sent
            // and m_hasCalledHelper stays false, so another call is allowed. Errors are only
            // logged.
            if (checkAck.Err != CheckCallHelperAck.E_ERR.SUCCESS)
            {
                BattleDebugLogger.Error("SrpgPacket.Packet.Client.CheckCallHelperAck:" + checkAck.Err);
            }
            else
            {
                BattleObjectInfo helperObjectInfo = JsonNet.ToObject<BattleObjectInfo>(checkAck.HelperObjectStr);
                checkAck.HelperObject = this.BattleObjectFactory.CreateBattleObject(helperObjectInfo);
                // Replaces whatever instance ID came in the JSON with one handed out by the
                // factory.
                checkAck.HelperObject.InstID = BattleObjectFactory.CreateNewInstID();
                checkAck.HelperObject.IsFriend = checkAck.IsFriend;
                BattleObjectWrapper helperBattleObject = this.GetTeamManager(E_TEAM.PLAYER).AddHelper(checkAck.HelperObject);
                if (helperBattleObject != null)
                {
                    CallHelperAck callHelperAck = new CallHelperAck();
                    callHelperAck.Err = checkAck.Err;
                    callHelperAck.HelperObject = helperBattleObject.BattleObject;
                    callHelperAck.HelpExpiration = checkAck.HelpExpiration;
                    callHelperAck.CallHelperType = checkAck.CallHelperType;
                    callHelperAck.CallHelperUserID = checkAck.CallHelperUserID;
                    callHelperAck.NPCHelperId = checkAck.NPCHelperId;
                    callHelperAck.NPCAttribute = checkAck.NPCAttribute;
                    callHelperAck.NPCHelperExpirations = checkAck.NPCHelperExpirations;
                    this.m_systemManager.HandleBattlePacket(callHelperAck);
                    this.m_hasCalledHelper = true;
                }
            }
        }

        /// <summary>
        /// BuffDebuffの解除情報を送る。
        /// </summary>
        /// <param name="actionManager">解除を担当するスキル情報。</param>
        public RemoveBuffDebuffNoti CreateRemovePassiveNoti(ActionManager actionManager)
        {
            // Sent at once even during START_TURN, unlike CreateRemoveBuffDebuffNoti. The
            // BuffDebuffSkillWrapper cast appears only in the log line, but it throws if the skill
            // is another type.
            RemoveBuffDebuffNoti removePassiveNoti = new RemoveBuffDebuffNoti();
            removePassiveNoti.BuffDebuffSkillID = actionManager.Skill.ID;
            removePassiveNoti.CasterInstID = actionManager.Caster.BattleObject.InstID;
            removePassiveNoti.TargetInstID = actionManager.Target.BattleObject.InstID;
            BattleDebugLogger.Debug("[RemovePassiveNoti] ID[" + ((BuffDebuffSkillWrapper)(actionManager.Skill)).InstID + "] SubType[" + actionManager.Skill.SubSkillType + "]");
            this.m_systemManager.HandleBattlePacket(removePassiveNoti);
            return removePassiveNoti;
        }

        public TcpPacket SendCommonPacket(TcpPacket packet)
        {
            // Any packet goes through the START_TURN queue rule: during a turn start it waits
            // until CreateStartTurnNoti sends the turn notices, otherwise it goes out now. The
            // same packet is returned.
            if (this.m_status == E_BATTLE_STAGE_STATUS.START_TURN)
            {
                // StartTurnの処理中はターン開始パケットの後に送る
                this.m_startTurnPackets.Add(packet);
            }
            else
            {
                this.m_systemManager.HandleBattlePacket(packet);
            }
            return packet;
        }

        /// <summary>
        /// ステータス回復用
        /// </summary>
        /// <param name="actionManager"></param>
        /// <returns></returns>
        public RemoveBuffDebuffAllNoti CreateRemoveBuffDebuffAllNoti(ActionManager actionManager)
        {
            RemoveBuffDebuffAllNoti removedAllBuffNoti = new RemoveBuffDebuffAllNoti();
            removedAllBuffNoti.CasterInstID = actionManager.Caster.BattleObject.InstID;
            removedAllBuffNoti.TargetInstID = actionManager.Target.BattleObject.InstID;
            removedAllBuffNoti.ApplySkillID = actionManager.Skill.ID;
            // Only the Team comparison decides the type: a caster on the same team removes
            // debuffs, and a caster on the other team removes buffs.
            if (actionManager.Caster.Team == actionManager.Target.Team)
            {
                // Casterと同チームなのでまとめてデバフを消す
                removedAllBuffNoti.RemoveBuffType = E_REMOVE_BUFF_TYPE.DEBUFF;
            }
            else
            {
                // Casterと違うチームなのでまとめてバフを消す
                removedAllBuffNoti.RemoveBuffType = E_REMOVE_BUFF_TYPE.BUFF;
            }
            BattleDebugLogger.Debug("[RemoveBuffDebuffAllNoti] E_REMOVE_BUFF_TYPE[" + removedAllBuffNoti.RemoveBuffType + "]");
            this.m_systemManager.HandleBattlePacket(removedAllBuffNoti);
            return removedAllBuffNoti;
        }

            /// <summary>
            /// 死亡時に全部BuffDebuffの解除情報を送る。
            /// </summary>
            /// <returns></returns>
            /// <param name="battleObject"></param>
            public RemoveBuffDebuffAllNoti CreateRemoveBuffDebuffAllNotiWhenDead(BattleObjectWrapper battleObject)
        {
            // Caster and target are both the dead unit, the skill ID is 0 and the type is ALL. It
            // is sent at once rather than queued during START_TURN.
            RemoveBuffDebuffAllNoti removedAllBuffNoti = new RemoveBuffDebuffAllNoti();
            removedAllBuffNoti.CasterInstID = battleObject.BattleObject.InstID;
            removedAllBuffNoti.TargetInstID = battleObject.BattleObject.InstID;
            removedAllBuffNoti.ApplySkillID = 0;
            removedAllBuffNoti.RemoveBuffType = E_REMOVE_BUFF_TYPE.ALL;
            BattleDebugLogger.Debug("[RemoveBuffDebuffAllNoti When DEAD] END");
            this.m_systemManager.HandleBattlePacket(removedAllBuffNoti);
            return removedAllBuffNoti;
        }

        public RemoveBuffDebuffNoti CreateRemoveBuffDebuffNoti(ActionManager actionManager, bool isAfterAttack, bool isRemoveByReleaseBuff = false)
        {
            // Needs actionManager.Skill to be a BuffDebuffSkillWrapper to read its instance ID.
            // The notice is queued during START_TURN and sent at once otherwise.
            RemoveBuffDebuffNoti removePassiveNoti = new RemoveBuffDebuffNoti();
            removePassiveNoti.CasterInstID = actionManager.Caster.BattleObject.InstID;
            removePassiveNoti.TargetInstID = actionManager.Target.BattleObject.InstID;
            removePassiveNoti.BuffDebuffSkillID = actionManager.Skill.ID;
            removePassiveNoti.BuffDebuffInstID = ((BuffDebuffSkillWrapper)(actionManager.Skill)).InstID;
            removePassiveNoti.IsAfterAttack = isAfterAttack;
            removePassiveNoti.IsRemovedByReleaseBuff = isRemoveByReleaseBuff;
            BattleDebugLogger.Debug("[RemoveBuffDebuffNoti] Caster["
                + actionManager.Caster.BattleObject.InstID
                + "] Target["
                + actionManager.Target.BattleObject.InstID
                + "] Skill["
                + actionManager.Skill.ID
                + "] SubType[" + actionManager.Skill.SubSkillType
                + "]"
                );

            if (m_status == E_BATTLE_STAGE_STATUS.START_TURN)
            {
                m_startTurnPackets.Add(removePassiveNoti);
            }
            else
            {
                this.m_systemManager.HandleBattlePacket(removePassiveNoti);
            }
            return removePassiveNoti;
        }


        public RefreshBuffDebuffDuration CreateRefreshBuffDebuffDuration(ActionManager actionManager)
        {
            // Reports the wrapper's Duration as it stands when this is called, and follows the
            // same START_TURN queue rule as the removal notice.
            var refreshBuffDebuffDuration = new RefreshBuffDebuffDuration();
            refreshBuffDebuffDuration.CasterInstID = actionManager.Caster.BattleObject.InstID;
            refreshBuffDebuffDuration.TargetInstID = actionManager.Target.BattleObject.InstID;
            refreshBuffDebuffDuration.BuffDebuffSkillID = actionManager.Skill.ID;
            refreshBuffDebuffDuration.BuffDebuffInstID = ((BuffDebuffSkillWrapper)(actionManager.Skill)).InstID;
            refreshBuffDebuffDuration.NewDuration = ((BuffDebuffSkillWrapper)(actionManager.Skill)).Duration;
            BattleDebugLogger.Debug("RefreshBuffDebuffDuration CasterInstID[" + refreshBuffDebuffDuration.CasterInstID + "] TargetInstID[" + refreshBuffDebuffDuration.TargetInstID + "] BuffDebuffSkillID[" + refreshBuffDebuffDuration.BuffDebuffSkillID + "]  Duration[" + refreshBuffDebuffDuration.NewDuration + "]");
            if (m_status == E_BATTLE_STAGE_STATUS.START_TURN)
            {
                m_startTurnPackets.Add(refreshBuffDebuffDuration);
            }
            else
            {
                this.m_systemManager.HandleBattlePacket(refreshBuffDebuffDuration);
            }


            return refreshBuffDebuffDuration;
        }




        #region Battle元座標情報の格納・取得
        public void ResetBattlePosition()
        {
            // Drops every stored formation through the system manager.
            m_systemManager.ResetBattlePositions();
        }
        private void StoreBattlePosition(string battlePositionID, List<BattlePos> battlePosList)
        {
            // Replaces the stored formation for one position ID. It clears that ID, stores each
            // entry whose MechaUID is not 0, then calls StoreBattlePositions. Example: entries
            // with MechaUID 12, 0 and 34 store only 12 and 34.
            m_systemManager.ResetBattlePosition(battlePositionID);

            for (int battlePosIndex = 0; battlePosIndex < battlePosList.Count; battlePosIndex++)
            {
                BattlePos battlePos = battlePosList[battlePosIndex];
                if (battlePos.MechaUID == 0)
                {
                    // MechaUIDが0のものは格納しない。
                    continue;
                }

                m_systemManager.StoreBattlePosition(battlePositionID, battlePos);
            }

            m_systemManager.StoreBattlePositions();
        }


        /// <summary>
        /// 格納されている座標情報からGetBattlePositionsAckを構成する
        /// </summary>
        /// <remarks>
        /// 格納されていなければ空のリストを返す
        /// </remarks>
        public GetBattlePositionsAck GetBattlePositionReqFromBattlePos(GetBattlePositionsReq req)
        {
            // LocalPositionSet always holds exactly one set, with an empty list when nothing is
            // stored. The ack is handed over through HandleBattleDisposPacket.
            var createdAck = new GetBattlePositionsAck();
            createdAck.BattlePositionID = req.BattlePositionID;
            createdAck.LocalPositionSet = new List<List<BattlePos>>();



            List<BattlePos> loadedPosSet = this.m_systemManager.GetBattlePosition(req.BattlePositionID);
            if (loadedPosSet==null)
            {
                loadedPosSet = new List<BattlePos>();
            }

            createdAck.LocalPositionSet.Add(loadedPosSet);

            this.m_systemManager.HandleBattleDisposPacket(createdAck);

            return createdAck;
        }

        public GetBattlePositionsAck CreateGetBattlePositionReq(GetBattlePositionsReq req,bool requestToServer=false)
        {
            // Has three paths. With requestToServer true and NORMAL_PVP it sends a server request.
            // Otherwise it uses the stored set if one exists and hands it over at once. With
            // nothing stored it sends a server request only for COMMON. The server paths return an
            // ack with no sets, and the reply arrives later through
            // UpdateCheckGetBattlePositionAck.
            GetBattlePositionsAck ack = new GetBattlePositionsAck();
            ack.BattlePositionID = req.BattlePositionID;
            ack.LocalPositionSet = new List<List<BattlePos>>();
            // Example: NORMAL_PVP with requestToServer false falls through to the stored lookup.
            if((requestToServer==true)&&(req.BattlePositionID == "NORMAL_PVP"))
            {
                CheckGetBattlePositionReq serverReq = new CheckGetBattlePositionReq();
                serverReq.BattlePositionID = req.BattlePositionID;
                m_systemManager.SendPacket<CheckGetBattlePositionReq>(serverReq, UpdateCheckGetBattlePositionAck);
                return ack;
                
            }
            else
            {
                List<BattlePos> storedBattlePosList = m_systemManager.GetBattlePosition(req.BattlePositionID);
                if (storedBattlePosList != null)
                {
                    BattleDebugLogger.Debug("BattlePositions Stored Counts :" + storedBattlePosList.Count);
                    ack.LocalPositionSet.Add(storedBattlePosList);

                    m_systemManager.HandlePacket(ack);
                    return ack;

                }
                else
                {
                    BattleDebugLogger.Debug("Get BattlePositions from Server");
                    if (req.BattlePositionID == "COMMON")
                    {
                        CheckGetBattlePositionReq serverReq = new CheckGetBattlePositionReq();
                        serverReq.BattlePositionID = req.BattlePositionID;
                        m_systemManager.SendPacket<CheckGetBattlePositionReq>(serverReq, UpdateCheckGetBattlePositionAck);
                    }
                    else
                    {
                        // Any other ID with nothing stored only logs, and the returned ack has no
                        // sets.
                        BattleDebugLogger.Error("DO NOT REQUEST BattlePos of other Stage, but Common Stage");
                    }
                }
                return ack;
            }

        }

        public void UpdateCheckGetBattlePositionAck(byte[] bodyArray)
        {
            CheckGetBattlePositionAck checkAck = JsonNet.ZipToObject<CheckGetBattlePositionAck>(bodyArray);
            UpdateCheckGetBattlePositionReq(checkAck);
        }

        public void UpdateCheckGetBattlePositionReq(CheckGetBattlePositionAck ack)
        {
            // Stores only the first set from the reply but passes the full reply on. A null or
            // empty set list stores nothing, and the reply is still handed over.
            var createdAck = new GetBattlePositionsAck();
            createdAck.BattlePositionID = ack.BattlePositionID;
            createdAck.LocalPositionSet = ack.LocalPositionSet;

            if (ack.LocalPositionSet != null && ack.LocalPositionSet.Count > 0)
            {
                this.StoreBattlePosition(ack.BattlePositionID, ack.LocalPositionSet[0]);
            }
            this.m_systemManager.HandlePacket(createdAck);



        }


        /// <summary>
        /// 渡された座標情報をストアに格納する
        /// </summary>
        public SetBattlePositionsAck CreateSetBattlePositionReq(SetBattlePositionsReq req, bool sendToServer = true)
        {

            // Always stores the positions locally and reports set index 0. sendToServer only
            // decides whether the ack is handed to HandleBattleDisposPacket.
            var createdAck = new SetBattlePositionsAck();
            createdAck.BattlePositionID = req.BattlePositionID;

            createdAck.Positions = req.Positions;
            createdAck.PositionSetIndex = 0;
            createdAck.IsBattleStarting = req.IsBattleStarting;
            StoreBattlePosition(createdAck.BattlePositionID, createdAck.Positions);

            if (sendToServer == true)
            {
                m_systemManager.HandleBattleDisposPacket(createdAck);
            }

            return createdAck;
        }
        #endregion
    }
}
