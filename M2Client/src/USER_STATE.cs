/// <summary>
/// Current stage of the user in the client
/// </summary>
public enum USER_STATE
{
    /// <summary>
    /// Implicit values run from 0 to 6 in listed order, PATCH first.
    /// </summary>
    PATCH,
    LOADING,
    TITLE,
    WOLRD,
    TOWN,
    STAGE,
    STAGE_RESULT
}
