/*
 * Client login request. It carries account credentials, platform login data, device and store
 * identifiers, the push ID and the app build number.
 */
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
	//クライアントからのログイン要求
	public class LoginReq:SrpgProtocolReq
	{

		public string ID;
		public string Password;
		
		/// <summary>
		/// Selects which platform the LoginPlatformID value belongs to.
		/// </summary>
		public E_LOGIN_PLATFORM_TYPE LoginPlatformType;
		public string LoginPlatformID;		//既存ユーザのiOS/Androidでのログイン 新規ユーザのiOS/Androidでのログイン は""にする

		public string DeviceID;				//iPhone→identifierForVendor.UUIDString() Android→java.util.UUID.randomUUID()
		/// <summary>
		/// Sent together with DeviceID to describe the device.
		/// </summary>
		public E_DEVICE_KIND DeviceKind;

		//ストアの判別用
		public E_STORE_TYPE MarketKind;

		//プッシュ通知送信用の一意の端末ID
		public string PushId;

		//デバイスのアプリのビルド番号を申請時に送付する
		public string BuildNumber;

		//--------------------------------------------------------
		//プロトコルのID
		//--------------------------------------------------------
		public override ushort ProtocolID() { return (ushort)E_PID.LOGIN_REQ; } 

	}
}
