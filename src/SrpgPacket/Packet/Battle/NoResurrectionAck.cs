/*
 * Reply to a no-resurrection request, returning one of three result codes numbered 0 to 2.
 */
using System.Net.Sockets;
using SrpgPacket.Common;

namespace SrpgPacket.Packet.Battle
{
    public class NoResurrectionAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
			SUCCESS,						// 成功
			END_STAGE,
			NOT_EXISTS_STAGE				// 戦闘情報が無い
        }

        public E_ERR Err;                       // エラー応答

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.NO_RESURRECTION_ACK;
        }
    }
}
