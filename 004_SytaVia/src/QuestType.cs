namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 퀘스트 타입
    /// </summary>
    public enum QuestType
    {
         /// <summary>
         /// DAILY_PC is 0 and doubles as the default. MAX equals the count of kinds.
         /// </summary>
         DAILY_PC //매일 갱신되는 퀘스트.일일 개인
        ,DAILY_TOWN //매일 갱신되는 퀘스트.일일 타운
        ,ACHIEVEMENT //반복할 수 있는 퀘스트.업적
        ,RANDOM //랜덤으로 나오는 퀘스트.랜덤
        ,STORY_PC //스토리가 진행되는 퀘스트.챕터 개인
        ,STORY_TOWN //스토리가 진행되는 퀘스트.챕터 타운
        ,QUEST_EVENT // 퀘스트 이벤트. 이벤트
        ,BINGO	//빙고
        ,OUTPOST //요새
        ,BOSS_ACHIEVEMENT //보스 몬스터 업적(동적 생성 전용)
        ,MAX

    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
