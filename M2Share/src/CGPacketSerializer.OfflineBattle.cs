/*
 * Reads and writes protobuf-net wire data for the offline-battle start and reward packets and the
 * town-battle target search packets, as private static members of the CGPacketSerializer type
 * model. Each Read overload loops over field headers until the reader reports none left. It
 * dispatches on the field number, creates the instance lazily and registers it with NoteObject
 * before the first assignment, and skips unknown numbers. Each Write overload first rejects any
 * subtype of its exact packet type. It then emits fields in ascending field-number order, omitting
 * values equal to their default, except DateTime fields, which are always written. Nested messages
 * are framed by StartSubItem/EndSubItem around the Write or Read overload for the nested type.
 */
#pragma warning disable CS1591, CS0612, CS3021

using M2Share.Packet.CGPacket;
    public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Decodes CGStartOfflineBattleReqPacket: field 1 fills NpcIdSet with longs, field 2 fills
        /// PcClassIdSet with ints, field 3 sets PlayCount and field 4 sets StageId. A non-null
        /// instance passed in is merged into rather than replaced, so its existing set contents and
        /// unread scalar values survive.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket Read(global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns a field number greater than zero while fields remain in the
            // current message, and zero at its end, which ends the loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // Unknown field numbers are consumed with SkipField so that the reader stays
                    // aligned on the next header. A message carrying extra fields still decodes;
                    // the extras are dropped.
                    default:
                        // The instance is created only when the first field arrives or, if none
                        // do, after the loop. A caller-supplied instance is therefore never
                        // replaced. NoteObject records the new object with the reader as soon as
                        // it exists.
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // __val2 remembers the set the instance already held (possibly null).
                        // __val1 becomes that same set or a fresh HashSet, so decoded ids are
                        // added to any ids already present.
                        var __val1 = instance.NpcIdSet;
                        var __val2 = __val1;
                        __val1 = __val1 ?? new global::System.Collections.Generic.HashSet<long>();
                        // Repeated fields arrive either unpacked, with one Variant header per
                        // element, or packed, as one length-delimited String block. In the
                        // unpacked case the value under the current header is read first, and
                        // TryReadFieldHeader then consumes every immediately following header with
                        // the same number. Example: headers for 1 carrying 5, 7, 5 give the set
                        // {5, 7}, because the HashSet drops the duplicate.
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNum = source.FieldNumber;
                            do __val1.Add(source.ReadInt64());
                            while (source.TryReadFieldHeader(fieldNum));
                        }
                        else
                        {
                            // StartSubItem limits reading to the block's length prefix, and
                            // HasSubValue stays true only while bytes of that block remain.
                            // EndSubItem must follow to restore the outer message's limit before
                            // the next header is read.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {
                                __val1.Add(source.ReadInt64());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        // The setter is called only when a new set was created. When the existing
                        // set was filled in place, __val2 becomes null and no assignment is
                        // needed.
                        __val2 = __val1 == __val2 ? null : __val1;
                        if (__val2 != null) instance.NpcIdSet = __val2;
                        break;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Same merge-or-create pattern as NpcIdSet, with int elements read via
                        // ReadInt32, in both packed and unpacked form.
                        var __val3 = instance.PcClassIdSet;
                        var __val4 = __val3;
                        __val3 = __val3 ?? new global::System.Collections.Generic.HashSet<int>();
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNum = source.FieldNumber;
                            do __val3.Add(source.ReadInt32());
                            while (source.TryReadFieldHeader(fieldNum));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {
                                __val3.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        __val4 = __val3 == __val4 ? null : __val3;
                        if (__val4 != null) instance.PcClassIdSet = __val4;
                        break;
                    case 3:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // If the field appears more than once, each read overwrites the last, so
                        // the final occurrence wins.
                        instance.PlayCount = source.ReadInt32();
                        break;
                    case 4:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.StageId = source.ReadInt32();
                        break;
                }
            }
            // A zero-length message reaches this point with no field read. It still yields a
            // non-null instance holding the type's default values.
            if(instance == null)
            {
                instance = new global::M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Encodes GCStartOfflineBattleAnsPacket as field 1 EndBattleTime, field 2 ErrorCode and
        /// field 3 MessageId.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            // The exact-type comparison makes a derived-class instance throw rather than silently
            // lose fields this writer does not know about.
            if (((object)instance).GetType() != typeof(global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket), ((object)instance).GetType());
            {
                // EndBattleTime has no default check, so it is written even when it holds
                // default(DateTime). BclHelpers writes it as a length-delimited value, which is
                // why the header uses WireType.String.
                global::System.DateTime val = instance.EndBattleTime;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
            }
            {
                global::SytaVia.ContentsErrorCode val = instance.ErrorCode;
                // An ErrorCode whose numeric value is 0 is omitted. A Read merging into an
                // existing instance then keeps that instance's previous ErrorCode instead of
                // resetting it to 0.
                if (val != (global::SytaVia.ContentsErrorCode)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
                }
            }
            {
                int val = instance.MessageId;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
        }

        /// <summary>
        /// Decodes GCStartOfflineBattleAnsPacket. Field numbers and wire handling mirror the Write
        /// overload above, so a written packet reads back field for field.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket Read(global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // ReadDateTime consumes the length-delimited value written by
                        // WriteDateTime under field 1.
                        instance.EndBattleTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                        break;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The raw int is cast to ContentsErrorCode with no range check, so a
                        // number with no named member is stored as-is.
                        instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;
                    case 3:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.MessageId = source.ReadInt32();
                        break;
                }
            }
            if(instance == null)
            {
                instance = new global::M2Share.Packet.CGPacket.GCStartOfflineBattleAnsPacket();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// CGOfflineBattleRewardReqPacket has no serialized fields. After the type check nothing is
        /// written, so the encoded message is zero bytes long.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket), ((object)instance).GetType());
        }

        /// <summary>
        /// Every incoming field falls to the default branch and is skipped. The result is the
        /// supplied instance, or a new one, with nothing assigned from the stream.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket Read(global::M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if(instance == null)
            {
                instance = new global::M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Encodes GCOfflineBattleRewardAnsPacket as fields 1 to 15 in the order of their numbers.
        /// Every scalar equal to its type's default (0 or null) is left out of the output.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket), ((object)instance).GetType());
            {
                int val = instance.BeforeNpcExp;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                // The short is written as a Variant through WriteInt16. The matching Read uses
                // ReadInt16 for field 2, so a value keeps its short range on both sides.
                short val = instance.BeforeNpcLevel;
                if (val != default(short))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt16(val, dest);
                }
            }
            {
                int val = instance.BeforePcExp;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                short val = instance.BeforePcLevel;
                if (val != default(short))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt16(val, dest);
                }
            }
            {
                int val = instance.ConsumeSec;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                global::SytaVia.ContentsErrorCode val = instance.ErrorCode;
                if (val != (global::SytaVia.ContentsErrorCode)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
                }
            }
            {
                int val = instance.GainExp;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                int val = instance.GainRubit;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                int val = instance.GatheringFood;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                int val = instance.GatheringResources;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                int val = instance.MessageId;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                // Database ids are 64-bit and go through WriteInt64. A value of 0 is omitted like
                // the other numeric defaults.
                long val = instance.NpcDbId;
                if (val != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
                }
            }
            {
                long val = instance.PcDbId;
                if (val != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
                }
            }
            {
                // RewardItem is written as a nested message under field 14. The cast to
                // RewardObject picks the Write overload for RewardObject, so that overload
                // produces the nested bytes, framed by the sub-item token.
                global::SytaVia.RewardItem val = instance.RewardItem;
                if (val != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write((global::SytaVia.RewardObject)val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                int val = instance.UseAp;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
        }

        /// <summary>
        /// Decodes GCOfflineBattleRewardAnsPacket using the same field numbers and widths as its
        /// Write overload. Scalars are assigned directly, and field 14 is read as a nested message.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket Read(global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.BeforeNpcExp = source.ReadInt32();
                        break;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // ReadInt16 pairs with the WriteInt16 for field 2. The level is stored as
                        // a short, just as it was written.
                        instance.BeforeNpcLevel = source.ReadInt16();
                        break;
                    case 3:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.BeforePcExp = source.ReadInt32();
                        break;
                    case 4:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.BeforePcLevel = source.ReadInt16();
                        break;
                    case 5:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.ConsumeSec = source.ReadInt32();
                        break;
                    case 6:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;
                    case 7:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.GainExp = source.ReadInt32();
                        break;
                    case 8:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.GainRubit = source.ReadInt32();
                        break;
                    case 9:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.GatheringFood = source.ReadInt32();
                        break;
                    case 10:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.GatheringResources = source.ReadInt32();
                        break;
                    case 11:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.MessageId = source.ReadInt32();
                        break;
                    case 12:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.NpcDbId = source.ReadInt64();
                        break;
                    case 13:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.PcDbId = source.ReadInt64();
                        break;
                    case 14:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // StartSubItem bounds the nested read to field 14's length prefix. The
                        // instance's current RewardItem is passed in, typed as RewardObject, so an
                        // existing item is merged into rather than replaced.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The explicit cast back to RewardItem requires the object returned by the
                        // RewardObject overload to be a RewardItem, or be null; any other type
                        // makes the cast throw.
                        var rewardItem = (global::SytaVia.RewardItem)Read((global::SytaVia.RewardObject)instance.RewardItem, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // The property is assigned only for a non-null result, so a null return
                        // leaves the existing RewardItem untouched.
                        if (rewardItem != null) instance.RewardItem = rewardItem;
                        break;
                    case 15:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.UseAp = source.ReadInt32();
                        break;
                }
            }
            if(instance == null)
            {
                instance = new global::M2Share.Packet.CGPacket.GCOfflineBattleRewardAnsPacket();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Encodes CGSearchTownBattleTargetReqPacket as field 1 RevengeTargetHistoryTime, field 2
        /// RevengeTargetID and field 3 TownBattleRevengeType.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket), ((object)instance).GetType());
            {
                // As with EndBattleTime, the DateTime has no default check and is always written
                // under field 1 as a length-delimited value.
                global::System.DateTime val = instance.RevengeTargetHistoryTime;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
            }
            {
                long val = instance.RevengeTargetID;
                if (val != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
                }
            }
            {
                // A TownBattleRevengeType with numeric value 0 is omitted. A fresh reader instance
                // then holds 0 for this field anyway, so a round trip into a new object keeps the
                // value.
                global::SytaVia.TownBattleRevengeType val = instance.TownBattleRevengeType;
                if (val != (global::SytaVia.TownBattleRevengeType)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
                }
            }
        }

        /// <summary>
        /// Decodes CGSearchTownBattleTargetReqPacket. Field 3 is cast from int to
        /// TownBattleRevengeType without checking that the number names a member of the enum.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket Read(global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.RevengeTargetHistoryTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                        break;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.RevengeTargetID = source.ReadInt64();
                        break;
                    case 3:
                        if(instance == null)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.TownBattleRevengeType = (global::SytaVia.TownBattleRevengeType)source.ReadInt32();
                        break;
                }
            }
            if(instance == null)
            {
                instance = new global::M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Encodes GCSearchTownBattleTargetAnsPacket. Two lists, one nested object and the scalars
        /// between them go out as fields 1 to 10.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket), ((object)instance).GetType());
            {
                // BuildingSkillList is written unpacked: every element gets its own field-1 header
                // and its own length-delimited sub-message. A null list and an empty list both
                // produce no bytes, so a reader cannot tell them apart.
                global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> val = instance.BuildingSkillList;
                if (val != null)
                {
                    var list = val;
                    foreach (var item in list)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                        // Overload resolution picks the Write overload for BaseSkillData from the
                        // list's element type. The StartSubItem/EndSubItem pair around it supplies
                        // the length prefix.
                        Write(item, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            {
                int val = instance.CombatPowerAverage;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            {
                global::SytaVia.ContentsErrorCode val = instance.ErrorCode;
                if (val != (global::SytaVia.ContentsErrorCode)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
                }
            }
            {
                // Only true is written. false is the default and is omitted, so a reader sees
                // IsTutorial absent and keeps whatever value its instance already had.
                bool val = instance.IsTutorial;
                if (val != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
                }
            }
            {
                long val = instance.RevengeTargetID;
                if (val != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
                }
            }
            {
                // SpawnInfoList uses the same one-header-per-element layout under field 6. Each
                // item is written through the Write overload for TownBattleObjectBase, chosen from
                // the list's declared element type.
                global::System.Collections.Generic.List<global::SytaVia.TownBattleObjectBase> val = instance.SpawnInfoList;
                if (val != null)
                {
                    var list = val;
                    foreach (var item in list)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                        var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            {
                // TargetPcData is a single optional nested message under field 7. When it is null
                // nothing is written at all, not even the header.
                global::SytaVia.SimplePcData val = instance.TargetPcData;
                if (val != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                // TargetTownLevel and TownSetId are shorts written as Variants via WriteInt16. A
                // value of 0 is omitted for each.
                short val = instance.TargetTownLevel;
                if (val != default(short))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt16(val, dest);
                }
            }
            {
                short val = instance.TownSetId;
                if (val != default(short))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt16(val, dest);
                }
            }
            {
                // The field-10 value is written under the member name lowerPvpTierID as a plain
                // int. A value of 0 is omitted.
                int val = instance.lowerPvpTierID;
                if (val != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
        }
    }

#pragma warning restore CS1591, CS0612, CS3021
