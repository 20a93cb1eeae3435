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
        ,MAX,

         CONDITION_COUNT = 11,
         CONDITION_TIME = 12,
         RANDOM_DAILY = 13,
         ADVENTURE = 14,
         STORY = STORY_PC,
         Daily = DAILY_PC,
         Weekly = 17,
         Map = 18,
         MainStoryQuest = STORY_PC,
         SubStoryQuest = STORY_TOWN,
         DailyAdd = 22,
         StoryMain = STORY_PC,
         StorySub = STORY_TOWN,
         DailyEvent = 25,
         DailyOutpost = OUTPOST,
         EventAchievement = EventQuests,
         BINGO_EVENT = 28,
         STORY_NORMAL = 29,
         Event7Day = EventQuests,
         STORY_HARD = 30,
         DAILY = Daily,
         WEEKLY = Weekly,
         END = 33,
         WORLD = 34,
         MAIN = STORY_PC,
         MISSION = 36,
         EVENT_DAILY = 37,
         PC = STORY_PC,
         TOWN = STORY_TOWN,
         PC_DAILY = 40,
         TOWN_DAILY = 41,
         DEFAULT = 42,
         STORY_MAIN = StoryMain,
         SEVEN_DAYS_EVENT = EventQuests,
         NORMAL = 44,
         OUT_POST_QUEST = OUTPOST,
         EventQuests = 46,
         RandomQuest = 47,
         QUEST_MISSION = 48,
         STORY_EPISODE = 50,
         Achieve = 51,
         ACHIEVE = Achieve,
         SUB = STORY_TOWN,
         DAILY_FIELD = 54,
         WORLD_QUEST = 55,
         STAGE = 56,
         MANAGEMENT = 57,
         Daily_News = 58,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
