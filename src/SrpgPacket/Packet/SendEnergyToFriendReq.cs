/*
 * Client request to send energy either to every friend or to the single user named by ToUSN.
 */
namespace SrpgPacket.Packet
{
    public class SendEnergyToFriendReq : SrpgProtocolReq
    {
        public bool IsSendAll;  //贈った人のフレンド全員(フレンド枠数まで)に配る場合はtrue
        /// <summary>
        /// Only used as the target when IsSendAll is false.
        /// </summary>
        public string ToUSN;    //指定したユーザにおくる場合
        


        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.SEND_ENERGY_TO_FRIEND_REQ;} 

    }

}
