/*
 * Carries the answer to declining a friend invitation: a result code and the FromUSN that was
 * declined.
 */
namespace SrpgPacket.Packet
{
    public class RefuseInviteAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,
            /// <summary>
            /// A separate code for an absent invitation list, distinct from NOT_FOUND_USER.
            /// </summary>
            INVITE_LIST_IS_NULL,
            DB_ERR
        }

        public E_ERR Err;
        public string FromUSN;



        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.REFUSE_INVITE_ACK;} 

    }

}
