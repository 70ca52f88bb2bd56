/*
 * Client request to equip an emblem, naming it by kind and numeric ID.
 */
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：エンブレム着用の要求パケット
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class EquipCallReq : SrpgProtocolReq
    {
        public Common.E_CALL_KIND Kind;
		/// <summary>
		/// A ushort, so the ID must fit in 0 to 65535.
		/// </summary>
		public ushort CallID;
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.EQUIP_CALL_REQ;} 

    }

}
