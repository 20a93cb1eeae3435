/// <summary>
/// Login stages are numbered zero to four, with NONE at -1 and ERROR at 5.
/// </summary>
public enum LoginState
{
    READY,
    CHECK_SEVER,
    LOGIN,
    START_READY,
    START,
    NONE = -1,
    ERROR = 5,
}
