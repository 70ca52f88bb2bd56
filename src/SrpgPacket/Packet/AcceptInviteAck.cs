/*
 * Reply to accepting a friend invite, carrying a result code and a FromUSN string; ProtocolID
 * returns the fixed ACCEPT_INVITE_ACK identifier cast to ushort.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class AcceptInviteAck : SrpgProtocolAck
    {
        /// <summary>
        /// Values count up from SUCCESS = 0, so TARGET_FRIEND_FULL is 8; inserting a member
        /// anywhere but the end renumbers every later code.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,					//成功
            NOT_FOUND_USER,			    	//該当するユーザ情報がない   
            ALREADY_FRIEND,                 //既にフレンド登録されている
            NOT_EXISTS_INVITE,              //招待情報がない
			NOT_EXISTS_TARGET_LEVEL_SPEC,
            NOT_EXISTS_USER,
            FRIEND_DB_ERR,                  //フレンド情報DB処理失敗
            FRIEND_FULL,                    //自分のフレンド枠がいっぱい
            TARGET_FRIEND_FULL              //相手のフレンド枠がいっぱい
        }


		public E_ERR Err;
        public string FromUSN;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.ACCEPT_INVITE_ACK;
        }
    }
}
