/*
 * Reply to a friend invite, returning ToUSN and a code. Codes run from SUCCESS = 0 to
 * INVITE_REPLACE_DB = 8; ALREADY_INVITATION = 3 and ALREADY_INVITED = 4 tell an invite already
 * sent from one already received.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class InviteAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,					//成功
            NOT_FOUND_USER,			    	//該当するユーザ情報がない
            ALREADY_FRIEND,                 //既にフレンド登録されている
            ALREADY_INVITATION,             //既に招待登録されている
            ALREADY_INVITED,                //既に招待を受けている
            NOT_EXISTS_DB,                  //DBにユーザー情報がない
			INVITATION_LIMIT,               //自分の招待枠がいっぱい
            INVITED_LIMIT,                  //相手の招待枠がいっぱい
            INVITE_REPLACE_DB
        }


		public E_ERR Err;
        public string ToUSN;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.INVITE_ACK;
        }
    }
}
