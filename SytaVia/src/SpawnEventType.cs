/*
 * Gives spawn event types integer codes. STAGE, MONSTER and DRACONIAN are 0 to 2 and MAX is 3, so
 * the explicit codes start at 4.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 이벤트 타입
    /// </summary>
    public enum SpawnEventType
    {
         /// <summary>
         /// MAX equals 3, the count of kinds.
         /// </summary>
         STAGE
        ,MONSTER
		,DRACONIAN
		,MAX,
         NORMAL = 4,
         LandEvent = 5,
         WAVE_BATTLE = 6,
         BUILDING_BATTLE = 7,
         LAND_EVENT_NORMAL = 8,
         LAND_EVENT_BOSS = 9,
         NONE_EVENT = 10,
         /// <summary>
         /// NONE is -1, so a zeroed value reads as STAGE; None below shares this value.
         /// </summary>
         NONE = -1,
         PLAYER = 11,
         CONTENTS_START = 12,
         BATTLE = 13,
         None = NONE,
         LAND = 15,
         SpawnEventType_BattlePhys = 16,
         TOWN_BATTLE_FIRST = 17,
         LAND_EVENT_ADVANCE = 18,
         CommonKind = 19,
    }
}
