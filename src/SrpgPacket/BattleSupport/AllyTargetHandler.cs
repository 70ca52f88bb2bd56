/*
 * Two rules for picking an ally: the common one takes any living unit without ranking; the heal
 * one takes living, recoverable units under a configured HP fraction, lowest HP first.
 */
using UnityEngine;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class AllyTargetCommonHandler : AllyTargetHandlerInterface
	{
		public AllyTargetCommonHandler()
		{
		}

		public bool HasMinValue
		{
			get { return false; }
		}

		public bool IsTargetAvailable(BattleObjectWrapper battleObject)
		{
			return !battleObject.IsDead;
		}

		public bool IsMinValue(BattleObjectWrapper battleObject, ref int currentMinValue)
		{
			return false;
		}
	}

	public class AllyTargetHealHandler : AllyTargetHandlerInterface
	{
		private float m_hpMinRatioToHeal = 100f;

		public AllyTargetHealHandler()
		{
			// Example: HEAL_TARGET_HP_RATIO 70 with PERCENT_UNIT 100 gives 0.7, so a unit at 60 of
			// 100 HP qualifies and one at 70 does not.
			m_hpMinRatioToHeal = (float)GameConfig.Instance.BATTLE.HEAL_TARGET_HP_RATIO / (float)GameConfig.Instance.PERCENT_UNIT;
		}

		public bool HasMinValue
		{
			get { return true; }
		}

		public bool IsTargetAvailable(BattleObjectWrapper battleObject)
		{
			if (battleObject.IsDead)
			{
				return false;
			}

			if (battleObject.IsUnrecoverable)
			{
				return false;
			}

			return ((float)battleObject.HP / (float)battleObject.MaxHP) < m_hpMinRatioToHeal;
		}

		public bool IsMinValue(BattleObjectWrapper battleObject, ref int currentMinValue)
		{
			// The <= lets a later unit with equal HP replace an earlier one, so among ties the
			// last in list order wins.
			if (battleObject.HP <= currentMinValue)
			{
				currentMinValue = battleObject.HP;
				return true;
			}

			return false;
		}
	}
}
