using SrpgPacket.Common;
namespace SrpgPacket.Packet
{
	/// <summary>
	/// 説明：カードの抽出回答
	/// パケットの流れ：サーバ⇒クライアント
	/// </summary>
	public class ExtractCardAck : SrpgProtocolAck
	{
		/// <summary>
		/// Captain cards cannot be extracted. Grade, rank and level are validated before the cost
		/// is charged.
		/// </summary>
		public enum E_ERR
		{
			SUCCESS = 0,							// 成功
			NOT_FOUND_USER,					// ユーザ情報が見つからない
			NOT_EXISTS_CARD,				    // カード情報が見つからない
			INVALID_USER_CARD,				// カードとユーザ情報の紐付けが間違ってる
			CAPTIAN_CARD,    // キャプテンカード
			INVALID_CARD_GRADE,				// カードパラメータが不正(Gradeの数)
			INVALID_CARD_RANK,              // 不正な進化ランク
			INVALID_CARD_LEVEL,              // カードのレベルが不正(DataBaseの情報が不正化も）
			NOT_FOUND_EXTRACTION_TABLE,     //不正なデータベース
			NOT_ENOUGH_COST,				// 料金が足りない
			DB_REPLACE_USER_ERR,			// ユーザ情報DBテーブル登録に失敗
			DB_REPLACE_CARD_ERR,			// 所持カード情報DBテーブル登録に失敗
		}

		public E_ERR Err;				// エラー情報

		// 抽出後の様々な情報
		public Common.E_CARD_KIND ExtractionCardKind;	// 抽出カードタイプ		
		public ulong ExtractionCardUID;				// 抽出カードUID
		/// <summary>
		/// The card point total after the extraction.
		/// </summary>
		public int TotalCardPoint;					// 抽出後の合計カードポイント
		

		public E_SELL_COST_TYPE ExtractionCostType;		   // 料金タイプ
		/// <summary>
		/// This is the remaining balance in ExtractionCostType, not the price.
		/// </summary>
		public int TotalExtractionCost;			   // 料金支払い後の合計ソウル

		/// <summary>
		/// プロトコルのIDを取得する
		/// </summary>
		/// <returns></returns>
		public override ushort ProtocolID() { return (ushort)E_PID.EXTRACT_CARD_ACK; }
	}
}
