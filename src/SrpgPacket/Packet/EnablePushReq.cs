/*
 * Client request to switch push notifications on or off.
 */
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：プッシュ通知切り替え
    /// パケットの流れ：クライアント⇒サーバ
    /// </summary>
    public class EnablePushReq : SrpgProtocolReq
    {
        /// <summary>
        /// The paired reply can only report SUCCESS or DB_ERR.
        /// </summary>
        public bool Enabled;
        public override ushort ProtocolID() { return (ushort)E_PID.ENABLE_PUSH_REQ;} 

    }

}
