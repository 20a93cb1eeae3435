/*
 * Extends ChatUser with a past chat message's text, broadcast object, chat type and UTC chat time.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PrevChatPacketMessage : ChatUser
    {
        public string Message;
        public BroadCastObject obj;
        public ChattingType Type;
        public DateTime LastChatUtcTime;        //말풍선에 사용  
    }
}
