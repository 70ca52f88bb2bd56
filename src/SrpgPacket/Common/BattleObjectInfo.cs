using SrpgPacket.BattleSupport;
using System.Collections.Generic;

namespace SrpgPacket.Common
{
	/// <summary>
	/// PVPで攻略対象になれるユーザーの共通データクラスです。
	/// </summary>
	public class BattleObjectInfo
	{

		#region キャラクター
		/// <summary>
		/// キャラクターUID
		/// </summary>
		public ulong CharacterUID;
		/// <summary>
		/// キャラクターID
		/// </summary>
		public int CharacterID;
		/// <summary>
		/// キャラクター特殊付与効果区分
		/// </summary>
		public int CharacterAbilityType;
		/// <summary>
		/// キャラクター特殊付与効果区分レベル
		/// </summary>
		public int CharacterAbilityGrade;
		/// <summary>
		/// キャラクター階級
		/// </summary>
		public int CharacterGrade;
		/// <summary>
		/// キャラクターレベル
		/// </summary>
		public int CharacterLevel;
		/// <summary>
		/// キャラクター経験値
		/// </summary>
		public int CharacterExp;
		/// <summary>
		/// キャラクターランク
		/// </summary>
		public int CharacterRank;
		/// <summary>
		/// キャラクターランク経験値
		/// </summary>
		public int CharacterRankExp;
		/// <summary>
		/// キャラクター超越回数
		/// </summary>
		public int CharacterTranscendenceCount;
		#endregion

		#region メカ
		/// <summary>
		/// メカUID
		/// </summary>
		public ulong MechaUID;
		/// <summary>
		/// メカID
		/// </summary>
		public int MechaID;
		/// <summary>
		/// メカ特殊付与効果区分
		/// </summary>
		public int MechaAbilityType;
		/// <summary>
		/// メカ特殊付与効果区分レベル
		/// </summary>
		public int MechaAbilityGrade;
		/// <summary>
		/// メカ階級
		/// </summary>
		public int MechaGrade;
		/// <summary>
		/// メカレベル
		/// </summary>
		public int MechaLevel;
		/// <summary>
		/// メカ経験値
		/// </summary>
		public int MechaExp;
		/// <summary>
		/// メカランク
		/// </summary>
		public int MechaRank;
		/// <summary>
		/// メカランク経験値
		/// </summary>
		public int MechaRankExp;
		/// <summary>
		/// メカ超越回数
		/// </summary>
		public int MechaTranscendenceCount;
		/// <summary>
		/// メカクリスタルリスト
		/// </summary>
		public List<int> MechaCrystals;
		#endregion

		public BattleObjectInfo()
		{
		}

		/// <summary>
		/// MechaCrystals shares the card's list rather than copying it.
		/// </summary>
		public BattleObjectInfo(MechaCard mechaCard, CharacterCard characterCard)
		{
			MechaUID = mechaCard.UID;
			MechaID = mechaCard.CardID;
			MechaAbilityType = mechaCard.AbilityType;
			MechaAbilityGrade = mechaCard.AbilityGrade;
			MechaGrade = mechaCard.Grade;
			MechaLevel = mechaCard.Level;
			MechaExp = mechaCard.Exp;
			MechaRank = mechaCard.Rank;
			MechaRankExp = mechaCard.RankExp;
			MechaCrystals = mechaCard.Crystals;
			MechaTranscendenceCount = mechaCard.TranscendenceCount;

			CharacterUID = characterCard.UID;
			CharacterID = characterCard.CardID;
			CharacterAbilityType = characterCard.AbilityType;
			CharacterAbilityGrade = characterCard.AbilityGrade;
			CharacterGrade = characterCard.Grade;
			CharacterLevel = characterCard.Level;
			CharacterExp = characterCard.Exp;
			CharacterRank = characterCard.Rank;
			CharacterRankExp = characterCard.RankExp;
			CharacterTranscendenceCount = characterCard.TranscendenceCount;
		}

		/// <summary>
		/// Exp, rank exp and transcendence are forced to 0, and the UIDs and crystal list are left
		/// unset.
		/// </summary>
		public BattleObjectInfo(ICard mechaCard, ICard characterCard)
		{
			MechaID = mechaCard.ID;
			MechaAbilityType = mechaCard.AbilityType;
			MechaAbilityGrade = mechaCard.AbilityGrade;
			MechaGrade = mechaCard.Grade;
			MechaLevel = mechaCard.Level;
			MechaExp = 0;
			MechaRank = mechaCard.Rank;
			MechaRankExp = 0;
			MechaTranscendenceCount = 0;

			CharacterID = characterCard.ID;
			CharacterAbilityType = characterCard.AbilityType;
			CharacterAbilityGrade = characterCard.AbilityGrade;
			CharacterGrade = characterCard.Grade;
			CharacterLevel = characterCard.Level;
			CharacterExp = 0;
			CharacterRank = characterCard.Rank;
			CharacterRankExp = 0;
			CharacterTranscendenceCount = 0;
		}
	}
}
