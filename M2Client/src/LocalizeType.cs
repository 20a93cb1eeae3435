/// <summary>
/// 로컬라이즈 정보
/// </summary>
public enum LocalizeType
{
    /// <summary>
    /// The CSV and XML string tables are separate sources, and stage dialog is kept apart from
    /// both.
    /// </summary>
    StringCsv,
    StringXml,
    StageDialog,
}
