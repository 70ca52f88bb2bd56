/*
 * Keeps one team's state through a battle: its units wrapped for battle logic, a 2 by 4 tile grid
 * of them, special skill points, provocation buffs, queued result packets and the set of units
 * that have acted this turn. AddBattleObjects resets the team, fills the list and grid, and looks
 * up a combination skill from the synced units' IDs. CheckAIAction runs at most one AI action per
 * call, trying a reserved unit first. Through ISkillHandlerCallBack, DidSkill then moves special
 * points between this team and the opponent and ends the action. ReviveAll removes helper units,
 * revives the rest and puts them back on their tiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SrpgPacket;
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;
using Protocol;

namespace SrpgPacket.BattleSupport
{
    public class BattlePlayerTeamManager : ISkillHandlerCallBack
    {
        /// <summary>
        /// Passed to ActionAIManager, together with the team and prologue flag, to pick the AI
        /// action list.
        /// </summary>
        protected bool m_isUserEnemy;
        /// <summary>
        /// Action nodes in the order CheckAIAction tries them; the first node that succeeds ends
        /// the search.
        /// </summary>
        protected List<IAction> m_actionAIList;
        /// <summary>
        /// Current special points; the Add methods cap this at MAX_SPECIAL_SKILL_POINT, but the
        /// SpecialSkillPoint setter does not.
        /// </summary>
        protected int m_specialSkillPoint;
        /// <summary>
        /// Start-of-battle special points, built up by AddDefaultSpecialSkillPoint; this value
        /// itself is never capped.
        /// </summary>
        protected int m_defaultSpecialSkillPoint;
        /// <summary>
        /// Deaths on this team since the last ReviveAll; DidDie adds to it, and HasEmptySlotIndex
        /// reads it.
        /// </summary>
        protected int m_deadCount;

        /// <summary>
        /// InstIDs of units that have acted this turn; StartTurn and ReviveAll clear it, and
        /// DoAIAction reads it to stop a unit acting again.
        /// </summary>
        public HashSet<int> DoneActions;

        /// <summary>
        /// Indexed [x, y], with x 0 to 1 and y 0 to 3; Get accepts the same ranges, while AddHelper
        /// and HasEmptySlotIndex only look at y 0 to 2.
        /// </summary>
        protected BattleObjectWrapper[,] BattleObjectsOnTile = new BattleObjectWrapper[2, 4];

        public BattlePlayerTeamManager(E_TEAM team, bool isPrologue = false, bool isUserEnemy = false)
        {
            this.Team = team;
            m_isUserEnemy = isUserEnemy;
            m_actionAIList = ActionAIManager.Instance.GetActionAIList(team, isPrologue, m_isUserEnemy);
            this.CommonBattleObjects = new List<SrpgPacket.Common.BattleObject>();
            this.BattleObjects = new List<BattleObjectWrapper>();
            this.ActionResultList = new List<TcpPacket>();
            this.ConditionPassiveResultList = new List<TcpPacket>();
            this.ReservedBattleObjects = new List<BattleObjectWrapper>();
            this.ProvocationList = new List<BuffDebuffSkillWrapper>();
            this.DoneActions = new HashSet<int>();

            // In special skill test mode the player team starts with full special points; other
            // teams start at 0.
            if (team == E_TEAM.PLAYER && BattleStageManager.Instance.IsSpecialSkillTest)
            {
                SetSpecialSkillPointMax();
            }
        }

        public List<SrpgPacket.Common.BattleObject> CommonBattleObjects
        {
            get;
            protected set;
        }

        public List<BattleObjectWrapper> BattleObjects
        {
            get;
            protected set;
        }

        /// <summary>
        /// Null until SortBattleObjects runs; after that it is a separate copy of BattleObjects,
        /// sorted by the active-skill class order.
        /// </summary>
        public List<BattleObjectWrapper> BattleObjectsByActiveSkill
        {
            get;
            protected set;
        }

        /// <summary>
        /// Null until SortBattleObjects runs; after that it is a separate copy of BattleObjects,
        /// sorted by the base-skill class order.
        /// </summary>
        public List<BattleObjectWrapper> BattleObjectsByBaseSkill
        {
            get;
            protected set;
        }

        /// <summary>
        /// AddProvocation keeps duplicates out of this list; ReviveAll empties it.
        /// </summary>
        public List<BuffDebuffSkillWrapper> ProvocationList
        {
            get;
            protected set;
        }

        /// <summary>
        /// Set by Add when a unit's mecha UID equals the adapter's leader mecha UID, and null if no
        /// added unit matches.
        /// </summary>
        public BattleObjectWrapper LeaderBattleObject
        {
            get;
            protected set;
        }

        /// <summary>
        /// Packets added through AddSkillResult; cleared at the start of every CheckAIAction and by
        /// AddBattleObjects and ReplaceBattleObjects.
        /// </summary>
        public List<Protocol.TcpPacket> ActionResultList
        {
            get;
            protected set;
        }

        public List<Protocol.TcpPacket> ConditionPassiveResultList
        {
            get;
            protected set;
        }

        public List<BattleObjectWrapper> ReservedBattleObjects
        {
            get;
            protected set;
        }

        public E_TEAM Team
        {
            get;
            protected set;
        }

        /// <summary>
        /// Recomputed only by UpdateBattlePower, from the units' default stats.
        /// </summary>
        public int BattlePower
        {
            get;
            protected set;
        }

        /// <summary>
        /// 0 means no combination matched the team's sync IDs.
        /// </summary>
        public int CombinationSetID
        {
            get;
            protected set;
        }

        public int TotalDamage
        {
            get;
            set;
        }

        /// <summary>
        /// StageTable側にPVP用のストライクの猛威が設定されている場合はそのスキルのIDが入る
        /// </summary>
        public List<int> PvpRandomPassiveSkillIDs
        {
            // Stays null unless AddPVpRandomPassiveSkills is given a non-empty list.
            get;
            protected set;
        }

        /// <summary>
        /// 行動していないキャラクターが残っているか(死者を除く)
        /// </summary>
        public bool RemainBattleObjectToDoAction
        {
            // Stunned units count as finished, so a team whose living units are all stunned or
            // have acted returns false, and CheckAIAction then returns without acting.
            get
            {
                for (int i = 0; i < this.BattleObjects.Count; i++)
                {
                    var battleObject = this.BattleObjects[i];

                    if (battleObject.IsDead)
                    {
                        continue;
                    }

                    // 行動を終了しておらず、さらに気絶していないもの
                    if (!battleObject.BattleObject.UsedAction && !battleObject.IsStunned)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public List<BattleObjectWrapper> RandomBattleObjects
        {
            get
            {
                // Each read builds a new shuffled copy and draws from the battle random, so
                // reading it twice gives two orders and advances the random sequence;
                // BattleObjects itself is left as it is.
                return ShuffleBattleObjects(this.BattleObjects);
            }
        }

        public List<BuffDebuffSkillWrapper> RandomProvocationList
        {
            get
            {
                // Like RandomBattleObjects, each read returns a new shuffled copy and uses up
                // battle random numbers.
                return ShuffleSkill(this.ProvocationList);
            }
        }

        /// <summary>
        /// 生きている者の数
        /// </summary>
        public int AliveCount
        {
            get
            {
                int aliveCount = 0;
                for (int i = 0; i < this.BattleObjects.Count; i++)
                {
                    var battleObject = this.BattleObjects[i];
                    if (!battleObject.IsDead)
                    {
                        aliveCount++;
                    }
                }

                return aliveCount;
            }
        }

        public int CurrentDeadCount
        {
            get
            {
                int deadCount = 0;
                for (int i = 0; i < this.BattleObjects.Count; i++)
                {
                    var battleObject = this.BattleObjects[i];
                    if (battleObject.IsDead)
                    {
                        deadCount++;
                    }
                }

                return deadCount;
            }
        }

        public bool AreAllDead
        {
            get
            {
                // An empty team counts as all dead, since 0 dead equals 0 units.
                return  this.CurrentDeadCount == this.BattleObjects.Count;
            }
        }

        public int SpecialSkillPoint
        {
            get { return m_specialSkillPoint; }
            set { m_specialSkillPoint = value; }
        }

        public int DefaultSpecialSkillPoint
        {
            get { return m_defaultSpecialSkillPoint; }
            set { m_defaultSpecialSkillPoint = value; }
        }

        public int DeadCount
        {
            get { return m_deadCount; }
            set { m_deadCount = value; }
        }

        public bool IsSpecialSkillPointMAX
        {
            // An exact match; because the Add methods cap at the maximum, a team that reached it
            // reads true.
            get { return this.SpecialSkillPoint == GameConfig.Instance.MECHA.MAX_SPECIAL_SKILL_POINT; }
        }

        public bool HasEmptySlotIndex
        {
            get
            {
                // Checks the six tiles x 0 to 1 and y 0 to 2 in the order (0,0), (0,1), (0,2),
                // (1,0), (1,1), (1,2); i = 4 gives (1,1).
                for (int i = 0; i < 6; i++)
                {
                    var x = i / 3;
                    var y = i % 3;
                    var getTarget = this.Get(x, y);
                    if (getTarget == null)
                    {
                        return true;
                    }
                }

                // With every tile filled, a dead unit still counts as a free slot, since AddHelper
                // can take over a dead unit's tile.
                return DeadCount > 0;
            }
        }

        public List<KeyValuePair<ulong, ulong>> CardUIDList
        {
            get
            {
                var ret = new List<KeyValuePair<ulong, ulong>>();
                for (int i = 0; i < this.CommonBattleObjects.Count; i++)
                {
                    var battleObject = this.CommonBattleObjects[i];
                    // Helper units are left out, so the list holds only the team's own mecha and
                    // character UID pairs.
                    if (battleObject.IsFriend)
                    {
                        continue;
                    }

                    ret.Add(new KeyValuePair<ulong,ulong>(battleObject.MechaUID, battleObject.CharacterUID));
                }

                return ret;
            }
        }

        /// <summary>
        /// A Fisher–Yates shuffle on a copy. For 3 items it swaps index 2 with a random index from
        /// 0 to 2, then index 1 with one from 0 to 1. Each of the 6 orders is equally likely if
        /// BattleRandom is uniform.
        /// </summary>
        List<BattleObjectWrapper> ShuffleBattleObjects(List<BattleObjectWrapper> battleObjects)
        {
            var ret = new List<BattleObjectWrapper>(battleObjects);

            int n = ret.Count;
            while (n > 1)
            {
                n--;
                int k = BattleStageManager.BattleRandom.Next(n + 1);
                BattleObjectWrapper value = ret[k];
                ret[k] = ret[n];
                ret[n] = value;
            }

            return ret;
        }

        /// <summary>
        /// The same Fisher–Yates shuffle as ShuffleBattleObjects, run on a copy of the skill list.
        /// </summary>
        List<BuffDebuffSkillWrapper> ShuffleSkill(List<BuffDebuffSkillWrapper> buffs)
        {
            var ret = new List<BuffDebuffSkillWrapper>(buffs);

            int n = ret.Count;
            while (n > 1)
            {
                n--;
                int k = BattleStageManager.BattleRandom.Next(n + 1);
                BuffDebuffSkillWrapper value = ret[k];
                ret[k] = ret[n];
                ret[n] = value;
            }

            return ret;
        }

        /// <summary>
        /// Virtual, so a subclass can supply its own wrapper; this base version builds the wrapper
        /// with the manager's own Team and false as its third argument.
        /// </summary>
        public virtual BattleObjectWrapper CreateBattleObjectWrapper(E_TEAM team, SrpgPacket.Common.BattleObject battleObject)
        {
            return new BattleObjectWrapper(this.Team, battleObject, false);
        }

        /// <summary>
        /// Battle Objectを削除します
        /// </summary>
        public void Clear()
        {
            // Clears units and grid only; ProvocationList, ReservedBattleObjects, DeadCount and
            // the special points keep their values.
            this.CommonBattleObjects.Clear();
            this.BattleObjects.Clear();
            Array.Clear(this.BattleObjectsOnTile, 0, this.BattleObjectsOnTile.Length);
        }

        public void ClearActionResultList()
        {
            this.ActionResultList.Clear();
            this.ConditionPassiveResultList.Clear();
        }

        /// <summary>
        /// 自軍Battle Objectを追加します
        /// </summary>
        /// <param name="battleObjects"></param>
        public virtual void AddBattleObjects(List<SrpgPacket.Common.BattleObject> battleObjects)
        {
            // Clearing first makes this a full reset of the team, not an append.
            this.Clear();
            this.ClearActionResultList();

            //synchroIDの取得
            SrpgPacket.Common.E_SYNC_ID syncIDs = SrpgPacket.Common.E_SYNC_ID.NONE;

            for (int i = 0; i < battleObjects.Count; i++)
            {
                var battleObject = battleObjects[i];
                this.Add(battleObject);
                
                //シンクロIデータ設定
                if (battleObject.IsSynced)
                {
                    // Sync IDs are combined as bit flags, so two synced units with the same ID add
                    // it only once.
                    syncIDs |= battleObject.SyncID;
                }
            }

            // Uses the overload that looks the flag set up in the combination sum dictionary.
            this.CheckCombinationSkill(syncIDs);
        }

        public virtual void ReplaceBattleObjects(List<SrpgPacket.Common.BattleObject> battleObjects)
        {
            // 結果データが届く前に保持しているデータをクリアする
            this.ClearActionResultList();
            // Helper units are taken out of BattleObjects; the tile grid keeps them until ReviveAll.
            // The server's units then take the place of the ones with the same card UIDs.
            this.BattleObjects.RemoveAll(e => e.BattleObject.IsFriend);
            // A server object that matches no remaining unit by both UIDs is ignored, so the team
            // never grows here.
            for (int i = 0; i < battleObjects.Count; i++)
            {
                this.Replace(battleObjects[i]);
            }
            // Rebuilt from the wrappers, so helpers are gone from this list too and its order
            // follows BattleObjects.
            this.CommonBattleObjects = this.BattleObjects.Select(e => e.BattleObject).ToList();
        }

        /// <summary>
        /// 自軍Battle Objectを追加します
        /// </summary>
        /// <param name="battleObject"></param>
        public virtual void Add(SrpgPacket.Common.BattleObject battleObject)
        {
            // The object is added to both lists in step, so CommonBattleObjects and BattleObjects
            // keep the same order.
            this.CommonBattleObjects.Add(battleObject);
            var addTarget = this.CreateBattleObjectWrapper(this.Team, battleObject);
            this.BattleObjects.Add(addTarget);
            // A unit already on this tile is overwritten in the grid but stays in both lists. X
            // outside 0 to 1 or Y outside 0 to 3 throws IndexOutOfRangeException.
            this.BattleObjectsOnTile[battleObject.X, battleObject.Y] = addTarget;

            //リーダーのばしょ情報を持つ
            if (BattleStageManager.Instance.GetTableAdapter().GetLeaderMechaUID() == battleObject.MechaUID)
            {
                this.LeaderBattleObject = addTarget;
            }
        }

        /// <summary>
        /// Updates the first wrapper whose mecha UID and character UID both match; if none matches,
        /// nothing changes.
        /// </summary>
        public virtual void Replace(SrpgPacket.Common.BattleObject newBattleObject)
        {
            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                if (battleObject != null && battleObject.BattleObject.MechaUID == newBattleObject.MechaUID
                    && battleObject.BattleObject.CharacterUID == newBattleObject.CharacterUID)
                {
                    battleObject.Replace(newBattleObject);
                    return;
                }
            }
        }

        /// <summary>
        /// 位置指定でBattle Objectを取得します
        /// </summary>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        public BattleObjectWrapper Get(int posX, int posY)
        {
            // Returns null for an empty tile as well as for an invalid position; only the invalid
            // case is logged.
            if (posX < 0 || posX > 1 || posY < 0 || posY > 3)
            {
                BattleDebugLogger.Debug("[BattleTeamManager] Pos Invalid[" + posX + "," + posY + "]");
                return null;
            }
            return this.BattleObjectsOnTile[posX,posY];
        }

        /// <summary>
        /// InstID指定でBattle Objectを取得します
        /// </summary>
        /// <param name="instID"></param>
        public BattleObjectWrapper GetByInstID(int instID)
        {
            // A linear search that also returns dead units; null when no unit has this InstID.
            for (int i = 0; i < BattleObjects.Count; i++)
            {
                var battleObject = BattleObjects[i];
                if (battleObject.BattleObject.InstID == instID)
                {
                    return battleObject;
                }
            }

            // Not found
            return null;
        }

        public BattleObjectWrapper GetByMechaUID(ulong cardUID)
        {
            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                // The parameter is compared with the mecha UID; the first matching unit is
                // returned.
                if (battleObject.BattleObject.MechaUID == cardUID)
                {
                    return battleObject;
                }
            }

            // Not found
            return null;
        }

        /// <summary>
        /// Battle Objectsを対象クラスで選定しソートします
        /// </summary>
        public void SortBattleObjects()
        {
            // BattleObjects is sorted in place, and the other two lists are fresh copies, so any
            // later change to BattleObjects needs another call; AddHelper and ReviveAll make that
            // call.
            this.BattleObjects.Sort(BattleObjectWrapperComparerBuilder.Build());
            this.BattleObjectsByActiveSkill = new List<BattleObjectWrapper>(this.BattleObjects);
            this.BattleObjectsByActiveSkill.Sort(BattleObjectWrapperComparerBuilder.BuildByClassForActiveSkill());
            this.BattleObjectsByBaseSkill = new List<BattleObjectWrapper>(this.BattleObjects);
            this.BattleObjectsByBaseSkill.Sort(BattleObjectWrapperComparerBuilder.BuildByClassForBaseSkill());
        }

        void Shuffle(List<BattleObjectWrapper> battleObjects)
        {
            // The in-place form of the same shuffle: it reorders the list passed in and makes no
            // copy.
            int n = battleObjects.Count;
            while (n > 1)
            {
                n--;
                int k = BattleStageManager.BattleRandom.Next(n + 1);
                BattleObjectWrapper value = battleObjects[k];
                battleObjects[k] = battleObjects[n];
                battleObjects[n] = value;
            }
        }

        /// <summary>
        /// ターンの開始処理
        /// </summary>
        public void StartTurn()
        {
            //行動管理クラスリセット
            DoneActions.Clear();
            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                if (battleObject.IsDead)
                {
                    continue;
                }
                // Dead units get no turn start, so any per-turn state in their wrappers stays as
                // it was.
                battleObject.StartTurn();
            }
        }

        /// <summary>
        /// ターンの終了処理
        /// </summary>
        public void DidTurn()
        {
            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];

                if (battleObject.IsDead)
                {
                    continue;
                }
                battleObject.DidTurn();
            }
        }

        /// <summary>
        /// 死亡時の処理
        /// 残った自軍Barrle Objectのデータをアップデートします
        /// </summary>
        public void DidDie(BattleObjectWrapper battleObject)
        {
            // Deaths on the other team are ignored. For its own unit, the manager drops any
            // reservation so CheckAIAction cannot pick the dead unit, counts the death, and has
            // every teammate, dead or alive, reapply its dynamic passives.
            if (battleObject.Team == this.Team)
            {
                ClearPriorityBattleObject(battleObject.BattleObject.InstID);
                DeadCount += 1;
                for (int i = 0; i < this.BattleObjects.Count; i++)
                {
                    var teammate = this.BattleObjects[i];
                    teammate.ApplyAllDynamicPassive();
                }
            }
        }


        public void CheckAIAction(GoNextTurnAck ack, int currentActionCount)
        {
            // Results are cleared before the early return too, so a team with nobody left to act
            // reports an empty list.
            this.ClearActionResultList();
            if (!this.RemainBattleObjectToDoAction)
            {
                BattleDebugLogger.Debug("[RunAIAction] [" + this.Team + "] There remains no action");
                return;
            }

            // 初期化
            var actionManager = new ActionManager();
            
            // casterの優先度が設定されてて、コマンドリストが発動していなければ、そちらを優先する
            if (this.ReservedBattleObjects.Count > 0)
            {
                foreach (IAction actionNode in this.m_actionAIList)
                {
                    // Only the first reserved unit is tried, against each action node in order; if
                    // no node succeeds, the reservation stays and the normal search below runs.
                    var battleObject = this.ReservedBattleObjects[0];
                    if (this.DoAIAction(actionNode, actionManager, battleObject))
                    {
                        //優先度を高くした場合、そのターンでコマンド等でしていをしていない場合優先度が変わらないため
                        this.ClearPriorityBattleObject(battleObject.BattleObject.InstID);
                        return;
                    }
                }
            }


            // casterの優先度が設定されてなければ、通常のAIで回す
            foreach (IAction actionNode in this.m_actionAIList)
            {
                // Each node supplies its own unit order for the current action count; units are
                // tried in that order until one acts.
                List<BattleObjectWrapper> battleObjectsListByClassType = actionNode.GetBattlObjectsListByPriority(currentActionCount);
                for (int i = 0; i < battleObjectsListByClassType.Count; i++)
                {
                    var battleObject = battleObjectsListByClassType[i];
                    if (this.DoAIAction(actionNode, actionManager, battleObject))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The same ActionManager is reused for every attempt, so Caster and Target are reset first
        /// to stop values left by an earlier failed attempt from carrying over. Returns true only
        /// when the node's Do succeeds.
        /// </summary>
        bool DoAIAction(IAction actionNode, ActionManager actionManager, BattleObjectWrapper caster)
        {
            actionManager.Caster = null;
            actionManager.Target = null;

            if (!caster.IsActionAvailable)
            {
                return false;
            }

            actionManager.Caster = caster;
            
            if (!actionNode.IsAvailable(actionManager))
            {
                return false;
            }

            // A unit already in DoneActions this turn may act again only while RemainAction is
            // true; if it has acted once and RemainAction is false, it is skipped.
            if (!actionManager.Caster.RemainAction && this.DoneActions.Contains(actionManager.Caster.BattleObject.InstID))
            {
                return false;
            }

            if (actionNode.Do(actionManager, this))
            {
                this.DoneActions.Add(actionManager.Caster.BattleObject.InstID);
            }
            else
            {
                // A failed Do is logged and treated as no action, so CheckAIAction goes on to the
                // next unit or node.
                BattleDebugLogger.Error("[RunAIAction] Caster[" + caster.BattleObject.InstID + "] Do Action:" + actionNode.Name);
                return false;
            }
            return true;
        }

        public void ReviveAll()
        {
            this.DoneActions.Clear();
            this.ProvocationList.Clear();
            this.DeadCount = 0;

            // Helpers are removed from both lists. A dead unit whose tile a helper took over is
            // back in BattleObjects and gets its tile again further down.
            this.BattleObjects.RemoveAll(e => e.BattleObject.IsFriend);
            this.CommonBattleObjects.RemoveAll(e => e.IsFriend);
            // All eight tiles are cleared, including row y = 3, before the survivors are put back.
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < 4; y++)
                {
                    this.BattleObjectsOnTile[x, y] = null;
                }
            }

            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var obj = this.BattleObjects[i];
                // Every unit is revived before any passives are applied, so dynamic passives see
                // the whole team alive.
                obj.Revive(GameConfig.Instance.PERCENT_UNIT);
            }

            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                battleObject.ApplyAllDynamicPassive();
                battleObject.DidTurn();
                var battleObjectInner = battleObject.BattleObject;
                // The grid is rebuilt from each unit's own X and Y; if two units share
                // coordinates, the later one in the list holds the tile.
                this.BattleObjectsOnTile[battleObjectInner.X, battleObjectInner.Y] = battleObject;
            }

            // The lists are sorted again because BattleObjects lost its helpers.
            // ReservedBattleObjects is not cleared here.
            this.SortBattleObjects();
        }


        public void ClearAllPriorityBattleObjects()
        {
            // 優先度が設定中のBattleObjectから全消去
            ReservedBattleObjects.Clear();
        }

        /// <summary>
        /// Removes only the first reservation with this InstID; an unknown ID changes nothing.
        /// </summary>
        public void ClearPriorityBattleObject(int instID)
        {
            //設定されているものを消す
            for(int i = 0; i < ReservedBattleObjects.Count; i++)
            {
                var rObject = ReservedBattleObjects[i];
                if(rObject.BattleObject.InstID == instID)
                {
                    ReservedBattleObjects.Remove(rObject);
                    break;
                }
            }
        }

        /// <summary>
        /// 指定したキャラクターを優先して行動させる
        /// </summary>
        /// <param name="instID">戦場キャラID</param>
        /// <returns></returns>
        public bool SetPriorityBattleObject(int instID)
        {
            var target = GetByInstID(instID);
            if(target == null)
            {
                BattleDebugLogger.Debug("[BattleTeamManager] There is no battle object[" + instID + "]!");
                return false;
            }

            if (target.IsDead)
            {
                BattleDebugLogger.Debug("[BattleTeamManager] Battle object is DEAD [" + instID + "]!");
                return false;
            }

            // Clearing first means at most one unit is ever reserved; a new reservation replaces
            // the old one.
            ReservedBattleObjects.Clear();
            ReservedBattleObjects.Add(target);

            BattleDebugLogger.Debug("[BattleTeamManager] SetPriorityBattleObject [" + instID + "] Count[" + ReservedBattleObjects.Count + "]!");
            return true;
        }

        public virtual void ApplyPassiveSkills()
        {
            // All passives are cleared first, then re-applied, so a passive that one unit puts on
            // its allies is not cleared again by a later unit. Dynamic passives and stats follow in
            // a last pass, so cross-unit effects see every unit's base passives.
            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                this.BattleObjects[i].ClearPassiveSkills();
            }
            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                battleObject.ApplyPassiveSkills();
            }

            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                battleObject.ApplyAllDynamicPassive();
                battleObject.UpdateStats();
            }
        }

        public virtual void AddPVpRandomPassiveSkills(List<int> pvpRandomPassiveSkillIDs)
        {
            //スキルの設定がなければ何もしない
            if (pvpRandomPassiveSkillIDs == null || pvpRandomPassiveSkillIDs.Count == 0)
            {
                return;
            }

            this.PvpRandomPassiveSkillIDs = pvpRandomPassiveSkillIDs;
            
            for (int  i = 0; i < this.PvpRandomPassiveSkillIDs.Count; i++)
            {
                var skillID = this.PvpRandomPassiveSkillIDs[i];
                BattleDebugLogger.Debug("[BattleStageManager] AddPVpRandomPassiveSkills:" + skillID);
                // One skill object is created per ID, with 1 as its second argument, and that same
                // object is given to every unit.
                var skill = SkillWrapper.CreateSkill(skillID, 1);

                for (int j = 0; j < this.BattleObjects.Count; j++)
                {
                    var battleObject = this.BattleObjects[j];
                    battleObject.AddPvpPassiveSkill(skill);
                }
            }
        }

        /// <summary>
        /// Passed to FindCombination as a lookup for the bit-flag overload.
        /// </summary>
        public SortedDictionary<int, E_SYNC_ID> CombinationSumDictDelegate()
        {
            return BattleStageManager.Instance.GetTableAdapter().CombinationTabeManager.CombinationSumDict();
        }

        /// <summary>
        /// Passed to FindCombination as a lookup for the list overload.
        /// </summary>
        public Dictionary<int, List<SrpgPacket.Common.E_SYNC_ID>> CombinationSetDictDelegate()
        {
            return BattleStageManager.Instance.GetTableAdapter().CombinationTabeManager.CombinationSetDict();
        }

        public void CheckCombinationSkill(SrpgPacket.Common.E_SYNC_ID syncIDs)
        {
            this.CombinationSetID = SrpgPacket.Common.CombinationBuilder.FindCombination(syncIDs, this.CombinationSumDictDelegate);

            // With no match, the units' combination skills are left as they are; nothing is
            // removed.
            if (this.CombinationSetID == 0)
            {
                return;
            }

            int combinationEffectID = BattleStageManager.Instance.GetTableAdapter().CombinationTabeManager.GetCombinationEffectID(this.CombinationSetID);
            BattleDebugLogger.Debug("[BattleStageManager] ApplyCombinationSkill:" + combinationEffectID);
            var skill = SkillWrapper.CreateSkill(combinationEffectID, 1);

            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                battleObject.SetCombinationSkill(skill);
            }
        }

        /// <summary>
        /// Same flow as the flag overload, but matches a list of sync IDs through the combination
        /// set dictionary.
        /// </summary>
        public void CheckCombinationSkill(List<SrpgPacket.Common.E_SYNC_ID> synchroID_list)
        {
            this.CombinationSetID = SrpgPacket.Common.CombinationBuilder.FindCombination(synchroID_list, this.CombinationSetDictDelegate);

            if (this.CombinationSetID == 0)
            {
                return;
            }

            int combinationEffectID = BattleStageManager.Instance.GetTableAdapter().CombinationTabeManager.GetCombinationEffectID(this.CombinationSetID);
            BattleDebugLogger.Debug("[BattleStageManager] ApplyCombinationSkill:" + combinationEffectID);
            var skill = SkillWrapper.CreateSkill(combinationEffectID, 1);

            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                var battleObject = this.BattleObjects[i];
                battleObject.SetCombinationSkill(skill);
            }
        }

        public void AddSkillResult(TcpPacket packet)
        {
            // Packets build up here during actions until the next ClearActionResultList.
            this.ActionResultList.Add(packet);
        }
    
        public void AddConditionPassiveResult(TcpPacket packet)
        {
            this.ConditionPassiveResultList.Add(packet);
        }

        public void DidSkill(ISkillHandler skillHandler, ActionManager actionManager)
        {
            // Points are moved on every step that has HasSpecialGetGive, chained steps included,
            // before the check for a next step.
            if (actionManager.Skill.HasSpecialGetGive)
            {
                ApplySpecialSkillPointByAction(actionManager);
            }
            // Chained skills skip the end-of-action work until the last step; when the added
            // skill's roll fails, ISkillHandler.Run ends the action through EndAction.
            if (actionManager.Skill.HasNextAction)
            {
                return;
            }

            EndAction(actionManager);
        }

        public void EndAction(ActionManager actionManager)
        {
            // The caster is always marked as having acted; a target that is not the caster also
            // gets its own notice.
            actionManager.Caster.DidAction();

            if (actionManager.Target != null && actionManager.Caster != actionManager.Target)
            {
                actionManager.Target.DidTargetAction();
            }

            if (actionManager.ActiveAction == null)
            {
                return;
            }

            if (actionManager.ActiveAction.IsActiveSkill)
            {
                // The root action manager's skill is used, so in a chain the cooldown reset is for
                // the skill that started the chain, not the chained step.
                var rootActionManager = actionManager.GetRootParentActionManager();
                actionManager.Caster.ResetActiveSkillCoolTime(rootActionManager.Skill);
            }
            else if (actionManager.ActiveAction.IsSpecialSkill)
            {
                // A special skill spends all of the team's special points, whatever the current
                // amount.
                ResetSpecialSkillPoint();
            }
        }

        public void SetSpecialSkillPointMax()
        {
            this.SpecialSkillPoint = GameConfig.Instance.MECHA.MAX_SPECIAL_SKILL_POINT;
        }

        public void ResetSpecialSkillPoint()
        {
            this.SpecialSkillPoint = 0;
        }

        public virtual void AddSpecialSkillPoint(BattleObjectWrapper battleObject)
        {
            this.AddSpecialSkillPoint(battleObject.BattleObject.CrystalRecoverySpecialSkillPoint);
        }

        public virtual void AddSpecialSkillPoint(int addSpecialSkillPoint)
        {
            // Capped at the maximum; if the maximum were 100 and the team had 90, adding 25 gives
            // 100. Negative amounts are not floored at 0.
            this.SpecialSkillPoint += addSpecialSkillPoint;
            if (this.SpecialSkillPoint > GameConfig.Instance.MECHA.MAX_SPECIAL_SKILL_POINT)
            {
                this.SpecialSkillPoint = GameConfig.Instance.MECHA.MAX_SPECIAL_SKILL_POINT;
            }
        }

        public void AddDefaultSpecialSkillPoint(int addDefaultSpecialSkillPoint)
        {
            //戦闘開始時の初期値
            this.DefaultSpecialSkillPoint += addDefaultSpecialSkillPoint;
            // The current points are overwritten by the new default, so points already earned are
            // lost. For example, a default of 30 plus 40 gives 70 as both default and current,
            // unless the cap is lower.
            this.SpecialSkillPoint = this.DefaultSpecialSkillPoint;
            
            if (this.SpecialSkillPoint > GameConfig.Instance.MECHA.MAX_SPECIAL_SKILL_POINT)
            {
                this.SpecialSkillPoint = GameConfig.Instance.MECHA.MAX_SPECIAL_SKILL_POINT;
            }
        }

        /// <summary>
        /// 戦闘開始時に各キャラクターのクリスタルのSP値を合計して追加する
        /// </summary>
        public void InitSpecialSkillPoint()
        {
            // For crystal start values 10, 20 and 0, this adds 30 to the default. A second call
            // would add the sum again.
            int addDefaultSpecialSkillPoint = 0;
            for (int i = 0; i < BattleObjects.Count; i++)
            {
                var battleObject = BattleObjects[i];
                addDefaultSpecialSkillPoint += battleObject.BattleObject.CrystalStartSpecialSkillPoint;
            }

            //戦闘開始時の初期値に値を追加
            AddDefaultSpecialSkillPoint(addDefaultSpecialSkillPoint);
        }

        /// <summary>
        /// The caster's team gains the caster's crystal recovery plus the skill's GetSpecial. The
        /// opponent gains the skill's GiveSpecial, plus the target's crystal recovery only when the
        /// target is a living unit of the other team.
        /// </summary>
        private void ApplySpecialSkillPointByAction(ActionManager actionManager) 
        {
            //自分分付与
            AddSpecialSkillPoint(actionManager.Caster);
            AddSpecialSkillPoint(actionManager.Skill.Struct().GetSpecial);
            
            BattlePlayerTeamManager teamManager = BattleStageManager.Instance.GetOpponentTeamManager(this.Team);
            // A living enemy target also gives its own crystal recovery to its team.
            if (actionManager.Target != null && actionManager.Caster.Team != actionManager.Target.Team && !actionManager.Target.IsDead)
            {
                teamManager.AddSpecialSkillPoint(actionManager.Target);
            }
            teamManager.AddSpecialSkillPoint(actionManager.Skill.Struct().GiveSpecial);
        }

        public BattleObjectWrapper AddHelper(SrpgPacket.Common.BattleObject battleObject)
        {
            // Tiles are scanned in the order (0,0), (0,1), (0,2), (1,0), (1,1), (1,2), and the
            // first empty tile or tile holding a dead unit is taken.
            for (int i = 0; i < 6; i++)
            {
                var x = i / 3;
                var y = i % 3;
                var getTarget = this.Get(x, y);

                // A dead unit on the chosen tile loses its grid entry but stays in BattleObjects;
                // ReviveAll puts it back.
                if (getTarget == null || getTarget.IsDead)
                {
                    battleObject.X = x;
                    battleObject.Y = y;
                    Add(battleObject);
                    var addedObject = Get(x, y);
                    // IsFriend is set after Add, so the helper is marked as friend in the lists,
                    // and ReviveAll and CardUIDList can tell it apart.
                    addedObject.BattleObject.IsFriend = true;
                    this.SortBattleObjects();
                    return addedObject;
                }
            }

            // Null means all six tiles hold living units, and the helper is not added.
            return null;
        }

        public void AddProvocation(BuffDebuffSkillWrapper skill)
        {
            // An already listed skill is ignored, so each provocation buff is listed at most once.
            if (this.ProvocationList.Contains(skill))
            {
                return;
            }

            ProvocationList.Add(skill);
        }

        public void RemoveProvocation(BuffDebuffSkillWrapper skill)
        {
            this.ProvocationList.Remove(skill);
        }

        public void UpdateBattlePower()
        {
            int totalHP = 0;
            int totalAttackPoint = 0;
            int totalDefensePoint = 0;

            for (int i = 0; i < this.BattleObjects.Count; i++)
            {
                totalHP += this.BattleObjects[i].BattleObject.DefaultHP;
                totalAttackPoint += this.BattleObjects[i].BattleObject.DefaultAttackPoint;
                totalDefensePoint += this.BattleObjects[i].BattleObject.DefaultDefensePoint;
            }

            // Uses default stats, not current ones. For a total attack of 1000, defense of 500 and
            // HP of 20000, this gives (2500 + 3000 + 20000) / 100 = 255, with the fraction dropped
            // by the int cast.
            BattlePower = (int)((totalAttackPoint * 2.5f + totalDefensePoint * 6 + totalHP) / 100f);
        }
    }
}
