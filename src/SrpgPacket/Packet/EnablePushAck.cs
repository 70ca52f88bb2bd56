namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：プッシュ通知切り替え
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class EnablePushAck : SrpgProtocolAck
    {
        /// <summary>
        /// The only failure reported is a DB error.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,		//成功
            DB_ERR,             //ＤＢ失敗
        }



        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.ENABLE_PUSH_ACK;} 

        public E_ERR Err;   // エラー情報

    }

}
