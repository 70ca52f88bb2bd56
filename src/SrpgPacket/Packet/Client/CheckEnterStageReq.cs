/*
 * EnterStageReq plus the list of battle positions, sent under CHECK_ENTER_STAGE_REQ.
 */
using System.Collections.Generic;
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;


namespace SrpgPacket.Packet.Client
{
    public class CheckEnterStageReq : EnterStageReq
    {
        public List<BattlePos> BattlePosList;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CHECK_ENTER_STAGE_REQ;
        }
    }
}
