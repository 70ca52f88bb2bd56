/*
 * Builds BattleObject instances for battle from owned cards, from table-style ICard data, or from
 * a BattleObjectInfo, and computes mecha and character stats through one shared CardStatBuilder.
 * CreateBattleObjects resolves each placement's mecha card and its mounted character card, then
 * hands both to the card-based CreateBattleObject and copies the grid position. Every
 * CreateBattleObject overload starts from the parameterless one, which draws a fresh instance id
 * from a static counter shared by all factories. Each overload then copies identity and growth
 * fields and fills the Default values from a MechaStat. The ICard and BattleObjectInfo paths
 * derive bonuses by scaling the mecha's base values by the character's total rates.
 */
using System.Collections.Generic;
using System.Threading;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
    public class BattleObjectFactory
    {
        /// <summary>
        /// Shared by every factory in the process; it only ever changes through
        /// Interlocked.Increment in CreateNewInstID, so the first id handed out is 1.
        /// </summary>
        protected static int s_seq = 0;

        // ステータスビルダー
        private ICardStatHelper m_cardStatHelper;
        /// <summary>
        /// These two builders are used both for card lookups in CreateBattleObjects and, through
        /// m_cardStatBuilder, for stat building, so both paths see the same helper data.
        /// </summary>
        private MechaCardStatBuilder mechaCardStatBuilder;
        private CharacterCardStatBuilder characterCardStatBuilder;
        private SrpgPacket.Common.CardStatBuilder m_cardStatBuilder;
        /// <summary>
        /// Null selects lookups by UID alone; a value scopes every card lookup in
        /// CreateBattleObjects to that user.
        /// </summary>
        private string m_userId;

        public BattleObjectFactory(ICardStatHelper cardStatHelper, string userId = null)
        {
            m_userId = userId;
            m_cardStatHelper = cardStatHelper;
            mechaCardStatBuilder = new MechaCardStatBuilder(cardStatHelper);
            characterCardStatBuilder = new CharacterCardStatBuilder(cardStatHelper);
            // PERCENT_UNIT is read from the GameConfig singleton once, when the factory is
            // constructed, and is not re-read later.
            m_cardStatBuilder = new SrpgPacket.Common.CardStatBuilder(mechaCardStatBuilder, characterCardStatBuilder, SrpgPacket.Common.GameConfig.Instance.PERCENT_UNIT);
        }

        public SrpgPacket.Common.CardStatBuilder CardStatBuilder { get { return m_cardStatBuilder; } }

        /// <summary>
        /// バトルIDを新規に生成する
        /// </summary>
        /// <returns></returns>
        public static int CreateNewInstID()
        {
            // The increment and the read are one atomic step, so concurrent callers on any factory
            // never receive the same id from one pass of the counter.
            return Interlocked.Increment(ref s_seq);
        }

        /// <summary>
        /// BattleObjectのリストを生成する
        /// </summary>
        /// <param name="battlePosList">配置情報のリスト</param>
        /// <param name="rankVar">ランクの上書き値（-1で上書きなし）</param>
        /// <returns>BattleObjectのリスト</returns>
        public List<BattleObject> CreateBattleObjects( List<SrpgPacket.Common.BattlePos> battlePosList, int rankVar = -1 )
        {
            List<BattleObject> retList = new List<BattleObject>();
            // A placement is skipped when its mecha card or mounted character card cannot be
            // found, so the result can be shorter than battlePosList and its indexes need not
            // match the input.
            for (int i = 0; i < battlePosList.Count; ++i)
            {
                SrpgPacket.Common.BattlePos battlePos = battlePosList[i];

                SrpgPacket.Common.MechaCard mechaCard = null;
                SrpgPacket.Common.CharacterCard characterCard = null;
                
                // マルチバトル
                if (m_userId == null)
                {
                    // Without a user id the cards are looked up by UID alone; the character is
                    // found through the mecha's MountCharacterUID, so a missing mecha also leaves
                    // the character null.
                    mechaCard = mechaCardStatBuilder.GetCard(battlePos.MechaUID);
                    if (mechaCard != null)
                    {
                        characterCard = characterCardStatBuilder.GetCard(mechaCard.MountCharacterUID);        
                    }
                }
                else
                {
                    // Same two-step lookup, but both calls are scoped to the user id given at
                    // construction.
                    mechaCard = mechaCardStatBuilder.GetCard(m_userId,battlePos.MechaUID);
                    if (mechaCard != null)
                    {
                        characterCard = characterCardStatBuilder.GetCard(m_userId,mechaCard.MountCharacterUID);        
                    }
                }                

                if (mechaCard == null || characterCard == null)
                {
                    continue;
                }

                // rankVar is forwarded unchanged; X and Y are set afterwards because the
                // card-based overload does not know the placement.
                var battleObject = CreateBattleObject(mechaCard, characterCard, rankVar);

                battleObject.X = battlePos.X;
                battleObject.Y = battlePos.Y;

                retList.Add(battleObject);
            }
            return retList;
        }

        public SrpgPacket.Common.CharacterStat CalcCharacterStat(ulong characterUID)
        {
            // Passes -1 as the second argument, the same value the UID overload of CalcMechaStat
            // uses for its rank slot.
            return m_cardStatBuilder.BuildCharacterStat(characterUID, -1);
        }

        public SrpgPacket.Common.CharacterStat CalcCharacterStat(
            int abilityType,
            int abilityGrade,
            int grade, 
            int level, 
            int rank,
            int transcendenceCount)
        {
            return m_cardStatBuilder.BuildCharacterStat(
                abilityType, 
                abilityGrade,
                grade, 
                level, 
                rank,
                transcendenceCount);
        }

        public SrpgPacket.Common.CharacterStat CalcCharacterStat(SrpgPacket.Common.BattleObjectInfo battleObjectInfo)
        {
            return m_cardStatBuilder.BuildCharacterStat(
                battleObjectInfo.CharacterAbilityType,
                battleObjectInfo.CharacterAbilityGrade,
                battleObjectInfo.CharacterGrade,
                battleObjectInfo.CharacterLevel,
                battleObjectInfo.CharacterRank,
                battleObjectInfo.CharacterTranscendenceCount);
        }

        public SrpgPacket.Common.MechaStat CalcMechaStat(ulong mechaUID, int rankVar = -1)
        {
            // 0 fills the slot that the two-UID overload uses for the character UID, and rankVar
            // goes through as given, -1 by default.
            return m_cardStatBuilder.BuildMechaStat(mechaUID, 0, rankVar);
        }

        public SrpgPacket.Common.MechaStat CalcMechaStat(ulong mechaUID, ulong charUID)
        {
            // -1 in the rank slot matches the default of rankVar in the single-UID overload.
            return m_cardStatBuilder.BuildMechaStat(mechaUID, charUID, -1);
        }

        public SrpgPacket.Common.MechaStat CalcMechaStat(
            int abilityType, 
            int abilityGrade, 
            int grade, 
            int level, 
            int rank,
            int transcendenceCount)
        {
            return m_cardStatBuilder.BuildMechaStat(abilityType, abilityGrade, grade, level, rank, transcendenceCount);
        }

        public SrpgPacket.Common.MechaStat CalcMechaStat(SrpgPacket.Common.BattleObjectInfo battleObjectInfo)
        {
            return m_cardStatBuilder.BuildMechaStat(battleObjectInfo);
        }

        /// <summary>
        /// BattleObject作成
        /// </summary>
        /// <returns>生成されたBattleObject</returns>
        public BattleObject CreateBattleObject()
        {
            // Each call consumes a new instance id, and the three flags always start false;
            // callers that need other values set them afterwards.
            var ret = new BattleObject();
            ret.InstID = CreateNewInstID();
            ret.UsedAction = false;
            ret.Revivable = false;
            ret.IsBoss = false;
            return ret;
        }

        /// <summary>
        /// キャラクターカードの情報と機体カードの情報から、調整率を反映したパラメータを計算し、
        /// その結果を機体カード側に反映させます
        /// </summary>
        public SrpgPacket.Common.MechaStat GetMechaStat(ICard mechaStruct, ICard charStruct)
        {
            SrpgPacket.Common.MechaStat mechaStat =
                m_cardStatBuilder.BuildMechaStat(
                    mechaStruct.AbilityType,
                    mechaStruct.AbilityGrade,
                    mechaStruct.Grade,
                    mechaStruct.Level,
                    mechaStruct.Rank,
                    mechaStruct.TranscendenceCount);
            // Character rates are applied only when charStruct is non-null and has a nonzero ID;
            // otherwise the MechaStat is returned exactly as BuildMechaStat produced it.
            if (charStruct != null && charStruct.ID != 0)
            {
                SrpgPacket.Common.CharacterStat charStat
                    = m_cardStatBuilder.BuildCharacterStat(
                        charStruct.AbilityType,
                        charStruct.AbilityGrade,
                        charStruct.Grade,
                        charStruct.Level,
                        charStruct.Rank,
                        charStruct.TranscendenceCount);

                // A rate of 1 means no change, so subtracting 1 gives the adjustment: a
                // TotalHPRate of 1.2 gives ControlHP 0.2, and a BaseHP of 1000 gives BonusHP 200.
                // A rate below 1 gives a negative bonus, and the int cast drops any fraction.
                mechaStat.ControlHP = charStat.TotalHPRate - 1;
                mechaStat.ControlAttack = charStat.TotalAttackRate - 1;
                mechaStat.ControlDefence = charStat.TotalDefenceRate - 1;
                mechaStat.BonusHP = (int)(mechaStat.BaseHP * mechaStat.ControlHP);
                mechaStat.BonusAttack = (int)(mechaStat.BaseAttack * mechaStat.ControlAttack);
                mechaStat.BonusDefence = (int)(mechaStat.BaseDefence * mechaStat.ControlDefence);
            }
            return mechaStat;
        }

        /// <summary>
        /// BattleObjectInfoのキャラクター情報と機体情報から、調整率を反映したパラメータを計算します
        /// </summary>
        public SrpgPacket.Common.MechaStat GetMechaStat(SrpgPacket.Common.BattleObjectInfo battleObjectInfo)
        {
            // Unlike the ICard overload, this one always builds and applies the character stats,
            // with no check on the character ID.
            SrpgPacket.Common.MechaStat mechaStat =
                m_cardStatBuilder.BuildMechaStat(
                    battleObjectInfo.MechaAbilityType,
                    battleObjectInfo.MechaAbilityGrade,
                    battleObjectInfo.MechaGrade,
                    battleObjectInfo.MechaLevel,
                    battleObjectInfo.MechaRank,
                    battleObjectInfo.MechaTranscendenceCount);
            SrpgPacket.Common.CharacterStat charStat
                = m_cardStatBuilder.BuildCharacterStat(
                    battleObjectInfo.CharacterAbilityType,
                    battleObjectInfo.CharacterAbilityGrade,
                    battleObjectInfo.CharacterGrade,
                    battleObjectInfo.CharacterLevel,
                    battleObjectInfo.CharacterRank,
                    battleObjectInfo.CharacterTranscendenceCount);

            // Same rate-minus-one rule as the ICard overload; for example, a TotalAttackRate of
            // 0.9 with a BaseAttack of 500 gives ControlAttack -0.1 and BonusAttack -50.
            mechaStat.ControlHP = charStat.TotalHPRate - 1;
            mechaStat.ControlAttack = charStat.TotalAttackRate - 1;
            mechaStat.ControlDefence = charStat.TotalDefenceRate - 1;
            mechaStat.BonusHP = (int)(mechaStat.BaseHP * mechaStat.ControlHP);
            mechaStat.BonusAttack = (int)(mechaStat.BaseAttack * mechaStat.ControlAttack);
            mechaStat.BonusDefence = (int)(mechaStat.BaseDefence * mechaStat.ControlDefence);
            return mechaStat;
        }

        /// <summary>
        /// BattleObject作成
        /// </summary>
        /// <param name="mechaStruct">機体データ</param>
        /// <param name="charStruct">キャラクターデータ</param>
        /// <returns>生成されたBattleObject</returns>
        public BattleObject CreateBattleObject(
            ICard mechaStruct,
            ICard charStruct,
            int abilityRate)
        {
            BattleObject battleObj = CreateBattleObject();

            // UIDs are set to 0 on this path; only the card-based overload copies real UIDs.
            battleObj.MechaUID = 0;
            battleObj.MechaID = mechaStruct.ID;
            battleObj.MechaClass = mechaStruct.Class;
            battleObj.MechaAbilityType = mechaStruct.AbilityType;
            battleObj.MechaAbilityGrade = mechaStruct.AbilityGrade;
            battleObj.MechaGrade = mechaStruct.Grade;
            battleObj.MechaLevel = mechaStruct.Level;
            battleObj.MechaAttriType = mechaStruct.Attribute;
            // Durability is fixed at 1 here, while the card-based overload copies it from the
            // mecha card.
            battleObj.MechaDurability = 1; //機体の耐久性
            battleObj.MechaRank = mechaStruct.Rank;
            battleObj.MechaTranscendenceCount = mechaStruct.TranscendenceCount;
            battleObj.ActionCount = mechaStruct.ActionCount;

            // With no character, the character fields keep the values a new BattleObject has.
            if (charStruct != null)
            {
                battleObj.CharacterUID = 0;
                battleObj.CharacterID = charStruct.ID;
                battleObj.CharacterClass = charStruct.Class;
                battleObj.CharacterAbilityType = charStruct.AbilityType;
                // The byte casts keep only the low 8 bits in an unchecked context, so a grade of
                // 256 would become 0.
                battleObj.CharacterAbilityGrade = (byte)charStruct.AbilityGrade;
                battleObj.CharacterGrade = (byte)charStruct.Grade;
                battleObj.CharacterLevel = charStruct.Level;
                battleObj.CharacterRank = charStruct.Rank;
                battleObj.CharacterTranscendenceCount = charStruct.TranscendenceCount;
            }

            // 各種パラメータ
            var mechaStat = GetMechaStat(mechaStruct, charStruct);
            // デフォルト値
            battleObj.DefaultHP = mechaStat.TotalHP;
            // The Default values are read from the MechaStat after GetMechaStat has applied any
            // character rates.
            battleObj.DefaultAttackPoint = mechaStat.TotalAttack;
            battleObj.DefaultDefensePoint = mechaStat.TotalDefence;
            battleObj.DefaultCriticalPercent = mechaStat.TotalCritical;
            battleObj.DefaultPenetrate = mechaStat.TotalPenetrate;
            battleObj.DefaultCriticalDamageRate = mechaStat.TotalCriticalDamageRate;
            battleObj.DefaultSkillAmountRate = mechaStat.TotalSkillAmountRate;

            // シンクロ機判定
            battleObj.IsSynced = charStruct != null && (mechaStruct.SynchroID == charStruct.SynchroID);

            // IsSynced is true only when a character is given and its SynchroID equals the
            // mecha's; this overload does not set SyncID, unlike the other two.
            return battleObj;
        }

        /// <summary>
        /// BattleObjectInfoからBattleObjectを生成する。
        /// </summary>
        /// <param name="battleObjectInfo">BattleObjectInfo</param>
        /// <returns>生成されたBattleObject</returns>
        public BattleObject CreateBattleObject(SrpgPacket.Common.BattleObjectInfo battleObjectInfo)
        {
            // Class, attribute and synchro are looked up by ID in these table managers rather than
            // read from battleObjectInfo.
            var mechaTableMgr = m_cardStatHelper.MechaTableManager;
            ICharacterTableManager charTableMgr = m_cardStatHelper.CharacterTableManager;

            BattleObject battleObj = CreateBattleObject();

            battleObj.MechaUID = 0;
            battleObj.MechaID = battleObjectInfo.MechaID;
            battleObj.MechaClass = mechaTableMgr.GetClass(battleObjectInfo.MechaID);
            battleObj.MechaAbilityType = battleObjectInfo.MechaAbilityType;
            battleObj.MechaAbilityGrade = (byte)battleObjectInfo.MechaAbilityGrade;
            battleObj.MechaGrade = (byte)battleObjectInfo.MechaGrade;
            battleObj.MechaLevel = battleObjectInfo.MechaLevel;
            battleObj.MechaAttriType = mechaTableMgr.GetAttribute(battleObjectInfo.MechaID);
            battleObj.MechaRank = battleObjectInfo.MechaRank;
            battleObj.MechaTranscendenceCount = battleObjectInfo.MechaTranscendenceCount;
            // ActionCount is fixed at 1 here, while the other overloads take it from the mecha
            // data.
            battleObj.ActionCount = 1;
            battleObj.MechaDurability = 1; //機体の耐久性

            {
                // The character fields are always filled on this path; there is no check for a
                // missing character.
                battleObj.CharacterUID = 0;
                battleObj.CharacterID = battleObjectInfo.CharacterID;
                battleObj.CharacterClass = charTableMgr.GetClass(battleObjectInfo.CharacterID);
                battleObj.CharacterAbilityType = battleObjectInfo.CharacterAbilityType;
                battleObj.CharacterAbilityGrade = (byte)battleObjectInfo.CharacterAbilityGrade;
                battleObj.CharacterGrade = (byte)battleObjectInfo.CharacterGrade;
                battleObj.CharacterLevel = battleObjectInfo.CharacterLevel;
                battleObj.CharacterTranscendenceCount = battleObjectInfo.CharacterTranscendenceCount;
                battleObj.CharacterRank = battleObjectInfo.CharacterRank;
            }

            // 各種パラメータ
            var mechaStat = GetMechaStat(battleObjectInfo);

            // デフォルト値
            battleObj.DefaultHP = mechaStat.TotalHP;
            battleObj.DefaultAttackPoint = mechaStat.TotalAttack;
            battleObj.DefaultDefensePoint = mechaStat.TotalDefence;
            battleObj.DefaultCriticalPercent = mechaStat.TotalCritical;
            battleObj.DefaultPenetrate = mechaStat.TotalPenetrate;
            battleObj.DefaultSkillAmountRate = mechaStat.TotalSkillAmountRate;
            battleObj.DefaultCriticalDamageRate = mechaStat.TotalCriticalDamageRate;

            // シンクロ機判定
            E_SYNC_ID mechaSyncID = mechaTableMgr.GetSynchro(battleObjectInfo.MechaID);
            E_SYNC_ID charSyncID = charTableMgr.GetSynchro(battleObjectInfo.CharacterID);
            // SyncID records the mecha's synchro value whether or not it matches the character's.
            battleObj.IsSynced = (mechaSyncID == charSyncID);
            battleObj.SyncID = mechaSyncID;

            return battleObj;
        }

        /// <summary>
        /// BattleObject作成
        /// </summary>
        /// <param name="mechaCard">機体のカードデータ</param>
        /// <param name="characterCard">キャラクターカードのデータ</param>
        /// <returns>生成されたBattleObject</returns>
        public BattleObject CreateBattleObject(
            SrpgPacket.Common.MechaCard mechaCard,
            SrpgPacket.Common.CharacterCard characterCard,
            int rankVar = -1)
        {
            BattleObject battleObj = CreateBattleObject();

            // Table data is looked up by CardID for class, action count and synchro, while growth
            // values, UIDs, durability and attribute come from the cards themselves.
            ICard chararcterData = m_cardStatHelper.CharacterTableManager.GetData(characterCard.CardID);
            ICard mechaData = m_cardStatHelper.MechaTableManager.GetData(mechaCard.CardID);

            battleObj.CharacterUID = characterCard.UID;
            battleObj.CharacterClass = chararcterData.Class;
            battleObj.CharacterID = characterCard.CardID;
            battleObj.CharacterAbilityType = characterCard.AbilityType;
            battleObj.CharacterAbilityGrade = characterCard.AbilityGrade;
            battleObj.CharacterGrade = characterCard.Grade;
            battleObj.CharacterLevel = characterCard.Level;
            battleObj.CharacterTranscendenceCount = characterCard.TranscendenceCount;
            battleObj.CharacterRank = characterCard.Rank;

            battleObj.MechaUID = mechaCard.UID;
            battleObj.MechaClass = mechaData.Class;
            battleObj.MechaID = mechaCard.CardID;
            battleObj.MechaAbilityType = mechaCard.AbilityType;
            battleObj.MechaAbilityGrade = mechaCard.AbilityGrade;
            battleObj.MechaGrade = mechaCard.Grade;
            battleObj.MechaLevel = mechaCard.Level;
            battleObj.MechaTranscendenceCount = mechaCard.TranscendenceCount;
            battleObj.MechaRank = mechaCard.Rank;
            battleObj.MechaDurability = mechaCard.Durability;
            battleObj.MechaAttriType = mechaCard.Attr;
            battleObj.ActionCount = mechaData.ActionCount;

            // シンクロ判定
            battleObj.IsSynced = mechaData.SynchroID == chararcterData.SynchroID;
            battleObj.SyncID = mechaData.SynchroID;
          
            // Any value other than -1 overwrites both ranks; for example, rankVar 5 sets
            // CharacterRank and MechaRank to 5 whatever the cards hold.
            if (rankVar != -1)
            {
                battleObj.CharacterRank = rankVar;
                battleObj.MechaRank = rankVar;
            }

            // 各種パラメータ
            var mechaStat = CalcMechaStat(mechaCard.UID, rankVar);

            // デフォルト値
            battleObj.DefaultHP = mechaStat.TotalHP;
            // These values come from CalcMechaStat by mecha UID with rankVar, not from
            // GetMechaStat, so characterCard does not enter the stat calculation here.
            battleObj.DefaultAttackPoint = mechaStat.TotalAttack;
            battleObj.DefaultDefensePoint = mechaStat.TotalDefence;
            battleObj.DefaultCriticalPercent = mechaStat.TotalCritical;
            battleObj.DefaultPenetrate = mechaStat.TotalPenetrate;
            battleObj.DefaultSkillAmountRate = mechaStat.TotalSkillAmountRate;
            battleObj.DefaultCriticalDamageRate = mechaStat.TotalCriticalDamageRate;

            //クリスタル
            battleObj.CrystalStartSpecialSkillPoint = mechaStat.CrystalStartSpecialSkillPoint;
            battleObj.CrystalRecoverySpecialSkillPoint = mechaStat.CrystalRecoverySpecialSkillPoint;

            return battleObj;
        }
    }
}
