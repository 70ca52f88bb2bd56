/*
 * Two packet-id enums: E_CHAT_PID is backed by short and E_INTERNAL_PID by ushort. Members take
 * implicit values from 0 in declaration order, mostly as REQ/ACK pairs.
 */
using Protocol;

namespace ChatPacket
{
  public enum E_CHAT_PID : short
  {
    LOGIN_CHAT_REQ,
    LOGIN_CHAT_ACK,
    SEND_MESSAGE_TO_ALL_REQ,
    SEND_MESSAGE_TO_ALL_ACK,
    SEND_MESSAGE_TO_ROOM_REQ,
    /// <summary>
    /// Each ACK is one above its REQ, so SEND_MESSAGE_TO_ROOM_REQ is 4 and SEND_MESSAGE_TO_ROOM_ACK
    /// is 5.
    /// </summary>
    SEND_MESSAGE_TO_ROOM_ACK,
    SEND_MESSAGE_TO_USER_REQ,
    SEND_MESSAGE_TO_USER_ACK,
    CHAT_MESSAGE_NOTI,
    ENTER_CHAT_ROOM_REQ,
    ENTER_CHAT_ROOM_ACK,
    LEAVE_CHAT_ROOM_NOTI,
    ROOM_INFO_NOTI,
    BLOCK_USER_REQ,
    BLOCK_USER_ACK,
    UNBLOCK_USER_REQ,
    UNBLOCK_USER_ACK,
  }

  /// <summary>
  /// Inserting a member renumbers every later one; OFFICIAL_MEESAGE_NOTI is currently 15.
  /// </summary>
  public enum E_INTERNAL_PID : ushort
  {
    REGISTER_CHAT_SERVER_REQ,
    REGISTER_CHAT_SERVER_ACK,
    TICKET_VALIDATION_REQ,
    TICKET_VALIDATION_ACK,
    TICKET_RELEASE_NOTI,
    ROOM_ID_WANTED_REQ,
    ROOM_ID_WANTED_ACK,
    GENERATE_ROOM_BY_ROOM_ID_REQ,
    GENERATE_ROOM_BY_ROOM_ID_ACK,
    REPORT_REMOVE_ROOM_REQ,
    REPORT_REMOVE_ROOM_ACK,
    REPORT_REMOVE_ROOM_NOTI,
    CHAT_SERVER_CAPACITY_NOTI,
    CHAT_SERVER_ATTACH_FAIL_NOTI,
    HTTP_NOTIFICATION_FROM_GAMESERVER_NOTI,
    OFFICIAL_MEESAGE_NOTI,
  }
}
