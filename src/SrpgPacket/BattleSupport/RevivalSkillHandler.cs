using System.Collections.Generic;
using Protocol;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class RevivalSkillHandler : ISkillHandler
	{
		/// <summary>
		/// Brings the dead target back with the skill's Amount as its HP ratio (in PERCENT_UNIT
		/// units) and reports it as a heal. A living target is left alone and gives false.
		/// </summary>
		public override bool Do(ActionManager actionManager, 
			ISkillHandlerCallBack skillHandlerCallBack)
		{
			BattleObjectWrapper target = actionManager.Target;
			if (target == null || !target.IsDead)
			{
				return false;
			}
			var addHPNoti = new AddHpNoti();
			addHPNoti.CasterInstID = actionManager.Caster.BattleObject.InstID;
			addHPNoti.TargetInstID = target.BattleObject.InstID;
			addHPNoti.ApplySkillID = actionManager.Skill.ID;
			addHPNoti.BeforeHp = target.HP;
			addHPNoti.IsHeal = true;
			var addHP = new AddHpNoti.AddHp();
			addHP.AdditionalHp = target.Revive(actionManager.Skill.Amount);
			addHP.AfterHp = target.HP;
			addHPNoti.AddHpList = new List<AddHpNoti.AddHp>() { addHP };
			addHPNoti.AdditionalHp = addHP.AdditionalHp;
			addHPNoti.AfterHp = target.HP;

			// The revived unit's passives count again, as a death recounts them in DidDie.
			List<BattleObjectWrapper> teammates = target.TeamManager.BattleObjects;
			for (int i = 0; i < teammates.Count; i++)
			{
				teammates[i].ApplyAllDynamicPassive();
			}

			if (skillHandlerCallBack != null)
			{
				if (actionManager.Parent == null)
				{
					skillHandlerCallBack.AddSkillResult(actionManager.CreateCastSkillNoti());
				}
				skillHandlerCallBack.AddSkillResult(addHPNoti);
				skillHandlerCallBack.DidSkill(this, actionManager);
			}
			return true;
		}
	}
}
