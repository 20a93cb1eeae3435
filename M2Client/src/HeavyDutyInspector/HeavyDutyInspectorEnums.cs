/*
 * Inspector enums for alignment, comment kind, path format and drawing style.
 */
namespace HeavyDutyInspector
{
    public enum Alignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Members are not in severity order: None is 2 and Warning is 3.
    /// </summary>
    public enum CommentType
    {
        Error,
        Info,
        None,
        Warning
    }

    public enum PathOptions
    {
        RelativeToAssets,
        RelativeToResources,
        FilenameOnly
    }

    public enum Style
    {
        Box,
        Line
    }
}
