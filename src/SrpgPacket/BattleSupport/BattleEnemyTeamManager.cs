/*
 * Builds and runs the enemy side of a battle on top of the player team manager. The factory marks
 * the team as user-controlled for mirror and PvP stage types. That flag is passed to every wrapper
 * the manager creates and decides whether special skill points are counted. Add puts each battle
 * object into the team's lists and its tile grid, and picks the leader. GetEmptyPosition returns
 * the first free slot in a 2 by 3 grid.
 */
using System;
using SrpgPacket.Common;
using UnityEngine;

namespace SrpgPacket.BattleSupport
{
    public class BattleEnemyTeamManager : BattlePlayerTeamManager
    {
        public BattleEnemyTeamManager(E_TEAM team, bool isPrologue, bool isUserEnemy)
            : base(team, isPrologue, isUserEnemy)
        {
        }

        public static BattleEnemyTeamManager CreateBattleEnemyTeamManager(E_STAGE_TYPE stageType, bool isPrologue)
        {
            // Only the MIRROR, NORMAL_PVP and TOURNAMENT_PVP stages count as user enemies; every
            // other stage type is not.
            bool isUserEnemy = (stageType == E_STAGE_TYPE.MIRROR || 
                                stageType == E_STAGE_TYPE.NORMAL_PVP  ||
                                stageType == E_STAGE_TYPE.TOURNAMENT_PVP);
            return new BattleEnemyTeamManager(E_TEAM.ENEMY, isPrologue, isUserEnemy);
        }

        public override BattleObjectWrapper CreateBattleObjectWrapper(E_TEAM team, BattleObject battleObject)
        {
            // The team argument is ignored and the manager's own Team is used.
            return new EnemyBattleObjectWrapper(Team, battleObject, m_isUserEnemy);
        }
        
        public override void Add(BattleObject battleObject)
        {
            // Add throws unless the manager was built for E_TEAM.ENEMY.
            if (Team != E_TEAM.ENEMY)
            {
                throw new Exception("Invalid BattleTeamManager, Team must be ENEMY");
            }

            this.CommonBattleObjects.Add(battleObject);
            BattleObjectWrapper battleObjectWrapper = CreateBattleObjectWrapper(Team, battleObject);
            this.BattleObjects.Add(battleObjectWrapper);
            this.BattleObjectsOnTile[battleObject.X, battleObject.Y] = battleObjectWrapper;
            // The leader is the object whose MechaUID equals the table's leader UID; if none
            // matches, LeaderBattleObject is left unchanged.
            if (BattleStageManager.Instance.GetTableAdapter().GetLeaderMechaUID() == battleObject.MechaUID)
            {
                LeaderBattleObject = battleObjectWrapper;
            }
        }

        public BattlePos GetEmptyPosition()
        {
            // Scans x first and then y, so the order is (0,0), (0,1), (0,2), (1,0) and so on; it
            // returns null only when all six slots are taken.
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    if (this.Get(x, y) == null)
                    {
                        return new BattlePos {
                            X = (byte)x,
                            Y = (byte)y
                        };
                    }
                }
            }
            return null;
        }
        
        public override void AddSpecialSkillPoint(int addSpecialSkillPoint)
        {
            // Points are added only for user enemies; for other enemies the call does nothing.
            if (m_isUserEnemy)
            {
                base.AddSpecialSkillPoint(addSpecialSkillPoint);
            }
        }
    }
}
