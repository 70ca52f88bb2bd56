using System;


namespace SrpgPacket.Packet
{
	//ホーム画面の上に表示する本人のユーザ情報
	//自分以外のユーザ情報はVisitUserReqを使うことに注意

	/// <summary>
	/// 説明：自ユーザの情報を取得する要求パケット
	/// パケットの流れ：クライアント⇒サーバ
	/// </summary>
	public class GetUserInfoReq : SrpgProtocolReq
	{
		/// <summary>
		/// Decides whether UserData holds a nickname or a user ID.
		/// </summary>
		public enum E_TYPE
		{
			NICK_NAME,
			USER_ID
		}

		/// <summary>
		/// Any unexpected value produces UNKNOWN_TYPE in the reply.
		/// </summary>
		public E_TYPE Type { get; set; }
		/// <summary>
		/// Read as a nickname or as an ID, depending on Type.
		/// </summary>
		public string UserData { get; set; }

		/// <summary>
		/// プロトコルのIDを取得する
		/// </summary>
		/// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.GET_USER_INFO_REQ; }
	}
}
