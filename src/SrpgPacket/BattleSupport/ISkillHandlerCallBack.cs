/*
 * Callbacks a skill handler reports through: two methods take result packets, and two signal that
 * a skill or action has finished.
 */
using Protocol;

namespace SrpgPacket.BattleSupport
{
    public interface ISkillHandlerCallBack
    {
        void AddSkillResult(TcpPacket packet);
        void AddConditionPassiveResult(TcpPacket packet);
        void DidSkill(ISkillHandler skillHandler, ActionManager actionManager);
        void EndAction(ActionManager actionManager);
    }
}
