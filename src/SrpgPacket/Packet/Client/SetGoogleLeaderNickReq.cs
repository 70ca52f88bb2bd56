namespace SrpgPacket.Packet.Client
{
	/// <summary>
	/// SetLeaderNickReq plus a target UserID.
	/// </summary>
	public class SetGoogleLeaderNickReq : SetLeaderNickReq
    {
        public string UserID;

        public override ushort ProtocolID()
        {
            return 40004;
        }
    }
}
