/// <summary>
/// Kinds of world map targets
/// </summary>
public enum WorldMapTargetType
{
    /// <summary>
    /// NONE is 0; the rest follow in listed order, ending with Outpost at 15.
    /// </summary>
    NONE,
    Town,
    Main,
    Dispatch,
    AbyssalTower,
    LandRoot,
    Land,
    SpotRoot,
    Spot,
    BattleField,
    EventSpotRoot,
    PvpRoot,
    RealTimePvpRoot,
    RaidRoot,
    GuildWarRoot,
    Outpost,
    SKIP
}
