using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：溶解で経験値取得の回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class FusionAck : SrpgProtocolAck
    {
        /// <summary>
        /// Errors cover the card kind, the specs, the base and material cards, gold and the DB
        /// writes.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,							// 成功
            INVALID_CARD_KIND,          // 不正なカードの種類
            NOT_EXISTS_SRC_CARD_SPEC,   // ベースとなるカードのspecが見つからない
            EXITS_SRC_CARD_IN_DEST_CARDS,   // ベースとなるカードが素材カードとして存在している
			NOT_EXISTS_SRC,					// カードが見つからない
			NOT_ENOUGH_DEST,				// 融合できるカードが足りない
			NOT_EXISTS_DEST_CARD,			// 素材カードが見つからない
            NOT_EXISTS_CARD_SPEC,           // カードのspecが見つからない
            NOT_EXISTS_CARD_LEVEL_SPEC,            // レベル情報が見つからない
            NOT_EXISTS_SPEC,				// カードのspcが見つからない
			NOT_ENOUGH_GOLD,				// お金が足りない
			DB_REPLACE_USER_ERR,			// ユーザ情報DBテーブル登録に失敗
			DB_REPLACE_CARD_ERR,			// 所持カード情報DBテーブル登録に失敗
            NOT_EXISTS_MATERIAL_CARD,       // 素材カードが存在しない
        }

        public E_ERR Err;				// エラー情報
        
        /// <summary>
        /// When set, the client's static parameter tables are stale and need a refresh.
        /// </summary>
        public Common.E_CSV_TABLE_ERR TableErr;    //クライアントの静的パーラメータ表を更新する必要がある

        // 強化後の様々な情報
        public Common.E_CARD_KIND CardKind;
        public ulong SrcCardUid;					// 強化してvanになっちゃったカードはキー情報は削除される
        /// <summary>
        /// The EXP and level after fusion. AdditionalExp is the amount gained.
        /// </summary>
        public int SrcCardEXP;			//強化後の経験値
        public int SrcCardLevel;			//強化後のレベル
        public int AdditionalExp;       //入手した経験値
        public int ConsumeGold;			// 消費したGold
        
        // ユーザ情報
		public int UserGold;       // 費用を支払った後の所持金
		/// <summary>
		/// True when a critical fusion happened.
		/// </summary>
		public bool IsCriticalFusion;		// 発生したらtrue

		/// <summary>
		/// The material UIDs that were consumed. The client should remove them locally.
		/// </summary>
		public HashSet<ulong> RemovedCardUids; // 強化してvanになっちゃったカードはキー情報は削除される

        /// <summary>
        /// プロトコルのIDを取得する
        /// </summary>
        /// <returns></returns>
        public override ushort ProtocolID() { return (ushort)E_PID.FUSION_ACK;} 
    }

}
