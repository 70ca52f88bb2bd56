/*
 * Carries the outcome of taking one mail: an error code, the mail's UID and the results of the
 * gifts it granted.
 */
namespace SrpgPacket.Common
{
    using System.Collections.Generic;

    public class PopMailResult
    {
        public enum E_ERR
        {
            /// <summary>
            /// The members take implicit values starting from 0, so SUCCESS is 0 and each later
            /// code is one higher.
            /// </summary>
            SUCCESS,                // 成功
            MAIL_EXPIRATION,        // メールの有効期限が切れた
            NOT_EXISTS_MAIL,        // メールが存在しない
            NOT_ENOUGH_SPACE,       // 領域不足
            ALREADY_GET,            // 既に取得済み
            GIFT_ERR,               // ギフト付与でエラー発生
            DB_ERR                  // DBアクセスで想定外のエラーが発生
        }

        public E_ERR Err;
        public ulong MailUID;
        /// <summary>
        /// Stays null after the parameterless constructor until a list is assigned.
        /// </summary>
        public List<GiftResult> Gifts;

        public PopMailResult()
        {
        }
    }
}
