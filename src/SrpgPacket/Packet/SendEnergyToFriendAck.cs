/*
 * Carries the answer to sending energy to friends. It returns a result code, the echoed send-all
 * flag and target, and when the next gift can be received.
 */
using System;

namespace SrpgPacket.Packet
{
    public class SendEnergyToFriendAck : SrpgProtocolAck
    {
        /// <summary>
        /// Failures cover the sender's friend list, the once-a-day limit, mail creation, and
        /// reading, filling or saving the target's mailbox. The values run from 0 to 10 in
        /// declaration order.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,                 //存在しないユーザ
            FRIEND_LIST_IS_NULL,            //フレンド一人もいない場合
            NOT_FOUND_FRIEND,               //フレンドにいない
            ALREADY_SEND,                   //一日一回の制限に達している
            MAIL_CREATE_FAILE,
            REPLACE_FRIEND_DB,
            TARGET_MAIL_FULL,               // 相手の郵便受けが満杯
            TARGET_MAIL_IS_NULL,			// MailInfoのnull    ステートエラーみたいなもん
            GET_TARGET_MAIL_DB,				// 相手のMailInfoDbGet失敗
            REPLACE_TARGET_MAIL_DB,			// 相手のMailInfoDbReplace失敗
        }

        public E_ERR Err;
        public bool IsSendAll;  //のちのちフレンド全員に配るのもやるかもってことで、IsSendAllのboolも返す
        public string ToUSN;    //↑と同じ理由

        /// <summary>
        /// Reads DateTime.MinValue if the server never assigns it.
        /// </summary>
        public DateTime GiftExpiration; // 次回冒険のプレゼント受け取り可能時間



        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.SEND_ENERGY_TO_FRIEND_ACK;} 

    }

}
