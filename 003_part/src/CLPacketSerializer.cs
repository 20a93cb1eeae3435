using System;
using System.Collections.Generic;

public sealed partial class CLPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Maps each packet type to its key; shared across all instances.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes;

    public CLPacketSerializer()
    {
    }
}
