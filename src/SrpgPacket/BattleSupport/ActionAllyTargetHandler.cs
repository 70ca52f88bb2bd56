/*
 * Picks an ally for a support skill. The skill's sub skill type selects a rule object, and types
 * with no rule registered share a common one. FindTarget walks the given list and asks that rule
 * which members qualify and, for heal skills, which has the lowest HP. It returns null when no
 * member qualifies.
 */
using System.Collections.Generic;
using UnityEngine;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class ActionAllyTargetHandler
	{
		private ActionTargetManager m_actionTargetManager;
		private AllyTargetHandlerInterface m_allyTargetCommonHandler;
		private Dictionary<E_SUB_SKILL_TYPE, AllyTargetHandlerInterface> m_allyTargetHandlers;

		public ActionAllyTargetHandler(ActionTargetManager actionTargetManager)
		{
			m_actionTargetManager = actionTargetManager;
			m_allyTargetCommonHandler = new AllyTargetCommonHandler();
			m_allyTargetHandlers = new Dictionary<E_SUB_SKILL_TYPE, AllyTargetHandlerInterface>();
			// Only HP gets its own rule; every other sub skill type goes through the common rule,
			// which takes the first living member.
			m_allyTargetHandlers.Add(E_SUB_SKILL_TYPE.HP, new AllyTargetHealHandler());
		}

		private AllyTargetHandlerInterface GetAllyTargetHandler(E_SUB_SKILL_TYPE ability)
		{
			if (m_allyTargetHandlers.ContainsKey(ability) == true)
			{
				return m_allyTargetHandlers[ability];
			}

			return m_allyTargetCommonHandler;
		}

		public BattleObjectWrapper FindTarget(List<BattleObjectWrapper> battleObjects, E_SUB_SKILL_TYPE ability)
		{
			AllyTargetHandlerInterface handler = GetAllyTargetHandler(ability);
			// Starts at int.MaxValue so the first qualifying member always passes the <= test in
			// IsMinValue.
			int currentMinValue = int.MaxValue;
			BattleObjectWrapper target = null;
			for (int i = 0; i < battleObjects.Count; ++i)
			{
				BattleObjectWrapper teammate = battleObjects[i];
				if (handler.IsTargetAvailable(teammate) == false)
				{
					continue;
				}

				if (handler.HasMinValue == false)
				{
					// minValue 가 필요하지 않는 핸들러는 첫번째 객체를 리턴
					return teammate;
				}

				if (handler.IsMinValue(teammate, ref currentMinValue) == true)
				{
					target = teammate;
				}
			}

			if (target == null)
			{
				BattleDebugLogger.Debug("FindPositiveTarget Target is null!");
			}
			else
			{
				BattleDebugLogger.Debug("FindPositiveTarget Target[" + target.BattleObject.InstID + "]");
			}
			return target;
		}
	}
}
