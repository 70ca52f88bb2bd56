using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    /// <summary>
    /// Asks for a helper unit to join the player team: an NPC, a guest or a friend.
    /// </summary>
    public class CallHelperReq : SrpgProtocolReq
    {
        public E_CALL_HELPER_TYPE CallHelperType;
        public string CallHelperUserID;
        public int NPCHelperId;
        public E_ATTR NPCAttribute;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CALL_HELPER_REQ;
        }
    }
}
