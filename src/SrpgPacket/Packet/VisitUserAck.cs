/*
 * Carries the answer to visiting another user: a result code, a friendship flag, the target's
 * profile and formation as JSON strings, and the target's PVP record. GetUserInfo and
 * GetBattleObjectInfoList turn those strings back into objects.
 */
using System.Collections.Generic;
namespace SrpgPacket.Packet
{
    public class VisitUserAck : SrpgProtocolAck
    {
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,         // 自USERがいない
            NOT_FOUND_VISIT_USER,   // 訪問先ユーザーがいない
        }

        public E_ERR Err;
		public bool IsFriend;				// あなたとフレンドか？

		//Dictionary<string, object>のままJSONに変換できないのでUserInfoをシリアライズして文字列に変換したものを格納する
		public string UserInfoStr;			// 相手の情報
		//Dictionary<string, object>のままJSONに変換できないのでDictionary<int, Common.BattleObjectInfo>をシリアライズして文字列に変換したものを格納する
		public string BattleInfoListStr;	// 相手の編成情報
		public Common.PVPUserRecord PVPUserRecord;		//PVP情報

		/// <summary>
		/// Returns a newly constructed empty UserInfo when UserInfoStr is null or empty. Otherwise
		/// it returns whatever JsonNet.ToObject produces from the string.
		/// </summary>
		public Common.UserInfo GetUserInfo()
		{
			if( string.IsNullOrEmpty( this.UserInfoStr))
			{
				return new Common.UserInfo();
			}

			return JsonNet.ToObject<Common.UserInfo>( this.UserInfoStr);
		}

		/// <summary>
		/// Follows the same pattern as GetUserInfo, so an absent formation string yields an empty
		/// dictionary rather than null.
		/// </summary>
		public Dictionary<int, Common.BattleObjectInfo> GetBattleObjectInfoList()
		{
			if( string.IsNullOrEmpty( this.BattleInfoListStr ))
			{
				return new Dictionary<int, Common.BattleObjectInfo>();
			}

			return JsonNet.ToObject<Dictionary<int, Common.BattleObjectInfo>>( this.BattleInfoListStr );
		}




        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.VISIT_USER_ACK;} 

    }

}
