/*
 * Reply to cancelling a friend invite, returning ToUSN and a code from SUCCESS = 0 to DB_ERR = 3;
 * FRIEND_DB_ERR = 2 and DB_ERR = 3 are distinct failures.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
    public class CancelInviteAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,					//成功
            NOT_EXISTS_INVITE,              //招待情報がない
            FRIEND_DB_ERR,                  //フレンド情報DB処理失敗
            DB_ERR
        }

		public E_ERR Err;
        public string ToUSN;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CANCEL_INVITE_ACK;
        }
    }
}
