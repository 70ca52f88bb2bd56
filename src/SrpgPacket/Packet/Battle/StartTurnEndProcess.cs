/*
 * Notice that turn-end processing starts; unlike most packets here, its flag is an auto-property
 * rather than a public field.
 */
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    //ターン終了の後処理
    public class StartTurnEndProcess : SrpgProtocolAck
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.START_TURN_END_PROCESS;
        }

        //終了したターンがプレイヤーターンかどうか
        public bool IsPlayerTurn { get; set; }
    }
}
