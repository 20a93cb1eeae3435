/// <summary>
/// Chat message kinds, chat sort orders and chat tab indices, each numbered from zero.
/// </summary>
public enum ChatMessageType
{
    NORMAL = 0,
    ANNOUNCEMENT,
    USER = 2,
}

public enum ChatSortType
{
    Time,
    ID_SORTTYPE_DESC = 1,
}

public enum ChattingTabType
{ 
    PUBLIC_TAB  = 0,
    GUILD_TAB   = 1,
}
