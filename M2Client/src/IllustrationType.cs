/// <summary>
/// 도감 종류
/// </summary>
public enum IllustrationType
{
    /// <summary>
    /// Picks which collection book to show, either the NPC one or the equipment one.
    /// </summary>
    NPC,
    EQUIP,
    EQUIPMENT = 2,
    DECORATION = 3,
    Character = 4,
    Equipment = EQUIPMENT,
}
