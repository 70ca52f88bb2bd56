using Protocol;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class RevivalSkillHandler : ISkillHandler
	{
		/// <summary>
		/// Does nothing and always returns false.
		/// </summary>
		public override bool Do(ActionManager actionManager, 
			ISkillHandlerCallBack skillHandlerCallBack)
		{
			return false;
		}
	}
}
