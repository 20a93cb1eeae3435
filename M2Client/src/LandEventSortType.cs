/// <summary>
/// Sort keys IsMine and ExpiredTime, implicitly numbered zero and one.
/// </summary>
public enum LandEventSortType
{
    IsMine,
    ExpiredTime,
}
