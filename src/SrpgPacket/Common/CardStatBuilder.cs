/*
 * Computes card stats from rate tables supplied by two injected lookup interfaces, one for mecha
 * cards and one for character cards. Character stats come out as float multipliers, and mecha
 * stats as integer HP, attack, defence and penetration. The full mecha builders first compute the
 * mecha's base numbers, then turn a pilot character's multipliers into bonuses, then add
 * transcendence values, and finally add crystal bonuses, capping the two special-skill crystal
 * totals. Every table rate is divided by the percent unit given to the constructor, except the
 * crystal caps, which read GameConfig.Instance.PERCENT_UNIT.
 */
namespace SrpgPacket.Common
{
    public class CardStatBuilder
    {
        /// <summary>
        /// Supplies mecha cards, base values, upgrade and enhance rates, transcendence values and
        /// crystal abilities.
        /// </summary>
        private IMechaCardStatBuilder m_mechaStatBuilder;
        /// <summary>
        /// Supplies character cards and the character rate tables read by BuildCharacterStat.
        /// </summary>
        private ICharacterCardStatBuilder m_characterStatBuilder;
        /// <summary>
        /// Divisor that turns table integers into fractions: with 1000, a table value of 80 means
        /// 0.08.
        /// </summary>
        private float m_percentUnit;

        public CardStatBuilder(
            IMechaCardStatBuilder mechaStatBuilder,
            ICharacterCardStatBuilder characterStatBuilder,
            int percentUnit)
        {
            // A percent unit of zero makes every rate division below yield infinity or NaN.
            m_mechaStatBuilder = mechaStatBuilder;
            m_characterStatBuilder = characterStatBuilder;
            m_percentUnit = percentUnit;
        }

        /// <summary>
        /// Looks up the character card by UID and forwards its fields to the table-driven overload.
        /// A rankVar of -1 keeps the card's own rank; any other value replaces it after narrowing
        /// to byte, so only its low eight bits are used, e.g. 3 stays 3 and 260 becomes 4.
        /// </summary>
        public CharacterStat BuildCharacterStat(ulong characterCardUID, int rankVar = -1)
        {
            CharacterCard charCard = m_characterStatBuilder.GetCard(characterCardUID);
            int rank = charCard.Rank;
            if (rankVar != -1)
            {
                rank = (byte)rankVar;
            }
            return BuildCharacterStat(
                charCard.AbilityType,
                charCard.AbilityGrade,
                charCard.Grade,
                charCard.Level,
                rank,
                charCard.TranscendenceCount);
        }

        /// <summary>
        /// Builds a character's stat multipliers. For each of HP, attack and defence, the control
        /// rate is raised by the level upgrade rate and divided by the unit. It is then raised by
        /// the grade enhance rate times rank, and the transcendence rate is taken as a share of the
        /// result. Traced with unit 1000, control 1050, upgrade 200, enhance rate 10 and rank 3:
        /// 1050*0.2=210, (1050+210)/1000=1.26, enhance 30 gives 1.26+1.26*0.03=1.2978, and a
        /// transcendence rate of 50 gives 1.2978*0.05=0.06489.
        /// </summary>
        public CharacterStat BuildCharacterStat(
            int abilityType,
            int abilityGrade,
            int grade,
            int level,
            int rank,
            int transcendenceCount)
        {
            CharacterStat result = new CharacterStat();

            // キャラクタのHP
            int controlHPRate = m_characterStatBuilder.GetHPControlRate(abilityType, abilityGrade, grade);
            // Control rates depend on ability type, ability grade and grade; upgrade rates depend
            // on ability type and level only.
            int upgradeHPRate = m_characterStatBuilder.GetHPUpgradeRate(abilityType, level);
            // キャラクタの攻撃力
            int controlAttackRate = m_characterStatBuilder.GetAttackControlRate(abilityType, abilityGrade, grade);
            int upgradeAttackRate = m_characterStatBuilder.GetAttackUpgradeRate(abilityType, level);
            // キャラクタの防御力
            int controlDefenseRate = m_characterStatBuilder.GetDefenseControlRate(abilityType, abilityGrade, grade);
            int upgradeDefenseRate = m_characterStatBuilder.GetDefenseUpgradeRate(abilityType, level);

            // 超越関連
            int transcendenceHPRate = 0;
            int transcendenceAtackRate = 0;
            int transcendenceDefenseRate = 0;
            // Transcendence lookups are skipped at a count of zero or below, leaving the three
            // rates at 0 so every transcendence output comes out as 0.
            if (transcendenceCount > 0)
            {
                transcendenceHPRate = m_characterStatBuilder.GetTranscendenceHPRate(
                    abilityGrade, transcendenceCount);
                transcendenceAtackRate = m_characterStatBuilder.GetTranscendenceAttackRate(
                    abilityGrade, transcendenceCount);
                transcendenceDefenseRate = m_characterStatBuilder.GetTranscendenceDefenseRate(
                     abilityGrade, transcendenceCount);
            }

            // 火力、機動上昇率
            int enhanceRate = m_characterStatBuilder.GetEnhanceAbilityRate(grade) * rank;
            // enhanceRate is the grade rate times rank, so rank 0 leaves the rate unenhanced. The
            // upgrade bonus is truncated to an int before it is added, so fractions of a table
            // unit are dropped: control 1050 with upgrade 205 and unit 1000 adds 215, not 215.25.
            float hpRate = ((float)controlHPRate + (int)((float)controlHPRate * ((float)upgradeHPRate / m_percentUnit))) / m_percentUnit;
            // Enhance is applied on top of the upgraded rate in float, with no truncation.
            result.BaseHPRate = hpRate + hpRate * ((float)enhanceRate / m_percentUnit);

            // 超越値を出す
            result.TranscendenceHPRate = result.BaseHPRate * ((float)transcendenceHPRate / m_percentUnit);


            // Attack and defence repeat the HP formula with their own control, upgrade and
            // transcendence rates.
            float atkRate = ((float)controlAttackRate + (int)((float)controlAttackRate * ((float)upgradeAttackRate / m_percentUnit))) / m_percentUnit;
            result.BaseAttackRate = atkRate + atkRate * ((float)enhanceRate / m_percentUnit);

            result.TranscendenceAttackRate = result.BaseAttackRate * ((float)transcendenceAtackRate / m_percentUnit);

            float defRate = ((float)controlDefenseRate + (int)((float)controlDefenseRate * ((float)upgradeDefenseRate / m_percentUnit))) / m_percentUnit;
            result.BaseDefenceRate = defRate + defRate * ((float)enhanceRate / m_percentUnit);

            // Transcendence outputs are extra fractions of the base rate rather than multipliers;
            // a transcendence rate of 0 yields 0.
            result.TranscendenceDefenceRate = result.BaseDefenceRate * ((float)transcendenceDefenseRate / m_percentUnit);

            return result;
        }

        /// <summary>
        /// Builds a mecha's integer base stats from the tables. HP, attack and defence first get
        /// the level upgrade percentage, then the grade enhance percentage times rank, and each
        /// step is truncated to int. With unit 1000, HP 5000 and upgrade 150, the upgrade gives
        /// 5000+750=5750; an enhance of 30 then adds 172.5, truncated to 172, giving 5922. Pilot,
        /// transcendence and crystal values are filled in by the overloads that take a card or a
        /// battle snapshot.
        /// </summary>
        public MechaStat BuildMechaStat(
            int abilityType,
            int abilityGrade,
            int grade,
            int level,
            int rank,
            int transcendenceCount)
        {
            MechaStat result = new MechaStat();

            // 機体のHP
            int mechaHP = m_mechaStatBuilder.GetHP(abilityType, abilityGrade, grade);
            // Base HP, attack, defence and penetration depend on ability type, ability grade and
            // grade; upgrade rates depend on ability type and level.
            int mechaUpgradeHPRate = m_mechaStatBuilder.GetHPUpgradeRate(abilityType, level);
            // 機体の攻撃力
            int mechaAttack = m_mechaStatBuilder.GetAttack(abilityType, abilityGrade, grade);
            int mechaUpgradeAttackRate = m_mechaStatBuilder.GetAttackUpgradeRate(abilityType, level);
            // 機体の防御力
            int mechaDefense = m_mechaStatBuilder.GetDefense(abilityType, abilityGrade, grade);
            int mechaUpgradeDefenseRate = m_mechaStatBuilder.GetDefenseUpgradeRate(abilityType, level);
            // 機体の貫通力
            int mechaPenetrate = m_mechaStatBuilder.GetPenetrate(abilityType, abilityGrade, grade);

            // 火力、機動上昇率
            int enhanceRate = m_mechaStatBuilder.GetEnhanceAbilityRate(grade) * rank;
            // Enhance is applied to the already upgraded value, so the two percentages compound
            // rather than add.
            int maxHP = mechaHP + (int)((float)mechaHP * ((float)mechaUpgradeHPRate / m_percentUnit));
            result.BaseHP = maxHP + (int)((float)maxHP * ((float)enhanceRate / m_percentUnit));
            int maxAttack = mechaAttack + (int)((float)mechaAttack * ((float)mechaUpgradeAttackRate / m_percentUnit));
            result.BaseAttack = maxAttack + (int)((float)maxAttack * ((float)enhanceRate / m_percentUnit));
            int maxDefence = mechaDefense + (int)((float)mechaDefense * ((float)mechaUpgradeDefenseRate / m_percentUnit));
            result.BaseDefence = maxDefence + (int)((float)maxDefence * ((float)enhanceRate / m_percentUnit));
            // Penetration receives neither the upgrade nor the enhance percentage.
            result.BasePenetrate = mechaPenetrate;

            return result;
        }

        // 機体の初期ステータス(ステータスの超越を含む)
        public MechaStat BuildMechaStat(ulong mechaCardUID, ulong characterCardUID = 0, int rankVar = -1)
        {
            // Full mecha stat for a stored card, built in order: base stats, pilot bonuses,
            // transcendence extras, then crystals. The pilot bonus must be computed from the base
            // values before crystals are added. The MechaCharacter fields record the totals
            // between those two steps.
            MechaCard mechaCard = m_mechaStatBuilder.GetCard(mechaCardUID);

            // Same rank override as the character path: -1 keeps the card's rank, and any other
            // value is narrowed to byte.
            int rank = mechaCard.Rank;
            if (rankVar != -1)
            {
                rank = (byte)rankVar;
            }

            // Base stats from the tables, using the rank after any override.
            MechaStat mechaStat = BuildMechaStat(
                mechaCard.AbilityType,
                mechaCard.AbilityGrade,
                mechaCard.Grade,
                mechaCard.Level,
                rank,
                mechaCard.TranscendenceCount);

            // 連携補正値
            if (characterCardUID == 0 && mechaCard.MountCharacterUID != 0)
            {
                // With no explicit pilot, the character mounted on the card is used; passing a
                // nonzero characterCardUID takes precedence over the mounted one.
                characterCardUID = mechaCard.MountCharacterUID;
            }

            if (characterCardUID != 0)
            {
                // rankVar is passed on, so an override applies to the pilot's rank as well as the
                // mecha's. With no pilot at all, the Control fields are not assigned in this
                // method.
                CharacterStat characterStat = BuildCharacterStat(characterCardUID, rankVar);
                // (80/1000) + 1 = 1.08(倍） - 1 = 0.08(差分)
                mechaStat.ControlHP = characterStat.TotalHPRate - 1f;
                mechaStat.ControlAttack = characterStat.TotalAttackRate - 1f;
                mechaStat.ControlDefence = characterStat.TotalDefenceRate - 1f;
            }
            // HP
            mechaStat.BonusHP = (int)(mechaStat.BaseHP * mechaStat.ControlHP);
            // 攻撃力
            mechaStat.BonusAttack = (int)(mechaStat.BaseAttack * mechaStat.ControlAttack);
            // 防御力
            mechaStat.BonusDefence = (int)(mechaStat.BaseDefence * mechaStat.ControlDefence);
            // 超越補正値
            if (mechaCard.TranscendenceCount > 0)
            {
                // 超越個数で補正値を取得
                mechaStat.TranscendenceCriticalPercent = m_mechaStatBuilder.GetTranscendenceCriticalPercent(
                    mechaCard.AbilityGrade, mechaCard.TranscendenceCount);
                // Critical damage and skill amount rates are only stored; this method does not add
                // them into any Bonus field.
                mechaStat.TranscendenceCriticalDamageRate = m_mechaStatBuilder.GetTranscendenceCriticalDamageRate(
                    mechaCard.AbilityGrade, mechaCard.TranscendenceCount);
                mechaStat.TranscendenceSkillAmountRate = m_mechaStatBuilder.GetTranscendenceSkillAmountRate(
                    mechaCard.AbilityGrade, mechaCard.TranscendenceCount);
            }
            // クリティカル確率
            mechaStat.BonusCritical = (int)(mechaStat.ControlCritical) + mechaStat.TranscendenceCriticalPercent;

            // Records the pilot and transcendence bonuses before crystals. The crystal loop below
            // changes the Bonus fields but not these, so the MechaCharacter values exclude crystal
            // amounts. For example, BaseHP 5922 with ControlHP 0.2978 gives BonusHP 1763 (1763.57
            // truncated).
            mechaStat.MechaCharacterHP = mechaStat.BonusHP;
            mechaStat.MechaCharacterAttack = mechaStat.BonusAttack;
            mechaStat.MechaCharacterDefence = mechaStat.BonusDefence;
            mechaStat.MechaCharacterCritical = mechaStat.BonusCritical;


            // Each crystal ID resolves to one ability type and value. HP, attack, defence and
            // critical add to both the Crystal field and the matching Bonus, while the two
            // special-skill types add only to their Crystal field. Any other type, including NONE,
            // adds nothing. A repeated ID is counted once per occurrence.
            if (mechaCard.Crystals.Count > 0)
            {
                foreach (int crystalID in mechaCard.Crystals)
                {
                    E_EQUIP_ABILITY_TYPE abilityType = E_EQUIP_ABILITY_TYPE.NONE;
                    int value = 0;
                    // abilityType and value start as NONE and 0, so if the lookup does not assign
                    // them, the crystal contributes nothing.
                    m_mechaStatBuilder.GetCrystalAbilityType(crystalID, ref abilityType, ref value);
                    switch (abilityType)
                    {
                        case E_EQUIP_ABILITY_TYPE.HP:
                            {
                                mechaStat.CrystalHP += value;
                                mechaStat.BonusHP += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.ATTACK:
                            {
                                mechaStat.CrystalAttack += value;
                                mechaStat.BonusAttack += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.DEFENSE:
                            {
                                mechaStat.CrystalDefence += value;
                                mechaStat.BonusDefence += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.CRITICAL:
                            {
                                mechaStat.CrystalCritical += value;
                                mechaStat.BonusCritical += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.SPECIAL_START:
                            {
                                mechaStat.CrystalStartSpecialSkillPoint += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.SPECIAL_RECOVERY:
                            {
                                mechaStat.CrystalRecoverySpecialSkillPoint += value;
                            }
                            break;
                    }
                }

                // 誤ってクリスタルで100%行くのを防ぐ
                if (mechaStat.CrystalStartSpecialSkillPoint > GameConfig.Instance.PERCENT_UNIT)
                {
                    // With a unit of 1000, two crystals of 600 start points sum to 1200 and are
                    // clamped to 1000. The clamp runs only when the card has crystal entries, and
                    // it uses GameConfig's unit rather than the constructor's.
                    mechaStat.CrystalStartSpecialSkillPoint = GameConfig.Instance.PERCENT_UNIT;
                }

                if (mechaStat.CrystalRecoverySpecialSkillPoint > GameConfig.Instance.PERCENT_UNIT)
                {
                    mechaStat.CrystalRecoverySpecialSkillPoint = GameConfig.Instance.PERCENT_UNIT;
                }
            }
            return mechaStat;
        }


        // 機体の初期ステータス(ステータスの超越を含む)
        public MechaStat BuildMechaStat(BattleObjectInfo battleObjectInfo)
        {
            // Same pipeline as the card-based overload, but fed from the flat values in a
            // BattleObjectInfo snapshot, with no card lookup and no rank override.
            MechaStat mechaStat = BuildMechaStat(
                battleObjectInfo.MechaAbilityType,
                battleObjectInfo.MechaAbilityGrade,
                battleObjectInfo.MechaGrade,
                battleObjectInfo.MechaLevel,
                battleObjectInfo.MechaRank,
                battleObjectInfo.MechaTranscendenceCount);

           
            // A character stat is always built here, with no zero-UID check, so the pilot bonus
            // always comes from the snapshot's character values.
            CharacterStat characterStat = BuildCharacterStat(
                battleObjectInfo.CharacterAbilityType,
                battleObjectInfo.CharacterAbilityGrade,
                battleObjectInfo.CharacterGrade,
                battleObjectInfo.CharacterLevel,
                battleObjectInfo.CharacterRank,
                battleObjectInfo.CharacterTranscendenceCount);

            // (80/1000) + 1 = 1.08(倍） - 1 = 0.08(差分)
            mechaStat.ControlHP = characterStat.TotalHPRate - 1f;
            mechaStat.ControlAttack = characterStat.TotalAttackRate - 1f;
            mechaStat.ControlDefence = characterStat.TotalDefenceRate - 1f;

            // HP
            mechaStat.BonusHP = (int)(mechaStat.BaseHP * mechaStat.ControlHP);
            // 攻撃力
            mechaStat.BonusAttack = (int)(mechaStat.BaseAttack * mechaStat.ControlAttack);
            // 防御力
            mechaStat.BonusDefence = (int)(mechaStat.BaseDefence * mechaStat.ControlDefence);
            // 超越補正値
            if (battleObjectInfo.MechaTranscendenceCount > 0)
            {
                // 超越個数で補正値を取得
                mechaStat.TranscendenceCriticalPercent = m_mechaStatBuilder.GetTranscendenceCriticalPercent(
                    battleObjectInfo.MechaAbilityGrade, battleObjectInfo.MechaTranscendenceCount);
                // As in the card path, these two rates are stored but not applied in this method.
                mechaStat.TranscendenceCriticalDamageRate = m_mechaStatBuilder.GetTranscendenceCriticalDamageRate(
                    battleObjectInfo.MechaAbilityGrade, battleObjectInfo.MechaTranscendenceCount);
                mechaStat.TranscendenceSkillAmountRate = m_mechaStatBuilder.GetTranscendenceSkillAmountRate(
                    battleObjectInfo.MechaAbilityGrade, battleObjectInfo.MechaTranscendenceCount);
            }
            // クリティカル確率
            mechaStat.BonusCritical = (int)(mechaStat.ControlCritical) + mechaStat.TranscendenceCriticalPercent;

            // Records the bonuses before crystals, as in the card-based overload.
            mechaStat.MechaCharacterHP = mechaStat.BonusHP;
            mechaStat.MechaCharacterAttack = mechaStat.BonusAttack;
            mechaStat.MechaCharacterDefence = mechaStat.BonusDefence;
            mechaStat.MechaCharacterCritical = mechaStat.BonusCritical;


            // Crystal handling matches the card-based overload: the same type switch, with values
            // summed per occurrence.
            if (battleObjectInfo.MechaCrystals.Count > 0)
            {
                foreach (int crystalID in battleObjectInfo.MechaCrystals)
                {
                    E_EQUIP_ABILITY_TYPE abilityType = E_EQUIP_ABILITY_TYPE.NONE;
                    int value = 0;
                    m_mechaStatBuilder.GetCrystalAbilityType(crystalID, ref abilityType, ref value);
                    switch (abilityType)
                    {
                        case E_EQUIP_ABILITY_TYPE.HP:
                            {
                                mechaStat.CrystalHP += value;
                                mechaStat.BonusHP += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.ATTACK:
                            {
                                mechaStat.CrystalAttack += value;
                                mechaStat.BonusAttack += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.DEFENSE:
                            {
                                mechaStat.CrystalDefence += value;
                                mechaStat.BonusDefence += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.CRITICAL:
                            {
                                mechaStat.CrystalCritical += value;
                                mechaStat.BonusCritical += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.SPECIAL_START:
                            {
                                mechaStat.CrystalStartSpecialSkillPoint += value;
                            }
                            break;
                        case E_EQUIP_ABILITY_TYPE.SPECIAL_RECOVERY:
                            {
                                mechaStat.CrystalRecoverySpecialSkillPoint += value;
                            }
                            break;
                    }
                }

                // 誤ってクリスタルで100%行くのを防ぐ
                if (mechaStat.CrystalStartSpecialSkillPoint > GameConfig.Instance.PERCENT_UNIT)
                {
                    // Same clamp to GameConfig's unit, applied only when crystals are listed.
                    mechaStat.CrystalStartSpecialSkillPoint = GameConfig.Instance.PERCENT_UNIT;
                }

                if (mechaStat.CrystalRecoverySpecialSkillPoint > GameConfig.Instance.PERCENT_UNIT)
                {
                    mechaStat.CrystalRecoverySpecialSkillPoint = GameConfig.Instance.PERCENT_UNIT;
                }
            }
            return mechaStat;
        }
    }
}
