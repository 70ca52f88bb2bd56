using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：カードの強化回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class EnhanceAck : SrpgProtocolAck
    {
        /// <summary>
        /// Errors cover the spec lookups, the card, the items, gold, and the per-table DB writes.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,							// 成功
            NOT_FOUND_USER,					// ユーザ情報が見つからない
            NOT_EXISTS_CARD_SPEC,			// カードのlvkeysが見つからない
            NOT_EXISTS_CARD_GRADE_SPEC,	    // カードのgradekeysが見つからない
            INVALID_CARD_KIND,  		    // カード種類が不正
            NOT_EXISTS_SRC,					// カードが見つからない
            NOT_EXISTS_SPEC,				// カードのコンテナー達が見つからない
            NOT_ENOUGH_GOLD,				// お金が足りない
            NOT_EXISTS_ITEM,				// アイテムが見つからない or カードの特別な素材のカードコンテナを満たせない
            NOT_ENOUGH_ITEM,				// アイテムが足りない
            INVALID_DEST,					// カード進化の素材にするのが不正
            NOT_EXISTS_DEST,				// 素材カードが見つからない
            DB_REPLACE_USER_ERR,			// ユーザ情報DBテーブル登録に失敗
            DB_REPLACE_ITEM_ERR,			// ユーザアイテム情報DBテーブル登録に失敗
            DB_REPLCAE_CHARACTER_ERR,		// キャラテーブル登録に失敗
            DB_REPLCAE_MECHA_ERR,		    // 大型ロボットテーブル登録に失敗
        }

        public E_ERR Err;				// エラー情報
        
        /// <summary>
        /// When set, the client's static parameter tables are stale and need a refresh.
        /// </summary>
        public Common.E_CSV_TABLE_ERR TableErr;    //クライアントの静的パーラメータ表を更新する必要がある

        // 強化後の様々な情報
        public Common.E_CARD_KIND CardKind;
        /// <summary>
        /// The key may be removed if the card hits its cap.
        /// </summary>
        public ulong SrcCardUid;					// 強化してvanになっちゃったり、強化が終わってもカンストしたりした場合はキー情報は削除される

        /// <summary>
        /// Item ID to quantity consumed, in the same layout as the request's ResourceItems.
        /// </summary>
        public Dictionary<int, int> RemovedItem;    //削除したアイテムを返す（CardでいうところのRemovedCards)

		public int AfterSrcRankExp;		// 増加後の経験値
		public int AfterSrcRank;		// 増加後のレベル

		/// <summary>
		/// ConsumeGold is the amount spent, while UserGold is the balance left afterward.
		/// </summary>
		public int ConsumeGold;			// 消費したGold
        
        // ユーザ情報
		public int UserGold;       // 費用を支払った後の所持金

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.ENHANCE_ACK;} 

    }

}
