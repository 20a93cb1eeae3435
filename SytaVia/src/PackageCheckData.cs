/*
 * Protobuf record of a package's id, step string, per-step acquisition flags and reward condition
 * type.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PackageCheckData
    {
        public int Id;
        public String Step;
        public List<Boolean> AcquireStep;
        public PackageCondRewardType Type;
    }
}
