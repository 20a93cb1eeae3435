/*
 * A protobuf-net TypeModel subclass with a static type-to-integer lookup table.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CFPacketSerializer : TypeModel
{
    /// <summary>
    /// Static, so all instances share this one table.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes;
    public CFPacketSerializer()
    {
    }
}
