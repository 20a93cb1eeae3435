/// <summary>
/// Which equipment is shown on a character
/// </summary>
public enum VisibleEquipmentType
{
    /// <summary>
    /// DEFAULT is 0, the value an unset field holds.
    /// </summary>
    DEFAULT,
    FORCE_NORMAL_EQUIPMENT,
    FORCE_LOOK_EQUIPMENT
}
