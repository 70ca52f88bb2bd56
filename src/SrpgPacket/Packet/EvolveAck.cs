using System.Collections.Generic;

namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：カードの進化回答
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class EvolveAck : SrpgProtocolAck
    {
        /// <summary>
        /// Errors cover the base and material cards, the next evolve stage, gold, minimum level and
        /// grade.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,							// 成功
            NOT_FOUND_USER,				    // ユーザ情報が見つからない
            NOT_EXISTS_SRC,				    // カードが見つからない
            NOT_EXISTS_NEXT_EVOLVE,         // 次のEvolveパラメータが見つからなかった
            NOT_EXISTS_DEST,				// 素材カードが見つからない
            NOT_EXISTS_SPEC,				// カードのlvkeysが見つからない

            NOT_ENOUGH_DEST,				// 素材が足りない
            /// <summary>
            /// A captain mecha cannot be used as material.
            /// </summary>
            RESOURCE_MECHA_IS_CAPTAIN,      // 素材の大型ロボがキャプテン
            NOT_ENOUGH_GOLD,				// お金が足りない
            MIN_LEVEL,          // キャラクターの最低進化レベルより下

            DB_REPLACE_MECHA_ERR,			// 大型ロボットテーブル登録に失敗
            DB_REPLACE_USER_ERR,			// ユーザ情報DBテーブル登録に失敗
            NOT_ENOUGH_GRADE,               // グレイドが足りない
        }

        public E_ERR Err;				    // エラー情報

        // 進化後の様々な情報
        public Common.E_CARD_KIND SrcCardKind;
        public ulong SrcCardUid;
        /// <summary>
        /// The UIDs of material cards that were consumed. The client should delete them locally.
        /// </summary>
        public HashSet<ulong> RemovedCardUids; // 強化してvanになっちゃったカードはキー情報は削除される
        /// <summary>
        /// The card's stats after evolution. The client should replace its cached values with
        /// these.
        /// </summary>
        public int AfterCardID;
        public int AfterAbilityType;				// 次の進化での能力タイプ
        public int AfterAbilityGrade;				// 次の進化の素材能力ランク

		public int AfterGrade;							// 進化後のグレイド
		public int AfterLevel;							// 増加後のレベル
		public int AfterExp;							// 増加後の経験値

		public int AfterRank;							// 進化後のランク
		public int AfterRankExp;						// 進化後のランク経験値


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
        public override ushort ProtocolID() { return (ushort)E_PID.EVOLVE_ACK;} 

    }

}
