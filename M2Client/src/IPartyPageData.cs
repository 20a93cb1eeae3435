using SytaVia;

/// <summary>
/// 파티_출전_ 공용페이지데이터를 만들때 입력
/// </summary>
public interface IPartyPageData
{
    /// <summary>
    /// These identify the spot, the stage and the stage type used to build the shared party page.
    /// </summary>
    int SpotId { get; }
    int StageId { get; }
    StageType StageType { get; }
}
