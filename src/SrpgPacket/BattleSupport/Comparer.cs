/*
 * Builds and implements comparers that order BattleObjectWrapper instances so that the
 * higher-priority object sorts first, with a negative result placing x before y. The builder's
 * static methods choose between a caster comparer, with or without a unit-class priority list, and
 * an attack-attribute comparer. The caster comparer checks unit class order first, then ability
 * grade, grade, level and attack point, with the higher value first at each step. The attribute
 * comparer ranks by the attribute weight from the table adapter, then by higher MaxHP, then by the
 * same stats as the caster comparer but with the lower value first. In both comparers a null
 * wrapper sorts before any non-null one.
 */
namespace SrpgPacket.BattleSupport
{
    using System.Collections.Generic;

    using SrpgPacket.Common;

    /// <summary>
    /// <c>BattleObjectWrapperComparer</c>を構築するクラスです。
    /// </summary>
    public class BattleObjectWrapperComparerBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BattleObjectWrapperComparerBuilder"/> class.
        /// </summary>
        public BattleObjectWrapperComparerBuilder()
        {
        }

        /// <summary>
        /// <c>BattleObject</c>の Caster System に対応する比較クラスを構築します。
        /// </summary>
        /// <returns>構築した<c>BattleObjectWrapperCasterComparer</c>を返します。</returns>
        public static IBattleObjectWrapperComparer Build()
        {
            // Uses the parameterless constructor, so the priority list stays null and the
            // unit-class step is skipped.
            return new BattleObjectWrapperCasterComparer();
        }

        /// <summary>
        /// <c>BattleObject</c>のアクティブスキルの優先度を考慮し、Caster System に対応する比較クラスを構築します。
        /// </summary>
        /// <returns>構築した<c>BattleObjectWrapperCasterComparer</c>を返します。</returns>
        public static IBattleObjectWrapperComparer BuildByClassForActiveSkill()
        {
            // The class that appears earlier in the list sorts earlier, so for active skills
            // supporters go first, then dealers, then tankers.
            List<E_CARD_CLASS> orderList = new List<E_CARD_CLASS>();
            orderList.Add(E_CARD_CLASS.SUPPORTER);
            orderList.Add(E_CARD_CLASS.DEALER);
            orderList.Add(E_CARD_CLASS.TANKER);
            return new BattleObjectWrapperCasterComparer(orderList);
        }

        /// <summary>
        /// <c>BattleObject</c>の基本攻撃の優先度を考慮し、Caster System に対応する比較クラスを構築します。
        /// </summary>
        /// <returns>構築した<c>BattleObjectWrapperCasterComparer</c>を返します。</returns>
        public static IBattleObjectWrapperComparer BuildByClassForBaseSkill()
        {
            // Same as the active-skill order but with dealers first and supporters second.
            List<E_CARD_CLASS> orderList = new List<E_CARD_CLASS>();
            orderList.Add(E_CARD_CLASS.DEALER);
            orderList.Add(E_CARD_CLASS.SUPPORTER);
            orderList.Add(E_CARD_CLASS.TANKER);
            return new BattleObjectWrapperCasterComparer(orderList);
        }

        /// <summary>
        /// 属性より攻撃優先度を考慮した比較クラスを構築します。
        /// </summary>
        /// <param name="attribute"><c>BattleObject</c>の攻撃属性です。</param>
        /// <returns><c>BattleObjectWrapperAttackAttributeComparer</c>を返します。</returns>
        public static IBattleObjectWrapperComparer BuildByAttackAttribute(E_ATTR attribute)
        {
            // The comparer reads the table adapter from the BattleStageManager singleton when it
            // is constructed, so the stage manager must already be able to supply one at this
            // call.
            return new BattleObjectWrapperAttackAttributeComparer(attribute);
        }
    }

    /// <summary>
    /// Caster System に対応する<c>BattleObject</c>の比較クラスです。
    /// </summary>
    public class BattleObjectWrapperCasterComparer : IBattleObjectWrapperComparer
    {
        /// <summary>
        /// 優先順位の高い順に並べたユニットクラスのリストです。
        /// </summary>
        private List<E_CARD_CLASS> m_priorityUnitClasses;

        /// <summary>
        /// Initializes a new instance of the <see cref="BattleObjectWrapperCasterComparer"/> class.
        /// 優先順位指定なしのコンストラクタです。
        /// </summary>
        public BattleObjectWrapperCasterComparer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BattleObjectWrapperCasterComparer"/> class.
        /// 優先順位指定ありのコンストラクタです。
        /// </summary>
        /// <param name="priorityUnitClasses">優先順位でソートした、E_CARD_CLASS昇順リストを指定します。</param>
        public BattleObjectWrapperCasterComparer(List<E_CARD_CLASS> priorityUnitClasses)
        {
            // The list is stored as given, so later changes to the caller's list also change the
            // ordering.
            m_priorityUnitClasses = priorityUnitClasses;
        }

        /// <summary>
        /// BattleObjectの比較を行うメソッドです。優先度の高いものが先に並びます。
        /// </summary>
        /// <param name="x">x BattleObjectです。</param>
        /// <param name="y">y BattleObjectです。</param>
        /// <returns><c>x</c> が<c>y</c>よりも優先度が高ければマイナスの数を返します。</returns>
        public int Compare(BattleObjectWrapper x, BattleObjectWrapper y)
        {
            // A null wrapper sorts before a non-null one, and two nulls compare equal, so the
            // later steps can read members of both x and y.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
            }
            // Only the first listed class that matches either side counts. With [SUPPORTER,
            // DEALER, TANKER], x DEALER and y TANKER, index 0 matches neither and index 1 matches
            // x, so the result is -1. A class missing from the list loses to any listed class, and
            // when neither class is listed the comparison falls through to the stat steps.
            if (m_priorityUnitClasses != null && x.UnitClass != y.UnitClass)
            {
                for (int i = 0; i < m_priorityUnitClasses.Count; i++)
                {
                    E_CARD_CLASS priority = m_priorityUnitClasses[i];
                    if (x.UnitClass == priority)
                    {
                        return -1;
                    }
                    else if (y.UnitClass == priority)
                    {
                        return 1;
                    }
                }
            }
            // The values are already known to differ, so "<=" works as "<" and the higher value
            // sorts first. For example, ability grade 3 against 5 returns 1, which puts x after y.
            if (x.BattleObject.MechaAbilityGrade != y.BattleObject.MechaAbilityGrade)
            {
                return x.BattleObject.MechaAbilityGrade <= y.BattleObject.MechaAbilityGrade ? 1 : -1;
            }
            if (x.BattleObject.MechaGrade != y.BattleObject.MechaGrade)
            {
                return x.BattleObject.MechaGrade <= y.BattleObject.MechaGrade ? 1 : -1;
            }
            if (x.BattleObject.MechaLevel != y.BattleObject.MechaLevel)
            {
                return x.BattleObject.MechaLevel <= y.BattleObject.MechaLevel ? 1 : -1;
            }
            if (x.AttackPoint != y.AttackPoint)
            {
                return x.AttackPoint <= y.AttackPoint ? 1 : -1;
            }
            // Returning 0 when every step ties leaves the relative order to the sort algorithm
            // that uses this comparer.
            return 0;
        }
    }

    /// <summary>
    /// 攻撃属性に対応する<c>BattleObject</c>の比較クラスです。
    /// </summary>
    public class BattleObjectWrapperAttackAttributeComparer : IBattleObjectWrapperComparer
    {
        /// <summary>
        /// TableAdapterの参照です。
        /// </summary>
        private ITableAdapter m_tableAdapter;

        /// <summary>
        /// 比較基準の攻撃属性です。
        /// </summary>
        private E_ATTR m_attribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="BattleObjectWrapperAttackAttributeComparer"/> class.
        /// 属性によって優先度を決めるクラスです。TableAdapterの参照と攻撃属性の設定を行います。
        /// </summary>
        /// <param name="attribute">攻撃属性です。</param>
        public BattleObjectWrapperAttackAttributeComparer(E_ATTR attribute)
        {
            // The adapter is fetched once here and reused on every Compare call.
            this.m_tableAdapter = BattleStageManager.Instance.GetTableAdapter();
            this.m_attribute = attribute;
        }

        /// <summary>
        /// BattleObjectの比較を行うメソッドです。優先度の高いものが先に並びます。
        /// </summary>
        /// <param name="x">x BattleObjectです。</param>
        /// <param name="y">y BattleObjectです。</param>
        /// <returns><c>x</c> が<c>y</c>よりも優先度が高ければマイナスの数を返します。</returns>
        public int Compare(BattleObjectWrapper x, BattleObjectWrapper y)
        {
            // The null ordering matches the caster comparer: a null wrapper comes first, and two
            // nulls are equal.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
            }
            // The target the attack attribute weighs more against sorts first. Equal weights
            // fall through to the stat steps.
            int weightX = this.m_tableAdapter.GetAttackWeightRate(this.m_attribute, x.Attribute);
            int weightY = this.m_tableAdapter.GetAttackWeightRate(this.m_attribute, y.Attribute);
            if (weightX != weightY)
            {
                // For example, a weight of 150 for x against 100 for y returns -1, so x sorts
                // first.
                return weightX > weightY ? -1 : 1;
            }
            if (x.MaxHP != y.MaxHP)
            {
                // The higher MaxHP sorts first. This step is the only stat step in this comparer
                // where the larger value wins.
                return x.MaxHP >= y.MaxHP ? -1 : 1;
            }
            // Unlike the caster comparer, the lower ability grade, grade, level and attack point
            // sort first here. For example, grade 3 against 5 returns -1, which puts x first.
            if (x.BattleObject.MechaAbilityGrade != y.BattleObject.MechaAbilityGrade)
            {
                return x.BattleObject.MechaAbilityGrade <= y.BattleObject.MechaAbilityGrade ? -1 : 1;
            }
            if (x.BattleObject.MechaGrade != y.BattleObject.MechaGrade)
            {
                return x.BattleObject.MechaGrade <= y.BattleObject.MechaGrade ? -1 : 1;
            }
            if (x.BattleObject.MechaLevel != y.BattleObject.MechaLevel)
            {
                return x.BattleObject.MechaLevel <= y.BattleObject.MechaLevel ? -1 : 1;
            }
            if (x.AttackPoint != y.AttackPoint)
            {
                return x.AttackPoint <= y.AttackPoint ? -1 : 1;
            }
            return 0;
        }
    }
}
