/*
 * Announcement chat entry: the base always gets the ANNOUNCEMENT type, and GetKey returns the key
 * given at construction, or -1 when none is passed.
 */
using SytaVia;
using System;

/// <summary>
/// 채팅정보 공지데이터
/// </summary>
public class ChatAnnouncementData : BaseChatData
{
    public long Key;

    public ChatAnnouncementData(ChatMessageType type, string message, ChatChannelType channelType, long key = -1)
        : base(ChatMessageType.ANNOUNCEMENT, message, channelType)
    {
        Key = key;
    }

    public override long GetKey()
    {
        return Key;
    }

    public override DateTime GetTimeData()
    {
        // No stored timestamp, so each call reads the clock again and returns a later time.
        return TimeUtil.GetCurrentDateTime();
    }
}
