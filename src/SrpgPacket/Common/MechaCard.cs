/*
 * Mecha-kind card extending CardBase with a mounted character UID, an attribute, durability with
 * its timestamp, and a list of crystal IDs. New cards start with five crystal slots set to 0,
 * while the copy constructor takes over the source list, which may have a different length.
 * CardStatBuilder reads MountCharacterUID as the pilot when no character is passed in.
 */
using System;
using System.Collections.Generic;

namespace SrpgPacket.Common
{
    public class MechaCard : CardBase  
    {

        /// <summary>
        /// 0 means no mounted character; CardStatBuilder then builds the stat without pilot bonuses
        /// unless a character UID is passed.
        /// </summary>
        public ulong MountCharacterUID
        {
            get; 
            set;
        }

        public E_ATTR Attr
        {
            get;
            set;
        }
    
        public int Durability
        {
            get; 
            set;
        }

        public DateTime LastDurabilityUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// Crystal IDs by slot; a new card holds five zeros here.
        /// </summary>
        public List<int> Crystals
        {
            get; 
            set;
        }

        /// <summary>
        /// Creates five zero crystal slots.
        /// </summary>
        public MechaCard()
        {
            List<int> tmpList = new List<int>();
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            Crystals = tmpList;
        }

        /// <summary>
        /// Full constructor with the owner user ID; it sets Category to MECHA and always starts
        /// with five zero crystal slots, since no argument supplies crystals.
        /// </summary>
        public MechaCard(string userID, ulong uid, ulong mountCharacterUid, int cardID, int abilityType, int abilityGrade, int grade, int level, int rank, E_ATTR attr, int exp, int rankExp, int transcendenceCount)
        {
            UserID = userID;
            Category = E_CARD_KIND.MECHA;
            UID = uid;
            MountCharacterUID = mountCharacterUid;
            CardID = cardID;
            AbilityType = abilityType;
            AbilityGrade = abilityGrade;
            Grade = grade;
            Level = level;
            Rank = rank;
            Exp = exp;
            RankExp = rankExp;
            TranscendenceCount = transcendenceCount;
            Attr = attr;

            List<int> tmpList = new List<int>();
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            Crystals = tmpList;
        }

        /// <summary>
        /// Same as the full constructor but without a user ID, which is not assigned here.
        /// </summary>
        public MechaCard(ulong uid, ulong mountCharacterUid, int cardID, int abilityType, int abilityGrade, int grade, int level, int rank, E_ATTR attr, int exp, int rankExp, int transcendenceCount)
        {
            Category = E_CARD_KIND.MECHA;
            UID = uid;
            MountCharacterUID = mountCharacterUid;
            CardID = cardID;
            AbilityType = abilityType;
            AbilityGrade = abilityGrade;
            Grade = grade;
            Level = level;
            Rank = rank;
            Exp = exp;
            RankExp = rankExp;
            Attr = attr;
            TranscendenceCount = transcendenceCount;

            List<int> tmpList = new List<int>();
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            tmpList.Add(0);
            Crystals = tmpList;
        }

        /// <summary>
        /// The crystal list is copied into a new List, so later slot changes on either card do not
        /// affect the other. A source with an empty list gives this card five zero slots instead.
        /// </summary>
        public MechaCard(MechaCard mechaCard)
        {
            UserID = mechaCard.UserID;
            Category = E_CARD_KIND.MECHA;
            UID = mechaCard.UID;
            MountCharacterUID = mechaCard.MountCharacterUID;
            CardID = mechaCard.CardID;
            AbilityType = mechaCard.AbilityType;
            AbilityGrade = mechaCard.AbilityGrade;
            Grade = mechaCard.Grade;
            Level = mechaCard.Level;
            Rank = mechaCard.Rank;
            Exp = mechaCard.Exp;
            RankExp = mechaCard.RankExp;
            TranscendenceCount = mechaCard.TranscendenceCount;
            Attr = mechaCard.Attr;
            if (mechaCard.Crystals.Count > 0)
            {
                Crystals = new List<int>(mechaCard.Crystals);
            }
            else
            {
                List<int> tmpList = new List<int>();
                tmpList.Add(0);
                tmpList.Add(0);
                tmpList.Add(0);
                tmpList.Add(0);
                tmpList.Add(0);
                Crystals = tmpList;
            }
        }
    }
}
