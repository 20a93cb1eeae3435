namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 매칭 타입
    /// </summary>
    public enum RealtimeMatchType
    {
         /// <summary>
         /// These numbers do not line up with RealTimeBattleKind, so converting between the two
         /// needs an explicit mapping.
         /// </summary>
         None          = 0             // 매칭 없음
        ,Pvp1VS1       = 1             // PvP 
        ,Pvp3VS3       = 2             // 카르스시련
        ,BattleField   = 3             // 전장 (뉴. 3v3v3v3v3)
        ,Pve           = 4             // 현재 거점 상황 정보
        ,GuildWar1VS1  = 5             // 길드전 (PVP 1VS1)
        ,GuildWarNVSN  = 6,             // 길드전 (PVP NVSN)
         PracticeMatch = 7,
         AdventIgnilith = 8,
         FIX_CHALLENGE = 9,
         TEAM_3VS3 = REALTIME_3VS3,         // declared here: ToString of each value stays as before
         RAID_CHALLENGE = 10,
         GUILD_WAR = 11,
         NONE = None,
         ARENA = Pvp1VS1,
         RAID = 13,
         BATTLE_FIELD = BattleField,
         PvE = Pve,
         Battlefield = BattleField,
         FRIENDLY_1VS1_PVP = 14,
         GUILDWAR_BATTLE = 15,
         GUILDWAR_ASSEMBLE = 16,
         REALTIME_3VS3 = 17,
         BATTLE_FIELD_PVP = 18,
         REALTIME_1VS1 = Pvp1VS1,
         RANK = REALTIME_1VS1,
         NORMAL = REALTIME_3VS3,
         MATCH = 22,
         RAID_2USER = 23,
         PVP_FRIENDLY_3USER = 24,
         PVP_FRIENDLY = 25,
         MATCH_1VS1_1 = REALTIME_1VS1,
         MATCH_3VS3_1 = REALTIME_3VS3,
         TEAM = REALTIME_1VS1,         // declared here: ToString of each value stays as before
         PVP = Pvp1VS1,
         TEAM_PVP = BattleField,
         TEAM_PVP_3VS3 = REALTIME_3VS3,
         TEAM_RAID = 31,
         AGIT_ATTACK = 32,
         AGIT_DEFENCE = 33,
         DUEL = Pvp1VS1,
         WORLD_BOSS = 35,
         RAID_BOSS = TEAM_RAID,
         ONEVSONE_PVP = 37,
         THREEVSTHREE_PVP = 38,
         Null = None,
         FriendliPlaceInter1V1 = 39,
         GuildAssault1V1 = 40,
         SINGLE = 41,
         PARTY = 42,
         RMU_1VS1 = 43,
         RMU_3VS3 = 44,
         RMU_ASYNC_1VS1 = 45,
         RMU_ASYNC_3VS3 = 46,
         RAID_REBATTLE = 49,
    }
//<GENERATED>
}
