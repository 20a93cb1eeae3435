/*
 * Adds two Int64 channel ids, PublicChannel and GuildChannel, to the error code of
 * FCLoginAnsPacket and passes 11.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCLoginAnsNotifyPacket : PacketBase
    {
        public Int64 PublicChannel;
        public Int64 GuildChannel;
        public ContentsErrorCode ErrorCode;
        public FCLoginAnsNotifyPacket() : base(11) {}
    }
}
