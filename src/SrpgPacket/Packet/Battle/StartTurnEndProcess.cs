using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    //ターン終了の後処理
    public class StartTurnEndProcess : SrpgProtocolAck
    {
        public override ushort ProtocolID()
        {
            return 10022;
        }

        //終了したターンがプレイヤーターンかどうか
        public bool IsPlayerTurn { get; set; }
    }
}
