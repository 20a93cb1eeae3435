namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum QuestObjectiveValueType
    {
         /// <summary>
         /// Members after NONE are numbered implicitly, so adding one in the middle shifts every
         /// later value. NPC is 17 and NPC_LEVEL is 19.
         /// </summary>
         NONE          = 0  // 없음
        ,STAGE             // 1 : 스테이지
        ,SPOT              // 2 : 거점
        ,JOB               // 3 : 직업
        ,ACHIEVE_GROUP     // 4 : 업적 조건 그룹
        ,GRADE             // 5 : 등급
        ,BUILDING          // 6 : 건물 종류
        ,RARITY            // 7 : 장비의 레어도
		,ITEM_ID		   // 8 : 장비의 아이템 ID
        ,RACE              // 9 : 종족
		,CASH			   // 10: 캐시
		,COIN			   // 11: 코인
		,RANK_TIER		   // 12: 계급
		,ABYSSAL_TOWER     // 13: 어비샬
        ,RANK              // 14: 왕궁 스테이지 높낮이
        ,NPC_JOB           // 15: 특정 NPC 클래스
        ,SHOP              // 16: 상점 종류
        ,NPC
        ,EVENT			   // 18: 이벤트(사용처 : 퀘스트 이벤트)
        ,NPC_LEVEL,
         ClearStage = 20,
    }
//</GENERATED>

    //=============================================================================
    //<USER_MAKING>
    //</USER_MAKING>
}
