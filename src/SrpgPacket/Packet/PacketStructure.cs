using System;
using System.Collections.Generic;
using SrpgPacket.Common;

namespace SrpgPacket.Packet
{
	// 로그인
	public class LoginAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,				// 성공
			NOT_JOIN = 1,				// 미가입유저
			CANT_LOGIN = 2,				// 로그인 불가 (AD인증 실패)
			DB_GET_CRITICAL_ERR = 3,	// 유저 기본 데이터 정보 조회 실패
			DB_GET_STATUS_ERR = 4,		// 유저 상태 정보조회 실패 (현재는 스테미너 조회 실패)
			DB_UPDATE_CRITICAL_ERR = 5,	// 유저 데이터 갱신 실패
			DB_GET_COUNT_BOOST_ERR = 6,	// 유저 혜택 수량 조회 실패
			DB_GET_PERIOD_BOOST_ERR = 7,// 유저 기간혜택 조회 실패
			DB_GET_MECHA_ERR = 8,		// 유저 메카 목록 조회 실패
			DB_GET_CHARACTER_ERR = 9,	// 유저 캐릭터 목록 조회 실패
            DB_GET_CRYSTAL_ERR = 10,    // 유저 크리스탈 목록 조회 실패
            DB_ERR_GET_EMBLEM = 11,		// 유저 엠블럼 조회 실패
            DB_ERR_GET_ITEM = 12,       // 유저 아이템 조회 실패
		}

		public string Cookie;								// 쿠키값
		public bool IsNewUser;								// 신규유저 여부 (뉴비면 true)

		// 유저정보
		public string Nick;									// 사령관 닉네임
		public int Exp;										// 경험치
		public int Level;                                   // 레벨
        public int MileageExp;								// 마일리지 경험치
        public int MileageLevel;                            // 마일리지 레벨
        /// <summary>
        /// A value of 0 stands for no captain mecha set.
        /// </summary>
        public UInt64 CaptainMechaUid = 0;      // 대표 메카 UID
		public int Gold;									// 금화량
		public int Gear;									// 캐시량
		public int Energy;                                  // 스테미너량
		public DateTime LastEnergyUpdate;					// 스테미너 갱신일

		// PVP 티켓(콜로세움) 정보
		public int PVPTicketCount;							// PVP 티켓 수
		/// <summary>
		/// Tickets are granted once an hour counting from this time, so the client can work out the
		/// next grant as this time plus one hour.
		/// </summary>
		public DateTime LastPVPTicketUpdate;				// 최근 PVP 티켓 갱신일 => PVP 티켓은 갱신시간부터 1시간 주기로 지급됨 (UpdateTime 기준)

        // 무한 제로 티켓 정보
        public int InfinityTicketCount;                     // 무한제로 티켓 수
        /// <summary>
        /// Uses the same hourly grant rule as the PvP ticket, counted from its own update time.
        /// </summary>
        public DateTime LastInfinityTicketUpdate;           // 최근 무한제로 티켓 갱신일 => 무한제로 티켓은 갱신시간부터 1시간 주기로 지급됨 (UpdateTime 기준)

		// 뽑기 관련 정보
		public int GachaBonusAccumulationPoint;				// 뽑기복권 누적보너스 포인트
		public int GachaBonusPoint;							// 뽑기복권 보너스 포인트
		public int GachaBonusReceivedIndex;					// 뽑기복권 수령 단계

		public List<int> SpecialGachaCardList;              // 특별지원 리스트
		public DateTime RefreshSpecialGachaExpiration;      // 특별지원 리셋 시간

		// 슬롯 관련 정보
		public int MechaBuySlotCount;                       // 추가로 구매한 메카 슬롯 개수
		public int CharacterBuySlotCount;                   // 추가로 구매한 캐릭터 슬롯 개수

		// 해당 유저의 상점 구매 기록 리스트
		public List<ItemShopUserRecord> ItemShopUserRecordList;

		// 수신 콜
		public int CallID;

		// 접속, 가입
		public int ConsecutiveLoginCount;					// 연속 로그인 횟수
		public DateTime LastLoginDate;						// 최근 로그인 시간
		public DateTime RegDate;							// 가입일
		public DateTime LastAttendanceRewardDate;			// 최근 출석 리워드 시간

		// 게임 컨텐츠 정보
		public int LastClearedStageId;						// 최근 클리어한 스테이지 ID
		public int LastPlayedStageId;						// 최근 진행한 스테이지 ID
		public int CurrentRaidGroupId;						// 현재 레이드 그룹 ID
        public StageStars StageStars;						// 스테이지 스타 정보
		public List<CollectStageStarsReward> CollectStageStarsRewards;	// 획득한 보상정보
		public List<PlayedSpecialStage> PlayedSpecialStages;			// 챌린지 스테이지 진행상태
		public List<ProgressSpecialStage> ProgressSpecialStages;        // 각 필드에서의 진행한 스테이지 정보
        public QuestExpirationInfo DailyQuest;              // 일일 퀘스트 만료시간
        public QuestExpirationInfo WeeklyQuest;             // 주간 퀘스트 만료시간
        public List<CollectQuest> Quests;					// 진행중인 퀘스트 정보 리스트
        public List<CollectAlbum> CollectAlbums;			// 앨범 목록
        public List<DateTime> NPCHelperExpirations;			// NPC Helper 만료시간

		// 혜택
		public Dictionary<int, PeriodBoost> PeriodBoosts;	// 유저 기간별 혜택 리스트

        // 소지품
        public SortedDictionary<UInt64, MechaCard> MechaInven;          // 메카 카드 목록
        public SortedDictionary<UInt64, CharacterCard> CharacterInven;  // 캐릭터 카드 목록
        public Dictionary<int, ItemAndCount> CrystalInven;              // 크리스탈 아이템 소지 목록
        public List<int> CallInven;         // 수집한 콜 목록
        public Dictionary<int, ItemAndCount> ItemInven;             // 유저의 아이템 소지 목록
        public Dictionary<int, PeriodItem> PeriodItemInven;         // 유저가 소지한 기간 아이템 목록

		public int DeletedFriendCount;						// 삭제한 친구 수

        // 추가 가챠 정보
        public int MechaCardRewardPoint;                    // 아이템 렙업 포인트
        public int CharacterCardRewardPoint;                // 캐릭터 렙업 포인트

        public int CharacterGachaCount;                     // 캐릭터 추가 가챠 횟수
        public DateTime CharacterGachaExpireDate;           // 캐릭터 추가 가챠 시간
        public int MechaGachaCount;                         // 메카 추가 가챠 정보
        public DateTime MechaGachaExpireDate;               // 메카 추가 가챠 시간

        // PVP 토너먼트
        public int PVPTournamentID;                         // PVP 토너먼트 ID

        // GM 정보
        public bool IsOperator;								// GM 계정여부이면 true

		public override ushort ProtocolID()
		{
			// The protocol number must match the server exactly; login acks use 3 with no paired
			// request in this file.
			return (ushort)E_PID.LOGIN_ACK;
		}
	}

	// 강제 로그아웃
	public class LogoutReq : SrpgProtocolReq
	{
		public override ushort ProtocolID()
		{
			return (ushort)E_PID.LOGOUT_REQ;
		}
	}
	// 강제 로그아웃
	public class LogoutAck : SrpgProtocolAck
	{
		public override ushort ProtocolID()
		{
			return (ushort)E_PID.LOGOUT_ACK;
		}
	}

	// 메카 장착 변경
	public class MountMechaReq : SrpgProtocolReq
	{
		/// <summary>
		/// Maps one UID to another and is echoed as MountDataResult; each key can appear only once,
		/// so a unit takes one mounting per request.
		/// </summary>
		public Dictionary<UInt64, UInt64> MountData;

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.MOUNT_MECHA_REQ;
		}
	}
	public class MountMechaAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,
			NOT_FOUND_USER = 1,			// 유저정보가 없음
			NOT_EXISTS_MECHA_ID = 2,	// 메카 인덱스가 존재하지 않음
			NOT_EXISTS_CHARACTER_ID = 3,// 캐릭터 인덱스가 존재하지 않음
			DB_REPLACE_ERR = 4,			// DB 오류
		}

		// 결과 정보
		public Dictionary<UInt64, UInt64> MountDataResult;

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.MOUNT_MECHA_ACK;
		}
	}

	// 재로그인 체크
	public class ReloginReq : SrpgProtocolReq
	{
		public string Cookie;			// 쿠키

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.RELOGIN_REQ;
		}
	}
	public class ReloginAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,				// 성공
			EXPIRED = 1,				// 만료
			ALREADY_LOGINED = 2,		// 이미 접속중인 상태
		}

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.RELOGIN_ACK;
		}
	}

	// 유저 데이터 초기화
	public class ResetUserDataReq : SrpgProtocolReq
	{
		public override ushort ProtocolID()
		{
			return (ushort)E_PID.RESET_USER_DATA_REQ;
		}
	}
	public class ResetUserDataAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,
			DB_USER_REPLACE_ERR = 1,	// 유저 데이터 갱신 실패
		}

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.RESET_USER_DATA_ACK;
		}
	}

	// 카드 판매
	public class SellCardReq : SrpgProtocolReq
	{
		public E_CARD_KIND CardKind;				// 판매하고자 하는 카드 종류
		public List<UInt64> CardUIDs;				// 판매하고자 하는 카드

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SELL_CARD_REQ;
		}
	}

	public class SellCardAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,				// 성공
			NOT_FOUND_USER = 1,			// 유저정보가 없음
			NOT_EXISTS_CAPTAIN = 2,		// 대장님이 존재하지 않음 (혹은 DB조회에 실패함)
			CANT_SELL_CAPTAIN_CHARACTER = 3,// 해당 메카 캡틴을 등록한 캐릭터를 판매하려고 함
			NOT_EXISTS_CARD = 4,		// 해당 카드가 존재하지 않음
			NOT_EXISTS_SPEC = 5,		// 해당 카드 명세를 찾을 수 없음
			INVALID_CARD_KIND = 6,		// 잘못된 카드 종류
			CANT_SELL_CAPTAIN = 7,		// 캡틴 메카 판매 불가
			DB = 8,						// DB 오류
            DB_REPLACE_USER_ERR = 9,    // 유저 DB 갱신 실패
            DB_REPLACE_CHARACTER_ERR = 10,  // 캐릭터 DB 갱신 실패
            DB_REPLACE_MECHA_ERR = 11,      // 메카 DB 갱신 실패
		}

		public E_CARD_KIND CardKind;				// 판매하고자 하는 카드 종류
		/// <summary>
		/// May hold fewer UIDs than were sent, because only cards that actually sold are returned;
		/// the client should remove exactly these.
		/// </summary>
		public List<UInt64> RemoveCardUIDs;			// 판매 성공한 카드 목록

		/// <summary>
		/// The currency that sale proceeds were paid in; Q and C are the codes the comment uses for
		/// cores and crystals.
		/// </summary>
		public E_SELL_COST_TYPE SellCostType;		// 가격 획득 재화 종류 (Q : 코어, C : 크리스탈)
		public int SellCostValue;					// 판매 후 금화량
		public int UserCostValue;					// 판매 후 뽑기 재화량

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SELL_CARD_ACK;
		}
	}

	// 크리스탈 판매
	public class SellCrystalReq : SrpgProtocolReq
	{
		// 판매 목록
		// <크리스탈 ID, 개수 >
		public Dictionary<int, int> SellCrystals;

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SELL_CRYSTAL_REQ;
		}
	}

	public class SellCrystalAck : SrpgProtocolAck 
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,				// 성공
			NOT_ENOUGH_CRYSTAL = 1,		// 크리스탈 수량 부족
			NOT_FOUND_USER = 2,			// 유저를 찾지 못함
			NOT_EXISTS_CRYSTAL = 3,		// 크리스탈 정보가 없음
			NOT_EXISTS_CRYSTAL_SPEC = 4,// 크리스탈 명세가 없음
            DB_REPLACE_USER_ERR = 5,    // 유저 DB 갱신 실패
		}

		// 판매 성공 목록
		public Dictionary<int, int> RemoveCrystals;

		public int AddGold;		// 추가된 금화량
		public int UserGold;	// 최종 갱신된 유저 금화량

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SELL_CRYSTAL_ACK;
		}
	}

	// 배틀 포지션 설정 저장
	public class SetBattlePositionsReq : SrpgProtocolReq
	{
        /// <summary>
        /// Defaults to "COMMON" so a request that never sets an ID saves the shared formation; the
        /// tournament entry request likewise expects only that COMMON formation.
        /// </summary>
        public string BattlePositionID = "COMMON"; // 배틀포지션 설정 ID
        public byte PositionSetIndex;			// 배틀포지션 설정 저장할 인덱스

		public List<BattlePos> Positions;		// 배틀포지션 설정
        /// <summary>
        /// The Ack echoes this flag back, so the client can tell a save made at battle start apart
        /// from an ordinary save.
        /// </summary>
        public bool IsBattleStarting;           // 결투 시작시에만 배치를 요청하도록 체킹하기 위한 기능

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SET_BATTLE_POSITIONS_REQ;
		}
	};
	public class SetBattlePositionsAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,				// 성공
			NOT_FOUND_USER = 1,			// 유저정보가 없음
			NOT_EXISTS_MECHA = 2,		// 메카가 존재하지 않는 경우
			NOT_EXISTS_CHARACTER = 3,	// 캐릭터가 존재하지 않는 경우
			NOT_EXISTS_LEADER_SPEC = 4,	// 대장님 정보가 존재하지 않는 경우
			NOT_ENOUGH_SET = 5,			// 배치된 메카 캐릭터 수가 부족한 경우
			NOT_ENOUGH_SLOT = 6,		// 슬롯 수보다 많은 메카 캐릭터 수
			NOT_MOUNT_MECHA = 7,		// 장착하지 않은 메카를 배치함
			INVALID_SLOT_INDEX = 8,		// 잘못된 슬롯 인덱스
			ALREADY_POSITION_CHARACTER = 9,	// 중복된 캐릭터 배치
			ALREADY_POSITION_MECHA = 10,	// 중복된 메카 배치
			OUT_OF_POSITION = 11,		// 배틀 포지션 벗어남
			DB_REPLACE_POS_ERR = 12,	// 배틀 포지션 DB 갱신 실패
		}

        public string BattlePositionID;         // 설정을 저장할 BattlePositionID
        public byte PositionSetIndex;			// 저장하고자 했던 인덱스

		/// <summary>
		/// Filled only when Err is SUCCESS; on any other result the client should not read this
		/// list.
		/// </summary>
		public List<BattlePos> Positions;		// 성공한 경우에만 설정됨
        public bool IsBattleStarting;           // 시작시에만 전송되면 true

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SET_BATTLE_POSITIONS_ACK;
		}
	};

	// 캡틴 설정 요청
	public class SetCaptainReq : SrpgProtocolReq
	{
		public UInt64 MechaUID;			// 설정하고자 하는 메카 ID

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SET_CAPTAIN_REQ;
		}
	}
	public class SetCaptainAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,				// 성공
			NOT_FOUND_USER = 1,			// 유저정보가 없음
			NOT_EXISTS_MECHA = 2,		// 해당 메카가 존재하지 않음
			NOT_MOUNTED_MECHA = 3,		// 장착하지 않은 메카입니다
			ALREADY_CAPTAIN = 4,		// 이미 캡틴 메카
			DB = 5,						// DB 오류
		}

		public UInt64 MechaUID;		// 설정 결과

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SET_CAPTAIN_ACK;
		}
	}

	// 대장님 닉네임 설정
	public class SetLeaderNickReq : SrpgProtocolReq
	{
		public string LeaderNick;       // 설정하고자 하는 대장님 닉네임

        /// <summary>
        /// When set, the duplicate-nickname check is skipped for account migration, so DUPLICATED
        /// should not come back in that mode.
        /// </summary>
        public bool IsMigrationMode;    // 계정 이전시에는 중복체킹을 하지 않음

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SET_LEADER_NICK_REQ;
		}
	}
	public class SetLeaderNickAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,			// 성공
			DUPLICATED = 1,			// 중복 닉네임
			WRONG_NICK = 2,			// 필터 통과되지 않음
			DB_REPLACE_ERR = 3,		// DB 갱신 실패
			NOT_FOUND_USER = 4,		// 유저가 없는 경우
		}
		public string LeaderNick;		// 설정 완료된 닉네임

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.SET_LEADER_NICK_ACK;
		}
	}

    // 카드 초월(초월 연성)
    public class TranscendReq : SrpgProtocolReq
    {
        /// <summary>
        /// INVALID_CARD here means there is no target card; the server then works from DestCardUID
        /// or DestItemID alone.
        /// </summary>
        public E_CARD_KIND SrcCardKind;     // 연성 당할 카드 종류 (E_CARD_KIND.INVALID_CARD : 연성 당할 카드 없음)
        public UInt64 SrcCardUID;           // 연성 당할 카드
        /// <summary>
        /// Only one of DestCardUID or DestItemID is expected to describe the material; giving
        /// neither for a target that needs a material is answered with NOT_MATCH_RESOURCE.
        /// </summary>
        public UInt64 DestCardUID;          // 연성 재료 카드 (소지할 경우)
        public int DestItemID;              // 연성 재료 아이템 (소지한 경우)

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.TRANSCEND_REQ;
        }
    }

    public class TranscendAck : SrpgProtocolAck
    {
        public E_ERR Err;
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER = 1,                 // 유저 조회 실패
            NOT_FOUND_SRC_CARD = 2,             // 연성 당할 카드 조회 실패
            NOT_FOUND_DEST_CARD = 3,            // 연성 재료 카드 조회 실패
            NOT_FOUND_SRC_CARD_CSV = 4,         // 연성 당할 카드 CSV 조회 실패
            NOT_FOUND_DEST_CARD_CSV = 5,        // 연성 재료 카드 CSV 조회 실패
            NOT_FOUND_SRC_CARD_TRANSCENDENCE_CSV = 6,   // 연성 당할 카드 CSV에 초월연성 목록이 있는지 조회 실패
            NOT_FOUND_RESOURCE_ITEM_CSV = 7,            // 연성 재료 아이템 CSV 조회 실패
            NOT_MATCH_SRC_CARD_WITH_DEST_CARD = 8,      // 연성 당할 카드에 초월 조건 속성에 명시된 무기 연동이 아닌 경우
            NOT_MATCH_RESOURCE = 9,                     // 연성 재료가 조건에 맞지 않음 (연성 당할 카드에 초월 재료 연성 중, DestCardUID 혹은 DestItemID가 명시되지 않은 경우, ...)
            NOT_MATCH_SYNCHRO = 10,                     // 초월하려는 카드가 무기 연동 속성인 경우, 연동할 무기 카드가 존재하지 않거나 착용중이지 않은 경우
            NOT_ENOUGH_RESOURCE_ITEM = 11,              // 아이템이 부족한 경우
            NOT_ENOUGH_COST = 12,                       // 비용이 부족한 경우
            LIMIT_SRC_CARD_TRANSCENDENCE_COUNT = 13,    // 대상 카드의 초월 횟수 제한을 넘는 경우
            ERROR_DB_UPDATING = 14,                     // DB 갱신 중 오류

        }

        public E_CARD_KIND SrcCardKind;     // 연성 당한 카드 종류 (E_CARD_KIND.INVALID_CARD : 연성 당할 카드 없음)
        public UInt64 SrcCardUID;           // 연성 당한 카드
        public int SrcCardTranscendenceCount;// 연성당한 카드의 초월 횟수
        public UInt64 RemovedDestCardUID;   // 연성대상 카드 소멸
        public int RemovedDestItemID;       // 연성 재료 아이템 소멸
        public int RemovedDestItemCount;    // 연성 재료 아이템 소멸
        /// <summary>
        /// Carried as a negative amount, so adding it to a balance subtracts the cost; for example
        /// a cost of 500 arrives as -500.
        /// </summary>
        public int ConsumeGold;             // 연성에 사용된 비용 (ConsumeGold < 0)
        public int UserGold;                // 연성 완료된 후 유저의 잔액

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.TRANSCEND_ACK;
        }
    }

    // 초월연성
    public class TranscendenceReq : SrpgProtocolReq
    {
        public E_CARD_KIND SrcCardKind;         // 연성할 카드 종류 (E_CARD_KIND.INVALID_CARD : 연성당할 카드 없음)
        public UInt64 SrcCardUid;               // 연성할 카드
        /// <summary>
        /// A HashSet, so the same material card cannot be listed twice in one request.
        /// </summary>
        public HashSet<UInt64> DestCardUids;    // 연성재료 카드

        public override ushort ProtocolID()
        {
            return 46;
        }
    }
    public class TranscendenceAck : SrpgProtocolAck
    {
        public E_ERR Err;
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER = 1,     // 유저검색 DB오류
            NOT_EXISTS_SRC = 2,     // 연성할 대상 카드가 소지하고있지 않는 경우 (DB값 검색 후 값이 없음)
            NOT_EXISTS_NEXT_EVOLVE = 3, // 다음 초월 테이블에 다음 초월시 정보가 없음
            NOT_EXISTS_DEST = 4,        // 연성 재료 카드가 없는 경우
            NOT_EXISTS_SPEC = 5,        // 재료 카드 정보가 게임 내에서 검색이 안되는 경우
            NOT_ENOUGH_DEST = 6,        // 아이템이나 카드 재료 갯수나 랭크 미달 시
            RESOURCE_MECHA_IS_CAPTAIN = 7,  // 대장님 착용 메카가 재료메카인 경우
            NOT_ENOUGH_GOLD = 8,        // 재화가 부족하여 초월이 불가능한 경우
            /// <summary>
            /// Rejected unless the card level is a multiple of 5, for example 5, 10 or 15.
            /// </summary>
            MIN_LEVEL = 9,              // 레벨이 5단위가 아닌 상태
            DB_REPLACE_MECHA_ERR = 10,  // 메카 DB 갱신 실패
            DB_REPLACE_USER_ERR = 11,   // 유저 DB 갱신 실패
        }

        public E_CARD_KIND SrcCardKind;     //연성당한 카드 종류 (E_CARD_KIND.INVALID_CARD : 연성할 카드 없음)
        public UInt64 SrcCardUid;           //연성당한 카드
        /// <summary>
        /// Lists the same UIDs that were sent as DestCardUids once they have been consumed.
        /// </summary>
        public HashSet<UInt64> RemovedCardUids; //소멸된 카드리스트 DestCardUids가 입력될 자리
        public int AfterCardID;             // 초월이 올라간 카드의 데이터 id
        public int AfterAbilityType;        //초월하고나서 어떤 능력이 변함이 있는지 체크용 초월에서는 tech에 관련된거만 넘어감
        public byte AfterAbilityGrade;      // 능력 스킬 등급
        public int AfterGrade;             // 갱신된 초월 단계
        public int AfterLevel;              // 만렙 표시가 있을 수 있기 때문에 레벨변경치 추가
        public int AfterExp;                // 경험치가 이동됫을때 갱신하는 경험치 값 갱신
        public int AfterRank;               // 갱신된 랭크
        public int AfterRankExp;            // 갱신된 랭크 경험치
        public int ConsumeGold;             // 연성에 사용된 골드
        public int UserGold;                // 연성 완료된 후 유저의 잔액

        public override ushort ProtocolID()
        {
            return 47;
        }
    }

    // 크리스탈 장착 해제
    public class UnequipCrystalReq : SrpgProtocolReq
    {
        public UInt64 MechaUID; // 장착해제를 시도할 메카 ID
        public int UnequipCrystalID; // 장착해제를 시도할 크리스탈 ID

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.UNEQUIP_CRYSTAL_REQ;
        }
    }
    public class UnequipCrystalAck : SrpgProtocolAck
    {
        public E_ERR Err;
        /// <summary>
        /// Members after SUCCESS take implicit values 1, 2, 3 and so on in declaration order, and
        /// the peer compares the numbers. Inserting or reordering a member shifts every later code,
        /// so new members belong at the end. The same holds for every enum here that has implicit
        /// values.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS = 0,            // 성공
            NOT_FOUND_USER,         // 유저 정보가 없는 경우
            NOT_EXISTS_MECHA,       // 해당 메카 정보가 없는 경우
            NOT_EXISTS_CRYSTAL,     // 해당 메카에 크리스탈이 장착되어있지 않은 경우
            NOT_EXISTS_CRYSTAL_SPEC,// 크리스탈 명세 조회되지 않은 경우
            NOT_ENOUGH_GOLD_COST,   // 재화가 부족한 경우 (연마 혹은 연금 시)
        }

        public UInt64 MechaUID;     // 장착해제 성공한 메카ID
        /// <summary>
        /// Zero-based slot index.
        /// </summary>
        public int UnequipCrystalSlotIndex; // 장착해제한 슬롯 인덱스 (0부터 시작함)
        public ItemAndCount UnequipCrystal;	// 해제된 크리스탈 데이터
        public int TotalUserGold;			// 장착해제 후 총 유저 보유한 재화량

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.UNEQUIP_CRYSTAL_ACK;
        }
    }

    // 인증번호 사용
    public class UseCouponReq : SrpgProtocolReq
    {
        public string CouponGroupCode;          // 쿠폰 그룹 코드
        public string CouponCode;               // 쿠폰 코드

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.USE_COUPON_REQ;
        }
    }

    public class UseCouponAck : SrpgProtocolAck
    {
        public E_ERR Err;
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_COUPON_CODE,                      // 쿠폰 코드가 없는 경우
            INVALID_COUPON_CODE,                        // 잘못된 쿠폰 코드
            NOT_YET_TIME,                               // 시간이 아직 시작 안됨
            EXPIRE_TIME,                                // 기간이 만료됨
            ALREADY_GET_REWARDS,                        // 보상을 이미 받았음
            ALREADY_USED,                               // 쿠폰을 이미 사용했음
            ALL_USED,                                   // 모든 쿠폰이 사용됨 (쿠폰이 소진됨)
        }

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.USE_COUPON_ACK;
        }
    }

    // 수령할 메일 요청
    public class GetMailsReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_MAILS_REQ;
        }
    }

    // 수령할 메일 응답
    public class GetMailsAck : SrpgProtocolAck
    {
        public E_ERR Err;               // 수령할 메일 에러
        public enum E_ERR
        {
            SUCCESS = 0,
            DB_GET_ERR,         // DB 조회 에러
        }

        public List<Mail> Mails;        // 등록된 메일 요소

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_MAILS_ACK;
        }
    }

    // 메일 팝업 요청
    public class PopMailReq : SrpgProtocolReq
    {
        public UInt64 MailUID;      // 팝업할 메일 UID

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.POP_MAIL_REQ;
        }
    }

    // 메일 팝업 응답
    public class PopMailAck : SrpgProtocolAck
    {
        public E_ERR Err;       // 메일 팝업 에러
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,     // 유저를 찾을 수 없는 경우
            DB_GET_ERR,         // DB 조회 에러
        }

        public PopMailResult Result;        // 메일에 첨부된 아이템 수령 결과
        public int Exp;                     // 사령관 경험치
        public int Level;                   // 사령관 레벨
        public int Gold;                    // 유저 금화
        public int Gear;                    // 유저 캐시

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.POP_MAIL_ACK;
        }
    }

    // 모든 메일 팝업 요청
    public class PopMailAllReq : SrpgProtocolReq
    {
        public E_POP_MAIL_TYPE ReceiveMailType;      // 수령할 메일 타입
        /// <summary>
        /// Left empty when ReceiveMailType selects all mail; only a partial receive lists UIDs
        /// here.
        /// </summary>
        public List<UInt64> MailList;       // 수령한 메일 UID(ReceiveMailType이 RECEIVE_MAIL_ALL일 때는 아무 값도 넣지 않음)

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.POP_MAIL_ALL_REQ;
        }
    }

    // 모든 메일 팝업 응답
    public class PopMailAllAck : SrpgProtocolAck
    {
        public E_ERR Err;       // 모든 메일 팝업 에러
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER,     // 유저를 찾을 수 없는 경우
            DB_GET_ERR,         // DB 조회 에러
        }
        public E_POP_MAIL_TYPE ReceiveMailType; // 수령할 메일 타입
        public List<PopMailResult> Results; // 메일에 첨부된 아이템 수령 결과
        public int Exp;                     // 사령관 경험치
        public int Level;                   // 사령관 레벨
        public int Gold;                    // 유저 금화
        public int Gear;                    // 유저 캐시

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.POP_MAIL_ALL_ACK;
        }
    }

	// PVP 토너먼트 신청
	public class EnterPVPTournamentReq : SrpgProtocolReq
	{
		/// <summary>
		/// Holds just one formation, the user's COMMON one.
		/// </summary>
		public List<BattlePos> TournamentBattlePosition;	// PVP 토너먼트 배치 정보 (BattlePosition은 해당 유저의 COMMON 배치 정보를 하나만 넣으면 된다)

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.ENTER_TOURNAMENT_REQ;
		}
	}

	// PVP 토너먼트 신청
	public class EnterPVPTournamentAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,                    // 신청 성공
			NOT_YET_START_TOURNAMENT,       // 아직 토너먼트가 시작하지 않은 경우
			IN_MAINTERNANCE_TOURNAMENT,     // 토너먼트 점검중
			INVALID_ENTER_DAY,              // 토너먼트 접수 가능 기간이 아닌 경우
			ALREAY_ENTER_TOURNAMENT,        // 이미 신청한 경우
		}
		public int PVPTournamentID;         // 토너먼트 ID

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.ENTER_TOURNAMENT_ACK;
		}
	}

	public class GetPVPOpponentInfoReq : SrpgProtocolReq
	{
		public List<string> UserIDList;     // 상대방 정보를 요청할 유저 ID 목록

		public override ushort ProtocolID()
		{
			// Numbers in the 30000 range mark admin and PvP query messages; each Ack uses its Req
			// number plus one.
			return (ushort)E_PID.GET_PVP_OPPONENT_INFO_REQ;
		}
	}

	public class GetPVPOpponentInfoAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,
			IN_MAINTERNANCE,        // 점검중
			DB_GET_ERR, // DB 조회 중 에러
		}

		/// <summary>
		/// Keyed by user ID as sent in GetPVPOpponentInfoReq.UserIDList; each value is still JSON
		/// text that the receiver must parse itself.
		/// </summary>
		public Dictionary<string, string> PVPOpponentInfoDict;    // BattleObjectInfoList를 JSON 스트링으로 변환하여 리턴

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_PVP_OPPONENT_INFO_ACK;
		}
	}

    public class GetPVPRankReq : SrpgProtocolReq
    {
        public enum E_RANK_TYPE
        {
            PLAYER,                 // 플레이어 기준 랭킹 리스트
            FRIEND,                 // 친구 기준 랭킹 리스트
            TOP,                    // 1위 랭커 정보
        }
        public E_RANK_TYPE  RankType;  // 요청하는 랭킹 타입
        public bool needToHandlePVPRecord;

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_PVP_RANK_REQ;
		}
	}
	public class GetPVPRankAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,                // 랭킹 조회 성공
			IN_MAINTERNANCE,            // 점검중
            DB_GET_ERR, // DB 조회 중 에러
		}

		/// <summary>
		/// Copied back from the request so a response can be matched to the ranking view that asked
		/// for it when several requests are in flight.
		/// </summary>
		public GetPVPRankReq.E_RANK_TYPE RankType;              // 요청 타입이 그대로 리턴
		/// <summary>
		/// Entries are JSON text rather than typed objects; TotalCount, StartRank and EndRank below
		/// describe the slice these entries cover.
		/// </summary>
		public List<string> PVPRankList;   // 현재 토너먼트에 참가한 사람 중 지정된 랭킹에 해당되는 배틀 프로파일 리스트

		public int TotalCount;                  // 토너먼트 참여한 사령관 유저 수
		public int StartRank;                   // 랭킹 시작 인덱스
		/// <summary>
		/// Both bounds are inclusive per the field comment, so a slice from rank 11 to rank 20
		/// holds 10 entries.
		/// </summary>
		public int EndRank;                     // 랭킹 종료 인덱스 (StartRank <= EndRank)

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_PVP_RANK_ACK;
		}
	}

	public class GetTournamentLeagueBattleInfoReq : SrpgProtocolReq
	{
		public E_PVP_TOURNAMENT_ROUND RoundID;          // 조회할 라운드 ID
        public bool needToHandleBattle;

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_TOURNAMENT_LEAGUE_BATTLE_INFO_REQ;
		}
	};

	public class GetTournamentLeagueBattleInfoAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,                        // 조회 성공
			IN_MAINTERNANCE_TOURNAMENT,         // 점검중
			NOT_ENTER_TOURNAMENT,               // 에러 내역 미정
			INVALID_DATE_TOURNAMENT,            // 토너먼트 하지 않는 기간
            INVALID_ROUND,                      // 유효하지 않은 라운드 검색
		}

		/// <summary>
		/// Each value is a JSON string, not an object graph, so the bracket for a round is only
		/// parsed when GetPVPTournamentLeagueBattle asks for it; a round missing from the
		/// dictionary means no bracket was sent for it.
		/// </summary>
		public Dictionary<E_PVP_TOURNAMENT_ROUND, string> TournamentLeagueBattleInfoDict;   // 일반리스트, 승자진출전, 패자진출전, 승자전, 패자전, 최종전의 대진표를 JSON 스트링으로 변환하여 리턴

		public E_PVP_TOURNAMENT_ROUND CurrentRoundID;       // 현재 토너먼트리그 ROUND ID
		public Int32 CurrentRoundBattleScore;               // 현재 라운드의 몇 번째 라인에 위치
		/// <summary>
		/// Matches are best of three, two wins out of three games, so this marks whether the
		/// current match has already been played.
		/// </summary>
		public bool IsBattleDone;                           // 이미 전투가 진행 중인지에 대한 여부 (3판 2선승제)

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_TOURNAMENT_LEAGUE_BATTLE_INFO_ACK;
		}

		// JSON 스트링을 변환하여 반환함
		public List<PVPTournamentLeagueBattle> GetPVPTournamentLeagueBattle(E_PVP_TOURNAMENT_ROUND roundID)
		{
			if(!TournamentLeagueBattleInfoDict.ContainsKey(roundID))
			{
				return null;
			}

			// Looking the key up before indexing matters: indexing a missing round would throw
			// KeyNotFoundException, so an absent round yields null rather than an empty list, and
			// callers must handle null. A null dictionary itself still throws.
			return JsonNet.ToObject<List<PVPTournamentLeagueBattle>>(TournamentLeagueBattleInfoDict[roundID]);
		}
	};

	public class GetTournamentLeagueInfoReq : SrpgProtocolReq
	{
		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_TOURNAMENT_LEAGUE_INFO_REQ;
		}
	};

	public class GetTournamentLeagueInfoAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,                        // 조회 성공
			IN_MAINTERNANCE_TOURNAMENT,         // 점검중
			NOT_ENTER_TOURNAMENT,               // 에러 내역 미정
			INVALID_DATE_TOURNAMENT,            // 토너먼트 하지 않는 기간
		}

		public string StrTournamentLeagueInfo;       // 최상위 PVPTournamentLeague를 JSON 스트링으로 변환하여 리턴

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_TOURNAMENT_LEAGUE_INFO_ACK;
		}

		// JSON 스트링을 변환하여 반환함
		public List<PVPTournamentLeague> GetPVPTournamentLeague()
		{
			// Parses on every call with no caching, so each call returns a new list; callers that
			// read the league repeatedly should keep the result rather than call again.
			return JsonNet.ToObject<List<PVPTournamentLeague>>(StrTournamentLeagueInfo);
		}
	}

	public class GetTournamentLeagueUserInfoReq : SrpgProtocolReq
	{
        public bool IsLogin;					// 만약 로그인 패킷을 처리하는 도중이면 true
        public string HomeUserID;               // 홈 유저 ID
		public string AwayUserID;               // 어웨이 유저 ID

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_TOURNAMENT_LEAGUE_USER_INFO_REQ;
		}
	};

	public class GetTournamentLeagueUserInfoAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,                        // 조회 성공
			IN_MAINTERNANCE_TOURNAMENT,         // 점검중
			INVALID_DATE_TOURNAMENT,            // 토너먼트 하지 않는 기간
		}

		public string StrHomeUserBattleObjectInfoDict;   // 홈 유저의 배틀오브젝트 정보를 JSON 스트링으로 변환하여 리턴
		public string StrAwayUserBattleObjectInfoDict;   // 어웨이 유저의 배틀오브젝트 정보를 JSON 스트링으로 변환하여 리턴

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.GET_TOURNAMENT_LEAGUE_USER_INFO_ACK;
		}

		// JSON 스트링을 변환하여 반환함
		public Dictionary<int, BattleObjectInfo> GetHomeBattleObjectInfoDict()
		{
			// Keys of the returned dictionary are ints recovered from JSON object keys; the home
			// and away strings are parsed independently, so one side can be present while the
			// other is empty.
			return JsonNet.ToObject<Dictionary<int, BattleObjectInfo>>(StrHomeUserBattleObjectInfoDict);
		}

		public Dictionary<int, BattleObjectInfo>  GetAwayBattleObjectInfoDict()
		{
			return JsonNet.ToObject<Dictionary<int, BattleObjectInfo>>(StrAwayUserBattleObjectInfoDict);
		}
	}

    // 퀘스트 보상 수령
    public class GetQuestRewardReq : SrpgProtocolReq
    {
        public UInt16 QuestID;      // 보상 수령을 요청할 퀘스트 ID
        /// <summary>
        /// Equals the number of partial quest steps completed, so the value can only range from 0
        /// to 255.
        /// </summary>
        public byte Level;          // 보상 수령을 요청할 퀘스트 레벨 (= 실행한 일부 퀘스트 개수)

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.QUEST_REWARD_REQ;
        }
    }

    public class GetQuestRewardAck : SrpgProtocolAck
    {
        public E_ERR Err;
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER = 1,         // 유저가 없음
            NOT_COMPLETE = 2,           // 완료되지 않음
            INVALID_QUEST_STATUS = 3,   // 잘못된 퀘스트 상태
            NOT_ENOUGH_SPACE = 4,       // 우편이 가득참
            ALREADY_RECEVIED_REWARD = 5, // 이미 보상을 획득함
            NOT_EXISTS_SPEC = 6,        // 명세가 없음
            DB_REPLACE_ERR = 7,         // DB 갱신 에러
            GIFT_ERROR = 8,             // 선물 오류
        }

        public CollectQuest ResultQuest;             // 보상 획득 정보가 갱신된 CollectQuest
        public List<GiftResult> QuestRewards;       // 일회성 보상 정보
        /// <summary>
        /// True when the reward went to mail instead of the inventory.
        /// </summary>
        public bool IsMail;                         // 보상이 우편으로 보상완료된 경우 True

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.QUEST_REWARD_ACK;
        }
    }

    // 퀘스트 상태 조회 요청
    public class GetQuestStatesReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_QUEST_STATES_REQ;
        }
    }

    // 퀘스트 상태 조회 응답
    public class GetQuestStatesAck : SrpgProtocolAck
    {
        public E_ERR Err;
        public enum E_ERR
        {
            SUCCESS = 0,
            NOT_FOUND_USER = 1,         // 유저가 없음
            DB_REPLACE_ERR = 2,         // DB 갱신 에러
        }

        public List<CollectQuest> Quests;           // 퀘스트 정보 리스트

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.GET_QUEST_STATES_ACK;
        }
    }

    // 스토리 퀘스트 스토리맵 수동보상 요청
    public class StoryManualRewardReq : SrpgProtocolReq
    {
        public UInt16 StoryID;       // 보상획득을 시도할 스토리 ID
        public byte Chapter;         // 보상 획득을 시도할 챕터

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.STORY_GET_REWARD_REQ;
        }
    }

    // 스토리 퀘스트 스토리맵 수동보상 응답
    public class StoryManualRewardAck: SrpgProtocolAck
    {
        public E_ERR Err;           // 스토리 퀘스트 스토리맵 수동보상 에러
        public enum E_ERR
        {
            SUCCESS = 0,            // 성공
            ALREADY_GET = 1,        // 이미 보상을 획득함
            NOT_COMPLETE = 2,       // 조건을 달성하지 못함 (이 경우에 보상을 받을 수 없다는 메시지를 노출해야함)
            NOT_ENOUGH_SPACE = 3,   // 우편이 가득참
            DB_REPLACE_ERR = 4,     // 스토리퀘스트 DB 갱신 에러
            NOT_EXISTS_SPEC = 5,    // 명세가 없음
            GIFT_ERROR = 6,         // 선물 오류
        }

        public UInt16 StoryID;
        public byte Chapter;
        public List<GiftResult> Gifts;

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.STORY_REWARD_ACK;
        }
    }

    // GM 아이템 상점 Refresh 요청
    public class RefreshAdminItemShopReq : SrpgProtocolReq
    {
        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REFRESH_ADMIN_ITEMSHOP_REQ;
        }
    }

    // GM 아이템 상점 Refresh 응답
    public class RefreshAdminItemShopAck: SrpgProtocolAck
    {
        public E_ERR Err;
        public enum E_ERR
        {
            SUCCESS = 0,            // 성공
        }

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.REFRESH_ADMIN_ITEMSHOP_ACK;
        }
    }

    // 캐쉬 구매 패킷 요청
    public class BuyCashItemReq : SrpgProtocolReq
    {
        /// <summary>
        /// Checked against both Google Play and Apple, per the field note, together with
        /// ReceiptData.
        /// </summary>
        public string PayID;            // 캐시를 결제하려는 PayID (구글플레이, 애플로도 동시 검증한다)
        public string ReceiptData;      // 영수증 데이터
        public bool IgnoreEvent;        // 이벤트 체크 무시 여부 (true이면 이벤트 체크를 하지 않음)

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.BUY_CASH_ITEM_REQ;
        }
    }

    // 캐쉬 구매 패킷 응답
    public class BuyCashItemAck : SrpgProtocolAck
    {
        public E_ERR Err;
        public enum E_ERR
        {
            SUCCESS = 0,            // 성공
            NOT_FOUND_USER,         // 유저 정보가 없는 경우
            NOT_FOUND_ITEM_ID,      // 해당 상품 정보가 없는 경우
			NOT_FOUND_PACKAGE_ID,
			NOT_EXISTS_SPEC,		// CSV에 상품 정보가 없는 경우
            SEND_ERR,               // 선물 보내기 오류
            INVALD_SELL_COST_TYPE,  // 구매타입이 유료(구글/애플)이 아닌 경우
            ALREADY_EXISTS_PERIOD_ITEM,          // 이미 구매했던 상품 무조건 1번만 구매할 수 있는 상품일 경우
            /// <summary>
            /// Rejects a receipt that was already processed, so the same purchase cannot grant
            /// goods twice.
            /// </summary>
            ALREADY_EXISTS_RECEIPT_ID,           // 이미 해당 영수증으로 처리된 기록이 있는 경우
            NOT_INSERT_PAYMENT_INTO_DB,          // DB에 payment 입력 실패한 경우
            NOT_VALID_RECEIPT_ID,           // 영수증 검증 실패
            LIMIT_BUY_COUNT,                // 구매 가능한 개수를 넘어선 경우
            NOT_SELL_NOW,           // 현재 판매하지 않는 상품
            REPLACE_USER_DB_MILEAGE_LEVEL_ERR,
            REPLACE_PERIOD_ITEM_DB_ERR,
            REPLACE_USER_DB_ERR,
        }

        // 구매 정보
        public string PayID;            // 구매한 PayID
        public int AddGear;             // 추가된 유료 재화 수량
        public List<Mail> Mails;        // 구매에 인한 우편물
        public List<GiftResult> Gifts;  // 아이템 선물
		public PeriodItem PeriodItem;		// 기간형 아이템 획득 및 갱신 결과
        public ItemShopUserRecord ItemShopUserRecord;   // 유저 정보 갱신결과
        public int MileageLevel;
        public int MileageExp;
        /// <summary>
        /// When true, this is the first purchase and the client fires its appsFlyer purchase event.
        /// </summary>
        public bool IsFirstPurchase;    // 최초구매 여부 체크 : true인 경우 appsFlyer 이벤트 호출

        /// <summary>
        /// Marked Obsolete, so any use raises compiler warnings; the values are still serialized.
        /// </summary>
        [Obsolete]
        public int LeaderLevel;             // 갱신된 대장님 레벨
        [Obsolete]
        public int LeaderExp;               // 갱신된 대장님 경험치

        public override ushort ProtocolID()
        {
            return (ushort)E_PID.BUY_CASH_ITEM_ACK;
        }
	}

	// 뽑기 구매 요청
	public class BuyGachaReq : SrpgProtocolReq
	{
		public UInt16 GachaGroupID;				// 뽑기 그룹 ID
		public E_GACHA_CATEGORY GachaCategory;	// 구매 카테고리

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.BUY_GACHA_REQ;
		}
	}
	public class BuyGachaAck : SrpgProtocolAck
	{
		public E_ERR Err;
		public enum E_ERR
		{
			SUCCESS = 0,                    // 구매 성공
			NOT_FOUND_USER,                 // 유저 정보가 없는 경우
			INVALID_SELL_TYPE,              // 잘못된 판매 종류
			NOT_ENOUGH_SPACE,               // 인벤토리에 공간이 없는 경우
			NOT_ENOUGH_CASH,                // 캐시가 부족한 경우
			NOT_ENOUGH_GOLD,				// 금화가 부족한 경우
			NOT_EXISTS_SPEC,                // GachaID의 명세 등록이 안된 경우
            GIFT_ERROR,                 // 선물 오류
			REPLACE_DB_ERR,					// DB 갱신 에러
		}
		/// <summary>
		/// When the mailbox is already full, the failure shows up in GiftErr rather than only in
		/// Err.
		/// </summary>
		public E_GIFT_ERR GiftErr;             // 우편인벤이 이미 가득찬 경우는 GiftErr를 체크
		public UInt16 GachaGroupID;				// 뽑기 그룹 ID
		public List<GiftResult> Gifts;          // 뽑은 Gift 리스트

		public E_SELL_COST_TYPE ConsumeCostType;    // 사용한 재화
		/// <summary>
		/// Negative like the other consume fields; only the currency named by ConsumeCostType is
		/// changed by this amount.
		/// </summary>
		public int ConsumeCostValue;		// SellCostType에 해당하는 값만 MetaCoin에 갱신됨 (음수)
		public int AllGachaBonusPoint;		// 갱신된 전체 가챠보너스 포인트 (UserMetaData)
		public int GachaEventCount;			// 뽑기 이벤트의 횟수

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.BUY_GACHA_ACK;
		}
	}

	// 유료 아이템 구매
	public class BuyItemReq : SrpgProtocolReq
	{
		public int ShopId;				// 상점에 해당 Shop 데이터
		/// <summary>
		/// False asks the server not to buy unless the required resources are already held, which
		/// the PvP exchange needs for ticket purchases.
		/// </summary>
		public bool InstantBuy;			// 즉시 구매하면 true, 필요한 자원이 없으면 false (PvP 교환소에서 티켓 구매시에 필요)

		public override ushort ProtocolID()
		{
			return (ushort)E_PID.BUY_ITEM_REQ;
		}
	}
}
