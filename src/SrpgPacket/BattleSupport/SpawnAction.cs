/*
 * An action that is never valid or available and whose Do returns false, so spawning never runs;
 * only its name and the current team's unit list do anything.
 */
using System.Collections.Generic;
using UnityEngine;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class SpawnAction : IAction
	{
		public SpawnAction()
		{
		}

		public string Name
		{
			get { return "Spawn"; }
		}

		public List<BattleObjectWrapper> GetBattlObjectsListByPriority(int actionCount)
		{
			return BattleStageManager.Instance.GetCurrentTeamManager().BattleObjects;
		}

		public bool CheckValid(ActionManager actionManager)
		{
			return false;
		}

		public bool IsAvailable(ActionManager actionManager)
		{
			return false;
		}

		public bool Do(ActionManager actionManager, ISkillHandlerCallBack actionCallBack)
		{
			return false;
		}
	}
}
