using System;
using System.Collections.Generic;
using SrpgPacket.Common;


namespace SrpgPacket.Packet.Battle
{
    /// <summary>
    /// Reply to CallHelperReq: the helper that joined the team, or why none did.
    /// </summary>
    public class CallHelperAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_EXIST_EMPTY_SLOT,   // 空きスロットがない
            ALREADY_HELP,           // 既にヘルパーを呼んだ
        }

        public E_ERR Err;
        public E_CALL_HELPER_TYPE CallHelperType;
        public string CallHelperUserID;
        public int NPCHelperId;
        public E_ATTR NPCAttribute;
        public List<DateTime> NPCHelperExpirations;
        public DateTime HelpExpiration;
        public bool IsFriend;
        /// <summary>
        /// The helper as JSON of a BattleObjectInfo, from the server.
        /// </summary>
        public string HelperObjectStr;
        public BattleObject HelperObject;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.CALL_HELPER_ACK;
        }
    }
}
