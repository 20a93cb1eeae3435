/// <summary>
/// FRIEND_JOIN is 0, so an unset value reads as a friendly break-in.
/// </summary>
public enum BreakInType
{
    FRIEND_JOIN,   // 아군 난입
    ENEMY_JOIN,    // 적군 난입
    ENEMY_CLEAR,   // 적군 클리어
    TOWNBATTLE_BOSS_JOIN, //타운약탈전 보스 소환하기
    FRIEND = 4,
    ENEMY = 5,
}

public enum BreakInSpawnType
{
    NONE,
    NEAREST_PLAYER,
    NEAREST_PLAYER_REAR,
    BREAKIN_NEARBY = 3,
}
