using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using M2;

/// <summary>
/// Global holder for shared tuning values read once from the SharedConfig table. Each field starts
/// at its declared value, or the type default, and is overwritten only when its key row exists,
/// except the enum fields read through the generic UpdateValue.
/// </summary>
public class M2SharedConfig
{
	public static M2SharedConfig Instance { get; private set; }
	/// <summary>
	/// The tables in M2TableDB must already be loaded, because the constructor reads them all.
	/// Calling this again builds a fresh object and replaces Instance, while any reference taken
	/// earlier keeps the old values.
	/// </summary>
	public static void CreateInstance()
	{
		Instance = new M2SharedConfig();
	}

	/// <summary>
	/// Reused to build every numbered list key, so list lookups on one instance must not run at the
	/// same time.
	/// </summary>
	private StringBuilder mStringBuilder = new StringBuilder();

	// Common
	public M2Int		AP_REGEN_TIME;							// AP 회복 간격
	public M2Int		PcClassSwitchCooltime;					// 메인/서브 PC 스위치 재사용 대기시간
	public M2Int		PC_CLASS_SWITCH_HP;						// 제물로 사용할 감성이 현재 HP % 이상 충족시 성장 제물로 사용가능
	/// <summary>
	/// Filled from UNLOCK_PARTY_PC_SUB_SLOT_01, _02 and so on, in key order, until the first
	/// missing number.
	/// </summary>
	public List<M2Int> 	UNLOCK_PARTY_PC_SUB_SLOT = new List<M2Int>();	// PC 보조 슬롯 해금조건(일정개수지정)
	public List<string> UNLOCK_PARTY_NPC_SLOT = new List<string>();	// NPC 슬롯 해금조건(관문이름)
	public M2Int		NotSummonCharactersHealPercent;			// 파티편성에 있지만 소환되지 않은 동료캐릭터 회복치
																// ex) 500 == 현재 체력에 +5%치료
	public List<M2Int>	MAX_CHAIN_REFINE_COUNT_GRADE = new List<M2Int>();	// 등급에 따른 여신의 유물 연계 횟수
	public M2Int		EnterStageLimitMinutes;					// 친구와 같이 스테이지 입장 제한시간 (분)

	//Gift
	public M2Int		GiftCoolTimeFail;						// 선물 보내기 / 활성화 실패시
	public M2Int		GiftCoolTime;							// 선물 보내기 / 활성화 시간 (초단위)
	public string		DEFAULT_WING_CELESTIAL;					// 날개가 없을 경우 기본 날개
	public string		DEFAULT_WING_DEMONIC;
	public string 		DefaultArmorItemName;					// E_Armor가 없는 검은 학살자용 디폴트 갑옷.
	public M2Int		DialogPassTime;							// 다이아로그좌측 넘기기 시간
	public string		TutorialNarratorCharacter;				// 튜토리얼나레이션 캐릭터
	public string		TutorialNarratorNameStringId;	 		// 튜토리얼나레이션 이름
	public string		TutorialNarratorImage;		 			// 튜토리얼나레이션 이미지
	public string		BreakInEnemyStoryDialogFileName;		// 스테이지 난입 불가, 적을 죽이세요
	public string		BreakInFriendStoryDialogFileName;		// 스테이지 난입 불가, 좀 더 있다 가세요.
	public string		BreakInAllStoryDialogFileName;			// 스테이지 난입 불가, 버튼입력없이 출력.

	public M2Int		DEFAULT_COMBO_STIFF_RESIST;				// 콤보 경직 저항
	public M2Int		DEFAULT_SKILL_STIFF_RESIST;				// 스킬발동 경직 저항
	public M2Int		DEFAULT_BURST_STIFF_RESIST;				// 버스트 경직 저항

	//Limit
	public M2Int		MAX_ITEM_GRADE;							// 최대 아이템 등급
	public M2Int		MAX_LAND_GRADE;							// 최대 땅 등급
	public M2Int		MAX_CLASS_GRADE;						// 최대 클래스 등급
	public M2Int		MAX_CLASS_GRADE_LIMIT;					// 클래스 등급 한계(한계돌파 불가)
	/// <summary>
	/// Stored as the table integer times 0.001, so 15000 in the table gives 15.0.
	/// </summary>
	public M2Float		DEFAULT_SIGHT_RANGE;
	public M2Float		NPC_AI_RESET_DISTANCE;
	public M2Float		TOMBSTONE_DURATION;
	public M2Float		CORPSE_DURATION;
	public M2Int		LOADING_TXT_RESET_TIME;
	public M2Int		LOADING_TXT_TIME_LAG;
	public M2Int		MAX_CUBE_OPEN_COUNT;					// 몇개씩 개봉하는지
	/// <summary>
	/// Keys have no separator and start at 1: MAX_POWER_UP_GRADE1, MAX_POWER_UP_GRADE2 and so on.
	/// </summary>
	public List<M2Int>	MAX_POWER_UP_GRADE = new List<M2Int>();	// 강화 레벨 최대 값
	public List<M2Int>	MAX_LEVEL_GRADE = new List<M2Int>();	// 레벨 제한
	public List<M2Int>	SHOP_SLOT_OPEN_MAGIC_STONE_COST = new List<M2Int>();	// 랜덤샵 슬롯 개방에 필요한 여신의 결정
	/// <summary>
	/// Starts at index 0 (BUY_RATE_ITEM_RARITY_0), unlike most lists here, which start at 1.
	/// </summary>
	public List<M2Int>	BUY_RATE_ITEM_RARITY = new List<M2Int>();		// 장비템 등급에 따른 판매 금액 가산치
	/// <summary>
	/// Starts at index 0 (SELL_RATE_ITEM_RARITY_0).
	/// </summary>
	public List<M2Int>	SELL_RATE_ITEM_RARITY = new List<M2Int>();		// 장비템 등급에 따른 판매 금액 감산치
	/// <summary>
	/// Each entry is the table integer times 0.001, so 2500 gives 2.5.
	/// </summary>
	public List<M2Float>TOWNBATTLE_SPAWN_COOLTIME = new List<M2Float>();// 등급별 스폰 쿨타임
	public List<M2Float>TOWNBATTLE_BOSS_SPAWNCOOLTIME = new List<M2Float>();// 보스 스폰 쿨타임
	public List<M2Int>	TOWNBATTLE_CLEARPOINT_STAR = new List<M2Int>();	// 던전에 파괴해야 하는 건물 개수
	/// <summary>
	/// No key is read for this field in the constructor, so it always keeps 3000.
	/// </summary>
	public M2Float		MIN_VOICE_CHAT_TIME =  3000;			// 최소 음성 채팅 가능 시간 (단위 : ms)
	public List<M2Int>	SPOT_STAR_REWARD_COUNT = new List<M2Int>();		// 스팟 별 rewardCount
	public List<string> INTRO_MOVE_FILES = new List<string>();			// 인트로 파일 목록
	/// <summary>
	/// Entries are kept in the table's case, with no lowercasing.
	/// </summary>
	public List<string> TOWNBATTLE_BUILDING_DESTROY_MESH = new List<string>();//파괴해야하는 건물들 MESH 이름
	public string		ABYSSAL_TOWER_REQUIRE_STAGE;			// 개방 조건. Stage_Data.NAME
	public M2Int		ABYSSAL_TOWER_RESET_MAGICSTONE;			// 여신의 결정으로 리셋하는데 필요한 횟수
	public M2Int		ABYSSAL_TOWER_RESET_DEFAULT;			// 무료 리셋 횟수
	public M2Int		ENEMY_AI_MAX_HEAL_COUNT_PVP;			// 적 AI PVP에서 HP물약을 먹을 수 있는 최대 횟수
	public M2Int		AI_RETREAT_HP;							// 적 AI참전 종료 HP기준
	public string		ABYSSAL_TOWER_SEASON_BEGIN_DATE;		// 심연의 탑 시즌 시작일
	public string		ABYSSAL_TOWER_FELLOW_RESET_DATE;		// 심연의 탑 동료 제약 리셋 일
	public M2Int		ABYSSAL_TOWER_MAX_FLOOR;				// 심연의 탑 최고층
	public M2Int		ABYSSAL_TOWER_FREEAUTOCLEAR_REVISION;	// 자동소탕 시 보상량 수정계수
	public M2Int		ABYSSAL_TOWER_AUTOCLEAR_COUNT;			// 자동소탕 과금 횟수
	public M2Int		ABYSSAL_TOWER_MAX_RESET_COUNT;			// 자동소탕 최대 초기화 횟수
	public string		ETHEREALBOX_UNLOCK_CONDITION_STAGE;		// 유수의 함 오픈 조건
	public string		UNLOCK_PARTY_FRIEND_SLOT_01;			// 친구 슬롯1 해금조건(관문이름)
	/// <summary>
	/// This is the only string in the constructor read with lowercasing.
	/// </summary>
	public string		CS_MAIL_ADDRESS;						// CS 메일 전송 받는 주소
	public M2Int		MAX_CRI_STAT;							// 최대 치명타 능력치
	public M2Int		MAX_BLK_STAT;							// 최대 방어 능력치
	public M2Int		MAX_PARRY_STAT;							// 최대 보호막 능력치
	public M2Int		MAX_EVA_STAT;							// 최대 회피 능력치
	public M2Int		MAX_FRIEND_COUNT;						// 최대 친구 수
	/// <summary>
	/// True only when the table string is exactly "TRUE". Any other spelling, including "true",
	/// gives false.
	/// </summary>
	public M2Bool		IGS_CS_ENABLE;							// 게임 상담 추가 여부
	public M2Int		MARKET_TRADE_COUNT;						// 신용거래 제한 횟수
	public M2Int		GUILD_BATTLE_ATTACK_COUNT;				// 길드전 공격권
	public M2Int		UI_LONG_CLICK_TIME;						// UI Long click 시간
	public M2Int		NPC_STORAGE_DEFAULT;					// 동료 기본 창고 크기
	public M2Int		DEFAULT_MAX_LAND;						// 기본 땅 보유 크기
	public M2Int		SEND_MAIL_LIMIT_COUNT_ON_DAY;			// 메일 보내기 제한
	public M2Int		NPC_INVENTORY_DEFAULT;					// 동료 기본 가방 크기
	public M2Int		DEFAULT_MAX_FOOD;						// 기본 양식 보유 크기
	public M2Int		DEFAULT_MAX_RESOURCES;					// 기본 이벤트 재화 보유 크기
	public M2Int		MAX_FRIENDSHIP_POINT;					// ett 최대 보유 제한량
	public string		PACKET_ENCRYPT;							// 패킷 암호화
	public M2Int		GUILD_CREATE_COST;						// 길드 생성 비용 (RMB)
	public string		DEFAULT_BUILDING_COLOR_CELESTIAL;		// 천족 건물 기본 색상
	public string		DEFAULT_BUILDING_COLOR_DEMONIC;			// 마족 건물 기본 색상
	public M2Int		BUILDING_TIME_COST;						// 건축에 소모되는 시간(단위 : 분)
	public M2Int		GOODS_ALIVE_MINUTES;					// 즉시 완성권의 작용 시간(단위 : 분)
	/// <summary>
	/// Table percent times 0.01, so 30 gives 0.3.
	/// </summary>
	public M2Float		START_SKILL_COOLTIME_PERCENT;			// PVE 스테이지 시작시 스킬 쿨타임 잔여 백분율
	public M2Float		START_SKILL_COOLTIME_PERCENT_PVP;		// PVP 스테이지 시작시 스킬 쿨타임 잔여 백분율
	public M2Int		PREVENT_AUTO_SAVE_DECK_TUTORIALID;		// 신규 기기 이전 캐릭터 덱에 변경이 있을 때 자동저장 금지용

	// 마을 배틀
	public M2Int		TOWNBATTLE_TIME;					        // 마을 배틀 시간 (단위:초)
	/// <summary>
	/// Table percent times 0.01, so 50 gives 0.5.
	/// </summary>
	public M2Float		TOWNBATTLE_FIRST_SPAWN_COOLTIME_RATIO;	// 마을 배틀 최초 스폰 쿨타임 비율
	public M2Int		TOWNBATTLE_DEFENSE_SPAWNRANGE;			// 마을 배틀 몹이 방어팀 주위로 스폰되는 범위

	// 난입
	public M2Int		INSTAGE_PVP_DAMAGE_REDUCE_PERCENT;		// 인스테이지 PVP 공격시 데미지 감소치 (%)
	public M2Int		INSTAGE_PVP_HEAL_REDUCE_PERCENT;		// 인스테이지 PVP 공격시 회복량 감소치 (%)
	public M2Int		INSTAGE_TOWNBATTLE_DAMAGE_REDUCE_PERCENT;// 인스테이지 마을배틀 공격시 데미지 감소치 (%)

    // PC 스킬 트리
	public M2Int		PC_SKILL_TREE_REQUIRE_LEVEL;			// 스킬 트리 동시에 업그레이드 가능한 레벨
	public M2Int		PC_SKILL_TREE_RESET_COST;				// 스킬 트리를 리셋하는데 필요한 비용

	// 동일 속성 일 경우 NPC 가 PC 에게 제공하는 경험치 보정
	public M2Float 		NPC_SAME_ATTRIBUTE_EXP_ADJ;				

	// Display
	public M2Float		MAX_DISTANCE_DISPLAY_HP;				// 체력 표시 최대 거리 (단위:미터)
	public M2Float		MAX_DISTANCE_DISPLAY_CHARACTER;			// 캐릭터 표시 최대 거리 (단위:미터)	
	public M2Float		MAX_DISTANCE_DISPLAY_TOWN_CHARACTER;	// 마을 캐릭터 표시 최대 거리 (단위:미터)	
	public M2Float		DISPLAY_SKILL_DECAL_DELAY;				// 디스플레이에서 스킬 데칼 출력 딜레이
	public M2Int		CULL_DISTANCE_DEFAULT;					// 대형 오브젝트 및 지텍스 등급별 지형 컬링 멀리서 안보이는 최소거리 (단위:미터) // 하급
	public M2Int		CULL_DISTANCE_MID;						// 대형 오브젝트 및 지텍스 등급별 지형 컬링 멀리서 안보이는 최소거리 (단위:미터) // 중급
	public M2Int		CULL_DISTANCE_FAR;						// 대형 오브젝트 및 지텍스 등급별 지형 컬링 멀리서 안보이는 최소거리 (단위:미터) // 상급
	public M2Int		CULL_DISTANCE_TOWNDECO_DEFAULT;			// 마을 데코 대형 오브젝트 및 지텍스 등급별 지형 컬링 멀리서 안보이는 최소거리 (단위:미터) // 하급
	public M2Int		CULL_DISTANCE_TOWNDECO_MID;				// 마을 데코 대형 오브젝트 및 지텍스 등급별 지형 컬링 멀리서 안보이는 최소거리 (단위:미터) // 중급
	public M2Int		CULL_DISTANCE_TOWNDECO_FAR;				// 마을 데코 대형 오브젝트 및 지텍스 등급별 지형 컬링 멀리서 안보이는 최소거리 (단위:미터) // 상급
	public M2Int		RANDOM_STAT_GRADE_S;					// 랜덤 스텟 등급 S
	public M2Int		RANDOM_STAT_GRADE_A;					// 랜덤 스텟 등급 A
	public M2Int		RANDOM_STAT_GRADE_B;					// 랜덤 스텟 등급 B
	public M2Int		RANDOM_STAT_GRADE_C;					// 랜덤 스텟 등급 C

	//Market
	public M2Int		MARKET_FOOD_DEFAULT_PRICE;				// 식량 기본 구매/판매 가격
	public M2Int		MARKET_RESOURCES_DEFAULT_PRICE;			// 자원 기본 구매/판매 가격

	// 판매 추천 기준
	public M2Int		CHECK_SELL_NPC_MIN_LEVEL;				// 동료가 해당 레벨 이하면 검사 기준
	public M2Int		CHECK_SELL_NPC_MIN_GRADE;				// 동료가 해당 등급 이하면 검사 기준
	public M2Int		CHECK_SELL_EQUIPMENT_MIN_LEVEL;			// 장비가 해당 레벨 이하면 검사 기준
	public M2Int		CHECK_SELL_EQUIPMENT_MIN_GRADE;			// 장비가 해당 등급 이하면 검사 기준
	public M2Int		CHECK_SELL_EQUIPMENT_MIN_POWERUP;		// 장비가 해당 강화 횟수 이하면 검사 기준

	// 랭킹 저장 시작 및 마감 시간(서버 시간 : 12가 12시)	
	public M2Int		SERVER_CALCULATE_RANK_BEGIN_HOUR;		// 서버의 랭킹 계산 시작 // 클라이언트 시간 + 9 = 해당 시간 (ex 2 == 오전11시)
	public M2Int		SERVER_CALCULATE_RANK_END_HOUR;			// 서버의 랭킹 계산 마감 // 클라이언트 시간 + 9 = 해당 시간 (ex 18 == 오후11시)

	// 튜토리얼 관련
	public string		GO_LOBBY_TUTORIAL;						// 로비 튜토리얼
	public string		CHECK_CLEAR_TUTORIAL_01;				// 튜토리얼 체크용 값 (클리어 스테이지 최초 체크 기준)
	public string		TOWNBATTLE_DUMMY_TUTORIAL_CONDITION;	// 마을 배틀 건물 난입 조건


	// 버스트 스킬 쿨타임
	public M2Float		FRIEND_BURST_SKILL_COOL_TIME;			// 버스트 스킬 쿨타임 (단위 : 초)

	// AP
	public M2Int		DEFAULT_CASH_RECOVERY_AP_COUNT;			// 기본 행동력 획득 값

	// 길드
	public M2Int		GUILD_MEMBER_COUNT;						// 길드 기초 인원 수
	public M2Int		INVASION_LAND_SHIELD_TIME;				// 영지 침공 실드 효과 시간 (단위 : 분)

	// 빌드 전용
	public M2Int		MAX_TOWN_LEVEL;							// 건물의 최대 영지 레벨 요구치

	public M2Int		GET_RMB_VIP_POINT;						// VIP 포인트 계산 기준치

	// 퀘스트 랜덤
	public M2Int		QUEST_RANDOM_RENEW;						// 퀘스트 랜덤 갱신 딜레이치 (단위 : 초)
	public M2Int		QUEST_RANDOM_MAX_RANK_COST;				// 퀘스트 랜덤 최대 등급 갱신 비용

	// 아이템 타입 카테고리 이름
	public string		ITEM_ETC_EXP_NAME;						// Item_Type.ETC_EXP

	// 길드
	public M2Int		GUILD_PROMOTION_COOL_TIME;				// 길드원 등급 변경 딜레이치 (단위 : 시간)

	// 뽑기 상점
	public M2Int		RANDOM_SHOP_CYCLE;						// 뽑기 상점 목록 초기화 주기 (단위 : 시간)
	public M2Int		RANDOM_SHOP_RESET_COST;					// 뽑기 상점 목록을 초기화하기 위한 비용

	// 실시간 PVP 
	public string		REALTIME_3VS3_REWARD;					// 실시간 3vs3 용 별도의 타워보상
	public string		REALTIME_1VS1_PVP;						// 실시간 1VS1 PVP에 속한 스테이지 이름
	public string		REALTIME_3VS3_PVP;						// 실시간 3VS3 PVP에 속한 스테이지 이름
	public string		ASYNC_1VS1_PVP;							// 비동기 -> 실시간 1VS1 PVP에 속한 스테이지 이름
	public string		ASYNC_3VS3_PVP;							// 비동기 -> 실시간 3VS3 PVP에 속한 스테이지 이름
	public string		ASYNC_RANK_ROB;							// 비동기 -> 실시간 랭크략탈 PVP에 속한 스테이지 이름
	public string		REALTIME_PVE;							// 실시간 세미 PVE 스테이지 이름

	// 여신강림 
	public M2Bool		GODDESS_OPEN;							// 여신강림 key

	// QuickMove
	public string		QUICKMOVE_HERO_SPOT;					// 퀵무브 영웅 Spot
	public string		QUICKMOVE_ITEM_SPOT;					// 퀵무브 장비 Spot

	// 상점 이름
	public string		AP_RECOVERY_SHOP_ITEM_NAME;				// 행동력
	public string		FOOD_SHOP_ITEM_NAME;					// 양식 
	public string		RESOURCES_SHOP_ITEM_NAME;				// 재화

	// 실시간 PVP 매칭 타이머
	public M2Int		REALTIME_PVP_MATCHINGTIMER;				// 매칭 타이머 시간 (단위 : 초)

	// 마을배틀 보상
	public string		TOWNBATTLE_REWARD;	 					// 마을배틀 완료 PVE 보상	

	// 재료 아이템 강화 제한 
	public M2Int		RESTRICT_POWERUP_GRADE;					// 10강 이상 제한

	// 튜토리얼 전용 데이터
	public string		CUBE_SUMMON_GACHAGIRL;					// 여신의 아이템에서 첫 뽑기에 나오는 영웅 id
	public string		START_PROLOG_TRIGER;					// 프롤로그 시작 트리거 id
	public string 		MAKING_DATA_CELESTIAL;					// 선계 캐릭터 생성 관련 데이터
	public string 		MAKING_DATA_DEMONIC;					// 마계 캐릭터 생성 관련 데이터

	// 배경 BGM 재생 중단 체력 비율
	public M2Float		HP_WORRYING_PERCENT;					// 체력이 이하로 내려갈 때 배경 BGM 재생 중단

	// 숏컷 이벤트
	public M2Int		SHORTCUT_EVENT_ROOT_RESOURCE_SPOT_INDEX;	// 숏컷없이 강제로 들어갈 스팟 인덱스 값 - 자원
	public M2Int		SHORTCUT_EVENT_ROOT_EXP_SPOT_INDEX;			// 숏컷없이 강제로 들어갈 스팟 인덱스 값 - 경험치
	public M2Int		SHORTCUT_EVENT_ROOT_HERO_SPOT_INDEX;		// 숏컷없이 강제로 들어갈 스팟 인덱스 값 - 영웅
	public M2Int		SHORTCUT_EVENT_ROOT_ITEM_SPOT_INDEX;		// 숏컷없이 강제로 들어갈 스팟 인덱스 값 - 장비
	public M2Int		SHORTCUT_EVENT_ROOT_GUILD_SPOT_INDEX;		// 숏컷없이 강제로 들어갈 스팟 인덱스 값 - 길드
	public M2Int		SHORTCUT_EVENT_ROOT_HEROSOUL_SPOT_INDEX;    // 숏컷없이 강제로 들어갈 스팟 인덱스 값 - 영혼각인
	public M2Int		SHORTCUT_EVENT_ROOT_GODDESSEVENT_SPOT_INDEX;// 숏컷없이 강제로 들어갈 스팟 인덱스 값 - 여신강림

	// 마을배틀 스폰
	public M2Int		TOWNBATTLE_SPAWNTIME_DEFAULT_PERCENT;		// 마을배틀의 기본 스폰시간 %
	public M2Int		TOWNBATTLE_SPAWNTIME_REDUCE_PERCENT;		// 마을배틀의 스폰시간 감소치 %

	// 프로필
	public M2Int		PROFILE_DEFAULT_IMAGE_INT;					// 프로필의 기본 이미지 인트
	public M2Int		PROFILE_DEFAULT_FRAME_INT;					// 프로필의 기본 프레임 인트
	public M2Int		PROFILE_ADMIN_FRAME_INT;					// 프로필의 관리자 프레임 인트
	/// <summary>
	/// Read from the same key as PROFILE_DEFAULT_IMAGE_INT. One row supplies both its INTVALUE and
	/// its STRINGVALUE.
	/// </summary>
	public string		PROFILE_DEFAULT_IMAGE_STRING;				// 프로필의 기본 이미지 문자열
	public string		PROFILE_DEFAULT_FRAME_STRING;				// 프로필의 기본 프레임 문자열
	public string		PROFILE_ADMIN_IMAGE_STRING;					// 프로필의 관리자 이미지 문자열
	public string		PROFILE_ADMIN_FRAME_STRING;					// 프로필의 관리자 프레임 문자열

	// 무브 연출 
	public string		TITLE_MOVE_FILE;							// 타이틀 무브파일 경로

	// PVP
	public string		PRACTICE_PVP_STAGE;							// PVP 연습 스테이지 이름
	public string		REALTIME_PRACTICE_PVP_STAGE;				// 실시간 PVP 연습 스테이지 이름		

	// RAID
	public M2Int		RAID_DAMAGE_SPLIT_VALUE;					// 1Turn의 총 데미지 텍스트 분리 값

	// 현금 보상 비율
	public M2Float		CASH_CHARGE_SPLIT_VALUE;					// 일정 비율에 따라 멤버쉽 및 일반 과금 구분				

	// 전장
	public M2Int		BATTLE_FIELD_PLAYER_NUM;					// 전장 참여 플레이어 수(공격팀, 방어팀 구분)

	// 오프라인 배틀
	public M2Int		OFFLINE_BATTLE_MAX_COUNT;					// 오프라인 배틀 최대 소탕 횟수

	// PVE에서 자동이 활성화 기본 값 변경
	public M2Bool		DEFAULT_ACTIVATE_AUTO;						// PVE에서 자동이 활성화 기본 값

	// NPC 광고 SKIP CHECK 에 사용됨
	public List<SytaVia.ItemRarity> BROADCAST_ITEM_MIN_RARITY = new List<SytaVia.ItemRarity>(); // 브로드캐스트 방영 최소 아이템 등급(없을 시 무조건 방영)
	public M2Int		BROADCAST_NPC_MIN_GRADE;					// 브로드캐스트 방영 최소 동료 등급(없을 시 무조건 방영)

	// 자동 스킬 사용 하고 패시브 스킬로 자동사용을 구분 여부
	public M2Bool		AUTO_SKILL_USE_LIMIT;						// 자동 스킬 사용 제한
	
	// 영혼 각인 도감 정렬시 기본 값 => M2 추가용
	public M2Bool		DEFAULT_ILLUSTRATED_BOOK_INITEM_SORT;// 영혼 각인 도감 정렬 값

	/// <summary>
	/// Filled from MONSTER_HP_GAUGE_RGB_1 upward, with entries kept as raw strings.
	/// </summary>
	public List<string>	MONSTER_HP_GAUGE_RGB = new List<string>();	// Monster_HP_Gauge_RGB

	/// <summary>
	/// Reset to the enum default when its key is missing. The declared value is not kept.
	/// </summary>
	public SytaVia.BreakLimitType ITEM_LIMIT_BREAK_GRADE_TYPE;	// 아이템의 한계돌파 노출 조정
	public SytaVia.GradeType NPC_EXCHANGE_GRADE_TYPE;			// 동료의 교환소 by 보석 등급 조정

	//Outpost
	public	M2Int	MAX_DISTANCE_DISPLAY_OUTPOST_CHARACTER;		// 거점 NPC 표시 최대 거리 (단위:미터)
	public	M2Int	OUTPOST_BALLOON_DIALOG_REMAIN_TIME_NORMAL;
	public	M2Float OUTPOST_NAVI_BUTTON_SHOW_TIME;				// 거점 네비게이션 버튼 생성 시간 (단위 : 초)

	public	M2Int	RANKROB_RESET_LIST_REFRESH_RUBIT_COST;
	public	string	OUTPOST_CELESTIAL;
	public	string	OUTPOST_DEMONIC;
	public	string	OUTPOST_MESH_CELESTIAL;
	public	string	OUTPOST_MESH_DEMONIC;
	public	M2Float OUTPOST_INTERACTON_DISTANCE;
	public	M2Int 	AUTO_POWER_SAVING_MODE_TIMER;
	public	M2Int 	MAX_OUTPOST_QUEST_PROGRESS_COUNT;
	public	M2Int 	OUTPOST_QUEST_DAILY_MAX_COUNT;
	public	M2Int 	MAX_OUTPOST_QUEST_RESET_COUNT;
	public	M2Int 	OUTPOST_QUEST_RESET_VALUE;
	public	M2Int 	BINGO_NUMBER_PICK_COUNT;
	public	M2Float EMOTICON_COOL_TIME;
	public	M2Float TEAM_RADIO_COOL_TIME;
	public	M2Float BOAST_WING_COOL_TIME;
	public	string	QUEST_OUTPOST_GROUP_RESET_DAY;
	/// <summary>
	/// Filled from one comma-separated row. Each part must parse as an int, otherwise int.Parse
	/// throws during construction.
	/// </summary>
	public	List<M2Int> TOWNBATTLE_DEFENDE_DECK_HERO_NUM = new List<M2Int>();// 수비덱 배정 수
	public	string	TOWNBATTLE_DEFENSE_DECK_BUFF;				// 수비덱 버프
	public	string	WORLDMAP_SPAWNDATA;						// 월드맵 스폰데이타 테이블명
	/// <summary>
	/// Table value times 0.01, so 150 gives 1.5. The MIN and MAX fields below use the same scale.
	/// </summary>
	public	M2Float CAMERA_SENSITIVITY_VERTICAL;			// 세로 이동 감도
	public	M2Float CAMERA_SENSITIVITY_HORIZONTAL;			// 가로 이동 감도
	public	M2Float CAMERA_SENSITIVITY_VERTICAL_MIN;		// RTS6 카메라 세로 이동 감도 최소값
	public	M2Float CAMERA_SENSITIVITY_VERTICAL_MAX;		// RTS6 카메라 세로 이동 감도 최대값
	public	M2Float CAMERA_SENSITIVITY_HORIZONTAL_MIN;		// RTS6 가로 이동 감도 최소값
	public	M2Float CAMERA_SENSITIVITY_HORIZONTAL_MAX;		// RTS6 카메라 가로 이동 감도 최대값
	public	M2Int	BOSS_HP_GAUGE_SHAKE_01;					// 중간 보스 흔들림 (HP%)
	public	M2Int	BOSS_HP_GAUGE_SHAKE_02;					// 최종 보스 흔들림 (HP%)
	public	M2Int	MONSTER_HP_STANDARD_COUNT;				// 몬스터 체력바 기준		
	public	M2Int	MONSTER_HP_MIN_STANDARD;				// 몬스터 체력바를 표시하기 위한 최소 기준		
	// TownBattle
	public	M2Int	TOWNBATTLE_COST_NUM;					// 마을전투 소모 재화 수			
	public	M2Int	TOWNBATTLE_SEARCH_COST;					// 마을전투 서치시 비용	
	public	string	TOWNBATTLE_COST_TYPE;					// 마을전투 소모 재화 타입
	public	M2Int	DMG_ABSORB_RATE;						// 2차원 데미지 흡수율

	/// <summary>
	/// Set to QuestShortcutType.NONE when the key is missing or its text does not parse.
	/// </summary>
	public QuestShortcutType	CLASS_COMPOSE_SHORTCUT;			// 동료 조합 최초 숏컷
	public QuestShortcutType	CLASS_GRADE_UP_SHORTCUT;		// 동료 등급 상승 최초 숏컷
	public QuestShortcutType	CLASS_UNDO_BREAK_LIMIT_SHORTCUT;// 동료 한계 돌파 취소 최초 숏컷
	public QuestShortcutType	ITEM_CHANGE_RARITY_SHORTCUT;	// 장비 레어도 변경 최초 숏컷
	public QuestShortcutType	ITEM_CHANGE_SET_EFFECT_SHORTCUT;// 장비 세트 효과 변경 최초 숏컷
	public QuestShortcutType	ITEM_GRADE_UP_SHORTCUT;			// 장비 등급 상승 최초 숏컷
	public QuestShortcutType	ITEM_POWER_UP_SHORTCUT;			// 장비 강화 최초 숏컷
	public QuestShortcutType	PC_GRADE_UP_SHORTCUT;			// 용사 등급 상승 최초 숏컷
	public QuestShortcutType	PC_REBRITH_SHORTCUT;			// 용사 환생 최초 숏컷
	public		M2Int		MAX_COINSHOP_PURCHASE_COUNT;			// 상품 구매 최대 횟수
	public		M2Int		MINIMUM_BRAKE_LIMIT_ITEM_GRADE;			// 이 등급 이상의 보석이 나오면 한계 돌파 효과 사용
	public		M2Int		CHAT_RETRY_TIME;

	public		string		TUTORIAL_BEGIN;
	public		string		TUTORIAL_SKIP;
	public		string		TUTORIAL_COMPLETE;
	public		M2Int		GACHA_MOTION_GRADE_HIGH;
	public		M2Int		STAGE_TIMER_FLICKING_SECONDS;
	public		M2Float		OUTPOST_ALPHA_RADIUS_1;
	public		M2Float		OUTPOST_ALPHA_VALUE_1;
	public		M2Float		OUTPOST_ALPHA_RADIUS_2;
	public		M2Float		OUTPOST_ALPHA_VALUE_2;

	/// <summary>
	/// Keys are looked up one by one. A missing row leaves the field as it was, so the order only
	/// matters where two calls share a key or field.
	/// </summary>
	private 	M2SharedConfig() 
	{
		// Common
		UpdateValue("AP_REGEN_TIME",							ref AP_REGEN_TIME);
		UpdateValue("PC_CLASS_SWITCH_COOLTIME",					ref PcClassSwitchCooltime);
		UpdateValue("PC_CLASS_SWITCH_HP",						ref PC_CLASS_SWITCH_HP);
		UpdateValue("NOT_SUMMON_CHARACTERS_HEAL_PERCENT",		ref NotSummonCharactersHealPercent);
		UpdateValue("ENTER_STAGE_WITH_FRIEND_LIMIT_MINUTES",	ref EnterStageLimitMinutes);

		UpdateValue("DEFAULT_WING_CELESTIAL", 		ref DEFAULT_WING_CELESTIAL, false);
		UpdateValue("DEFAULT_WING_DEMONIC", 		ref DEFAULT_WING_DEMONIC, false);
		UpdateValue("DEFAULT_ARMOR", 				ref DefaultArmorItemName, false);
		UpdateValue("DIALOG_PASS_TIME",				ref DialogPassTime);
		UpdateValue("TUTORIAL_NARRATOR_CHARACTER", 	ref TutorialNarratorCharacter, false);
		UpdateValue("TUTORIAL_NARRATOR_NAME", 		ref TutorialNarratorNameStringId, false);
		UpdateValue("TUTORIAL_NARRATOR_IMAGE",		ref TutorialNarratorImage, false);
		UpdateValue("ENTER_STAGE_ENEMY", 			ref BreakInEnemyStoryDialogFileName, false);
		UpdateValue("ENTER_STAGE_FRIEND", 			ref BreakInFriendStoryDialogFileName, false);
		UpdateValue("ENTER_STAGE_ALL", 				ref BreakInAllStoryDialogFileName, false);
		
		UpdateValue("GIFT_COOLTIME_FAIL", 			ref GiftCoolTimeFail);
		UpdateValue("GIFT_COOLTIME", 				ref GiftCoolTime);
		
		UpdateValue("PC_STIFF_RESIST",				ref DEFAULT_COMBO_STIFF_RESIST);
		UpdateValue("PC_SKILL_STIFF_RESIST",		ref DEFAULT_SKILL_STIFF_RESIST);
		UpdateValue("PC_BURST_STIFF_RESIST",		ref DEFAULT_BURST_STIFF_RESIST);

		// Limit
		UpdateValue("MAX_GRADE_ITEM",				ref MAX_ITEM_GRADE);
		UpdateValue("MAX_GRADE_LAND",				ref MAX_LAND_GRADE);
		UpdateValue("MAX_GRADE",					ref MAX_CLASS_GRADE);
		UpdateValue("MAX_GRADE_LIMIT",				ref MAX_CLASS_GRADE_LIMIT);

		// Table stores thousandths, so 12000 becomes a range of 12.0.
		UpdateValue("NPC_SIGHT_RANGE",				ref DEFAULT_SIGHT_RANGE, 				0.001f);
		UpdateValue("NPC_AI_RESET_DISTANCE",		ref NPC_AI_RESET_DISTANCE, 				0.001f);
		UpdateValue("TOMBSTONE_DURATION",			ref TOMBSTONE_DURATION, 				1f);
		UpdateValue("CORPSE_DURATION",				ref CORPSE_DURATION, 					1f);
		
		UpdateValue("LOADING_TXT_RESET_TIME", 		ref LOADING_TXT_RESET_TIME);
		UpdateValue("LOADING_TXT_TIME_LAG", 		ref LOADING_TXT_TIME_LAG);

		UpdateValue("ABYSSAL_TOWER_REQUIRE_STAGE", 	ref ABYSSAL_TOWER_REQUIRE_STAGE, 		false);
		UpdateValue("ABYSSAL_TOWER_RESET_MAGICSTONE",ref ABYSSAL_TOWER_RESET_MAGICSTONE);
		UpdateValue("ABYSSAL_TOWER_RESET_DEFAULT", 	ref ABYSSAL_TOWER_RESET_DEFAULT);
		UpdateValue("ENEMY_AI_MAX_HEAL_COUNT_PVP",	ref ENEMY_AI_MAX_HEAL_COUNT_PVP);
		UpdateValue("AI_RETREAT_HP",				ref AI_RETREAT_HP);

		UpdateValue("ABYSSAL_TOWER_SEASON_BEGIN_DATE",ref ABYSSAL_TOWER_SEASON_BEGIN_DATE,	false);
		UpdateValue("ABYSSAL_TOWER_FELLOW_RESET_DATE",ref ABYSSAL_TOWER_FELLOW_RESET_DATE,	false);
		UpdateValue("ETHEREALBOX_UNLOCK_CONDITION_STAGE",ref ETHEREALBOX_UNLOCK_CONDITION_STAGE,	false);
		// "{0:00}" pads the index to two digits, so index 1 is looked up as
		// UNLOCK_PARTY_PC_SUB_SLOT_01.
		UpdateValueList("UNLOCK_PARTY_PC_SUB_SLOT_{0:00}",ref UNLOCK_PARTY_PC_SUB_SLOT,		1);
		UpdateValueList("UNLOCK_PARTY_NPC_SLOT_{0:00}",	ref UNLOCK_PARTY_NPC_SLOT,			1);
		UpdateValue("UNLOCK_PARTY_FRIEND_SLOT_01",		ref UNLOCK_PARTY_FRIEND_SLOT_01,	false);

		UpdateValue("ABYSSAL_TOWER_MAX_FLOOR",				ref ABYSSAL_TOWER_MAX_FLOOR);
		UpdateValue("ABYSSAL_TOWER_FREEAUTOCLEAR_REVISION",	ref ABYSSAL_TOWER_FREEAUTOCLEAR_REVISION);
		UpdateValue("ABYSSAL_TOWER_AUTOCLEAR_COUNT",		ref ABYSSAL_TOWER_AUTOCLEAR_COUNT);
		UpdateValue("ABYSSAL_TOWER_MAX_RESET_COUNT",		ref ABYSSAL_TOWER_MAX_RESET_COUNT);

		// Lowercased, so the stored address is always lowercase whatever the table holds.
		UpdateValue("CS_MAIL_ADDRESS",						ref CS_MAIL_ADDRESS, true);

		UpdateValueList("MAX_CHAIN_REFINE_COUNT_GRADE_{0}",	ref MAX_CHAIN_REFINE_COUNT_GRADE, 1);
		// Index starts at 0 here, so a row named SELL_RATE_ITEM_RARITY_0 must exist or the list
		// stays empty.
		UpdateValueList("SELL_RATE_ITEM_RARITY_{0}",		ref SELL_RATE_ITEM_RARITY, 0);
		UpdateValueList("BUY_RATE_ITEM_RARITY_{0}",			ref BUY_RATE_ITEM_RARITY, 0);
		
		UpdateValue("MAX_CRI_STAT",							ref MAX_CRI_STAT);
		UpdateValue("MAX_BLK_STAT",							ref MAX_BLK_STAT);
		UpdateValue("MAX_PARRY_STAT",						ref MAX_PARRY_STAT);
		UpdateValue("MAX_EVA_STAT",							ref MAX_EVA_STAT);
		UpdateValue("MAX_FRIEND_COUNT",						ref MAX_FRIEND_COUNT);
		UpdateValue("IGS_CS_ENABLE",						ref IGS_CS_ENABLE);
		UpdateValue("GUILD_BATTLE_ATTACK_COUNT",			ref GUILD_BATTLE_ATTACK_COUNT);

		UpdateValue("UI_LONG_CLICK_TIME",					ref UI_LONG_CLICK_TIME);
		
		UpdateValue("NPC_STORAGE_DEFAULT",					ref NPC_STORAGE_DEFAULT);
		UpdateValue("DEFAULT_MAX_LAND",						ref DEFAULT_MAX_LAND);
		UpdateValue("SEND_MAIL_LIMIT_COUNT_ON_DAY",			ref SEND_MAIL_LIMIT_COUNT_ON_DAY);
		UpdateValue("NPC_INVENTORY_DEFAULT",				ref NPC_INVENTORY_DEFAULT);
		UpdateValue("DEFAULT_MAX_FOOD", 					ref DEFAULT_MAX_FOOD);
		UpdateValue("DEFAULT_MAX_RESOURCES", 				ref DEFAULT_MAX_RESOURCES);
		UpdateValue("MAX_FRIENDSHIP_POINT",					ref MAX_FRIENDSHIP_POINT);
		UpdateValue("PACKET_ENCRYPT",						ref PACKET_ENCRYPT, false);

		UpdateValue("GUILD_CREATE_COST", 					ref GUILD_CREATE_COST);
		UpdateValue("MARKET_TRADE_COUNT",					ref MARKET_TRADE_COUNT);

		// Percent to fraction: 25 becomes 0.25.
		UpdateValue("START_SKILL_COOLTIME_PERCENT",			ref START_SKILL_COOLTIME_PERCENT,		0.01f);
		UpdateValue("START_SKILL_COOLTIME_PERCENT_PVP",		ref START_SKILL_COOLTIME_PERCENT_PVP,	0.01f);
		
		UpdateValue("PREVENT_AUTO_SAVE_DECK_TUTORIALID",	ref PREVENT_AUTO_SAVE_DECK_TUTORIALID);

		UpdateValueList("MAX_POWER_UP_GRADE{0}",				ref MAX_POWER_UP_GRADE, 1);
		UpdateValueList("SHOP_SLOT_OPEN_MAGIC_STONE_COST{0}",	ref SHOP_SLOT_OPEN_MAGIC_STONE_COST, 1);
		UpdateValueList("MAX_LEVEL_GRADE{0}",					ref MAX_LEVEL_GRADE, 1);

		UpdateValue("DEFAULT_BUILDING_COLOR_CELESTIAL",		ref DEFAULT_BUILDING_COLOR_CELESTIAL, false);
		UpdateValue("DEFAULT_BUILDING_COLOR_DEMONIC",		ref DEFAULT_BUILDING_COLOR_DEMONIC, false);

		UpdateValue("BUILDING_TIME_COST",					ref BUILDING_TIME_COST);
		UpdateValue("GOODS_ALIVE_MINUTES",					ref GOODS_ALIVE_MINUTES);

		// 마을배틀
		UpdateValue("TOWNBATTLE_TIME",									ref TOWNBATTLE_TIME);
		// Boss and grade spawn cooltimes are stored in thousandths, so 30000 becomes 30.0.
		UpdateValueList("TOWNBATTLE_SPAWN_COOLTIME_G{0}",				ref TOWNBATTLE_SPAWN_COOLTIME, 1, 0.001f);
		UpdateValueList("TOWNBATTLE_BOSS_SPAWNCOOLTIME{0}",				ref TOWNBATTLE_BOSS_SPAWNCOOLTIME, 1, 0.001f);
		// The key name differs from the field. The table percent is stored as a fraction, so 80
		// gives 0.8.
		UpdateValue("TOWNBATTLE_FIRST_SPAWN_COOLTIME",					ref TOWNBATTLE_FIRST_SPAWN_COOLTIME_RATIO,	0.01f);
		UpdateValue("TOWNBATTLE_DEFENSE_SPAWNRANGE",						ref TOWNBATTLE_DEFENSE_SPAWNRANGE);
		UpdateValue("INSTAGE_PVP_DAMAGE_REDUCE_PERCENT",					ref INSTAGE_PVP_DAMAGE_REDUCE_PERCENT);
		UpdateValue("INSTAGE_PVP_HEAL_REDUCE_PERCENT",						ref INSTAGE_PVP_HEAL_REDUCE_PERCENT);
		UpdateValue("INSTAGE_TOWNBATTLE_DAMAGE_REDUCE_PERCENT",				ref INSTAGE_TOWNBATTLE_DAMAGE_REDUCE_PERCENT);
		UpdateValueList("TOWNBATTLE_CLEARPOINT_STAR{0}",					ref TOWNBATTLE_CLEARPOINT_STAR, 1);
		UpdateValueList("TOWNBATTLE_BUILDING_DESTROY_MESH_{0}",				ref TOWNBATTLE_BUILDING_DESTROY_MESH, 1);

		// PC 스킬 트리
		UpdateValue("PC_SKILL_TREE_REQUIRE_LEVEL",						ref PC_SKILL_TREE_REQUIRE_LEVEL);
		UpdateValue("PC_SKILL_TREE_RESET_COST",							ref PC_SKILL_TREE_RESET_COST);

		UpdateValue("NPC_SAME_ATTRIBUTE_EXP_ADJ",						ref NPC_SAME_ATTRIBUTE_EXP_ADJ,		1f);

		UpdateValue("MAX_DISTANCE_DISPLAY_HP",							ref MAX_DISTANCE_DISPLAY_HP,		1f);

		UpdateValue("TOWNBATTLE_SEARCH_COST",							ref TOWNBATTLE_SEARCH_COST);
		UpdateValue("TOWNBATTLE_COST_TYPE",								ref TOWNBATTLE_COST_TYPE, false);
		UpdateValue("TOWNBATTLE_COST_NUM",								ref TOWNBATTLE_COST_NUM);

		UpdateValue("DMG_ABSORB_RATE",									ref DMG_ABSORB_RATE);

		UpdateValue("MAX_DISTANCE_DISPLAY_CHARACTER",					ref MAX_DISTANCE_DISPLAY_CHARACTER,	1f);
		UpdateValue("MAX_DISTANCE_DISPLAY_TOWN_CHARACTER",				ref MAX_DISTANCE_DISPLAY_TOWN_CHARACTER,1f);	
		UpdateValue("RANDOM_STAT_GRADE_S",								ref RANDOM_STAT_GRADE_S);
		UpdateValue("RANDOM_STAT_GRADE_A",								ref RANDOM_STAT_GRADE_A);
		UpdateValue("RANDOM_STAT_GRADE_B",								ref RANDOM_STAT_GRADE_B);
		UpdateValue("RANDOM_STAT_GRADE_C",								ref RANDOM_STAT_GRADE_C);
		UpdateValue("DISPLAY_SKILL_DECAL_DELAY",						ref DISPLAY_SKILL_DECAL_DELAY,		1f);

		UpdateValue("CULL_DISTANCE_DEFAULT",							ref CULL_DISTANCE_DEFAULT);
		UpdateValue("CULL_DISTANCE_MID",								ref CULL_DISTANCE_MID);
		UpdateValue("CULL_DISTANCE_FAR",								ref CULL_DISTANCE_FAR);
		UpdateValue("CULL_DISTANCE_TOWNDECO_DEFAULT",					ref CULL_DISTANCE_TOWNDECO_DEFAULT);
		UpdateValue("CULL_DISTANCE_TOWNDECO_MID",						ref CULL_DISTANCE_TOWNDECO_MID);
		UpdateValue("CULL_DISTANCE_TOWNDECO_FAR",						ref CULL_DISTANCE_TOWNDECO_FAR);

		UpdateValue("MARKET_FOOD_DEFAULT_PRICE",						ref MARKET_FOOD_DEFAULT_PRICE);
		UpdateValue("MARKET_RESOURCES_DEFAULT_PRICE",					ref MARKET_RESOURCES_DEFAULT_PRICE);

		UpdateValue("GO_LOBBY_TUTORIAL",								ref GO_LOBBY_TUTORIAL, false);
		UpdateValue("CHECK_CLEAR_TUTORIAL_01",							ref CHECK_CLEAR_TUTORIAL_01, false);
		UpdateValue("TOWNBATTLE_DUMMY_TUTORIAL_CONDITION",				ref TOWNBATTLE_DUMMY_TUTORIAL_CONDITION, false);

		UpdateValue("CHECK_SELL_NPC_MIN_LEVEL",							ref CHECK_SELL_NPC_MIN_LEVEL);
		UpdateValue("CHECK_SELL_NPC_MIN_GRADE",							ref CHECK_SELL_NPC_MIN_GRADE);
		UpdateValue("CHECK_SELL_EQUIPMENT_MIN_LEVEL",					ref CHECK_SELL_EQUIPMENT_MIN_LEVEL);
		UpdateValue("CHECK_SELL_EQUIPMENT_MIN_GRADE",					ref CHECK_SELL_EQUIPMENT_MIN_GRADE);
		UpdateValue("CHECK_SELL_EQUIPMENT_MIN_POWERUP",					ref CHECK_SELL_EQUIPMENT_MIN_POWERUP);

		UpdateValue("FRIEND_BURST_SKILL_COOL_TIME",						ref FRIEND_BURST_SKILL_COOL_TIME,	1f);

		UpdateValue("DEFAULT_CASH_RECOVERY_AP_COUNT",					ref DEFAULT_CASH_RECOVERY_AP_COUNT);
		
		UpdateValue("GUILD_MEMBER_COUNT",								ref GUILD_MEMBER_COUNT);

		UpdateValue("INVASION_LAND_SHIELD_TIME",						ref INVASION_LAND_SHIELD_TIME);

		UpdateValueList("SPOT_STAR_REWARD_COUNT_{0:00}",				ref SPOT_STAR_REWARD_COUNT, 	1);

		UpdateValue("GET_RMB_VIP_POINT",				ref GET_RMB_VIP_POINT);

		UpdateValue("QUEST_RANDOM_RENEW",				ref QUEST_RANDOM_RENEW);
		UpdateValue("QUEST_RANDOM_MAX_RANK_COST",		ref QUEST_RANDOM_MAX_RANK_COST);

		UpdateValue("ITEM_ETC_CATEGORY_EXP",			ref ITEM_ETC_EXP_NAME, 			false);

		UpdateValue("GUILD_PROMOTION_COOL_TIME",			ref GUILD_PROMOTION_COOL_TIME);

		UpdateValue("RANDOM_SHOP_CYCLE",				ref RANDOM_SHOP_CYCLE);
		UpdateValue("RANDOM_SHOP_RESET_COST",			ref RANDOM_SHOP_RESET_COST);
		
		UpdateValue("REALTIME_3VS3_REWARD",				ref REALTIME_3VS3_REWARD,		false);

		// 실시간 PVP, PVE
		UpdateValue("REALTIME_1VS1_PVP",					ref REALTIME_1VS1_PVP,		false);
		UpdateValue("REALTIME_3VS3_PVP",					ref REALTIME_3VS3_PVP,		false);
		UpdateValue("ASYNC_1VS1_PVP",						ref ASYNC_1VS1_PVP,			false);
		UpdateValue("ASYNC_3VS3_PVP",						ref ASYNC_3VS3_PVP,			false);
		UpdateValue("ASYNC_RANK_ROB",						ref ASYNC_RANK_ROB,			false);
		UpdateValue("REALTIME_PVE_STAGE",					ref REALTIME_PVE,			false);

		// 여신강림 
		UpdateValue("GODDESS_OPEN",							ref GODDESS_OPEN);

		// QuickMove
		UpdateValue("QUICKMOVE_HERO_SPOT",					ref QUICKMOVE_HERO_SPOT,	false);
		UpdateValue("QUICKMOVE_ITEM_SPOT",					ref QUICKMOVE_ITEM_SPOT,	false);

		// Shop Name
		UpdateValue("AP_RECOVERY_SHOP_ITEM_NAME",			ref AP_RECOVERY_SHOP_ITEM_NAME,	false);
		UpdateValue("FOOD_SHOP_ITEM_NAME",					ref FOOD_SHOP_ITEM_NAME,		false);
		UpdateValue("RESOURCES_SHOP_ITEM_NAME",				ref RESOURCES_SHOP_ITEM_NAME,	false);

		UpdateValue("MAX_CUBE_OPEN_COUNT",				ref MAX_CUBE_OPEN_COUNT);

		// 매칭 타이머
		UpdateValue("REALTIME_PVP_MATCHINGTIMER",			ref REALTIME_PVP_MATCHINGTIMER);

		UpdateValue("TOWNBATTLE_REWARD",				ref TOWNBATTLE_REWARD,		false);

		// 강화 제한
		UpdateValue("RESTRICT_POWERUP_GRADE",			ref RESTRICT_POWERUP_GRADE);
		
		// 튜토리얼 전용 데이터
		UpdateValue("CUBE_SUMMON_GACHAGIRL",			ref CUBE_SUMMON_GACHAGIRL,	false);
		UpdateValue("START_PROLOG_TRIGER",				ref START_PROLOG_TRIGER,	false);
		UpdateValue("MAKING_DATA_CELESTIAL",			ref MAKING_DATA_CELESTIAL,	false);
		UpdateValue("MAKING_DATA_DEMONIC",				ref MAKING_DATA_DEMONIC,	false);

		// Percent to fraction: 20 becomes 0.2.
		UpdateValue("HP_WORRYING_PERCENT",				ref HP_WORRYING_PERCENT,	0.01f);

		// 숏컷 이벤트
		UpdateValue("SHORTCUT_EVENT_ROOT_RESOURCE_SPOT_INDEX",		ref SHORTCUT_EVENT_ROOT_RESOURCE_SPOT_INDEX);
		UpdateValue("SHORTCUT_EVENT_ROOT_EXP_SPOT_INDEX",			ref SHORTCUT_EVENT_ROOT_EXP_SPOT_INDEX);
		UpdateValue("SHORTCUT_EVENT_ROOT_HERO_SPOT_INDEX",			ref SHORTCUT_EVENT_ROOT_HERO_SPOT_INDEX);
		UpdateValue("SHORTCUT_EVENT_ROOT_ITEM_SPOT_INDEX",			ref SHORTCUT_EVENT_ROOT_ITEM_SPOT_INDEX);
		UpdateValue("SHORTCUT_EVENT_ROOT_GUILD_SPOT_INDEX",			ref SHORTCUT_EVENT_ROOT_GUILD_SPOT_INDEX);
		UpdateValue("SHORTCUT_EVENT_ROOT_HEROSOUL_SPOT_INDEX",		ref SHORTCUT_EVENT_ROOT_HEROSOUL_SPOT_INDEX);
		UpdateValue("SHORTCUT_EVENT_ROOT_GODDESSEVENT_SPOT_INDEX",	ref SHORTCUT_EVENT_ROOT_GODDESSEVENT_SPOT_INDEX);

		// 마을배틀 스폰
		UpdateValue("TOWNBATTLE_SPAWNTIME_DEFAULT_PERCENT",	ref TOWNBATTLE_SPAWNTIME_DEFAULT_PERCENT);
		UpdateValue("TOWNBATTLE_SPAWNTIME_REDUCE_PERCENT",	ref TOWNBATTLE_SPAWNTIME_REDUCE_PERCENT);

		// 프로필
		UpdateValue("PROFILE_DEFAULT_IMAGE",					ref PROFILE_DEFAULT_IMAGE_INT);
		UpdateValue("PROFILE_DEFAULT_FRAME",					ref PROFILE_DEFAULT_FRAME_INT);
		UpdateValue("PROFILE_ADMIN_FRAME",						ref PROFILE_ADMIN_FRAME_INT);
		UpdateValue("PROFILE_DEFAULT_IMAGE",					ref PROFILE_DEFAULT_IMAGE_STRING,	false);
		UpdateValue("PROFILE_DEFAULT_FRAME",					ref PROFILE_DEFAULT_FRAME_STRING,	false);
		UpdateValue("PROFILE_ADMIN_IMAGE",						ref PROFILE_ADMIN_IMAGE_STRING,		false);
		UpdateValue("PROFILE_ADMIN_FRAME",						ref PROFILE_ADMIN_FRAME_STRING,		false);

		// 무브 파일들
		UpdateValue("TITLE_MOVE_FILES",					ref TITLE_MOVE_FILE,	false);			
		UpdateValueList("INTRO_MOVE_FILES_{0}",			ref INTRO_MOVE_FILES,	1);			

		UpdateValue("SERVER_CALCULATE_RANK_BEGIN_HOUR",	ref SERVER_CALCULATE_RANK_BEGIN_HOUR);
		UpdateValue("SERVER_CALCULATE_RANK_END_HOUR",	ref SERVER_CALCULATE_RANK_END_HOUR);
		UpdateValue("PRACTICE_PVP_STAGE",				ref PRACTICE_PVP_STAGE,				false);
		UpdateValue("REALTIME_PRACTICE_PVP_STAGE",		ref REALTIME_PRACTICE_PVP_STAGE,	false);
		UpdateValue("RAID_DAMAGE_SPLIT_VALUE", 			ref RAID_DAMAGE_SPLIT_VALUE);
		// Scale 1, so only whole numbers can be set from the table.
		UpdateValue("CASH_CHARGE_SPLIT_VALUE",			ref CASH_CHARGE_SPLIT_VALUE,		1.0f);	
		UpdateValue("BATTLE_FIELD_PLAYER_NUM",			ref BATTLE_FIELD_PLAYER_NUM);		
		UpdateValue("OFFLINE_BATTLE_MAX_COUNT",			ref OFFLINE_BATTLE_MAX_COUNT);			
		UpdateValue("DEFAULT_ACTIVATE_AUTO", 			ref DEFAULT_ACTIVATE_AUTO);

		// 자동 스킬 사용 하고 패시브 스킬로 자동사용을 구분
		UpdateValueEnumList("BROADCAST_ITEM_MIN_RARITY_G{0}",	ref BROADCAST_ITEM_MIN_RARITY,		SytaVia.ItemRarity.NONE, 1);
		UpdateValue("BROADCAST_NPC_MIN_GRADE",				ref BROADCAST_NPC_MIN_GRADE);
		UpdateValue("AUTO_SKILL_USE_LIMIT",					ref AUTO_SKILL_USE_LIMIT);

		// 영혼 각인 도감 정렬 체크
		UpdateValue("DEFAULT_ILLUSTRATED_BOOK_INITEM_SORT",	ref DEFAULT_ILLUSTRATED_BOOK_INITEM_SORT);
		
		// 아이템 한계돌파 조건 
		UpdateValue("MINIMUM_BRAKE_LIMIT_ITEM_GRADE",		ref MINIMUM_BRAKE_LIMIT_ITEM_GRADE);

		// 횟수 제한으로 때리기 문제 예방
		UpdateValue("CHAT_RETRY_TIME",						ref CHAT_RETRY_TIME);

		UpdateValue("CLASS_COMPOSE_SHORTCUT",			ref CLASS_COMPOSE_SHORTCUT,				QuestShortcutType.NONE);		// 동료 조합 최초 숏컷
		UpdateValue("CLASS_GRADE_UP_SHORTCUT",			ref CLASS_GRADE_UP_SHORTCUT,			QuestShortcutType.NONE);		// 동료 등급 상승 최초 숏컷
		UpdateValue("CLASS_UNDO_BREAK_LIMIT_SHORTCUT",	ref CLASS_UNDO_BREAK_LIMIT_SHORTCUT,	QuestShortcutType.NONE);		// 동료 한계 돌파 취소 최초 숏컷
		UpdateValue("ITEM_CHANGE_RARITY_SHORTCUT",		ref ITEM_CHANGE_RARITY_SHORTCUT,		QuestShortcutType.NONE);		// 장비 레어도 변경 최초 숏컷
		UpdateValue("ITEM_CHANGE_SET_EFFECT_SHORTCUT",	ref ITEM_CHANGE_SET_EFFECT_SHORTCUT,	QuestShortcutType.NONE);		// 장비 세트 효과 변경 최초 숏컷
		UpdateValue("ITEM_GRADE_UP_SHORTCUT",			ref ITEM_GRADE_UP_SHORTCUT,				QuestShortcutType.NONE);		// 장비 등급 상승 최초 숏컷
		UpdateValue("ITEM_POWER_UP_SHORTCUT",			ref ITEM_POWER_UP_SHORTCUT,				QuestShortcutType.NONE);		// 장비 강화 최초 숏컷
		UpdateValue("PC_GRADE_UP_SHORTCUT",				ref PC_GRADE_UP_SHORTCUT,				QuestShortcutType.NONE);		// 용사 등급 상승 최초 숏컷
		UpdateValue("PC_REBRITH_SHORTCUT",				ref PC_REBRITH_SHORTCUT,				QuestShortcutType.NONE);		// 용사 환생 최초 숏컷

		UpdateValue("MAX_COINSHOP_PURCHASE_COUNT",					ref MAX_COINSHOP_PURCHASE_COUNT);				// 상품 구매 최대 횟수
		
		// Outpost
		UpdateValue("MAX_DISTANCE_DISPLAY_OUTPOST_CHARACTER",		ref MAX_DISTANCE_DISPLAY_OUTPOST_CHARACTER);	// 거점 NPC 표시 최대 거리 (단위:미터) 
		UpdateValue("OUTPOST_BALLOON_DIALOG_REMAIN_TIME_NORMAL",	ref OUTPOST_BALLOON_DIALOG_REMAIN_TIME_NORMAL);
		UpdateValue("RANKROB_RESET_LIST_REFRESH_RUBIT_COST",		ref RANKROB_RESET_LIST_REFRESH_RUBIT_COST);

		UpdateValue("OUTPOST_CELESTIAL",							ref OUTPOST_CELESTIAL,							false);
		UpdateValue("OUTPOST_DEMONIC",								ref OUTPOST_DEMONIC,							false);
		UpdateValue("OUTPOST_MESH_CELESTIAL",						ref OUTPOST_MESH_CELESTIAL,						false);
		UpdateValue("OUTPOST_MESH_DEMONIC",							ref OUTPOST_MESH_DEMONIC,						false);
		UpdateValue("OUTPOST_INTERACTON_DISTANCE",					ref OUTPOST_INTERACTON_DISTANCE,				1f);															
		UpdateValue("AUTO_POWER_SAVING_MODE_TIMER", 				ref AUTO_POWER_SAVING_MODE_TIMER);
		UpdateValue("MAX_OUTPOST_QUEST_PROGRESS_COUNT",				ref MAX_OUTPOST_QUEST_PROGRESS_COUNT);		
		UpdateValue("OUTPOST_QUEST_DAILY_MAX_COUNT",				ref OUTPOST_QUEST_DAILY_MAX_COUNT);		
		UpdateValue("MAX_OUTPOST_QUEST_RESET_COUNT",				ref MAX_OUTPOST_QUEST_RESET_COUNT);		
		UpdateValue("OUTPOST_QUEST_RESET_VALUE",					ref OUTPOST_QUEST_RESET_VALUE);		
		UpdateValue("BINGO_NUMBER_PICK_COUNT", 						ref BINGO_NUMBER_PICK_COUNT);
		UpdateValue("EMOTICON_COOL_TIME", 							ref EMOTICON_COOL_TIME,						1f);
		UpdateValue("TEAM_RADIO_COOL_TIME",							ref TEAM_RADIO_COOL_TIME,					1f);
		UpdateValue("BOAST_WING_COOL_TIME",							ref BOAST_WING_COOL_TIME,					1f);
		// The field name spells DEFENDE while the key spells DEFENSE. The row is a comma list such
		// as "3,4,5", which becomes [3, 4, 5].
		UpdateValueSplitList("TOWNBATTLE_DEFENSE_DECK_HERO_NUM",	ref TOWNBATTLE_DEFENDE_DECK_HERO_NUM);
		// The default toLower is false, so the text is kept as stored.
		UpdateValue("TOWNBATTLE_DEFENSE_DECK_BUFF",					ref TOWNBATTLE_DEFENSE_DECK_BUFF);
		UpdateValue("QUEST_OUTPOST_GROUP_RESET_DAY",				ref QUEST_OUTPOST_GROUP_RESET_DAY);
		UpdateValue("WORLDMAP_SPAWNDATA",							ref WORLDMAP_SPAWNDATA);

		UpdateValue("CAMERA_SENSITIVITY_VERTICAL",			ref CAMERA_SENSITIVITY_VERTICAL,			0.01f);
		UpdateValue("CAMERA_SENSITIVITY_HORIZONTAL",		ref CAMERA_SENSITIVITY_HORIZONTAL,			0.01f);
		UpdateValue("CAMERA_SENSITIVITY_VERTICAL_MIN",		ref CAMERA_SENSITIVITY_VERTICAL_MIN,		0.01f);
		UpdateValue("CAMERA_SENSITIVITY_VERTICAL_MAX",		ref CAMERA_SENSITIVITY_VERTICAL_MAX,		0.01f);
		UpdateValue("CAMERA_SENSITIVITY_HORIZONTAL_MIN",	ref CAMERA_SENSITIVITY_HORIZONTAL_MIN,		0.01f);
		UpdateValue("CAMERA_SENSITIVITY_HORIZONTAL_MAX",	ref CAMERA_SENSITIVITY_HORIZONTAL_MAX,		0.01f);
		UpdateValue("BOSS_HP_GAUGE_SHAKE_01",				ref BOSS_HP_GAUGE_SHAKE_01);
		UpdateValue("BOSS_HP_GAUGE_SHAKE_02",				ref BOSS_HP_GAUGE_SHAKE_02);
		UpdateValueList("MONSTER_HP_GAUGE_RGB_{0}",			ref MONSTER_HP_GAUGE_RGB, 1);

		// The key has a _1 suffix that the field name lacks.
		UpdateValue("MONSTER_HP_STANDARD_COUNT_1",			ref MONSTER_HP_STANDARD_COUNT);
		UpdateValue("MONSTER_HP_MIN_STANDARD_1",			ref MONSTER_HP_MIN_STANDARD);

		// Unlike the other UpdateValue overloads, a missing key resets this field to
		// default(BreakLimitType).
		UpdateValue("ITEM_LIMIT_BREAK_GRADE_TYPE",			ref ITEM_LIMIT_BREAK_GRADE_TYPE,	default(SytaVia.BreakLimitType));
		UpdateValue("NPC_EXCHANGE_GRADE_TYPE",				ref NPC_EXCHANGE_GRADE_TYPE,		default(SytaVia.GradeType));

		// Seconds in thousandths: 1500 becomes 1.5.
		UpdateValue("OUTPOST_NAVI_BUTTON_SHOW_TIME",		ref OUTPOST_NAVI_BUTTON_SHOW_TIME,	0.001f);
		UpdateValue("TUTORIAL_BEGIN",						ref TUTORIAL_BEGIN, false);
		UpdateValue("TUTORIAL_SKIP",						ref TUTORIAL_SKIP, false);
		UpdateValue("TUTORIAL_COMPLETE",					ref TUTORIAL_COMPLETE, false);
		UpdateValue("GACHA_MOTION_GRADE_HIGH",				ref GACHA_MOTION_GRADE_HIGH);

		UpdateValue("STAGE_TIMER_FLICKING_SECONDS",			ref STAGE_TIMER_FLICKING_SECONDS);
		UpdateValue("OUTPOST_ALPHA_RADIUS_1",				ref OUTPOST_ALPHA_RADIUS_1, 1f);
		// Alpha is stored in thousandths: 500 becomes 0.5.
		UpdateValue("OUTPOST_ALPHA_VALUE_1",				ref OUTPOST_ALPHA_VALUE_1, 0.001f);
		UpdateValue("OUTPOST_ALPHA_RADIUS_2",				ref OUTPOST_ALPHA_RADIUS_2, 1f);
		UpdateValue("OUTPOST_ALPHA_VALUE_2",				ref OUTPOST_ALPHA_VALUE_2, 0.001f);


		// 마을의 최대 레벨
		foreach(System.Collections.Generic.KeyValuePair<M2Int, Town_Level_Data> kvp in M2TableDB.Town_Level.rowsByLEVEL)
			MAX_TOWN_LEVEL = (M2Int)Mathf.Max((int)kvp.Key, (int)MAX_TOWN_LEVEL);

	}

	/// <summary>
	/// Appends rows named by formatting key with startValue, startValue+1 and so on, stopping at
	/// the first missing name. A gap hides every later entry, and a missing first row leaves the
	/// list empty. The list is cleared first, so earlier contents never survive.
	/// </summary>
	private void UpdateValueList(string key, ref List<string> values, int startValue = 0)
	{
		values.Clear();

		SharedConfig_Data data = null;

		// 값이 없을 때까지 붙여준다.
		do
		{
			// Clear before each format, or the next key would be appended to the previous one.
			mStringBuilder.Clear();
			mStringBuilder.AppendFormat(key, startValue);

			// TryGetValue sets data to null on a miss, which is what ends the loop.
			if (M2TableDB.SharedConfig.rowsByNAME.TryGetValue(mStringBuilder.ToString(), out data))
				values.Add(data.STRINGVALUE);

			startValue++;
		} while (data != null);
	}

	/// <summary>
	/// Reads one row and splits it on commas. Empty parts such as ",," or a trailing comma are
	/// dropped. A missing row gives an empty list.
	/// </summary>
	private void UpdateValueSplitList(string key, ref List<string> values, int startValue = 0)
	{
		values.Clear();

		string		value			= string.Empty;
		SharedConfig_Data data		= M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			value = data.STRINGVALUE;
		}

		// value is never null here, because it starts as string.Empty when the row is missing.
		string[]	stringArray = value.Split(new char[] {','}, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < stringArray.Length ; ++ i)
			values.Add (stringArray [i]);
	}

	/// <summary>
	/// Same numbered-key walk as the string version, but adds INTVALUE.
	/// </summary>
	private void UpdateValueList(string key, ref List<M2Int> values, int startValue = 0)
	{
		values.Clear();

		SharedConfig_Data data = null;

		// 값이 없을 때까지 붙여준다.
		do 
		{
			mStringBuilder.Clear();
			mStringBuilder.AppendFormat(key, startValue);

			if (M2TableDB.SharedConfig.rowsByNAME.TryGetValue(mStringBuilder.ToString(), out data))
				values.Add(data.INTVALUE);

			startValue++;
		}
		while(data != null);
	}

	/// <summary>
	/// Parses each comma part with int.Parse. Spaces around digits are accepted, but any
	/// non-numeric part throws.
	/// </summary>
	private void UpdateValueSplitList(string key, ref List<M2Int> values, int startValue = 0)
	{
		values.Clear();

		string		value			= string.Empty;
		SharedConfig_Data data		= M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			value = data.STRINGVALUE;
		}
		
		string[]	stringArray = value.Split(new char[] {','}, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < stringArray.Length ; ++ i)
			values.Add (int.Parse(stringArray [i]));
	}

	/// <summary>
	/// The numbered-key walk with each integer scaled: with scale 0.001, 2500 becomes 2.5.
	/// </summary>
	private void UpdateValueList(string key, ref List<M2Float> values, int startValue = 0, float scale = 1.0f)
	{
		values.Clear();

		SharedConfig_Data data = null;

		// 값이 없을 때까지 붙여준다.
		do 
		{
			mStringBuilder.Clear();
			mStringBuilder.AppendFormat(key, startValue);
			
			if (M2TableDB.SharedConfig.rowsByNAME.TryGetValue(mStringBuilder.ToString(), out data))
				values.Add((M2Float)((int)data.INTVALUE * scale) );
			
			startValue++;
		}
		while(data != null);
	}

	/// <summary>
	/// The numbered-key walk for enums. Unparsable text becomes defaultValue, and the entry is
	/// still added, so the list length follows the keys.
	/// </summary>
	private void UpdateValueEnumList<T>(string key, ref List<T> values, T defaultValue, int startValue = 0)
	{
		values.Clear();
		
		SharedConfig_Data data = null;
		
		// 값이 없을 때까지 붙여준다.
		do 
		{
			mStringBuilder.Clear();
			mStringBuilder.AppendFormat(key, startValue);
			
			if (M2TableDB.SharedConfig.rowsByNAME.TryGetValue(mStringBuilder.ToString(), out data))
				values.Add(data.STRINGVALUE.ToEnumFast<T>(defaultValue));
			
			startValue++;
		}
		while(data != null);
	}

	// 값을 갱신한다. 데이터가 없는 경우에는 기존 값을 사용한다.
	private void UpdateValue(string key, ref M2Int value)
	{
		SharedConfig_Data data = M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			value = data.INTVALUE;
		}
	}

	private void UpdateValue(string key, ref M2Short value)
	{
		SharedConfig_Data data = M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			// Unchecked narrowing keeps only the low 16 bits, so 70000 becomes 4464.
			value = (M2Short)(short)(int)data.INTVALUE;
		}
	}
	
	/// <summary>
	/// Stores INTVALUE times scale. The table holds integers only, so scale sets the precision:
	/// 0.01 turns 125 into 1.25.
	/// </summary>
	private void UpdateValue(string key, ref M2Float value, float scale=1f)
	{
		SharedConfig_Data data = M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			value = (M2Float)((int)data.INTVALUE * scale);
		}
	}

	private void UpdateValue(string key, ref M2Bool value)
	{
		SharedConfig_Data data = M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			// The comparison is exact and case-sensitive. A missing row keeps the prior value, not
			// false.
			value = (M2Bool)(data.STRINGVALUE == "TRUE");
		}
	}

	/// <summary>
	/// When toLower is false, the text is kept exactly as stored, including case and spaces.
	/// </summary>
	private void UpdateValue(string key, ref string value, bool toLower = false)
	{
		SharedConfig_Data data = M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			if (toLower)
				value = data.STRINGVALUE.ToLower();
			else
				value = data.STRINGVALUE;
		}
	}

	/// <summary>
	/// The enum reader. A missing key or unparsable text both give defaultValue, so the field's
	/// earlier value is always overwritten.
	/// </summary>
	private void UpdateValue<T>(string key, ref T value, T defaultValue)
	{
		SharedConfig_Data data = M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			value = data.STRINGVALUE.ToEnumFast<T>(defaultValue);
		}
		else
		{
			value = defaultValue;
		}
	}

	/// <summary>
	/// Unlike UpdateValue&lt;T&gt;, a missing row leaves the value unchanged. Lowercasing happens
	/// before parsing when asked.
	/// </summary>
	private void UpdateValueEnum<T>(string key, ref T value, T defaultValue, bool toLower = false)
	{
		SharedConfig_Data data = M2TableDB.SharedConfig.GetDataByNAME(key);
		if (data != null)
		{
			if (toLower)
				value = data.STRINGVALUE.ToLower().ToEnumFast<T>(defaultValue);
			else
				value = data.STRINGVALUE.ToEnumFast<T>(defaultValue);
		}
	}
}
