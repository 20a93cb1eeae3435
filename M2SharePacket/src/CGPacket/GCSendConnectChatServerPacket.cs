/*
 * Protobuf-net message tagged GC_SendConnectChatServer that gives a chat channel type and an
 * address, split into an Ip string and an int Port. It also carries separate name and key strings
 * for that chat connection.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendConnectChatServerPacket : PacketBase
    {
        public GCSendConnectChatServerPacket() : base((short)PacketType.GC_SendConnectChatServer)
        {
        }

        public ChatChannelType Type;
        public string Ip;
        public int Port;
        public string Name;
        public string Key;
    }
}
