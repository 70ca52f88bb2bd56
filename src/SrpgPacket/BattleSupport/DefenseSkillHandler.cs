/*
 * Handles defense skills with no effect: Do returns false and applies nothing.
 */
using Protocol;
using SrpgPacket.Packet.Battle;

namespace SrpgPacket.BattleSupport
{
	/// <summary>
	/// 防御スキルの処理クラスです。
	/// </summary>
	public class DefenseSkillHandler : ISkillHandler
	{
		public override bool Do(ActionManager actionManager, ISkillHandlerCallBack actionCallBack)
		{
			return false;
		}

	}
}
