/// <summary>
/// Orientation of the web view
/// </summary>
public enum UniWebViewOrientation
{
    Portrait,
    LandScape
}

/// <summary>
/// Edge from which the web view transition starts
/// </summary>
public enum UniWebViewTransitionEdge
{
    /// <summary>
    /// None is 0, the value an unset transition edge field holds.
    /// </summary>
    None,
    Top,
    Left,
    Bottom,
    Right
}
