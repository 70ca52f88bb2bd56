/*
 * Turn-start notice with two flags, sent under START_TURN_NOTI; GoNextTurnReq and
 * StartTurnEndProcess carry similar player-turn flags.
 */
using System.Net.Sockets;
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    public class StartTurnNoti : SrpgProtocolAck
    {
        public bool IsPlayerTurn;       //プレイヤー側のターンならtrue
        public bool IsFirstTurnWave;    //このターンはWaveの最初のターンか

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.START_TURN_NOTI;
        }
    }
}
