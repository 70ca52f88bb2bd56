/*
 * Declares a callback type taking a byte array and returning nothing.
 */
namespace SrpgPacket.Packet
{
    public delegate void RecvPacketCB(byte[] btRecvArr);
}
