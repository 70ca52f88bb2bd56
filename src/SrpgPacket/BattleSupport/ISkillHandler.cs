/*
 * Base class for skill handlers. Subclasses implement Do, and Run wraps it by updating the skill
 * target, calling Do and optionally rolling an add-on skill that chains into another handler's
 * Run.
 */
using Protocol;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// アクションハンドラ
	/// </summary>
	public abstract class ISkillHandler
	{
		public abstract bool Do(ActionManager actionManager, ISkillHandlerCallBack actionCallBack);
	
		/// <summary>
		/// メインのスキル処理とサブのスキル処理を管理する。
		/// サブのスキルは「一定確率で」メインのスキルが発動すると同時に発動する。
		/// </summary>
		public virtual bool Run(ActionManager actionManager, ISkillHandlerCallBack actionCallBack)
		{
			var battleStageManager = BattleStageManager.Instance;
			actionManager.UpdateSkillTarget();
			if (actionManager.Skill.IsActiveSkill || actionManager.Skill.IsSpecialSkill)
			{
				// 同時発動する効果のスキルを実行するならば、基本スキルのActionManageを保持させる。
				actionManager.ActiveAction = actionManager;
			}
			var ret = Do(actionManager, actionCallBack);
			var addSkillID = actionManager.Skill.Struct().AddSkillID;
			var addSkillProb = actionManager.Skill.Struct().AddSkillProb;
			var hasAddSkill = addSkillID != 0;
			// The draw is made before hasAddSkill is checked, so every Run takes a value from
			// BattleRandom; AddSkillProb is in PERCENT_UNIT units.
			var isApplyProb
				= BattleStageManager.BattleRandom
				.Next(0, GameConfig.Instance.PERCENT_UNIT) < addSkillProb;

			// スキルの追加効果
			if (hasAddSkill)
			{
				// EndAction is called here only when an add-on exists and its roll fails; a skill
				// with no add-on does not call it from Run.
				if (isApplyProb)
				{
					// The add-on runs as a child ActionManager that shares the caster, main target
					// and ActiveAction and is linked both ways through Parent and Child. Its Run
					// result replaces this skill's own result, and a missing handler gives false.
					var newSkill = SkillWrapper
						.CreateSkill(addSkillID, actionManager.Caster.BattleObject.MechaGrade);
					var newActionManager = new ActionManager();
					newActionManager.Caster = actionManager.Caster;
					newActionManager.Skill = newSkill;
					newActionManager.MainTarget = actionManager.MainTarget;
					newActionManager.ActiveAction = actionManager.ActiveAction;
					newActionManager.Parent = actionManager;
					actionManager.Child = newActionManager;
					var newSkillHandler = battleStageManager.GetSkillManager().GetSkillHandler(newActionManager.Skill);
					if (newSkillHandler == null)
					{
						return false;
					}
					return newSkillHandler.Run(newActionManager, actionCallBack);
				}
				else if (ret)
				{
					// No added step follows, so this skill's action ends here.
					actionCallBack.EndAction(actionManager);
				}
			}
			return ret;
		}
	}
}
