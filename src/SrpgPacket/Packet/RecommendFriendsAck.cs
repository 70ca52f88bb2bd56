/*
 * Carries the recommended-friends answer: a list of UserInfo entries, a result code and an
 * expiration time.
 */
using System;
using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    public class RecommendFriendsAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,
            ALREADY_GET,
            REPLACE_USER_DB,
            /// <summary>
            /// DB has no explicit value and follows REPLACE_USER_DB, so it is 4.
            /// </summary>
            DB
        }

        public E_ERR Err;
        public List<Common.UserInfo> RecommendFriends;
        /// <summary>
        /// Reads DateTime.MinValue if the server never assigns it.
        /// </summary>
        public DateTime RecommendBockExpiration;




        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.RECOMMEND_FRIENDS_ACK;} 

    }

}
