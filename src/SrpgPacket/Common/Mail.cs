/*
 * Represents one mailbox message for a user, optionally carrying a GiftRequest, with registration,
 * acceptance and expiry times. Acceptance is encoded in AcceptDate: the default DateTime means the
 * mail has not been accepted yet, and IsAccepted tests for exactly that value.
 */
namespace SrpgPacket.Common
{
    using System;

    public class Mail
    {
        public ulong UID;
        public string UserID;
        public string FromUSN;

        public E_MAIL_TYPE Type;
        public E_ITEM_PATH GetPath;
        public int ReferenceId;
        public string Url;
        public string Title;
        public string Content;
        public GiftRequest GiftRequest;

        public DateTime RegDate;
        public DateTime AcceptDate;
        public DateTime Expiration;

        public Mail()
        {
        }

        /// <summary>
        /// Leaves Title, Content and Url null. The other overload also sets a title and body.
        /// </summary>
        public Mail(ulong uid, E_MAIL_TYPE type, string userID, string fromUSN, int referenceId, GiftRequest giftReq, E_ITEM_PATH getPath, ref DateTime regDate, ref DateTime expiration)
        {
            UID = uid;
            UserID = userID;
            Type = type;
            FromUSN = fromUSN;
            ReferenceId = referenceId;
            GiftRequest = giftReq;
            // Both constructors reset AcceptDate to the default value, so every new mail starts as
            // not accepted.
            AcceptDate = default(DateTime);
            RegDate = regDate;
            Expiration = expiration;
            GetPath = getPath;
        }

        public Mail(ulong uid, E_MAIL_TYPE type, string userID, string fromUSN, string title, string content, int referenceId, GiftRequest giftReq, E_ITEM_PATH getPath, ref DateTime regDate, ref DateTime expiration)
        {
            UID = uid;
            UserID = userID;
            Type = type;
            FromUSN = fromUSN;
            Title = title;
            Content = content;
            ReferenceId = referenceId;
            GiftRequest = giftReq;
            AcceptDate = default(DateTime);
            RegDate = regDate;
            Expiration = expiration;
            GetPath = getPath;
        }

        public bool IsAccepted()
        {
            // Returns true once AcceptDate holds any value other than default(DateTime), which
            // equals DateTime.MinValue. Setting AcceptDate back to that value makes the mail read
            // as unaccepted again.
            return AcceptDate.CompareTo(default(DateTime)) != 0;
        }
    }
}
