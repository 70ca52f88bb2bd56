using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：大型ロボ脱いで素材としてーの要求パケット
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class DismountMechaReq : SrpgProtocolReq
    {
        /// <summary>
        /// DismountAll and DismountOne choose the mode; the UID list supplies the targets.
        /// </summary>
        public bool DismountAll;    // まとめて外す
        public bool DismountOne;    // 一体だけ外す
        /// <summary>
        /// In one-unit mode, the first entry of the list is used.
        /// </summary>
        public List<ulong> DismountMechaList;   // まとめて脱ぐ一体の場合はFirs、その他はListの一番最初とか

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.DISMOUNT_MECHA_REQ;} 

    }

}
