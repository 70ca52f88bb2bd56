/*
 * Extends UserInfo with friendship-specific times: help and gift expirations, registration and
 * invite dates, and an invitation flag. Each constructor forwards the profile and card stats to a
 * UserInfo constructor and then fills only some of the extra fields. Which of those fields are
 * meaningful therefore depends on the overload used. Help and gift expirations passed in are cut
 * to whole seconds, while the overload without them stamps the current time instead.
 */
namespace SrpgPacket.Common
{
    using System;

    public class Friend : UserInfo
    {
        /// <summary>
        /// Every constructor except the parameterless one and Friend(UserInfo) sets HelpExpiration
        /// and GiftExpiration. RegDate and InviteDate are set only by the overload that takes them.
        /// </summary>
        public DateTime HelpExpiration;
        public DateTime GiftExpiration;
        public DateTime RegDate;
        public DateTime InviteDate;
        /// <summary>
        /// No constructor here assigns IsInvitation, so it stays false unless set afterwards.
        /// </summary>
        public bool IsInvitation; // 自分が招待した状態かどうか

        public Friend()
        {
        }

        /// <summary>
        /// Takes each card stat as a separate argument. The ref DateTime arguments are only read
        /// and never written back.
        /// </summary>
        public Friend(string usn, string nick,
           int level, int exp, int callID,
           ref DateTime lastLoginDate,
           int mechaID, int mechaAbilityType, int mechaAbilityGrade,
           int mechaGrade, int mechaLevel, int mechaRank, E_ATTR mechaAttr, int mechaTranscendenceCount,
           int characterID, int characterAbilityType, int characterAbilityGrade,
           byte characterGrade, int characterLevel, int characterRank, int characterTranscendenceCount,
           ref DateTime helpExpiration, ref DateTime giftExpiration)
           : base(usn, nick, level, exp, callID, ref lastLoginDate,
           mechaID, mechaAbilityType, mechaAbilityGrade, mechaGrade, mechaLevel, mechaRank, mechaAttr, mechaTranscendenceCount,
           characterID, characterAbilityType, characterAbilityGrade, characterGrade, characterLevel, characterRank, characterTranscendenceCount)
        {
            // Rebuilding the value from its calendar parts drops milliseconds and finer ticks, so
            // 12:00:05.987 becomes 12:00:05. The result has DateTimeKind.Unspecified, whatever
            // Kind the input had.
            HelpExpiration = new DateTime(helpExpiration.Year, helpExpiration.Month, helpExpiration.Day, helpExpiration.Hour, helpExpiration.Minute, helpExpiration.Second); //テーブルと秒数まで整合性を取りたい
            GiftExpiration = new DateTime(giftExpiration.Year, giftExpiration.Month, giftExpiration.Day, giftExpiration.Hour, giftExpiration.Minute, giftExpiration.Second); //テーブルと秒数まで整合性を取りたい
        }

        /// <summary>
        /// Same as the first overload, but reads the stats from the two card objects. Both cards
        /// must be non-null, because their members are read before the body runs.
        /// </summary>
        public Friend(string usn, string nick,
           int level, int exp, int callID,
           ref DateTime lastLoginDate,
           MechaCard mechaCard, CharacterCard characterCard,
           ref DateTime helpExpiration, ref DateTime giftExpiration)
           : base(usn, nick, level, exp, callID, ref lastLoginDate,
           mechaCard.CardID, mechaCard.AbilityType, mechaCard.AbilityGrade,
           mechaCard.Grade, mechaCard.Level, mechaCard.Rank, mechaCard.Attr, mechaCard.TranscendenceCount,
           characterCard.CardID, characterCard.AbilityType, characterCard.AbilityGrade,
           characterCard.Grade, characterCard.Level, characterCard.Rank, characterCard.TranscendenceCount)
        {
            HelpExpiration = new DateTime(helpExpiration.Year, helpExpiration.Month, helpExpiration.Day, helpExpiration.Hour, helpExpiration.Minute, helpExpiration.Second); //テーブルと秒数まで整合性を取りたい
            GiftExpiration = new DateTime(giftExpiration.Year, giftExpiration.Month, giftExpiration.Day, giftExpiration.Hour, giftExpiration.Minute, giftExpiration.Second); //テーブルと秒数まで整合性を取りたい
        }

        /// <summary>
        /// With no expiration arguments, both expirations become the current local time, and that
        /// time is not truncated to seconds.
        /// </summary>
        public Friend(string usn, string nick,
           int level, int exp, int callID,
           ref DateTime lastLoginDate,
           MechaCard mechaCard, CharacterCard characterCard)
           : base(usn, nick, level, exp, callID, ref lastLoginDate,
           mechaCard.CardID, mechaCard.AbilityType, mechaCard.AbilityGrade,
           mechaCard.Grade, mechaCard.Level, mechaCard.Rank, mechaCard.Attr, mechaCard.TranscendenceCount,
           characterCard.CardID, characterCard.AbilityType, characterCard.AbilityGrade,
           characterCard.Grade, characterCard.Level, characterCard.Rank, characterCard.TranscendenceCount)
        {
            HelpExpiration = DateTime.Now;
            GiftExpiration = DateTime.Now;
        }

        /// <summary>
        /// The only overload that sets InviteDate and RegDate. Those two are copied exactly as
        /// given, while the expirations are truncated to whole seconds.
        /// </summary>
        public Friend(string usn, string nick, int level, int exp, int callID,
               ref DateTime inviteDate, ref DateTime regDate, ref DateTime lastLoginDate,
               MechaCard mechaCard, CharacterCard characterCard,
               ref DateTime helpExpiration, ref DateTime giftExpiration)
            : base(usn, nick, level, exp, callID, ref lastLoginDate,
                mechaCard.CardID, mechaCard.AbilityType, mechaCard.AbilityGrade,
                mechaCard.Grade, mechaCard.Level, mechaCard.Rank, mechaCard.Attr, mechaCard.TranscendenceCount,
                characterCard.CardID, characterCard.AbilityType, characterCard.AbilityGrade,
                characterCard.Grade, characterCard.Level, characterCard.Rank, characterCard.TranscendenceCount)
        {
            InviteDate = inviteDate;
            RegDate = regDate;
            HelpExpiration = new DateTime(helpExpiration.Year, helpExpiration.Month, helpExpiration.Day, helpExpiration.Hour, helpExpiration.Minute, helpExpiration.Second);
            GiftExpiration = new DateTime(giftExpiration.Year, giftExpiration.Month, giftExpiration.Day, giftExpiration.Hour, giftExpiration.Minute, giftExpiration.Second);
        }

        /// <summary>
        /// Copies all of the UserInfo fields one by one after the parameterless base constructor
        /// runs. The Friend-only dates stay at default(DateTime) and IsInvitation stays false.
        /// </summary>
        public Friend(UserInfo userInfo)
        {
            this.ID = userInfo.ID;
            this.FromUSN = userInfo.FromUSN;
            this.Nick = userInfo.Nick;
            this.Level = userInfo.Level;
            this.Exp = userInfo.Exp;
            this.CallID = userInfo.CallID;
            this.LastLoginDate = userInfo.LastLoginDate;
            this.MechaID = userInfo.MechaID;
            this.MechaAbilityType = userInfo.MechaAbilityType;
            this.MechaAbilityGrade = userInfo.MechaAbilityGrade;
            this.MechaGrade = userInfo.MechaGrade;
            this.MechaLevel = userInfo.MechaLevel;
            this.MechaRank = userInfo.MechaRank;
            this.MechaAttr = userInfo.MechaAttr;
            this.MechaTranscendenceCount = userInfo.MechaTranscendenceCount;
            this.CharacterID = userInfo.CharacterID;
            this.CharacterAbilityType = userInfo.CharacterAbilityType;
            this.CharacterAbilityGrade = userInfo.CharacterAbilityGrade;
            this.CharacterGrade = userInfo.CharacterGrade;
            this.CharacterLevel = userInfo.CharacterLevel;
            this.CharacterRank = userInfo.CharacterRank;
            this.CharacterTranscendenceCount = userInfo.CharacterTranscendenceCount;
        }
    }
}
