namespace SrpgPacket.Packet
{
	/// <summary>
	/// 説明：カードの抽出リクエスト
	/// パケットの流れ：クライアント⇒サーバ
	/// </summary>
	public class ExtractCardReq : SrpgProtocolReq
	{
		/// <summary>
		/// Card extraction request. It uses the 30000-range protocol IDs, 30004 and 30005.
		/// </summary>
		public Common.E_CARD_KIND ExtractionCardKind;       // 抽出カード種類
		public ulong ExtractionCardUID;                     // 抽出カードUID

		 /// <summary>
		/// プロトコルのIDを取得する
		/// </summary>
		/// <returns></returns>
		public override	ushort	ProtocolID(){ return (ushort)E_PID.EXTRACT_CARD_REQ; } 

	}
}
