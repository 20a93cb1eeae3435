/// <summary>
/// Contract exposing a single read-only LocalizeType value.
/// </summary>
public interface ILocalize
{
    LocalizeType Type
    {
        get;
    }
}
