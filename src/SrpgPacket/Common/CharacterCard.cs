/*
 * Character-kind card built on CardBase; every constructor sets Category to CHARACTER, which is
 * how it is told apart from mecha cards.
 */
namespace SrpgPacket.Common
{
    public class CharacterCard : CardBase
    {
        public CharacterCard()
        {
            Category = E_CARD_KIND.CHARACTER;
        }

        /// <summary>
        /// Full constructor that also records the owning user ID.
        /// </summary>
        public CharacterCard(string userID, ulong uid, int cardID, int abilityType, int abilityGrade, int grade, int level, int rank, int exp, int rankExp, int transcendenceCount)
        {
            UserID = userID;
            Category = E_CARD_KIND.CHARACTER;
            UID = uid;
            CardID = cardID;
            AbilityType = abilityType;
            AbilityGrade = abilityGrade;
            Grade = grade;
            Level = level;
            Rank = rank;
            Exp = exp;
            RankExp = rankExp;
            TranscendenceCount = transcendenceCount;
        }

        /// <summary>
        /// Same as the full constructor but without a user ID, so UserID is not assigned here.
        /// </summary>
        public CharacterCard(ulong uid, int cardID, int abilityType, int abilityGrade, int grade, int level, int rank, int exp, int rankExp, int transcendenceCount)
        {
            Category = E_CARD_KIND.CHARACTER;
            UID = uid;
            CardID = cardID;
            AbilityType = abilityType;
            AbilityGrade = abilityGrade;
            Grade = grade;
            Level = level;
            Rank = rank;
            Exp = exp;
            RankExp = rankExp;
            TranscendenceCount = transcendenceCount;
        }

        /// <summary>
        /// Field-by-field copy of another character card, which must be non-null since each field
        /// is read from it. Category is set to CHARACTER whatever the source holds, and later
        /// changes to either card do not affect the other's fields.
        /// </summary>
        public CharacterCard(CharacterCard charCard)
        {
            UserID = charCard.UserID;
            Category = E_CARD_KIND.CHARACTER;
            UID = charCard.UID;
            CardID = charCard.CardID;
            AbilityType = charCard.AbilityType;
            AbilityGrade = charCard.AbilityGrade;
            Grade = charCard.Grade;
            Level = charCard.Level;
            Exp = charCard.Exp;
            Rank = charCard.Rank;
            RankExp = charCard.RankExp;
            TranscendenceCount = charCard.TranscendenceCount;
        }

    }
}
