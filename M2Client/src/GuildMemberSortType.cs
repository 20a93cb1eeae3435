/// <summary>
/// Guild member sort keys: last connection, then combat, contribution and battlefield points.
/// </summary>
public enum GuildMemberSortType
{
    LAST_CONNECT,
    COMBAT_POINT,
    CONTRIBUTION_POINT,
    BATTLEFIELD_POINT,
}
