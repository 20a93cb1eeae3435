/// <summary>
/// Kinds of world controllers
/// </summary>
public enum WorldControllerType
{
    /// <summary>
    /// NONE is 0, the value an unset controller type holds.
    /// </summary>
    NONE,
    TOWN,
    WORLDMAP,
    STAGE,
    OUTPOST,
    MainCharacter = 5,
}
