public enum ChatMessageType
{
    NORMAL = 0,
    ANNOUNCEMENT,
}

public enum ChatSortType
{
    Time,
}

/// <summary>
/// Tab values are pinned explicitly, so reordering members keeps their numbers.
/// </summary>
public enum ChattingTabType
{ 
    PUBLIC_TAB  = 0,
    GUILD_TAB   = 1,
}
