/*
 * Reply to deleting a friend: a result code, the removed friend's USN and a deleted-friend count.
 * Codes run from SUCCESS = 0 to REPLACE_FRIEND_DB_ERR = 6, with separate user and friend DB
 * failures.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class DeleteFriendAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,					//成功
            NOT_FOUND_USER,			    	//該当するユーザ情報がない
            NOT_EXISTS,
            DAILY_DELETE_MAX_COUNT,         //本日削除可能な人数を超えている
            FRIEND_LIST_IS_NULL,            //フレンドリストにデータがない
            REPLACE_USER_DB_ERR,            //ユーザー情報DB処理失敗
            REPLACE_FRIEND_DB_ERR,          //フレンド情報DB処理失敗
        }


		public E_ERR Err;
        public string RemovedFriendUSN;
        public int DeletedFriendCount;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.DELETE_FRIEND_ACK;
        }
    }
}
