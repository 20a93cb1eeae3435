using System.Security.Cryptography;
using System.Text;
using System.Web;
using UnityEngine;
using M2Client;
using SytaVia;

public static class GOperationEventHelper {
	public static OperationEventLogicType GetOperationEventLogicType (OperationEventType eventType) {
		for (int i = 0; i < CommonEventTypes.Length; ++i) {
			if (CommonEventTypes[i] == eventType) {
				return OperationEventLogicType.COMMON;
			}
		}

		for (int i = 0; i < CommonIncreaseEventTypes.Length; ++i) {
			if (CommonIncreaseEventTypes[i] == eventType) {
				return OperationEventLogicType.COMMON_INCREASE;
			}
		}

		for (int i = 0; i < CommonDecreaseEventTypes.Length; ++i) {
			if (CommonDecreaseEventTypes[i] == eventType) {
				return OperationEventLogicType.COMMON_DECREASE;
			}
		}

		for (int i = 0; i < ShopGoodsEventTypes.Length; ++i) {
			if (ShopGoodsEventTypes[i] == eventType) {
				return OperationEventLogicType.SHOP_GOODS;
			}
		}

		for (int i = 0; i < ShopCategoryEventTypes.Length; ++i) {
			if (ShopCategoryEventTypes[i] == eventType) {
				return OperationEventLogicType.SHOP_CATEGORY;
			}
		}

		for (int i = 0; i < CharacterEventTypes.Length; ++i) {
			if (CharacterEventTypes[i] == eventType) {
				return OperationEventLogicType.CHARACTER;
			}
		}

		for (int i = 0; i < EventKeyEventTypes.Length; ++i) {
			if (EventKeyEventTypes[i] == eventType) {
				return OperationEventLogicType.EVENTKEY;
			}
		}

		for (int i = 0; i < BuildingEventTypes.Length; ++i) {
			if (BuildingEventTypes[i] == eventType) {
				return OperationEventLogicType.BUILDING;
			}
		}

		for (int i = 0; i < ContentEventTypes.Length; ++i) {
			if (ContentEventTypes[i] == eventType) {
				return OperationEventLogicType.CONTENT;
			}
		}

		for (int i = 0; i < NotUseEventTypes.Length; ++i) {
			if (NotUseEventTypes[i] == eventType) {
				return OperationEventLogicType.NOT_USE;
			}
		}

		return OperationEventLogicType.NOT_DEFINED;
	}

	public static bool IsCheckFactionEventType(OperationEventType eventType)
	{
		for (int i = 0; i < CheckFactionEventTypes.Length; ++i) {
			if (CheckFactionEventTypes[i] == eventType) {
				return true;
			}
		}

		return false;
	}

	public static bool IsCheckRewardCategoryEventType(OperationEventType eventType)
	{
		for (int i = 0; i < CheckRewardCategoryEventTypes.Length; ++i) {
			if (CheckRewardCategoryEventTypes[i] == eventType) {
				return true;
			}
		}

		return false;
	}

	public static bool CheckValidEvent(OperationEventType eventType, OperationEventSpotType spotType, ContentInfo info)
	{
		if (IsEqualSpotType(eventType, spotType, info) == false)
			return false;

		if (spotType == OperationEventSpotType.ALL)
			return true;

		if (spotType != OperationEventSpotType.ALL) {
			switch (eventType) {
				case OperationEventType.LOCATION_SPOT:
				case OperationEventType.LOCATION_STAFF_USE:
				case OperationEventType.ORIGINSPOT_SCORE:
				case OperationEventType.ORIGINSPOT_STAGE:
					if (HasSpotType(spotType,
						OperationEventSpotType.NORMAL_EASY,
						OperationEventSpotType.NORMAL_NORMAL,
						OperationEventSpotType.NORMAL_HARD,
						OperationEventSpotType.NORMAL_VERY_HARD,
						OperationEventSpotType.NORMAL_INFERNO,
						OperationEventSpotType.EVENT,
						OperationEventSpotType.NONE_TUTORIAL)) {
						return true;
					}
					break;

				case OperationEventType.REACH_ROOMSCENE:
				case OperationEventType.RESOURCE_ACQUISITION:
					if (HasSpotType(spotType,
						OperationEventSpotType.NORMAL_EASY,
						OperationEventSpotType.NORMAL_NORMAL,
						OperationEventSpotType.NORMAL_HARD,
						OperationEventSpotType.NORMAL_VERY_HARD,
						OperationEventSpotType.NORMAL_INFERNO,
						OperationEventSpotType.EVENT,
						OperationEventSpotType.ABYSSAL_TOWER,
						OperationEventSpotType.NONE_TUTORIAL)) {
						return true;
					}
					break;

				case OperationEventType.LOCATION_BOARD_USE:
				case OperationEventType.LOCATION_STAGE:
					if (HasSpotType(spotType,
						OperationEventSpotType.NORMAL_EASY,
						OperationEventSpotType.NORMAL_NORMAL,
						OperationEventSpotType.NORMAL_HARD,
						OperationEventSpotType.NORMAL_VERY_HARD,
						OperationEventSpotType.NORMAL_INFERNO)) {
						return true;
					}
					break;

				case OperationEventType.SHOP_CATEGORY:
					if (HasSpotType(spotType,
						OperationEventSpotType.PVP_ALL,
						OperationEventSpotType.PVP_ARENA,
						OperationEventSpotType.PVP_GROUP,
						OperationEventSpotType.PVP_ASYNC,
						OperationEventSpotType.PVP)) {
						return true;
					}
					break;

				case OperationEventType.GET_GOLD:
					if (HasSpotType(spotType, OperationEventSpotType.PVP)) {
						return true;
					}
					break;
			}
		}

		Debug.LogErrorFormat("운영이벤트 오류 : {0} 이벤트에 {1} 타입 사용 불가", eventType, spotType);
		return false;
	}

	public static bool CheckValidEvent(OperationEventType eventType, int spotId, ContentInfo info)
	{
		switch (eventType) {
			case OperationEventType.LOCATION_STAGE_CLEAR:
				if (info.StageType == StageType.NORMAL || info.StageType == StageType.EVENT) {
					Spot_Data spotData = info.GetSpotTableData();
					return (int)spotData.ID == spotId;
				}
				return false;

			case OperationEventType.PROOF_ORIGIN_KILL:
			case OperationEventType.PROOF_ORIGIN_CLEAR:
				if (info.StageType == StageType.ABYSSAL_EXPEDITION || info.StageType == StageType.ABYSSAL_EXPEDITION_BOSS) {
					Spot_Data spotData = info.GetSpotTableData();
					return (int)spotData.ID == spotId;
				}
				return false;

			default:
				Debug.LogErrorFormat("운영이벤트 오류 : {0} 이벤트에 {1} 타입 사용 불가", eventType, info.StageType);
				return false;
		}
	}

	private static bool IsEqualSpotType(OperationEventType eventType, OperationEventSpotType spotType, ContentInfo info)
	{
		if (info == null) {
			Debug.LogErrorFormat("OperationEvent_Content Error - info is null. OperationEventSpotType : {0}", spotType);
			return false;
		}

		switch (spotType) {
			case OperationEventSpotType.NORMAL_EASY:
			case OperationEventSpotType.NORMAL_NORMAL:
			case OperationEventSpotType.NORMAL_HARD:
			case OperationEventSpotType.NORMAL_VERY_HARD:
			case OperationEventSpotType.NORMAL_INFERNO: {
				Spot_Data spotData = info.GetSpotTableData();
				if (spotData == null)
					return false;
				return string.Format("{0}_{1}", spotData.SPOT_TYPE, spotData.DIFFICULTY) == spotType.ToString();
			}

			case OperationEventSpotType.NORMAL: {
				Spot_Data spotData = info.GetSpotTableData();
				if (spotData == null)
					return false;
				return spotData.SPOT_TYPE == "NORMAL";
			}

			case OperationEventSpotType.EVENT: {
				Spot_Data spotData = info.GetSpotTableData();
				if (spotData == null)
					return false;
				return spotData.SPOT_TYPE == "EVENT";
			}

			case OperationEventSpotType.ABYSSAL_TOWER: {
				Spot_Data spotData = info.GetSpotTableData();
				if (spotData == null)
					return false;
				return spotData.SPOT_TYPE == "ABYSSAL_TOWER";
			}

			case OperationEventSpotType.PVP_ARENA:
			case OperationEventSpotType.PVP_GROUP: {
				Spot_Data spotData = info.GetSpotTableData();
				if (spotData == null)
					return false;
				return string.Format("{0}_{1}", spotData.SPOT_TYPE, spotData.NAME) == spotType.ToString();
			}

			case OperationEventSpotType.PVP_ASYNC: {
				Spot_Data spotData = info.GetSpotTableData();
				if (spotData == null)
					return false;
				return spotData.SPOT_TYPE == "PVP_ASYNC";
			}

			case OperationEventSpotType.PVP_ALL: {
				if (info.StageType == StageType.PVP)
					return true;

				Spot_Data spotData = info.GetSpotTableData();
				if (spotData == null)
					return false;
				return spotData.SPOT_TYPE == "PVP" || spotData.SPOT_TYPE == "PVP_ASYNC";
			}

			case OperationEventSpotType.NONE_TUTORIAL:
			case OperationEventSpotType.NONE_STORY:
			case OperationEventSpotType.NONE_TRIAL:
			case OperationEventSpotType.NONE_RAID:
			case OperationEventSpotType.NONE_FARMING: {
				Stage_Data stageData = info.GetStageTableData();
				if (stageData == null)
					return false;
				return string.Format("NONE_{0}", stageData.TYPE) == spotType.ToString();
			}

			case OperationEventSpotType.PVP:
				return info.StageType == StageType.PVP;

			case OperationEventSpotType.ALL:
				return true;

			default:
				Debug.LogErrorFormat("OperationEvent_Content Error - wrong StageType. OperationEventSpotType : {0} / StageType : {1}", spotType, info.StageType);
				return false;
		}
	}

	private static bool HasSpotType(OperationEventSpotType target, params OperationEventSpotType[] spotTypes)
	{
		for (int i = 0; i < spotTypes.Length; ++i) {
			if ((target & spotTypes[i]) == spotTypes[i]) {
				return true;
			}
		}

		return false;
	}

	public static bool IsWebEvent(OperationEventType type)
	{
		switch (type) {
			case OperationEventType.SUBWAY_REPORT_TYPE_3:
			case OperationEventType.SUBWAY_REPORT_6_TYPE_3:
				return true;
			default:
				return false;
		}
	}

	public static string GetWebEventUrl(OperationEventType type)
	{
		StringBuilder url = new StringBuilder(128);

		if (type == OperationEventType.SUBWAY_REPORT_TYPE_3) {
			url.Append("http://webevent.example/aosgoddess/show");
		}
		else if (type == OperationEventType.SUBWAY_REPORT_6_TYPE_3) {
			url.Append("http://webevent.example/piecechange/show");
		}

		url.AppendFormat("?roleId={0}", User.Instance.Id.ToString());
		url.AppendFormat("&roleName={0}", HttpUtility.UrlEncode(Player.Instance.Name));
		url.AppendFormat("&serId={0}", User.Instance.ServerCode);
		url.AppendFormat("&serName={0}", HttpUtility.UrlEncode(User.Instance.ServerName));
		url.AppendFormat("&timespan={0}", TimeUtil.ToUnixTimestamp(Player.Instance.CreationTime).ToString());
		url.AppendFormat("&sign={0}", GenerateWebEventSign());

		return url.ToString();
	}

	private static string GenerateWebEventSign()
	{
		long creationTimestamp = TimeUtil.ToUnixTimestamp(Player.Instance.CreationTime);
		string signSource = string.Format("{0}{1}{2}{3}", User.Instance.Id, User.Instance.ServerCode, creationTimestamp, User.Instance.PhoenixWebSecretKey);
		return ComputeMD5Hash(signSource);
	}

	public static string ComputeMD5Hash(string str)
	{
		StringBuilder hashString = new StringBuilder();

		if (string.IsNullOrEmpty(str))
			return string.Empty;

		using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) {
			byte[] hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
			for (int i = 0; i < hashBytes.Length; ++i) {
				hashString.Append(hashBytes[i].ToString("x2"));
			}
		}

		return hashString.ToString();
	}

	public static OperationEventType[] CommonEventTypes = new OperationEventType[] {
		OperationEventType.STAT,				// 202 / 스토리진행 상태
		OperationEventType.COLLECTION,          // 206 / 돌파 수집             	
		OperationEventType.BATTLE_STAGE,        // 207 / 배틀 스테이지          	
		OperationEventType.BATTLE_ASSAULT,      // 208 / 배틀 점령전           	
		OperationEventType.COMPLETE_LEVEL,      // 210 / 게임 클리어 레벨      		
		OperationEventType.HOURGLASS_POINT,     // 211 / 모래시계 포인트          	
		OperationEventType.PVP_POINT,           // 212 / PVP 포인트              
		OperationEventType.PVP_ASYNC,           // 213 / PVP 비대칭           	
		OperationEventType.ABYSSAL_TOWER        // 230 / 심연의 탑           	
	};
	public static OperationEventType[] CommonIncreaseEventTypes = new OperationEventType[] {
		OperationEventType.GET_GOLD,			// 102 / 재화 획득 이벤트 / 골드
		OperationEventType.GET_ARENAPOINT,		// 418 / 재화 획득 이벤트 / 공명점수
		OperationEventType.GET_PVERANKPOINT,	// 419 / 재화 획득 이벤트 / 연무장 포인트
		OperationEventType.INCREASE_ITEM_FEED_EXP,	// 726 / the exp an item fed to another gives
		OperationEventType.EQUIP_EXP_INCREASE,	// 632 / the exp a feed gives (the item auto feed's stop at the top level)
		OperationEventType.BUFF_NPC_RETIRE_ADD_VALUE,	// 832 / the items a hero's retire gives (the roster's clear page)
		OperationEventType.TOWNBATTLE_DESTROYED_BUILDINGS_POINT,	// 837 / the town battle's points of the buildings destroyed
		OperationEventType.INCREASE_RETIRE_ITEM_COUNT,	// 843 / the items a hero's retire gives (its info page)
	};

	public static OperationEventType[] CommonDecreaseEventTypes = new OperationEventType[] {
		OperationEventType.CONSUME_GOLD,		// 400 / 재화 소비 이벤트 / 골드
		OperationEventType.CONSUME_ARENAPOINT,	// 402 / 재화 소비 이벤트 / 공명점수
		OperationEventType.CONSUME_PVERANKPOINT,	// 403 / 재화 소비 이벤트 / 연무장 포인트
		OperationEventType.CONSUME_RAIDTICKET,	// 404 / 재화 소비 이벤트 / 소탕권
		OperationEventType.CONSUME_RUNE,		// 405 / 재화 소비 이벤트 / 룬 파편
		OperationEventType.CONSUME_HPHOURGLASS,	// 406 / 재화 소비 이벤트 / 독립 스테이지 HP 모래시계
		OperationEventType.CONSUME_NAMECARD,	// 407 / 재화 소비 이벤트 / 명함 거울조각
		OperationEventType.CONSUME_EMBLEMPOINT,	// 408 / 재화 소비 이벤트 / 문장 수집 포인트
		OperationEventType.CONSUME_WHEEL,		// 409 / 재화 소비 이벤트 / 운명의 바퀴
		OperationEventType.CONSUME_SEARCHLEVEL,	// 411 / 재화 소비 이벤트 / 속보레벨
		OperationEventType.CONSUME_GMLEVELPOINT,// 413 / 재화 소비 이벤트 / 유저 레벨
		OperationEventType.CONSUME_GROUP_PVP_TICKET,// 414 / 재화 소비 이벤트 / 단체 승급전 티켓
		OperationEventType.CONSUME_CALL_BOARD_TICKET,//415 / 재화 소비 이벤트 / 원정대 제보 티켓
		OperationEventType.CONSUME_SHOP2_CHANGE_TICKET,//416 / 재화 소비 이벤트 / 상점 변경 티켓
		OperationEventType.CONSUME_BINGO_REROLL_TICKET,//417 / 재화 소비 이벤트 / 운명의 수배에서 빙고 보드 새로고침 티켓 갯수
		OperationEventType.CONSUME_FATE_HOURGLASS,              //420 / 재화 소비 이벤트 / 운명왜곡 시리즈에서 운명회수 소비
		OperationEventType.BUILD_BUY_BUILDING,	// 830 / the magic stones of a building's instant completion
		OperationEventType.AbyssalMopUp,	// 827 / the magic stones of the abyssal tower's paid mop-up
		OperationEventType.AP_ALL,	// 621 / the AP a stage's entry needs
		OperationEventType.DECREASE_ITEM_GRADE_UP_COST,	// 411 / the gold of an item's grade up
		OperationEventType.BUILD_TIME_DECREASE,	// 829 / a building's build time (its info page)
		OperationEventType.SLOW_COST__TOWNBATTLE_DEFEAT_COUNT,	// 834 / the town battle's search cost (its party setting)
		OperationEventType.TOWN_SEARCH_COST,	// 835 / a building search's cost
		OperationEventType.TOWNBATTLE_SEARCH_COST,	// 839 / the town battle's search again (its preview page)
		OperationEventType.BUILDING_CONSTRUCT,	// 841 / a building's build time (the construct list)
		OperationEventType.PC_SKILL_TREE_RESET_COST,	// 842 / the gold of the character's skill tree reset
		OperationEventType.NPC_BREAK_LIMIT_COST_DISCOUNT,	// 844 / the gold of a hero's break limit
		OperationEventType.CLASS_ADD_EXP,	// 846 / the gold of a hero's level up by feeds
		OperationEventType.ITEM_BREAK_IMIT_REDUCING,	// 848 / the points of an item's break limit
		OperationEventType.OPERATION_EVENT_TYPE_ITEM_COMPOSE_COST_DISCOUNT,	// 849 / the gold of an item's compose
		OperationEventType.EQUIP_LEVEL_UP,	// 850 / the gold of an item's level up by feeds
		OperationEventType.ITEM_UPGRAD_COST_CHANGE,	// 851 / the gold of an item's power-up
		OperationEventType.TOWNBATTLE_PAY_RATE,	// 857 / the town battle's entry cost (its start button)
	};

	public static OperationEventType[] ShopGoodsEventTypes = new OperationEventType[] {
		OperationEventType.BUY_GOODS,			// 301 / 상점 재화 구매
		OperationEventType.HAVE_GOODS			// 303 / 상점 재화 보유
	};

	public static OperationEventType[] ShopCategoryEventTypes = new OperationEventType[] {
		OperationEventType.BUY_CATEGORY,		// 300 / 상점 재화 목록 구매
		OperationEventType.HAVE_CATEGORY		// 302 / 상점 재화 보유
	};

	public static OperationEventType[] CharacterEventTypes = new OperationEventType[] {
		OperationEventType.GET_ITEM_MUST,		// 410 / 성물 획득 대상 캐릭터
		OperationEventType.SKILL_SK_RELIC_LEVEL_COST,	// 725 / the rubits of a skill's level up (the check of its red dot)
		OperationEventType.ADD_CHARACTER_GRADEUP_CONSUMING_CURRENCY,	// 845 / the magic stones of a hero's grade up
		OperationEventType.CostGradeUp,	// 856 / the gold of the character's grade up (its class develop page)
		OperationEventType.CONSUME_RUBY_ABRAD_SHOP_SKILL_LEVEL,	// 865 / the rubits of a skill's level up (its level-up panel)
		OperationEventType.CHARACTER_EMBLEM		// 412 / 문장 분석 대상 캐릭터
	};

	public static OperationEventType[] EventKeyEventTypes = new OperationEventType[] {
		OperationEventType.EVENTKEY,			// 219 / 이벤트 키 획득
		OperationEventType.EQUIP_RUNE			// 401 / 룬 장착
	};

	public static OperationEventType[] BuildingEventTypes = new OperationEventType[] {
		OperationEventType.HAVE_BUILDINGGROUP,	// 421 / 건물 그룹 레벨
		OperationEventType.HAVE_BUILDING		// 422 / 건물 레벨
	};

	public static OperationEventType[] ContentEventTypes = new OperationEventType[] {
		OperationEventType.LOCATION_SPOT,		// 100 / 스팟 도착
		OperationEventType.LOCATION_STAFF_USE,	// 101 / 스탭 사용
		OperationEventType.LOCATION_BOARD_USE,	// 103 / 게시판 사용
		OperationEventType.ORIGINSPOT_SCORE,	// 106 / 오리진 스팟 획득 / 원정대 업적에서 오리진 스팟 획득을 구한다.
		OperationEventType.ORIGINSPOT_STAGE,	// 107 / 오리진 스팟 스테이지 클리어
		OperationEventType.SHOP_CATEGORY,		// 105 / 상점 입장
		OperationEventType.LOCATION_STAGE,		// 201 / 스테이지 확인
		OperationEventType.REACH_ROOMSCENE,		// 215 / 지정된 스팟(스테이지) 방 입장
		OperationEventType.RESOURCE_ACQUISITION,// 216 / 스테이지 파밍 클리어 이벤트
		OperationEventType.LOCATION_STAGE_CLEAR,	// 108 / 스팟 스테이지 클리어
		OperationEventType.PROOF_ORIGIN_KILL,	// 247 / 심연의 탑 원정 스테이지 정지 명령 사용
		OperationEventType.TOWNBATTLE_REWARD_BONUS,	// 838 / the town battle's points of a win (its preview page)
		OperationEventType.PAY_RATE,	// 859 / the AP a stage's start button shows
		OperationEventType.PROOF_ORIGIN_CLEAR	// 248 / 심연의 탑 원정 스테이지 클리어
	};

	public static OperationEventType[] NotUseEventTypes = new OperationEventType[] {
		OperationEventType.NONE,				// 0 / 이벤트 없음
		OperationEventType.SCORE,				// 200 / 원정대 업적 달성
		OperationEventType.SCORE_MIXED,			// 203 / 원정대 업적 (혼합형)
		OperationEventType.SCORE_CHECKSUM,		// 204 / 원정대 업적 (노드 CHECKSUM)
		OperationEventType.SCORE_DIRECT,		// 205 / 원정대 업적 달성 (스코어 즉시 적용)
		OperationEventType.COOP_PVP_MEDAL,		// 253 / 네트워크 비동기 대전 훈장 (체크 제외)
		OperationEventType.MONEY,				// 209 / 돈으로 환전 이벤트
		OperationEventType.SUBWAY_REPORT_TYPE_3,// 214 / 과부하 상세조사 이벤트 (체크 제외)
		OperationEventType.SUBWAY_REPORT_6_TYPE_3,	// 600 / 재집결지령 상세조사 이벤트 (체크 제외)
		OperationEventType.PLAY_SCENE,			// 217 / 연출 보기
		OperationEventType.KILLCOUNT,			// 218 / 몬스터 사냥
		OperationEventType.COOP_PVP_MATCH_END_NOTIFY,	// 254 / 네트워크 비동기 대전 종료 이벤트 (체크 제외)
		OperationEventType.SHOP_EMBLEM,			// 220 / 상점 문장 소지
		OperationEventType.LOCK_CAMERA,			// 221 / 렌트 타워 잠긴 카메라
		OperationEventType.UNLOCKED_LANDSPOT,	// 222 / 렌트 (기본) / 미해금 스팟 (타일) 갯수
		OperationEventType.SPOT_LANDEVENT,		// 223 / 렌트 (음향) / 스팟 레벨
		OperationEventType.SUBWAY_MILEAGE,		// 224 / 렌트 (메인 시설) / 마일리지
		OperationEventType.POPULAR_LEVEL,		// 225 / 렌트 (방송) / 인기 여부
		OperationEventType.BATTLE_STAGE_LEVEL,	// 226 / 렌트 (전술실) / 배틀 챕터
		OperationEventType.GOLDENMEMORY_POINT,	// 227 / 렌트 (전술실) / 황금 기억 증표
		OperationEventType.GOLDENMEMORY_MISSION,// 228 / 렌트 (전광판) / 미션 리포트 여부
		OperationEventType.GOLDENMEMORY_MISSION_TYPE2,// 229 / 렌트 (전광판) / 미션 리포트(STORY) 여부
		OperationEventType.INFO_SCENE,			// 500 / 금빛 갈증 월드를 아는 사람 (30번)		
		OperationEventType.TRIAL2_STATUS,		// 231 / 심문모드2 클리어
		OperationEventType.TRIAL3_STATUS,		// 232 / 심문모드3 클리어
		OperationEventType.TRIAL1_STATUS,		// 233 / 심문모드1 클리어
		OperationEventType.ACQUIRE_SCENE,		// 234 / 아이템 획득
		OperationEventType.ACQUIRE_BIT,			// 235 / 비트 획득
		OperationEventType.KEYSCORE_TOTAL,		// 236 / 기억의 성채 전체 점수        	
		OperationEventType.KEYSCORE_MAIN,		// 237 / 기억의 성채 돌파 점수        	
		OperationEventType.KEYSCORE_HARD,		// 238 / 기억의 성채 인페르노 점수    	
		OperationEventType.KEYSCORE_EXTRA,		// 239 / 기억의 성채 기행 점수        	
		OperationEventType.CONDITION_ALL,		// 243 / 모든 조건 (확인용 타입)		
		OperationEventType.FACTION,				// 240 / 팩션 등급          	
		OperationEventType.FACTION_STONE,		// 242 / 팩션 은총 레벨         	
		OperationEventType.FACTION_EFFECT,		// 246 / 팩션 효과 등급         	
		OperationEventType.ONLY_FACTION,		// 244 / 팩션 타입        		
		OperationEventType.EXCEPT_FACTION,		// 245 / 팩션 타입 예외 		
		OperationEventType.ABYSSAL_CLEA,		// 250 / 심연의탑 클리어		
		OperationEventType.ABYSSAL_SCORE,       // 251 / 심연의탑 누적획득최고등급 
		OperationEventType.OUTPOST_SCORE,       // 249 / 전초기지	 
		OperationEventType.FATE_DOCUMENT_VIEW,       // 252 / 운명 기록물	
		OperationEventType.EVENT_STAT      // 601 / 수집 
	};

	public static OperationEventType[] CheckFactionEventTypes = new OperationEventType[]{
		OperationEventType.LOCATION_SPOT,		// 100 / 스팟 도착 이동시 피어아웃 체크 (웹 이벤트 연결)
		OperationEventType.LOCATION_STAFF_USE,	// 101 / 스태프 사용 시작시 피어아웃 체크 (웹 이벤트 연결)
		OperationEventType.SHOP_CATEGORY,		// 105 / 상점 입장시 팩션체크 상점 버튼 클릭시 체크 (상점 소속 분리)
		OperationEventType.ORIGINSPOT_SCORE,	// 106 / 오리진 스팟 획득 팩션 결과 팝업 체크 (웹 이벤트 연결)
		OperationEventType.ORIGINSPOT_STAGE,	// 107 / 오해된 장소 최초 진입시 피어아웃체크 (웹 이벤트 연결)
	};

	public static OperationEventType[] CheckRewardCategoryEventTypes = new OperationEventType[]{
		OperationEventType.LOCATION_SPOT,		// 100 / 스팟 도착
		OperationEventType.LOCATION_STAFF_USE,	// 101 / 스탭 사용
		OperationEventType.ORIGINSPOT_SCORE,	// 106 / 오리진 스팟 획득
		OperationEventType.ORIGINSPOT_STAGE,	// 107 / 오리진 스팟 스테이지 클리어
	};
}
