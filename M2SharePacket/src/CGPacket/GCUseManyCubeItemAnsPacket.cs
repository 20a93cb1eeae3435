/*
 * Protobuf-net answer tagged GC_UseManyCubeItemAns that nests whole GCCubeResultAnsPacket objects
 * in its result list, so each one is serialized as an embedded message. The error code and the
 * ShopType are sent alongside.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUseManyCubeItemAnsPacket : PacketBase
    {
        public GCUseManyCubeItemAnsPacket() : base((short)PacketType.GC_UseManyCubeItemAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public List<GCCubeResultAnsPacket> ResultList;
        public ShopType Type;
    }
}
