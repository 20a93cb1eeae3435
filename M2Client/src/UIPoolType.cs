/// <summary>
/// Kinds of UI object pools
/// </summary>
public enum UIPoolType
{
    SLOT,
    PAGE_WINDOW,
    /// <summary>
    /// MAX stays last; its value, 2, equals the number of pool types.
    /// </summary>
    MAX
}
