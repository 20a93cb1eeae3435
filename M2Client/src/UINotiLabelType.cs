/// <summary>
/// Kinds of notification labels
/// </summary>
public enum UINotiLabelType
{
    /// <summary>
    /// Implicit values are 0, 1 and 2 in listed order.
    /// </summary>
    CANOPENSTAGE,
    REQUIRESTAGE,
    GUILDLEVEL,
    NORMALSTAGE = 3,
}
