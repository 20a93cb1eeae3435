/*
 * A protobuf-net TypeModel subclass whose static dictionary, initialized empty, pairs packet types
 * with serialized message ids.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace CG
{
    public sealed partial class CGPacketSerializer : TypeModel
    {
        // 类型到序列消息id的映射
        static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>()
        {
		};

        public CGPacketSerializer()
        {
        }
    }
}
