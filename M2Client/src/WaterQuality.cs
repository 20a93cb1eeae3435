/// <summary>
/// Rendering quality of water
/// </summary>
public enum WaterQuality
{
    High,
    Mid,
    Low,
    /// <summary>
    /// MAX stays last; its value 3 equals the number of levels.
    /// </summary>
    MAX
}
