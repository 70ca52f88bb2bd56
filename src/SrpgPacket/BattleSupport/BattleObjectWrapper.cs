/*
 * Wraps one battle unit's BattleObject with the state that changes during a fight: current HP and
 * death, action counts, base, active and special skills with cool times, passive effects, timed
 * buffs and debuffs, and shields. The constructor gives the unit a fresh InstID and reads its
 * action count and skill sets from the mecha and character tables through the shared
 * BattleStageManager. It then calls UpdateStats to copy the derived stats onto the BattleObject.
 * Stats such as AttackPoint are worked out on every read as the base value plus a static passive
 * total, a dynamic passive value and the sum of matching buffs, so any change to those collections
 * shows at once. A turn runs StartTurn (cool times, buff durations, action reset) and then
 * DidAction or DidTargetAction, which drop instant buffs. Attacked, AddHP and Revive move HP, and
 * DidDie clears buffs and shields and tells both teams.
 */
using System;
using System.Collections.Generic;
using SrpgPacket;
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;

namespace SrpgPacket.BattleSupport
{
    public class BattleObjectWrapper
	{
		#region Protected Properties
		/// <summary>
		/// Shared by every instance. The first constructor fills it from
		/// BattleStageManager.Instance, and later instances reuse it.
		/// </summary>
		protected static BattleStageManager s_battleStageManager = null;

		/// <summary>
        /// 乗っている機体、ユニットによって得られるパッシブスキル
        /// </summary>
		protected List<SkillWrapper> m_passiveSkills = null;

        /// <summary>
        /// 適用中のパッシブスキル
        /// Key : 発動者のInstID, Value : SkillWrapper
        /// キー：InstIDでそのパッシブスキル効果を誰がかけたものか管理する
        /// バリュー：パッシブスキルのラッパー
        /// </summary>
		protected Dictionary
			<E_SUB_SKILL_TYPE, List<KeyValuePair<int, SkillWrapper>>> m_appliedPassiveSkills = null;

		/// <summary>
		/// 適用中のバフ、デバフスキル一覧
		/// BuffDebuffのリスト
		/// </summary>
		protected List<BuffDebuffSkillWrapper> m_appliedBuffDebuffSkills = null;

		/// <summary>
		/// 適用中のシールド一覧
		/// BuffDebuffと同時にあつかいます
		/// </summary>
		protected List<ShieldBuffSkillWrapper> m_appliedShields = null;

		/// <summary>
		/// 組み合わせスキル
		/// </summary>
		protected SkillWrapper m_combinationSkill = null;

		/// <summary>
		/// 基礎スキル
		/// </summary>
		protected SkillWrapper m_baseSkill = null;

		/// <summary>
        /// 現在HP
        /// </summary>
		protected int m_currentHP = 0;
		/// <summary>
		/// Backs DefaultHP, which together with BonusHP makes DefaultMaxHP; adding m_passiveHPPoint
		/// to that gives MaxHP.
		/// </summary>
		protected int m_defaultHP = 0;								// 初期HP　マックスHPに対応する
		protected int m_defaultAttackPoint = 0;						// 初期攻撃力
		protected int m_defaultDefensePoint = 0;					// 初期防御力
		protected int m_defaultCriticalPercent = 0;					// 初期クリティカル発生率
		protected int m_defaultCriticalDamageRatio = 0;				// 初期クリティカルダメージ比率（マイナスでダメージ減少も指定できるようにしておく）
		protected int m_defaultPenetrate = 0;						// 初期貫通率

		/// <summary>
		/// アクティブスキル一覧
		/// </summary>
		protected List<SkillWrapper> m_activeSkills = null;
		/// <summary>
		/// 必殺スキル
		/// </summary>
		protected SkillWrapper m_specialSkill = null;

		/// <summary>
		/// Total of the MAX_HP and HP passive amounts added by AddStaticPassiveAbility. MaxHP adds
		/// it on top of DefaultMaxHP, and ClearPassiveSkills sets it back to 0.
		/// </summary>
		protected int m_passiveHPPoint = 0;

        /// <summary>
        /// 動的に参照されるパッシブスキル
        /// </summary>
		protected Dictionary<E_SUB_SKILL_TYPE, int> m_dynamicPassive;

        /// <summary>
        /// StartTurnでResetされないパッシブスキル
        /// </summary>
		protected Dictionary<E_SUB_SKILL_TYPE, int> m_staticPassive;

		#endregion

		#region Constructor
		/// <summary>
		/// The steps run in a fixed order. The InstID and action count are set first, every
		/// collection is created before SetSkill and UpdateStats read them, and UpdateStats runs
		/// last so MaxHP and the stat getters see the default HP and the empty lists.
		/// </summary>
		public BattleObjectWrapper(
			E_TEAM team,
			BattleObject battleObject, 
			bool isUserEnemy = false)
		{
			if (s_battleStageManager == null)
			{
				s_battleStageManager = BattleStageManager.Instance;
			}
			// 初期化
			this.IsStunned		= false;
			this.IsSilence		= false;
			this.IsDead			= false;

			this.Team			= team;
			this.UnitClass		= battleObject.MechaClass;

			// 判別用
			battleObject.IsPlayerTeam = (Team == E_TEAM.PLAYER);

			this.BattleObject	= battleObject;
			// Every wrapper gets a new InstID here. Passive sources in m_appliedPassiveSkills are
			// keyed on it, and GetByInstID finds units by it.
			this.BattleObject.InstID	= BattleObjectFactory.CreateNewInstID();
			this.BattleObject.IsUserEnemy = isUserEnemy;

			this.DefaultHP		= battleObject.DefaultHP;

			// Player units and user-controlled enemies take their action count from the mecha
			// table, and other enemies take it from the monster table. The value is narrowed to a
			// byte.
			if (this.BattleObject.IsPlayerTeam || this.BattleObject.IsUserEnemy)
			{
				this.BattleObject.ActionCount = 
					(byte)BattleStageManager.Instance.GetTableAdapter().MechaTableManager.
					GetData(battleObject.MechaID).ActionCount;
			}
			else
			{
				this.BattleObject.ActionCount = 
					(byte)BattleStageManager.Instance.GetTableAdapter().MechaTableManager.
					GetMonsterData(battleObject.MechaID).ActionCount;
			}
			// Starts at the table value; StartTurn and Revive restore it to DefaultActionCount.
			this.CurrentActionCount = battleObject.ActionCount;

			// パッシブスキルを適用
			m_passiveSkills = new List<SkillWrapper>();
			// These start empty. SetSkill may replace m_passiveSkills with character skills, and
			// the stat getters called by UpdateStats iterate these collections, so they must exist
			// first.
			m_appliedBuffDebuffSkills = new List<BuffDebuffSkillWrapper>();
			m_appliedPassiveSkills = new Dictionary<E_SUB_SKILL_TYPE, List<KeyValuePair<int, SkillWrapper>>>();
			m_appliedShields = new List<ShieldBuffSkillWrapper>();
			m_staticPassive = new Dictionary<E_SUB_SKILL_TYPE, int>();
			m_dynamicPassive = new Dictionary<E_SUB_SKILL_TYPE, int>();

			this.SetSkill();

			this.Attribute = battleObject.MechaAttriType;

			// The passive and buff collections are still empty here, so the stats pushed now equal
			// the base values. Passives appear only after they are applied and UpdateStats runs
			// again.
			UpdateStats();
        }

		#endregion

		#region Public Properties
		public BattlePlayerTeamManager TeamManager
		{
			// Looked up again on every access from the shared stage manager, using this unit's
			// Team.
			get { return s_battleStageManager.GetTeamManager(this.Team); }
		}

        /// <summary>
        /// プレイヤーチーム、敵チーム
        /// </summary>
		public E_TEAM Team { get; protected set; }

        /// <summary>
        /// 機体、ユニット
        /// </summary>
		public BattleObject BattleObject { get; protected set; }

		/// <summary>
        /// 属性
        /// </summary>
		public E_ATTR Attribute { get; protected set; }

        /// <summary>
        /// マスターのクラス
        /// </summary>
		public E_CARD_CLASS UnitClass { get; protected set; }

		/// <summary>
		/// スキルゲージ増加率　通常攻撃を受けたときにかかる
		/// </summary>
		public float SkillPlayingRate { get; protected set; }

		/// <summary>
		/// 討伐イベント用
		/// </summary>
		public int BonusAttack { get; protected set; }
		public int BonusDefense { get; protected set; }
		public int BonusHP { get; protected set; }
		public int BonusCritical { get; protected set; }

		/// <summary>
		/// 死んでいるか？
		/// </summary>
		public bool IsDead { get; protected set; }
		/// <summary>
        /// スタンされているか？
        /// trueの間行動しない
        /// </summary>
		public bool IsStunned { get; set; }
		/// <summary>
        /// アクティブスキルを封じられているか？
        /// </summary>
		public bool IsSilence { get; set; }
		/// <summary>
		/// 復活できないか？
		/// </summary>
		public bool IsUnrecoverable { get; set; }
		/// <summary>
		/// MEZ免疫 スタン、挑発を無視する
		/// </summary>
		public bool IsMezImmune { get; set; }
		/// <summary>
		/// 免疫 すべての効果を受けない パッシブ専用
		/// </summary>
		public bool IsImmune { get; set; }

		/// <summary>
        /// 機体のアイコン
        /// </summary>
		public string MechaIcon { get; protected set; }

		/// <summary>
		/// キャラクターのアイコン
		/// </summary>
		public string CharacterIcon { get; protected set; }
		
		/// <summary>
		/// 挑発者
		/// </summary>
		public BattleObjectWrapper Provocateur { get; protected set; }
		
		#endregion



		#region Public Methods

		/// <summary>
		/// 基礎スキルを返す
		/// </summary>
		public SkillWrapper GetBaseSkill()
		{
			return m_baseSkill;
		}

		/// <summary>
		/// アクティブスキルを返す
		/// </summary>
		public SkillWrapper GetActiveSkill(int index = 0)
		{
			// Throws ArgumentOutOfRangeException when index is outside m_activeSkills, which the
			// SetMechaSkill shown here fills with one skill.
			return m_activeSkills[index];
		}

		/// <summary>
		/// アクティブスキル一覧を返す
		/// </summary>
		public List<SkillWrapper> GetActiveSkills()
		{
			// Returns the live list, not a copy, so a caller that changes it changes this unit's
			// skills.
			return m_activeSkills;
		}


		/// <summary>
		/// 必殺スキル
		/// </summary>
		public SkillWrapper GetSpecialSkill()
		{
			return m_specialSkill;
		}
		
		/// <summary>
		/// パッシブスキル
		/// </summary>
		public List<SkillWrapper> GetPassiveSkills()
		{
			return m_passiveSkills;
		}

		/// <summary>
		/// スキルを取得
		/// </summary>
		/// <param name="skillID"></param>
		/// <returns></returns>
		public SkillWrapper GetSkill(int skillID)
		{
			// 基礎スキルと一致
			if (skillID == m_baseSkill.ID)
			{
				return m_baseSkill;
			}

			// アクティブスキルと一致
			for (int i = 0; i < m_activeSkills.Count; i++)
			{
				if (skillID == m_activeSkills[i].ID)
				{
					return m_activeSkills[i];
				}
			}

			// 必殺スキルと一致
			if (m_specialSkill != null &&
				skillID == m_specialSkill.ID)
			{
				return m_specialSkill;
			}
			// The search order is base skill, then active skills, then special skill, and the
			// first ID match wins; reaching this line means nothing matched. m_baseSkill is read
			// without a null check, so this relies on SetMechaSkill having run.
			return null;
		}


		/// <summary>
		/// シンクしているか？
		/// </summary>
		public bool IsSynced { get { return BattleObject.IsSynced; } }
		/// <summary>
		/// バトルHP 機体のHPに該当 (passiveがなければ初期HPと等しい）
		/// </summary>
		public int MaxHP { get { return DefaultMaxHP + m_passiveHPPoint; } }
		/// <summary>
		/// パッシブを考慮しない最大HPを返す
		/// </summary>
		public int DefaultMaxHP { get { return DefaultHP + BonusHP; } }
		/// <summary>
		/// バトルの初期HP
		/// </summary>
		public int DefaultHP { get { return m_defaultHP; } set { m_defaultHP = value; } }
		/// <summary>
		/// 現在HP
		/// </summary>
		public int HP { get { return m_currentHP; } set { m_currentHP = value; } }

		/// <summary>
        /// 初期攻撃力
        /// </summary>
		public int DefaultAttackPoint
		{
			get { return BattleObject.DefaultAttackPoint; }
		}

		/// <summary>
		/// 現在の攻撃力
		/// </summary>
		public int AttackPoint
		{
			get
			{
                int addBuff = CalcAddBuffDebuff(E_SUB_SKILL_TYPE.ATTACK);
                int staticPassive = GetStaticPassive(E_SUB_SKILL_TYPE.ATTACK);
                int dynamicPassive = GetDynamicPassive(E_SUB_SKILL_TYPE.ATTACK);
                // Each part is recomputed on every read. PERCENT buffs take their share from the
                // default value of their ApplyStat, so two +20% attack buffs on a default attack
                // of 1000 add 200 each (1400 with no passives) instead of compounding.
                return DefaultAttackPoint + staticPassive + dynamicPassive + addBuff;
			}
		}
		
		/// <summary>
		/// 初期防御力
		/// </summary>
		public int DefaultDefensePoint
		{
			get { return BattleObject.DefaultDefensePoint; }
		}

		/// <summary>
        /// バトル時の防御力
        /// </summary>
		public int DefensePoint
		{
			get
			{
                int addBuff = CalcAddBuffDebuff(E_SUB_SKILL_TYPE.DEFENSE);
				int staticPassive = GetStaticPassive(E_SUB_SKILL_TYPE.DEFENSE);
				int dynamicPassive = GetDynamicPassive(E_SUB_SKILL_TYPE.DEFENSE);
                return DefaultDefensePoint + staticPassive + dynamicPassive + addBuff;
			}
		}

		/// <summary>
        /// 初期クリティカル発生率
        /// </summary>
		public int DefaultCriticalPercent
		{
			get
			{
                return BattleObject.DefaultCriticalPercent;
			}
		}

		/// <summary>
        /// 現在クリティカル発生率
        /// </summary>
		public int CriticalPercent
		{
			get
			{
                int addBuff = CalcAddBuffDebuff(E_SUB_SKILL_TYPE.CRITICAL_PERCENT);
				int staticPassive = GetStaticPassive(E_SUB_SKILL_TYPE.CRITICAL_PERCENT);
				int dynamicPassive = GetDynamicPassive(E_SUB_SKILL_TYPE.CRITICAL_PERCENT);
                return DefaultCriticalPercent + staticPassive + dynamicPassive + addBuff;
			}
		}

		/// <summary>
		/// 初期貫通率
		/// </summary>
		public int DefaultPenetrate
		{
			get
			{
                return BattleObject.DefaultPenetrate;
			}
		}

		/// <summary>
        /// 現在貫通率
        /// </summary>
		public int Penetrate
		{
			get
			{
				// Returns the base value alone; no passive or buff term is added to penetration.
				return this.DefaultPenetrate;
			}
		}

		/// <summary>
		/// 初期クリティカル時のダメージ率
		/// </summary>
		public int DefaultCriticalDamageRate
		{
			get { return BattleObject.DefaultCriticalDamageRate; }
		}

		/// <summary>
        /// 現在クリティカル時のダメージ率
        /// </summary>
		public int CriticalDamageRatio
		{
			get
			{
				// Returns the base ratio alone, with no passive or buff term.
				return this.DefaultCriticalDamageRate;
			}
		}

		/// <summary>
		/// スキル倍率
		/// </summary>
		public int DefaultSkillAmountRate
		{
			get { return BattleObject.DefaultSkillAmountRate; }
		}
		public int SkillAmountRate
		{
			get { return DefaultSkillAmountRate; }
		}


		/// <summary>
		/// 初期アクション回数
		/// </summary>
		public int DefaultActionCount
		{
			get
			{
                // Reads the BattleObject's ActionCount, which the constructor filled from the
                // mecha or monster table.
                return BattleObject.ActionCount;
			}
		}

		/// <summary>
		/// Actions left this turn. DidAction lowers it, and StartTurn and Revive restore
		/// DefaultActionCount.
		/// </summary>
		public int CurrentActionCount { get; protected set; }

		
		/// <summary>
		/// シンクによって盤面が変わることがあるときはfalseを返す
		/// </summary>
		/// <returns></returns>
		public virtual bool IsPassiveAppliable()
		{
			// Subclasses may override this. Here, passives count as appliable exactly when the
			// unit is synced.
			return IsSynced;
		}


		/// <summary>
		/// アクティブスキル、必殺スキルが使えるか？
		/// </summary>
		public bool IsSkillsAvailable
		{
			get
			{
				// パッシブスキルシンクしていないと使えない
				if (IsSilence)
				{
					return false;
				}
				// Silence blocks skills for everyone. Being unsynced blocks skills only for
				// player-team units and user-controlled enemies; other enemies keep their skills
				// while unsynced.
				if (!IsSynced)
				{
					if (BattleObject.IsPlayerTeam ||
						BattleObject.IsUserEnemy)
					{
						return false;
					}
				}
				return true;
			}
		}
		
		/// <summary>
		/// アクティブスキルが使えるか？
		/// </summary>
		public bool IsActiveSkillAvailable(int index = 0)
		{
			// Same sync rule as IsSkillsAvailable, but IsSilence is not consulted here. Otherwise
			// the skill is ready only when its cool time is exactly 0.
			if (!IsSynced)
			{
				if (BattleObject.IsPlayerTeam ||
					BattleObject.IsUserEnemy)
				{
					return false;
				}
			}
			return m_activeSkills[index].CoolTime == 0;
		}
		
		/// <summary>
		/// 通常、スペシャル行動できるか？
		/// </summary>
		public bool IsActionAvailable
		{
			get
			{
				// An action is possible only when UsedAction is false, the unit is alive and it is
				// not stunned.
				return !(BattleObject.UsedAction || IsDead || IsStunned);
			}
		}

		public bool IsProvocated
		{
			get
			{
				return (this.Provocateur != null);
			}
		}

		public bool RemainAction
		{
			get { return CurrentActionCount > 0; }
		}


		public void UpdateStats()
		{
			// パッシブ等の変動する値を、BattleObject側に反映させる
			// 		Uiにもビヘイビアにも反映させないようにする
			BattleObject.MaxHP = this.MaxHP;
			BattleObject.AttackPoint = this.AttackPoint;
			BattleObject.DefensePoint = this.DefensePoint;
			BattleObject.CriticalPercent = this.CriticalPercent;

            // A stored CurrentHP of 0 is treated as not set, so the unit starts at full MaxHP. Any
            // other value is taken as it is.
            if (BattleObject.CurrentHP != 0)
            {
                HP = BattleObject.CurrentHP;
            }
            else
            {
                HP = this.MaxHP;
            }
		}

		public void Replace(BattleObject newBattleObject)
		{
			// The InstID is carried over so this unit keeps the same key in m_appliedPassiveSkills
			// and in team lookups. The new object's own InstID is overwritten.
			int instId = this.BattleObject.InstID;
			this.BattleObject = newBattleObject;
			this.BattleObject.InstID = instId;
		}
		#endregion

		#region Protected Methods
		protected virtual void SetMechaSkill(int baseSkillID, List<int> mechaSkills)
		{
			// The base skill and all mecha skills are created at the mecha grade.
			m_baseSkill = SkillWrapper.CreateSkill(baseSkillID, this.BattleObject.MechaGrade);

			m_activeSkills = new List<SkillWrapper>();
			// mechaSkills must hold at least one ID, or this throws. A second entry, if present,
			// becomes the special skill, and later entries are ignored; without it m_specialSkill
			// stays null, which GetSkill and HasSpecialSkill check for.
			m_activeSkills.Add(SkillWrapper.CreateSkill(mechaSkills[0], this.BattleObject.MechaGrade));
			if (mechaSkills.Count > 1)
			{
				m_specialSkill = SkillWrapper.CreateSkill(mechaSkills[1], this.BattleObject.MechaGrade);
			}
		}

		protected virtual void SetCharacterSkill(List<int> characterSkills)
		{
			// まずパッシブのみ抜く
			m_passiveSkills = new List<SkillWrapper>();
			for (int i = 0; i < characterSkills.Count; i++)
			{
				int skillID = characterSkills[i];
				// Character skills are created at the character grade, unlike mecha skills.
				SkillWrapper skillWrapper = SkillWrapper.CreateSkill(skillID, this.BattleObject.CharacterGrade);
				// A skill whose struct ID is 0 is logged as an error but still added, so the
				// passive list can hold an entry with ID 0.
				if (skillWrapper.Struct().ID == 0)
				{
					// 無効なスキルは、
					BattleDebugLogger.Error("BattleSupport.BattleObjectWrapper::SetSkill error! at Passive Skill with MechaID = " + BattleObject.MechaID + ", CharacterID = " + BattleObject.CharacterID);
				}
				m_passiveSkills.Add(skillWrapper);
			}
		}

		protected virtual void SetSkill()
		{
			// Mecha data and skill sets are looked up by the same four keys: ID, ability type,
			// ability grade and grade.
			IMechaTableManager mechaTableManager = BattleStageManager.Instance.GetTableAdapter().MechaTableManager;
			ICard mecha =
				mechaTableManager.
				GetData(
					this.BattleObject.MechaID,
				this.BattleObject.MechaAbilityType,
					(byte)this.BattleObject.MechaAbilityGrade,
					(byte)this.BattleObject.MechaGrade);
			List<int> mechaSkills =
				mechaTableManager.
				GetSkillSetList(
				this.BattleObject.MechaID,
					this.BattleObject.MechaAbilityType,
					(byte)this.BattleObject.MechaAbilityGrade,
					(byte)this.BattleObject.MechaGrade);

			ICharacterTableManager characterTableManager = BattleStageManager.Instance.GetTableAdapter().CharacterTableManager;
			List<int> characterSkills =
				characterTableManager.
        		GetSkillSetList(
				this.BattleObject.CharacterID,
					this.BattleObject.CharacterAbilityType,
					(byte)this.BattleObject.CharacterAbilityGrade,
					(byte)this.BattleObject.CharacterGrade);


			SetMechaSkill(mecha.BaseSkillID, mechaSkills);

			// Character skills become passives only while the unit is synced. Otherwise
			// m_passiveSkills keeps the empty list from the constructor, so no character passive
			// reaches ApplyPassiveSkills.
			if (IsSynced)
			{
				SetCharacterSkill(characterSkills);
			}

            MechaIcon = mecha.Icon;
			// The character row is fetched again here for its icon, whatever the sync state.
			this.CharacterIcon = characterTableManager.GetData(
				this.BattleObject.CharacterID,
				this.BattleObject.CharacterAbilityType,
				(byte)this.BattleObject.CharacterAbilityGrade,
				(byte)this.BattleObject.CharacterGrade).Icon;
		}

		public bool HasSpecialSkill(E_SUB_SKILL_TYPE subSkillType)
		{
			if (m_specialSkill == null)
			{
				return false;
			}
			return m_specialSkill.SubSkillType == subSkillType;
		}
		public bool HasActiveSkill(E_SUB_SKILL_TYPE subSkillType)
		{
			for (int i = 0; i < m_activeSkills.Count; i++)
			{
				if (m_activeSkills[i].SubSkillType == subSkillType)
				{
					return true;
				}
			}
			return false;
		}

		public bool HasBaseSkill(E_SUB_SKILL_TYPE subSkillType)
		{
			if (m_baseSkill == null)
			{
				return false;
			}
			return m_baseSkill.SubSkillType == subSkillType;
		}


		public void RemoveAllActiveSkillCoolTime()
		{
			// Clears the cool time of every active skill; Revive calls this.
			for (int a = 0; a < m_activeSkills.Count; a++)
			{
				m_activeSkills[a].RemoveCoolTime();
			}
		}

		public void ResetActiveSkillCoolTime(SkillWrapper skill)
		{
			for (int i = 0; i < m_activeSkills.Count; i++)
			{
				// Matches by skill ID rather than by reference and resets only the first match.
				if (m_activeSkills[i].ID == skill.ID)
				{
					m_activeSkills[i].ResetCoolTime();
					break;
				}
			}
		}

		/// <summary>
		/// スキルのクールタイムを減らす
		/// </summary>
		public void DecreaseActiveSkillCoolTime()
		{
			for (int i = 0; i < m_activeSkills.Count; i++)
			{
				m_activeSkills[i].DecreaseCoolTime();
			}
		}

		/// <summary>
        /// 攻撃されるときに呼ばれる
        /// </summary>
        /// <param name="hp"></param>
        public void Attacked(int hp)
		{
			// A dead unit takes no further damage and adds nothing to the team's damage total.
			if (IsDead) { return; }

			// ターン中のダメージを記録
			TeamManager.TotalDamage += System.Math.Abs(hp);
			// hp is signed: a negative value lowers HP, and the team total has already added its
			// absolute value. Example: HP 50 and hp -80 give -30, which is clamped to 0, marks the
			// unit dead and runs DidDie once; later calls stop at the IsDead check.
			HP += hp;
			if (HP <= 0)
			{
				HP = 0;
				IsDead = true;

				DidDie();
			}
		}


		/// <summary>
        /// ダメージじゃなく回復の増減
        /// </summary>
		public void AddHP(int hp)
		{
			if (IsDead) { return; }

			// Healing is capped at MaxHP. A dead unit cannot be healed this way; only Revive
			// clears IsDead.
			HP += hp;
			if (HP > MaxHP)
			{
				HP = MaxHP;
			}
		}


		/// <summary>
        /// HPを指定%数戻して、返す。
        /// </summary>
		/// <param name="ratio">回復率。</param>
        /// <returns></returns>
        public int Revive(int ratio)
        {
            // Returns 0 and changes nothing when the unit is alive.
            if (!IsDead) { return 0; }

			// HP becomes ratio parts per PERCENT_UNIT of MaxHP, truncated. Example: a ratio of
			// half of PERCENT_UNIT on a MaxHP of 1351 gives 675.
			HP = (int)(MaxHP * (ratio / (float)GameConfig.Instance.PERCENT_UNIT));
			IsDead = false;

			// 再行動可
			CurrentActionCount = DefaultActionCount;
			BattleObject.UsedAction = false;

			RemoveAllActiveSkillCoolTime();

			return HP;
		}

		public void DidDie()
		{
			// バフ、デバフ状態を解除
			BattleDebugLogger.Debug("[BattleObjectWrapper] InstID:" + this.BattleObject.InstID + " is Dead =======");
			// Each buff's own Remove runs with the release flag false, but RemoveBuffDebuff is not
			// used, so no removal notices are sent. The list and the shields are cleared after the
			// loop, and then the unit's own team and the opposing team are told, in that order.
			for (int i = 0; i < m_appliedBuffDebuffSkills.Count; i++)
			{
				BuffDebuffSkillWrapper skill = m_appliedBuffDebuffSkills[i];
				skill.Remove(this, false);
			}
			m_appliedBuffDebuffSkills.Clear();

			// シールドも消える
			m_appliedShields.Clear();

			// 味方が死んだ時に発動
			TeamManager.DidDie(this);
			// 敵が死んだ時に発動
			s_battleStageManager.GetOpponentTeamManager(this.Team).DidDie(this);
		}
		#endregion

		#region Turn Support
		
        /// <summary>
        /// プレイヤーが行動するかEnemyが行動するかは、
        /// BattleStageManagerの上位で、手番ごとに明示的にやらせる
        /// </summary>
        public void DidAction()
        {
			// Runs once per action. When the count reaches 0, UsedAction is set, which keeps
			// IsActionAvailable false until StartTurn or Revive; after that, every instant buff or
			// debuff is dropped.
			CurrentActionCount--;
			if (CurrentActionCount <= 0)
			{
				BattleObject.UsedAction = true;
			}
			// 瞬間効果バフ、デバフを解除する
			this.RemoveInstantBuffDebuffs();
        }

		/// <summary>
		/// ターゲットになったとき。
		/// </summary>
		public void DidTargetAction()
		{
			// 瞬間効果バフ、デバフを解除する
			this.RemoveInstantBuffDebuffs();
		}



		public void StartTurn()
		{
			// 死んでいなければスキルのクールタイムとバフ、デバフを減らす
			if (!IsDead)
			{
				// IsDead is checked only once before these steps. If a damage-over-time buff kills
				// the unit inside DecreaseBuffDebuffDuration, the action count and UsedAction are
				// still reset.
				DecreaseActiveSkillCoolTime();
				DecreaseBuffDebuffDuration();
				CurrentActionCount = DefaultActionCount;
				BattleObject.UsedAction = false;
			}
		}


		public void DidTurn()
		{
		}
		#endregion

		#region Calc

        /// <summary>
        /// クラスとして用意されている行動（索敵～攻撃）を返す
        /// </summary>
        /// <returns></returns>
		public IAction GetClassAction()
		{
			// The action is chosen from the team, the stage's prologue flag and the user-enemy
			// flag.
			return ActionAIManager.Instance.GetClassAction(
				this.Team,
				BattleStageManager.Instance.IsPrologue,
				this.BattleObject.IsUserEnemy);

		}

		/// <summary>
		/// デフォルトのアビリティ　と　パッシブ
		/// </summary>
		/// <param name="subSkillType"></param>
		/// <returns></returns>
		public int GetDefaultValueByAbility(E_SUB_SKILL_TYPE subSkillType)
		{
			// Only MAX_HP, HP and the three combat stats have a value; every other sub-skill type,
			// including the ones listed, returns 0. The values leave out passives and buffs,
			// except HP, which is the current HP.
			switch (subSkillType)
			{
				case E_SUB_SKILL_TYPE.MAX_HP:
					return DefaultMaxHP;
				case E_SUB_SKILL_TYPE.HP:
					return HP;
				case E_SUB_SKILL_TYPE.ATTACK:
					return DefaultAttackPoint;
				case E_SUB_SKILL_TYPE.DEFENSE:
					return DefaultDefensePoint;
				case E_SUB_SKILL_TYPE.CRITICAL_PERCENT:
					return this.DefaultCriticalPercent;
				case E_SUB_SKILL_TYPE.RELEASE_BUFF:
				case E_SUB_SKILL_TYPE.IMMUNE:
				case E_SUB_SKILL_TYPE.STUN:
				case E_SUB_SKILL_TYPE.SILENCE:
				default:
					// 非対応
					return 0;
			}
		}

		/// <summary>
		/// スキルの適応対象と、
		/// 初期ステータスを返す
		/// Passive、Buff、Debuffは考慮しない
		/// </summary>
		public int GetDefaultValueByApplyStat(E_APPLY_STAT applyStat)
		{
			// Serves as the base for PERCENT buffs and dynamic passives, so percentages are taken
			// from default values and do not stack on each other. HP is the current HP,
			// SPECIAL_GAGE reads the team's special skill points, and unlisted stats give 0.
			switch (applyStat)
			{
				case E_APPLY_STAT.HP:
					return HP;
				case E_APPLY_STAT.ATTACK:
					return DefaultAttackPoint;

				case E_APPLY_STAT.DEFENSE:
					return DefaultDefensePoint;

				case E_APPLY_STAT.CRITICAL:
					return DefaultCriticalPercent;

				case E_APPLY_STAT.MAX_HP:
					return this.DefaultMaxHP;

				case E_APPLY_STAT.SPECIAL_GAGE:
					return this.TeamManager.SpecialSkillPoint;
			}
			// 非対応
			return 0;
		}

		/// <summary>
		/// スキルの適応対象と、
		/// 現在のステータスを返す
		/// 発動されてから、都度変化するステータスを標準で返す
		/// </summary>
		public int GetValueByApplyStat(E_APPLY_STAT applyStat)
		{
			// Returns live values that include static and dynamic passives and buffs, in contrast
			// to GetDefaultValueByApplyStat.
			switch (applyStat)
			{
				case E_APPLY_STAT.HP:
					return HP;
				case E_APPLY_STAT.ATTACK:
					return AttackPoint;

				case E_APPLY_STAT.DEFENSE:
					return DefensePoint;

				case E_APPLY_STAT.CRITICAL:
					return CriticalPercent;

				case E_APPLY_STAT.SPECIAL_GAGE:
					return TeamManager.SpecialSkillPoint;
					
				case E_APPLY_STAT.MAX_HP:
					return MaxHP;
			}
			// 非対応
			return 0;
		}

		public int GetValueByConditionStat(E_CONDITION_STAT conditionStat)
		{
			// Only HP is supported; other condition stats return 0.
			switch (conditionStat)
			{
				case E_CONDITION_STAT.HP:
					return HP;
			}
			// 非対応
			return 0;
		}
		
		public int GetValueByConditionStatMax(E_CONDITION_STAT conditionStat)
		{
			// Maximum counterpart of GetValueByConditionStat; only HP maps to a value, here MaxHP.
			switch (conditionStat)
			{
				case E_CONDITION_STAT.HP:
					return MaxHP;
			}
			// 非対応
			return 0;
		}
		
		public int GetValueWithMinMax(int originalValue)
		{
			float spreadRate =
				GameConfig.Instance.MECHA.MIN_MAX_DAMAGE /
				(float)GameConfig.Instance.PERCENT_UNIT;
			int spread = (int)(originalValue * spreadRate);
			int min = originalValue - spread;
			int max = originalValue + spread;

			// Next's upper bound is exclusive, hence max + 1, so max itself can be drawn. Example:
			// originalValue 200 with a spread rate of 0.1 gives a spread of 20 and a result from
			// 180 to 220.
			return BattleStageManager.BattleRandom.Next(min, max + 1);
		}

		/// <summary>
        /// スタティックパッシブ（リセットで上書きされない）に指定したスキルがあるかどうか
        /// </summary>
        /// <param name="subSkillType"></param>
        /// <returns></returns>
		public bool HasStaticPassive(E_SUB_SKILL_TYPE subSkillType)
		{
            // Looks only at this unit's own passive list, which SetCharacterSkill and
            // AddPvpPassiveSkill fill, not at applied buffs.
            for (int i = 0; i < m_passiveSkills.Count; i++)
            {
                if (m_passiveSkills[i].SubSkillType == subSkillType)
                {
					return true;
                }
            }
			return false;
		}
		/// <summary>
        /// スタティックパッシブ（リセットで上書きされない）に指定したスキルがあるかどうか
		/// Amount次第でランダムに発動できるか判定してくれる
        /// </summary>
        /// <param name="subSkillType"></param>
        /// <returns></returns>
		public bool IsStaticPassiveAppliable(E_SUB_SKILL_TYPE subSkillType)
		{
            // Only the first passive of this sub-type is rolled.
            for (int i = 0; i < m_passiveSkills.Count; i++)
            {
                if (m_passiveSkills[i].SubSkillType == subSkillType)
                {
					// The roll is an integer from 0 to PERCENT_UNIT - 1, so the chance is Amount /
					// PERCENT_UNIT. An Amount of 0 or less never triggers, and one at PERCENT_UNIT
					// or above always does.
					return (BattleStageManager.BattleRandom.Next(0, GameConfig.Instance.PERCENT_UNIT) <
					        m_passiveSkills[i].Amount);
                }
            }
			return false;
		}


		public SkillWrapper GetPassive(E_SUB_SKILL_TYPE subSkillType)
		{
			for (int i = 0; i < m_passiveSkills.Count; i++)
			{
				if (m_passiveSkills[i].SubSkillType == subSkillType)
				{
					return m_passiveSkills[i];
				}
			}
			return null;
		}

		public int GetPassiveAmount(E_SUB_SKILL_TYPE subSkillType)
		{
			int amount = 0;
			// Unlike GetPassive, this adds the Amount of every matching passive; with no match it
			// returns 0.
			for (int i = 0; i < m_passiveSkills.Count; i++)
			{
				if (m_passiveSkills[i].SubSkillType == subSkillType)
				{
					amount += m_passiveSkills[i].Amount;
				}
			}
			return amount;
		}

        public void CheckConditionPassive(E_CONDITION_TYPE conditionType, ActionManager currentActionManager)
        {
			// A dead unit triggers no condition passives.
			if (IsDead) { return; }

            // Passiveのみ
            for (int i = 0; i < m_passiveSkills.Count; i++)
            {
                SkillWrapper skill = m_passiveSkills[i];
                // A passive runs only if it is a condition passive, its ConditionType equals the
                // event, its own condition check passes and a handler exists. Any failed test just
                // moves on to the next passive.
                if (!skill.IsConditionPassive) { continue; }

                if (skill.Struct().ConditionType != conditionType) { continue; }

                bool isActive = skill.IsConditionPassiveActive(this, currentActionManager);
                if (isActive == false) { continue; }

				ISkillHandler skillHandler = 
					s_battleStageManager.GetSkillManager().GetSkillHandler(skill);
				if (skillHandler == null) { continue; }


				// A fresh ActionManager is built for each firing. This unit is the caster and the
				// default target, and OriginalCaster records who caused the event.
				ActionManager actionManager = new ActionManager();
				actionManager.Caster = this;
				actionManager.Skill = skill;
				actionManager.OriginalCaster = currentActionManager.Caster;
				actionManager.Target = this;
				// The handler gets the team manager of the unit that caused the event, not this
				// unit's.
				BattlePlayerTeamManager teamManager = currentActionManager.Caster.TeamManager;

				// 続く形のイベントの場合は、
				if (skill.Struct().ConditionType == E_CONDITION_TYPE.ATTACKED)
				{
					// Target rules for ENEMY-targeting passives: on ATTACKED the attacker becomes
					// the target, and on any other condition the current action's target is used.
					// Passives with other targetings keep this unit as the target.
					if (skill.Struct().Targetting == E_TARGETTING.ENEMY)
					{
						// アタッカーが対象になる
						actionManager.Target = currentActionManager.Caster;
					}
				}
				else if (skill.Struct().Targetting == E_TARGETTING.ENEMY)
				{
					// 攻撃のターゲットが対象になる
					actionManager.Target = currentActionManager.Target;
				}

				skillHandler.Run(actionManager, teamManager);
            }
            
        }

		public void SetCombinationSkill(SkillWrapper combinationSkill)
		{
			m_combinationSkill = combinationSkill;
		}

		public void AddPvpPassiveSkill(SkillWrapper pvpPassiveSkill)
		{
			// Added to the same list as character passives, so ApplyPassiveSkills and the passive
			// lookups include it.
			this.m_passiveSkills.Add(pvpPassiveSkill);
		}

		/// <summary>
        /// パッシブのリセット
        /// </summary>
        public void ClearPassiveSkills()
        {
			// Resets passive HP and both passive value tables. m_appliedPassiveSkills and the
			// IsImmune and IsMezImmune flags are left as they are. AddStaticPassiveAbility adds
			// with +=, so clearing before a new apply pass stops the totals from doubling.
			this.m_passiveHPPoint = 0;
			this.m_staticPassive.Clear();
			this.m_dynamicPassive.Clear();
        }



		/// <summary>
        /// パッシブの適応
        /// </summary>
        public void ApplyPassiveSkills()
        {
            // One ActionManager is reused for every passive with only Skill changed, and each
            // handler's Do gets a null team manager.
            SkillManager skillManager = s_battleStageManager.GetSkillManager();

			// 機体に書かれているスキル
			ActionManager actionManager = new ActionManager();
			actionManager.Caster = this;
            for (int i = 0; i < m_passiveSkills.Count; i++)
            {
                SkillWrapper skillWrapper = m_passiveSkills[i];
				// Entries not flagged IsPassive are skipped.
				if (!skillWrapper.IsPassive) { continue; }

				actionManager.Skill = skillWrapper;
                BattleDebugLogger.Debug("BattleObject[" + this.BattleObject.InstID + "] Apply Passive Skill[" + skillWrapper.ID + "]");

                ISkillHandler skillHandler = skillManager.GetSkillHandler(skillWrapper);
				skillHandler.Do(actionManager, null);
            }

			// 組み合わせスキル
			if (m_combinationSkill != null)
			{
				// The combination skill from SetCombinationSkill applies after all passives, with
				// the same ActionManager.
				actionManager.Skill = m_combinationSkill;
				ISkillHandler skillHandler = skillManager.GetSkillHandler(m_combinationSkill);
				skillHandler.Do(actionManager, null);
			}

        }

        /// <summary>
        /// すでに上から書きかえられているものを返す
        /// </summary>
        public int GetDynamicPassive(E_SUB_SKILL_TYPE subSkillType)
        {
            // Returns 0 for a type that ApplyDynamicPassive has not resolved.
            if (m_dynamicPassive.ContainsKey(subSkillType))
            {
                return m_dynamicPassive[subSkillType];
            }
            return 0;
        }

		public void ApplyAllDynamicPassive()
		{
			// Recomputes every sub-type that has sources, so changes in which casters are alive
			// are reflected.
			foreach (var item in m_appliedPassiveSkills)
			{
				ApplyDynamicPassive(item.Key);
			}
		}

        /// <summary>
        /// 適用中のパッシブのうち最も大きい効果を反映する
        /// 例　攻撃力+40%
        /// </summary>
        /// <param name="subSkillType"></param>
        public void ApplyDynamicPassive(E_SUB_SKILL_TYPE subSkillType)
        {
            // From all sources that applied this passive type, only the largest Amount among
            // living casters takes effect, and none when no caster lives. The effects do not stack.
            if (!m_appliedPassiveSkills.ContainsKey(subSkillType)) { return; }

			List<KeyValuePair<int, SkillWrapper>> list = m_appliedPassiveSkills[subSkillType];

			// index -1 means no living caster has been found yet, so the first living entry wins
			// even with an Amount of 0 or less. Later entries replace it only with a strictly
			// larger Amount, so on a tie the earlier entry stays.
			int index = -1;
			int maxAmount = 0;
			for (int i = 0; i < list.Count; i++)
			{
				// Casters are looked up by InstID in this unit's own team; one not found there, or
				// dead, is ignored.
				BattleObjectWrapper wrapper =
					TeamManager.GetByInstID(list[i].Key);

				if (wrapper == null || wrapper.IsDead)
				{
					continue;
				}

				if (index == -1 || list[i].Value.Amount > maxAmount)
				{
					index = i;
					maxAmount = list[i].Value.Amount;
				}
			}

			// With no living source, the stored value becomes 0 rather than being removed.
			int dynamicValue = 0;
            // 新しく、より大きい効果を更新
			if (index != -1 && list[index].Value.Struct().ApplyType == E_APPLY_TYPE.PERCENT)
			{
				// %値
				if (list[index].Value.Struct().ApplyStat != E_APPLY_STAT.NONE)
				{
					dynamicValue = GetDefaultValueByApplyStat(list[index].Value.Struct().ApplyStat);
				}
				// Example: an Amount of 40% of PERCENT_UNIT with ApplyStat ATTACK on a default
				// attack of 1000 yields 400. With ApplyStat NONE the base stays 0, and so does the
				// result.
				dynamicValue = (int)(dynamicValue * (list[index].Value.Amount / (float)GameConfig.Instance.PERCENT_UNIT));
			}
			else if (index != -1 && list[index].Value.Struct().ApplyType == E_APPLY_TYPE.ABSOLUTE)
			{
				// 絶対値
				dynamicValue = list[index].Value.Amount;
			}

            // An ApplyType other than PERCENT or ABSOLUTE also leaves 0. The result overwrites any
            // earlier value, since only the strongest source counts.
            if (!m_dynamicPassive.ContainsKey(subSkillType))
            {
                m_dynamicPassive.Add(subSkillType, dynamicValue);
            }
            else
            {
                m_dynamicPassive[subSkillType] = dynamicValue;
            }
		}

		/// <summary>
		/// 動的パッシブに値を加える　攻撃、防御、クリティカル
		/// </summary>
		/// <param name="casterInstID"></param>
		/// <param name="skill"></param>
		public void AddDynamicPassiveAbility(int casterInstID, SkillWrapper skill)
		{
            // Records one more source of a dynamic passive, then resolves that type again.
            Dictionary<E_SUB_SKILL_TYPE, List<KeyValuePair<int, SkillWrapper>>>dic = this.m_appliedPassiveSkills;
            if (!dic.ContainsKey(skill.SubSkillType))
			{
                dic.Add(skill.SubSkillType, new List<KeyValuePair<int, SkillWrapper>>());
			}

			List<KeyValuePair<int, SkillWrapper>> list = dic[skill.SubSkillType];

			// すでに同じ相手から発動した同じスキルなら上書きしない
			for (int i = 0; i < list.Count; i++)
			{
				KeyValuePair<int, SkillWrapper> item = list[i];
				// The same skill ID from the same caster is ignored. The same caster with a
				// different skill of this type, or another caster with the same skill, is added as
				// a new entry.
				if (item.Key == casterInstID)
				{
					if (list[i].Value.ID == skill.ID)
					{
						return;
					}
				}
			}
			list.Add(new KeyValuePair<int, SkillWrapper>(casterInstID, skill));

			ApplyDynamicPassive(skill.SubSkillType);
		}


        /// <summary>
        /// 変動するパッシブの増減効果を受けず返す
        /// </summary>
        public int GetStaticPassive(E_SUB_SKILL_TYPE subSkillType)
        {
            // Returns 0 for a type with no static total.
            if (m_staticPassive.ContainsKey(subSkillType))
            {
                return m_staticPassive[subSkillType];
            }
            return 0;
		}

		/// <summary>
        /// 静的パッシブに値を加える　攻撃、防御、クリティカル
        /// </summary>
        /// <param name="subSkillType"></param>
        /// <param name="resultValue"></param>
		public void AddStaticPassiveAbility(E_SUB_SKILL_TYPE subSkillType, int resultValue)
		{
			// The first switch handles flags and HP: IMMUNE, MEZ_IMMUNE, MAX_HP and HP return at
			// once, and STUN and SILENCE do nothing. SPECIAL adds to the team's starting special
			// points and then reaches the second switch, which ignores it.
			switch (subSkillType)
				{
				case E_SUB_SKILL_TYPE.IMMUNE:
					this.IsImmune = true;
					return;
				case E_SUB_SKILL_TYPE.MEZ_IMMUNE:
					this.IsMezImmune = true;
					return;
				case E_SUB_SKILL_TYPE.STUN:
					// 行動不能
					break;
				case E_SUB_SKILL_TYPE.SILENCE:
					// スキル使用不能
					break;
				// MAX_HP and HP both go to m_passiveHPPoint, so either one raises MaxHP by
				// resultValue; current HP is not changed here.
				case E_SUB_SKILL_TYPE.MAX_HP:
					// 最大HP
					this.m_passiveHPPoint += resultValue;
					return;

				case E_SUB_SKILL_TYPE.HP:
					// 現在HP
					this.m_passiveHPPoint += resultValue;
					return;
				case E_SUB_SKILL_TYPE.SPECIAL:
					BattleDebugLogger.Debug("InitSpecialGage Passive AbilityValue[" + resultValue + "]");
					// 初期必殺ポイント 
					this.TeamManager.AddDefaultSpecialSkillPoint(resultValue);
					break;
			}


			switch (subSkillType)
			{
				case E_SUB_SKILL_TYPE.ATTACK:
				case E_SUB_SKILL_TYPE.DEFENSE:
				case E_SUB_SKILL_TYPE.CRITICAL_PERCENT:
					// Attack, defense and critical totals accumulate: two ATTACK calls with 50 and
					// 30 store 80. Other types that reach this switch are ignored.
					if (!m_staticPassive.ContainsKey(subSkillType))
					{
						m_staticPassive.Add(subSkillType, resultValue);
					}
					else
					{
						m_staticPassive[subSkillType] += resultValue;
					}
					break;
			}
		}
		#endregion

		#region Active Skills

	
		/// <summary>
        /// アクティブなバフ、デバフの適用
        /// </summary>
		public bool ApplyBuffDebuff(BuffDebuffSkillWrapper buff)
		{
			// A dead unit takes no buffs and the call returns false; otherwise the buff is
			// recorded and the call returns true.
			if (IsDead) { return false; }

			if (buff.Struct().LastTurnEffect)
			{
				BattleDebugLogger.Debug("Buff[" + buff.ID + "] Last Effect Applied[" + buff.Duration + "]");
			}

			// DotDamageは、Turn毎の計算でダメージを受けるように
			if (buff.SubSkillType != E_SUB_SKILL_TYPE.DOT_DAMAGE)
			{
				// DOT_DAMAGE is not applied now; it is applied from DecreaseBuffDebuffDuration
				// instead. Every other buff takes effect at once.
				buff.Apply(this);
			}

            if (buff.SubSkillType == E_SUB_SKILL_TYPE.SHIELD)
            {
				// A shield sits in both lists: in this one for GetTotalShieldHP and
				// DecreaseShieldHP, and in the buff list for duration and removal.
				this.m_appliedShields.Add(buff as ShieldBuffSkillWrapper);
            }

			m_appliedBuffDebuffSkills.Add(buff);
			return true;
		}

		/// <summary>
		/// バフかデバフが重複して適用されていないかをチェック。
		/// 新しいほうが強いので、強度はもとめない。
		/// </summary>
		/// <param name="buff"></param>
		/// <returns></returns>
		public int GetBuffDebuff(BuffDebuffSkillWrapper buff)
		{
			// Returns the given buff's ID when any applied entry shares it, else 0; strength is
			// not compared.
			for (int i = 0; i < m_appliedBuffDebuffSkills.Count; i++)
			{
				BuffDebuffSkillWrapper item = m_appliedBuffDebuffSkills[i];
				if (item.ID == buff.ID)
				{
					return buff.ID;
				}
			}
			return 0;
		}
		
		public void RemoveBuffDebuff(BuffDebuffSkillWrapper buff, bool isAfterAttack, bool isRemovedByReleaseBuff)
		{
			// Remove undoes the buff on this unit first. A removal notice is created only for
			// timed buffs (Duration not -1) on a living unit, so instant buffs and removals from a
			// dead unit send no notice.
			buff.Remove(this, isRemovedByReleaseBuff);
            if (buff.Struct().Duration != -1 &&
                !this.IsDead)
			{
				s_battleStageManager.CreateRemoveBuffDebuffNoti(buff.ActionManager, isAfterAttack, isRemovedByReleaseBuff);
			}

			// シールド補正
			if (buff.SubSkillType == E_SUB_SKILL_TYPE.SHIELD)
			{
				// A shield must also leave m_appliedShields, or GetTotalShieldHP would still count
				// it.
				RemoveShield(buff as ShieldBuffSkillWrapper);
			}

			m_appliedBuffDebuffSkills.Remove(buff);
		}
		public void RemoveBuffDebuff(E_SUB_SKILL_TYPE buffType, bool isAfterAttack, bool isRemovedByReleaseBuff)
		{
			// Removes only the first applied buff of this sub-type.
			for (int i = 0; i < m_appliedBuffDebuffSkills.Count; i++)
			{
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				if (buff.SubSkillType == buffType)
				{
					RemoveBuffDebuff(buff, isAfterAttack, isRemovedByReleaseBuff);
					break;
				}
			}
		}

		public void ReleaseDebuff(bool isAfterAttack = false)
		{
			// Walks backward because RemoveBuffDebuff deletes from this list; a forward walk would
			// skip the entry after each removal. Removed debuffs are flagged as released.
			for (int i = m_appliedBuffDebuffSkills.Count - 1; i >= 0; i--)
			{
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				if (buff.IsDebuff)
				{
					RemoveBuffDebuff(buff, isAfterAttack, true);
				}
			}
		}
		
		public void ReleaseBuff(bool isAfterAttack = false)
		{
			// The same backward walk as ReleaseDebuff, here for buffs, also flagged as released.
			for (int i = m_appliedBuffDebuffSkills.Count - 1; i >= 0; i--)
			{
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				if (buff.IsBuff)
				{
					RemoveBuffDebuff(buff, isAfterAttack, true);
				}
			}
		}

        /// <summary>
        /// buffに該当するバフデバフを返す。
        /// </summary>
		public BuffDebuffSkillWrapper FindBuffDebuff(bool isBuff, E_SUB_SKILL_TYPE buffType)
		{
			// Returns the first applied entry that matches both the buff or debuff side and the
			// sub-type, or null.
			for (int i = 0; i < m_appliedBuffDebuffSkills.Count; i++)
			{
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				if (buff.IsBuff == isBuff &&
					buff.SubSkillType == buffType)
				{
					return buff;
				}
			}
			return null;
		}

		/// <summary>
		/// パッシブもfindする
		/// </summary>
		public bool HasBuffDebuff(E_TARGET_BUFF_TYPE targetBuffType)
		{
			// For the stat up and down types, an applied buff or debuff counts first. Failing
			// that, the first passive of that stat counts if its Amount is positive (up) or
			// negative (down); for example, an ATTACK passive with Amount -10 gives true for
			// ATTACK_DOWN and false for ATTACK_UP.
			switch (targetBuffType)
			{
			case E_TARGET_BUFF_TYPE.ATTACK_UP:
				{
					if (FindBuffDebuff(true, E_SUB_SKILL_TYPE.ATTACK) != null)
					{
						return true;
					}
					SkillWrapper passive = GetPassive(E_SUB_SKILL_TYPE.ATTACK);
					return passive != null && passive.Amount > 0;
				}
					
			case E_TARGET_BUFF_TYPE.ATTACK_DOWN:
				{
					if (FindBuffDebuff(false, E_SUB_SKILL_TYPE.ATTACK) != null)
					{
						return true;
					}
					SkillWrapper passive = GetPassive(E_SUB_SKILL_TYPE.ATTACK);
					return passive != null && passive.Amount < 0;
				}
					
			case E_TARGET_BUFF_TYPE.DEFENSE_UP:
				{
					if (FindBuffDebuff(true, E_SUB_SKILL_TYPE.DEFENSE) != null)
					{
						return true;
					}
					SkillWrapper passive = GetPassive(E_SUB_SKILL_TYPE.DEFENSE);
					return passive != null && passive.Amount > 0;
				}
					
			case E_TARGET_BUFF_TYPE.DEFENSE_DOWN:
				{
					if (FindBuffDebuff(false, E_SUB_SKILL_TYPE.DEFENSE) != null)
					{
						return true;
					}
					SkillWrapper passive = GetPassive(E_SUB_SKILL_TYPE.DEFENSE);
					return passive != null && passive.Amount < 0;
				}
					
			case E_TARGET_BUFF_TYPE.CRITICAL_UP:
				{
					if (FindBuffDebuff(true, E_SUB_SKILL_TYPE.CRITICAL_PERCENT) != null)
					{
						return true;
					}
					SkillWrapper passive = GetPassive(E_SUB_SKILL_TYPE.CRITICAL_PERCENT);
					return passive != null && passive.Amount > 0;
				}
					
			case E_TARGET_BUFF_TYPE.CRITICAL_DOWN:
				{
					if (FindBuffDebuff(false, E_SUB_SKILL_TYPE.CRITICAL_PERCENT) != null)
					{
						return true;
					}
					SkillWrapper passive = GetPassive(E_SUB_SKILL_TYPE.CRITICAL_PERCENT);
					return passive != null && passive.Amount < 0;
				}

			case E_TARGET_BUFF_TYPE.DOT_DAMAGE:
				// DOT is looked up on the debuff side only.
				return FindBuffDebuff(false, E_SUB_SKILL_TYPE.DOT_DAMAGE) != null;

			case E_TARGET_BUFF_TYPE.STUN:
				// STUN, IMMUNE and MEZ_IMMUNE read the flags directly.
				return this.IsStunned;

			case E_TARGET_BUFF_TYPE.IMMUNE:
				return this.IsImmune;
				
			case E_TARGET_BUFF_TYPE.MEZ_IMMUNE:
				return this.IsMezImmune;

			case E_TARGET_BUFF_TYPE.RESIST_SILENCE:
				{
					// The resist and shield types count an applied buff or any passive of that
					// type, whatever its Amount.
					if (FindBuffDebuff(true, E_SUB_SKILL_TYPE.RESIST_SILENCE) != null)
					{
						return true;
					}
					if (GetPassive(E_SUB_SKILL_TYPE.RESIST_SILENCE) != null)
					{
						return true;
					}
					return false;
				}

			case E_TARGET_BUFF_TYPE.RESIST_STUN:
				{
					if (FindBuffDebuff(true, E_SUB_SKILL_TYPE.RESIST_STUN) != null)
					{
						return true;
					}
					if (GetPassive(E_SUB_SKILL_TYPE.RESIST_STUN) != null)
					{
						return true;
					}
					return false;
				}

			case E_TARGET_BUFF_TYPE.SHIELD:
				{
					if (FindBuffDebuff(true, E_SUB_SKILL_TYPE.SHIELD) != null)
					{
						return true;
					}
					if (GetPassive(E_SUB_SKILL_TYPE.SHIELD) != null)
					{
						return true;
					}
					return false;
				}

			// Any other target type returns false.
			default:
				return false;
			}
		}

		/// <summary>
		/// 行動者指定でも検索できる
		/// バフ、デバフだけ。パッシブは見ない
		/// </summary>
		public BuffDebuffSkillWrapper FindBuffDebuff(E_SUB_SKILL_TYPE buffType, BattleObjectWrapper caster)
		{
			// The caster is matched by reference against the buff's ActionManager.
			for (int i = 0; i < m_appliedBuffDebuffSkills.Count; i++)
			{
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				if (buff.SubSkillType == buffType &&
				    buff.ActionManager.Caster == caster)
				{
					return buff;
                }
			}
			return null;
        }

		protected void RemoveInstantBuffDebuffs()
		{
			// Walks backward because RemoveBuffDebuff shrinks the list.
			for (int i = m_appliedBuffDebuffSkills.Count - 1; i >= 0; i--)
			{
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				// A Duration of -1 in the skill struct marks an instant effect.
				if (buff.Struct().Duration == -1)
				{
					// 瞬間効果バフ、デバフはリストから削除
					RemoveBuffDebuff(buff, false, false);
				}
			}
		}

		/// <summary>
		/// バフ、デバフの効果寿命を減らす
		/// </summary>
		public void DecreaseBuffDebuffDuration()
		{
			// A dead unit's buffs do not tick.
			if (IsDead) { return; }

			for (int i = m_appliedBuffDebuffSkills.Count - 1; i >= 0; i--)
			{
				// HP before this buff is kept so the notice can carry the change the buff caused.
				int beforeHP = HP;
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				// Duration drops first. The buff then applies again unless this is its first
				// duration tick or it reports itself not appliable.
				buff.DecreaseDuration();

				// 初回でなければApply
				if (!buff.IsFirstDuration && buff.IsAppliable)
				{
					buff.Apply(this);
				}

				// SubSkillType
				AddHpNoti sendData = null;
                // For HP and DOT_DAMAGE buffs, a notice with the new HP and the difference is
                // built now but sent only after any removal below. Example: HP 500 and a DOT
                // dealing 40 give a notice with HP 460 and -40.
                if (buff.SubSkillType == E_SUB_SKILL_TYPE.HP ||
				    buff.SubSkillType == E_SUB_SKILL_TYPE.DOT_DAMAGE)
				{
					sendData =
						HPSkillHandler.CreateSubAddHpNoti(buff.ActionManager, HP, HP - beforeHP, true);
                }

				// 寿命終わったらRemove
				if (buff.Duration <= 0)
				{
					// An expired buff is removed here, which can send its removal notice before
					// the HP notice.
					RemoveBuffDebuff(buff, false, false);
				}

				// 寿命を減らしたあとに計算する。
				// removeバフがあればremoveされたあとフォローに入るため
                if (sendData != null)
                {
					s_battleStageManager.SendCommonPacket(sendData);
                }
				// Once the unit dies, the remaining buffs are not ticked.
				if (IsDead)
				{
					break;
				}
				
			}
		}

		/// <summary>
		/// 加算値が入る
		/// </summary>
		protected int CalcAddBuffDebuff(E_SUB_SKILL_TYPE subSkillType)
		{
			int value = 0;
			int count = 0;
			// Sums every applied entry of the sub-type. PERCENT entries take Amount per
			// PERCENT_UNIT of the default value of the buff's ApplyStat, and others add Amount
			// directly; for example, a default attack of 1000 with a buff at 20% of PERCENT_UNIT
			// and an absolute entry of -50 gives 200 - 50 = 150.
			for (int i = 0; i < m_appliedBuffDebuffSkills.Count; i++)
			{
				BuffDebuffSkillWrapper buff = m_appliedBuffDebuffSkills[i];
				if (buff.SubSkillType != subSkillType) { continue; }

				int item = 0;
				if (buff.ApplyType == E_APPLY_TYPE.PERCENT)
				{
					item = (int)(GetDefaultValueByApplyStat(buff.Struct().ApplyStat)
                                  * (buff.Amount / (float)GameConfig.Instance.PERCENT_UNIT));
				}
				else
				{
					item = buff.Amount;
				}

				// Debuffも同様に計算
				value += item;
                count++;
			}
            // With no matching entry the result is 0.
            return value;
		}

		#endregion

		#region Battle対象外
		/// <summary>
		/// 挑発者を設定する
		/// </summary>
		public void SetProvocateur(BattleObjectWrapper battleObject)
		{
			// Passing null clears the provocation, which makes IsProvocated false.
			this.Provocateur = battleObject;
		}
#endregion

		#region Shield
		public void AddShield(ShieldBuffSkillWrapper shield)
		{
            // A shield already in the list, by reference, is not added again.
            if (!m_appliedShields.Contains(shield))
            {
                m_appliedShields.Add(shield);
            }
		}
		public void RemoveShield(ShieldBuffSkillWrapper shield)
		{
			m_appliedShields.Remove(shield);
		}
		public int GetTotalShieldHP()
		{
			int total = 0;
			for (int i = 0; i < m_appliedShields.Count; i++)
			{
				total += m_appliedShields[i].ShieldHP;
			}
			return total;
		}
		public void RemoveUsedShields()
		{
			for (int i = m_appliedShields.Count - 1; i >= 0; i--)
			{
				// RemoveBuffDebuff also takes the shield out of this list, so the index is checked
				// again before each use.
				if (i >= m_appliedShields.Count) { continue; }
				if (m_appliedShields[i].IsUsedUp)
				{
					// Used-up shields go through RemoveBuffDebuff, so they leave the buff list too
					// and any notice carries isAfterAttack true.
					RemoveBuffDebuff(m_appliedShields[i], true, false);
				}
			}
		}

		/// <summary>
		/// 反対側の親が、被ダメージをCalcしていることに注意
		/// </summary>
		public void DecreaseShieldHP(int totalDamage)
		{
			// The sign of totalDamage is dropped, and shields absorb damage in list order.
			int damage = Math.Abs(totalDamage);
			for (int i = 0; i < m_appliedShields.Count; i++)
			{
				int shieldHp = m_appliedShields[i].ShieldHP;
				// Example: shields of 30 and 50 with damage -60. The first shield takes 30,
				// leaving 30, and the second takes 30 and stops the loop.
				if (shieldHp < damage)
				{
					
					m_appliedShields[i].AddDamage(shieldHp);
					damage -= shieldHp;
				}
				else
				{
					m_appliedShields[i].AddDamage(damage);
					// Any damage left after the last shield is not passed on from here.
					break;
				}
			}		
		}
		#endregion

		public string ToStringBuffDebuff()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < m_appliedBuffDebuffSkills.Count; i++)
			{
				// Entries are appended with no separator; an empty list gives an empty string.
				sb.Append(string.Format("Buff InstID[{0}] SubSkillType[{1}] CasterID[{2}]", 
				                        m_appliedBuffDebuffSkills[i].InstID,
                                        m_appliedBuffDebuffSkills[i].SubSkillType,
                                        m_appliedBuffDebuffSkills[i].ActionManager.Caster.BattleObject.InstID));
			}
			return sb.ToString();
		}
	}
}
