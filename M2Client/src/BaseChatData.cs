/*
 * Abstract base for chat entries that holds message type, channel and text. Subclasses supply the
 * key and the timestamp.
 */
using SytaVia;
using System;

public abstract class BaseChatData
{
    public abstract Int64 GetKey();
    public abstract DateTime GetTimeData();
    
    public ChatMessageType ChatMessageType;
    public ChatChannelType ChannelType;
    public String Message;

    public BaseChatData(ChatMessageType type, String message, ChatChannelType channelType)
    {
        ChatMessageType = type;
        Message = message;
        ChannelType = channelType;
    }
}
