using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// The state of one action: who acts, with which skill, on whom. The cast processors, the
	/// targeting and the skill handlers fill and read it in place; an added skill runs in a child
	/// action linked through Parent and Child.
	/// </summary>
	public class ActionManager
	{
		/// <summary>
		/// 行動するユニット
		/// </summary>
		public BattleObjectWrapper Caster { get; set; }

		/// <summary>
		/// いま効果を適用しているユニット
		/// </summary>
		public BattleObjectWrapper Target { get; set; }

		/// <summary>
		/// 指定された（AI、挑発で選ばれた）ターゲット
		/// </summary>
		public BattleObjectWrapper MainTarget { get; set; }

		/// <summary>
		/// 条件パッシブを発動させた行動のユニット
		/// </summary>
		public BattleObjectWrapper OriginalCaster { get; set; }

		public SkillWrapper Skill { get; set; }

		/// <summary>
		/// The root action of an active or special skill; null for a base attack or a passive.
		/// </summary>
		public ActionManager ActiveAction { get; set; }

		public ActionManager Parent { get; set; }

		public ActionManager Child { get; set; }

		/// <summary>
		/// The target was forced by a provocation.
		/// </summary>
		public bool IsProvocated { get; set; }

		public bool IsActiveSkill { get { return Skill != null && Skill.IsActiveSkill; } }

		public bool IsSpecialSkill { get { return Skill != null && Skill.IsSpecialSkill; } }

		public bool IsBaseSkill { get { return Skill != null && Skill.IsBaseSkill; } }

		public ActionManager GetRootParentActionManager()
		{
			var root = this;
			while (root.Parent != null)
			{
				root = root.Parent;
			}
			return root;
		}

		/// <summary>
		/// The skill's effect size: its Amount, or for a PERCENT skill that share of the ApplyStat
		/// of the unit named by ApplyTarget (the caster, the team leader, else the target). With
		/// isDefault the stat is taken without passives and buffs.
		/// </summary>
		public int GetApplyValue(bool isDefault = false)
		{
			ISkill skill = Skill.Struct();
			if (skill.ApplyType != E_APPLY_TYPE.PERCENT)
			{
				return Skill.Amount;
			}

			BattleObjectWrapper holder = Target;
			if (skill.ApplyTarget == E_APPLY_TARGET.MYSELF)
			{
				holder = Caster;
			}
			else if (skill.ApplyTarget == E_APPLY_TARGET.LEADER)
			{
				holder = Caster.TeamManager.LeaderBattleObject;
			}
			if (holder == null)
			{
				return 0;
			}

			int stat = isDefault
				? holder.GetDefaultValueByApplyStat(skill.ApplyStat)
				: holder.GetValueByApplyStat(skill.ApplyStat);
			return (int)(stat * (Skill.Amount / (float)GameConfig.Instance.PERCENT_UNIT));
		}

		/// <summary>
		/// The cast notice of a request, before the processors check it.
		/// </summary>
		public CastSkillNoti CreateCastSkillNoti(CastSkillReq req)
		{
			var noti = new CastSkillNoti();
			noti.CasterInstID = req.CasterInstID;
			noti.SkillID = req.SkillID;
			noti.TargetInstID = req.TargetInstID;
			noti.TargetPos = req.TargetPos;
			return noti;
		}

		/// <summary>
		/// The notice of a skill that has been run: caster, skill and the target it hit.
		/// </summary>
		public CastSkillNoti CreateCastSkillNoti()
		{
			var noti = new CastSkillNoti();
			noti.CasterInstID = Caster.BattleObject.InstID;
			noti.SkillID = Skill.ID;
			noti.IsSynced = Caster.IsSynced;
			noti.IsProvocated = IsProvocated;
			noti.Cooltime = Skill.MaxCoolTime;
			var target = Target ?? MainTarget;
			if (target != null)
			{
				noti.TargetInstID = target.BattleObject.InstID;
				noti.TargetPos = new Position(target.Team == E_TEAM.ENEMY, target.BattleObject.X, target.BattleObject.Y);
			}
			return noti;
		}

		/// <summary>
		/// Sets Target before the skill runs: the caster for a skill on itself, the main target
		/// when it is on the side the skill aims at, else one found for the skill.
		/// </summary>
		public void UpdateSkillTarget()
		{
			Target = BattleStageManager.Instance.GetActionTargetManager().FindAITarget(this);
		}

		/// <summary>
		/// Another skill follows this one in the same action (the table's added skill).
		/// </summary>
		public bool HasNextSkillActive()
		{
			return Skill.HasNextAction;
		}

		/// <summary>
		/// A shallow copy, so Target can be set for one target without changing this action.
		/// </summary>
		public ActionManager Clone()
		{
			return (ActionManager)MemberwiseClone();
		}
	}
}
