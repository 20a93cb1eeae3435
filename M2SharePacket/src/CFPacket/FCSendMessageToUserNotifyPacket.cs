/*
 * Carries sender and target Int64 ids, the Message, a LastChatUtcTime DateTime and a
 * WhisperChatUserInfo, passing 10. Name order puts LastChatUtcTime first and WhisperChatUserInfo
 * last.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCSendMessageToUserNotifyPacket : PacketBase
    {
        public Int64 SenderPcId;
        public Int64 TargetPcId;
        public String Message;
        public DateTime LastChatUtcTime;
        public WhisperChatUserInfo WhisperChatUserInfo;
        public FCSendMessageToUserNotifyPacket() : base(10) {}
    }
}
