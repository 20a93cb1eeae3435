/*
 * Player chat entry that carries the sender's broadcast object and character details, passes the
 * NORMAL type to the base, and answers GetKey and GetTimeData from values fixed at construction.
 */
using SytaVia;
using System;

/// <summary>
/// 채팅정보 유저데이터
/// </summary>
public class ChatUserData : BaseChatData
{
    // 방송 객체 정보
    public BroadCastObject BroadCastObjectData;
    // 캐릭터DB번호
    public long PcDbId;
    // 시간
    public DateTime DateTime;
    // 진영
    public Faction Faction;
    // 캐릭터ID
    public int ClassId;
    // 캐릭터 레벨
    public int ClassLevel;
    // 관리자 레벨
    public AdminLevel AdminLevel;

    public ChatUserData(BroadCastObject broadCastObject, string message, DateTime dateTime, long pcDbId, Faction faction, int classId, int classLevel, ChatChannelType channelType, AdminLevel adminLevel)
        : base(ChatMessageType.NORMAL, message, channelType)
    {
        BroadCastObjectData = broadCastObject;
        PcDbId = pcDbId;
        DateTime = dateTime;
        Faction = faction;
        ClassId = classId;
        ClassLevel = classLevel;
        AdminLevel = adminLevel;
    }

    public override long GetKey()
    {
        // Keyed by the sender's character DB number, so every message from one character returns
        // the same key.
        return PcDbId;
    }

    public override DateTime GetTimeData()
    {
        // Unlike announcements, this time is the one given to the constructor and does not change
        // between calls.
        return DateTime;
    }
}
