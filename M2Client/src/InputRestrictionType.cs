/// <summary>
/// Three restriction targets: NAME, MESSAGE, or ALL.
/// </summary>
public enum InputRestrictionType
{
    NAME,
    MESSAGE,
    ALL,
}
