/*
 * Holds a user's public profile: identity, nickname, level, experience, call ID, last login, and
 * the stats of one mecha card and one character card. The full constructor takes every stat as an
 * argument. The card overload reads the stats from MechaCard and CharacterCard and forwards them
 * to the full constructor. The copy constructor duplicates another instance field by field, and
 * Friend derives from this class and reuses these constructors.
 */
namespace SrpgPacket.Common
{
    using System;

    public class UserInfo
    {
        public string ID;
        /// <summary>
        /// The argument constructors set this to the same value as ID.
        /// </summary>
        public string FromUSN;
        public string Nick;
        public int Level;
        public int Exp;
        public int CallID;
        public DateTime LastLoginDate;
        public int MechaID;
        public int MechaAbilityType;
        public int MechaAbilityGrade;
        public int MechaGrade;
        public int MechaLevel;
        public int MechaRank;
        public int MechaTranscendenceCount;
        public E_ATTR MechaAttr;
        public int CharacterID;
        public int CharacterAbilityType;
        public int CharacterAbilityGrade;
        public int CharacterGrade;
        public int CharacterLevel;
        public int CharacterRank;
        public int CharacterTranscendenceCount;

        public UserInfo()
        {
        }

        public UserInfo(string usn, string nick, 
            int level, int exp, int callID,
            ref DateTime lastLoginDate,
            int mechaID, int mechaAbilityType, int mechaAbilityGrade,
            int mechaGrade, int mechaLevel, int mechaRank, E_ATTR mechaAttr, int mechaTranscendenceCount, 
            int characterID, int characterAbilityType, int characterAbilityGrade,
            int characterGrade, int characterLevel, int characterRank, int characterTranscendenceCount)
        {
            // Both ID and FromUSN receive usn, so they are equal right after construction.
            ID = usn;
            FromUSN = usn;
            Nick = nick;
            Level = level;
            Exp = exp;
            CallID = callID;
            // lastLoginDate is passed by ref but only read.
            LastLoginDate = lastLoginDate;
            MechaID = mechaID;
            MechaAbilityType = mechaAbilityType;
            MechaAbilityGrade = mechaAbilityGrade;
            MechaGrade = mechaGrade;
            MechaLevel = mechaLevel;
            MechaRank = mechaRank;
            MechaAttr = mechaAttr;
            MechaTranscendenceCount = mechaTranscendenceCount;
            CharacterID = characterID;
            CharacterAbilityType = characterAbilityType;
            CharacterAbilityGrade = characterAbilityGrade;
            CharacterGrade = characterGrade;
            CharacterLevel = characterLevel;
            CharacterRank = characterRank;
            CharacterTranscendenceCount = characterTranscendenceCount;
        }

       /// <summary>
       /// Both cards must be non-null, because their members are read in the this(...) call before
       /// any body runs.
       /// </summary>
       public UserInfo(string usn, string nick, 
            int level, int exp, int callID, 
            ref DateTime lastLoginDate,
            MechaCard mechaCard, CharacterCard characterCard
            )
       : this(usn, nick, level, exp, callID, ref lastLoginDate,
              mechaCard.CardID, mechaCard.AbilityType, mechaCard.AbilityGrade,
              mechaCard.Grade, mechaCard.Level, mechaCard.Rank, mechaCard.Attr, mechaCard.TranscendenceCount, 
              characterCard.CardID, characterCard.AbilityType, characterCard.AbilityGrade,
              characterCard.Grade, characterCard.Level, characterCard.Rank, characterCard.TranscendenceCount)
        {
        }

        /// <summary>
        /// Copies all of the fields. A null other throws at the first read.
        /// </summary>
        public UserInfo(UserInfo other)
        {
            ID = other.ID;
            FromUSN = other.FromUSN;
            Nick = other.Nick;
            Level = other.Level;
            Exp = other.Exp;
            CallID = other.CallID;
            LastLoginDate = other.LastLoginDate;
            MechaID = other.MechaID;
            MechaAbilityType = other.MechaAbilityType;
            MechaAbilityGrade = other.MechaAbilityGrade;
            MechaGrade = other.MechaGrade;
            MechaLevel = other.MechaLevel;
            MechaRank = other.MechaRank;
            MechaAttr = other.MechaAttr;
            MechaTranscendenceCount = other.MechaTranscendenceCount;
            CharacterID = other.CharacterID;
            CharacterAbilityType = other.CharacterAbilityType;
            CharacterAbilityGrade = other.CharacterAbilityGrade;
            CharacterGrade = other.CharacterGrade;
            CharacterLevel = other.CharacterLevel;
            CharacterRank = other.CharacterRank;
            CharacterTranscendenceCount = other.CharacterTranscendenceCount;
        }
    }
}
