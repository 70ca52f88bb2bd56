/*
 * Reply to a manual-mode request; codes run from SUCCESS = 0 to ALREADY_RESERVED = 4, with SUCCESS
 * relying on the implicit zero.
 */
namespace SrpgPacket.Packet.Battle
{
    public class ManualAck: SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS,
            NOT_IN_PLAY, // プレイ中ではない
            COMPLETED_STAGE, // クリア済み
            ALREADY_MANUAL,
            ALREADY_RESERVED // 既に予約済み
        }

        public E_ERR Err;						// エラー応答

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.MANUAL_ACK;
        }
    }

}
