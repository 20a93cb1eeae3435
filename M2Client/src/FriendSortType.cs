/// <summary>
/// Friend list sort keys, numbered from Name at 0 to Newer at 9.
/// </summary>
public enum FriendSortType
{
    Name,
    LastLogin,
    CombatPower,
    RepresentGrade,
    RepresentGrade_R,
    RepresentLevel,
    RepresentLevel_R,
    RepresentClassId,
    PcDbId,
    Newer,
}
