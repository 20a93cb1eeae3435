/*
 * Quest sub-categories are numbered implicitly from NONE at 0, so inserting a member before
 * WORLD_BOSS_ACHIEVEMENT_MONTH would shift every later value.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum QuestSubType
    {
         NONE
        ,BATTLE
        ,NPC
        ,PC
        ,POWER
        ,QUEST
        ,RESOURCES
        ,GET
        ,BUILDING
        ,ITEM
        ,COMMUNITY
        ,PC_CHAPTER_1
        ,PC_CHAPTER_2
        ,PC_CHAPTER_3
        ,PC_CHAPTER_4
        ,PC_CHAPTER_5
        ,PC_CHAPTER_6
        ,PC_CHAPTER_7
        ,TOWN_CHAPTER_1
        ,TOWN_CHAPTER_2
        ,TOWN_CHAPTER_3
        ,TOWN_CHAPTER_4
        ,TOWN_CHAPTER_5
        ,TOWN_CHAPTER_6
        ,TOWN_CHAPTER_7
        ,WORLD_BOSS_ACHIEVEMENT
        ,WORLD_BOSS_ACHIEVEMENT_DAILY
        ,WORLD_BOSS_ACHIEVEMENT_WEEK
        ,WORLD_BOSS_ACHIEVEMENT_MONTH,
         /// <summary>
         /// 29 directly follows WORLD_BOSS_ACHIEVEMENT_MONTH (28). These explicit values stay
         /// unique only while the implicit list above keeps exactly 29 members.
         /// </summary>
         R_METERIAL_COLLECTION = 29,
         QUEST_SUB_NULL = 30,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
