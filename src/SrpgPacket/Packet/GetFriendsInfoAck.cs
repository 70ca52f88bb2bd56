/*
 * Reply with friends and invitations, each a dictionary keyed by string, so no key repeats within
 * one map. Codes run from SUCCESS = 0 to INVITE_DB = 4, keeping friend and invite DB failures
 * apart.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class GetFriendsInfoAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,					//成功
            NOT_FOUND_USER,			    	//該当するユーザ情報がない
            ALREADY_GET,                    //既に受け取っている
            FRIEND_DB,                      //フレンドデータDB処理失敗
            INVITE_DB                       //招待データDB処理失敗
        }


		public E_ERR Err;
        public Dictionary<string, Friend> Friends;
        public Dictionary<string, Friend> Invitations;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_FRIENDS_INFO_ACK;
        }
    }
}
