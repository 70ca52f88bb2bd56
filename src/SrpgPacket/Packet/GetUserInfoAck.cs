/*
 * Carries the answer to a user lookup: a result code and the UserInfo that was found.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
	/// <summary>
	/// 説明：自ユーザの情報を取得する応答パケット
	/// パケットの流れ：サーバ⇒クライアント
	/// </summary>
	public class GetUserInfoAck : SrpgProtocolAck
	{
		public override ushort ProtocolID() { return (ushort)E_PID.GET_USER_INFO_ACK; }

		public enum E_ERR
		{
			SUCCESS = 0,
			UNKNOWN_TYPE,//不明なType
			NO_EXISTS,//ユーザが見つからない
			DB_ERR,//DBエラー
		}

		#region メンバー変数
		/// <summary>
		/// An auto-property that defaults to SUCCESS (0). UNKNOWN_TYPE corresponds to a request
		/// Type other than NICK_NAME or USER_ID.
		/// </summary>
		public E_ERR Err { get; set; }
		public UserInfo UserInfo { get; set; }
		#endregion
	}
}
