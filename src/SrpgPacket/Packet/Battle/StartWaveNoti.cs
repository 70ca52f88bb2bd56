/*
 * Wave-start notice listing the monster battle objects; nothing in this type rejects an empty or
 * null list.
 */
using System.Collections.Generic;
using SrpgPacket.Common;
using System.Net.Sockets;


namespace SrpgPacket.Packet.Battle
{
    public class StartWaveNoti : SrpgProtocolAck
    {
        public List<BattleObject> Monsters;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.START_WAVE_NOTI;
        }
    }
}
