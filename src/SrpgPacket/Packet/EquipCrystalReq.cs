namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：クリスタル着脱の要求パケット
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class EquipCrystalReq : SrpgProtocolReq
    {
        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() {return (ushort)E_PID.EQUIP_CRYSTAL_REQ;} 

        /// <summary>
        /// The mecha and the crystal to attach or detach. Protocol 40 is answered by protocol 41.
        /// </summary>
        public ulong MechaUID;
        public int CrystalID;
    }
}
