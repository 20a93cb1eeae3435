/*
 * Declares a sealed protobuf-net TypeModel subclass that can be created without arguments.
 */
using System;
using System.Collections.Generic;

public sealed partial class CLPacketSerializer : ProtoBuf.Meta.TypeModel
{
    public CLPacketSerializer()
    {
    }
}
