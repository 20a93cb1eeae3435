/*
 * Converts world boss, practice PvP and offline battle packets to and from the protobuf wire
 * format, using protobuf-net's ProtoWriter and ProtoReader. Each packet type gets a Write overload
 * and, for most types, a matching Read overload that share one field-number table per type. Write
 * rejects subclasses, skips scalars that equal their default, and writes one header per element of
 * a repeated field. Read loops over field headers, creates the target object the first time a
 * field arrives or at the end, and skips unknown field numbers. Nested BattleObjectInfo and
 * BattlePlayerInfo values are handed to their own Write and Read overloads inside length-delimited
 * sub-items.
 */
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the finish-world-boss answer as field numbers 1 to 9; only the dead NPC list is
    /// repeated, and every scalar is left off the wire when it equals its default.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check stops a subclass from being written with only this type's fields,
        // which would lose the subclass's own data without any error.
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket), instance.GetType());
        // A null list and an empty list both produce no field 1 at all, so the reader cannot tell
        // them apart. Elements are written unpacked, each with its own header. For example, [3, 8]
        // becomes two pairs: header 1 and varint 3, then header 1 and varint 8.
        if (instance.DeadNpcIdList != null)
        {
            foreach (long DeadNpcIdItem in instance.DeadNpcIdList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(DeadNpcIdItem, dest);
            }
        }

        // SUCCESS is the value that is skipped. A success answer therefore carries no field 2, and
        // the reader keeps whatever ErrorCode the constructed object already holds.
        SytaVia.ContentsErrorCode ErrorCode = instance.ErrorCode;
        if (ErrorCode != SytaVia.ContentsErrorCode.SUCCESS)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) ErrorCode, dest);
        }

        // GIVE_UP, not zero, is the skipped value here. A give-up finish sends no field 3, and the
        // receiver sees the Reason its new object starts with.
        SytaVia.StageFinishReason Reason = instance.Reason;
        if (Reason != SytaVia.StageFinishReason.GIVE_UP)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) Reason, dest);
        }

        // Zero damage is left off the wire. The same omit-if-zero rule applies to fields 5, 6 and
        // 9, so an all-zero result costs no bytes for these fields.
        long TotalDamage = instance.TotalDamage;
        if (TotalDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(TotalDamage, dest);
        }

        long WorldBossCelDamage = instance.WorldBossCelDamage;
        if (WorldBossCelDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(WorldBossCelDamage, dest);
        }

        long WorldBossDemDamage = instance.WorldBossDemDamage;
        if (WorldBossDemDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(WorldBossDemDamage, dest);
        }

        // Ranks are written as int32 varints. protobuf encodes a negative int32 varint as ten
        // bytes, while a small positive rank such as 12 takes one byte.
        int WorldBossGuildRank = instance.WorldBossGuildRank;
        if (WorldBossGuildRank != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(WorldBossGuildRank, dest);
        }

        int WorldBossIndivisualRank = instance.WorldBossIndivisualRank;
        if (WorldBossIndivisualRank != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(WorldBossIndivisualRank, dest);
        }

        long WorldBossIndivisualTotalDamage = instance.WorldBossIndivisualTotalDamage;
        if (WorldBossIndivisualTotalDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(WorldBossIndivisualTotalDamage, dest);
        }

    }


    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the message or the
    /// current sub-item. A non-null instance passed in is filled in place, so fields absent from
    /// the stream keep their prior values.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket Read(M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    // The object is created lazily when the first field arrives. NoteObject
                    // registers the new object with the reader before any value is stored in it.
                    // Every case repeats this block because any field number may be the first one
                    // seen.
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance1 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance1, source);
                        instance = instance1;
                    }

                    // The original reference is kept so that the code can later tell whether a new
                    // list had to be created.
                    List<long> deadNpcIdList =
                        instance.DeadNpcIdList;
                    List<long> deadNpcIdList1 = deadNpcIdList;
                    if (deadNpcIdList == null)
                        deadNpcIdList = new List<long>();
                    // Both encodings of a repeated varint are accepted. Unpacked values arrive as
                    // Variant with one header each. Packed values arrive as one String-typed,
                    // length-delimited block, which is what this writer never emits but other
                    // protobuf writers may.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        int num = source.FieldNumber;
                        // The first value's header has already been consumed by ReadFieldHeader,
                        // hence do-while. TryReadFieldHeader consumes the next header only when it
                        // carries the same number. With fields 1,1,4 on the wire, the loop reads
                        // two values and leaves field 4 for the outer switch.
                        do
                        {
                            deadNpcIdList.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(num));
                    }
                    else
                    {
                        // For the packed form, values are read until the block's length is
                        // exhausted. EndSubItem then returns the reader to the enclosing message.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            deadNpcIdList.Add(source.ReadInt64());
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }

                    // The list is assigned back only when it was newly created; otherwise the
                    // values were already appended in place. If DeadNpcIdList held [5] and the
                    // wire carries 7 and 9, it ends as [5, 7, 9] with no assignment.
                    object obj = deadNpcIdList1 == deadNpcIdList ? null : deadNpcIdList;
                    if (obj != null)
                        instance.DeadNpcIdList = (List<long>) obj;
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance0 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance0, source);
                        instance = instance0;
                    }

                    // Casting an int to an enum accepts any value, so codes that are not named
                    // members of ContentsErrorCode are kept as raw numbers rather than rejected.
                    SytaVia.ContentsErrorCode contentsErrorCode =
                        (SytaVia.ContentsErrorCode) source.ReadInt32();
                    instance.ErrorCode = contentsErrorCode;
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance2 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance2, source);
                        instance = instance2;
                    }

                    // Same cast rule as for ErrorCode. A Reason outside the named
                    // StageFinishReason members is stored unchanged.
                    SytaVia.StageFinishReason stageFinishReason = (SytaVia.StageFinishReason) source.ReadInt32();
                    instance.Reason = stageFinishReason;
                    continue;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance3 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance3, source);
                        instance = instance3;
                    }

                    // Each scalar case overwrites the property, so if a field number repeats, the
                    // last value read wins.
                    long num = source.ReadInt64();
                    instance.TotalDamage = num;
                    continue;
                }
                case 5:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance4 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance4, source);
                        instance = instance4;
                    }

                    long num = source.ReadInt64();
                    instance.WorldBossCelDamage = num;
                    continue;
                }
                case 6:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance5 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance5, source);
                        instance = instance5;
                    }

                    long num = source.ReadInt64();
                    instance.WorldBossDemDamage = num;
                    continue;
                }
                case 7:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance6 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance6, source);
                        instance = instance6;
                    }

                    int num = source.ReadInt32();
                    instance.WorldBossGuildRank = num;
                    continue;
                }
                case 8:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance7 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance7, source);
                        instance = instance7;
                    }

                    int num = source.ReadInt32();
                    instance.WorldBossIndivisualRank = num;
                    continue;
                }
                case 9:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance8 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance8, source);
                        instance = instance8;
                    }

                    long num = source.ReadInt64();
                    instance.WorldBossIndivisualTotalDamage = num;
                    continue;
                }
                // Unknown field numbers are consumed and dropped through SkipField. This lets the
                // reader accept messages that carry fields this type does not know.
                default:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance9 =
                            new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance9, source);
                        instance = instance9;
                    }

                    source.SkipField();
                    continue;
                }
            }
        }

        // A zero-length payload never enters the loop. This block still returns a fresh registered
        // object, so Read never returns null.
        if (instance == null)
        {
            M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket instance10 =
                new M2Share.Packet.CGPacket.GCFinishWorldBossAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance10, source);
            instance = instance10;
        }

        return instance;
    }

    /// <summary>
    /// The info request has no fields, so after the subtype check nothing is written and the
    /// message body is empty.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket),
                instance.GetType());
    }


    /// <summary>
    /// Every incoming field is skipped, yet an object is still created on the first field or at the
    /// end. Callers therefore always get an instance back.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket Read(
        M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket instance1 =
                    new M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance1, source);
                instance = instance1;
            }

            source.SkipField();
        }

        if (instance == null)
        {
            M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket instance2 =
                new M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance2, source);
            instance = instance2;
        }

        return instance;
    }

    /// <summary>
    /// Writes the world boss info answer. Field numbers are specific to this type:
    /// WorldBossCelDamage is field 2 here but field 5 in the finish answer, so the two tables must
    /// not be mixed.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket),
                instance.GetType());
        // Same unpacked, one-header-per-element rule as the finish answer; a null list writes
        // nothing.
        if (instance.DeadNpcIdList != null)
        {
            foreach (long DeadNpcIdItem in instance.DeadNpcIdList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(DeadNpcIdItem, dest);
            }
        }

        // Damage, guild damage and primary damage (fields 2, 3, 4 and 7) are int64 and are omitted
        // when zero.
        long WorldBossCelDamage = instance.WorldBossCelDamage;
        if (WorldBossCelDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(WorldBossCelDamage, dest);
        }

        long WorldBossDemDamage = instance.WorldBossDemDamage;
        if (WorldBossDemDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(WorldBossDemDamage, dest);
        }

        long WorldBossGuildDamage = instance.WorldBossGuildDamage;
        if (WorldBossGuildDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(WorldBossGuildDamage, dest);
        }

        // The rank and lose-count int32 fields (5, 6 and 8) are omitted when zero, so a zero count
        // and an absent count read back the same way.
        int WorldBossGuildRank = instance.WorldBossGuildRank;
        if (WorldBossGuildRank != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(WorldBossGuildRank, dest);
        }

        int WorldBossLoseCount = instance.WorldBossLoseCount;
        if (WorldBossLoseCount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(WorldBossLoseCount, dest);
        }

        long WorldBossPrimaryDamage = instance.WorldBossPrimaryDamage;
        if (WorldBossPrimaryDamage != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(WorldBossPrimaryDamage, dest);
        }

        int WorldBossPrimaryRank = instance.WorldBossPrimaryRank;
        if (WorldBossPrimaryRank != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(WorldBossPrimaryRank, dest);
        }

    }


    /// <summary>
    /// Mirrors the info answer's Write numbering. A non-null instance is updated in place, and the
    /// result is never null.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket Read(
        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance1 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance1, source);
                        instance = instance1;
                    }

                    // The repeated-field logic matches the finish answer: existing lists are
                    // appended to, and a new list is assigned only when none existed.
                    List<long> deadNpcIdList =
                        instance.DeadNpcIdList;
                    List<long> deadNpcIdList1 = deadNpcIdList;
                    if (deadNpcIdList == null)
                        deadNpcIdList = new List<long>();
                    // Packed and unpacked forms of field 1 are both accepted.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        int num = source.FieldNumber;
                        do
                        {
                            deadNpcIdList.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(num));
                    }
                    else
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            deadNpcIdList.Add(source.ReadInt64());
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }

                    object obj = deadNpcIdList1 == deadNpcIdList ? null : deadNpcIdList;
                    if (obj != null)
                        instance.DeadNpcIdList = (List<long>) obj;
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance2 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance2, source);
                        instance = instance2;
                    }

                    // Field 2 is read as int64 to match the writer; reading it with a 32-bit call
                    // would truncate large damage values.
                    long num = source.ReadInt64();
                    instance.WorldBossCelDamage = num;
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance3 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance3, source);
                        instance = instance3;
                    }

                    long num = source.ReadInt64();
                    instance.WorldBossDemDamage = num;
                    continue;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance4 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance4, source);
                        instance = instance4;
                    }

                    long num = source.ReadInt64();
                    instance.WorldBossGuildDamage = num;
                    continue;
                }
                case 5:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance5 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance5, source);
                        instance = instance5;
                    }

                    int num = source.ReadInt32();
                    instance.WorldBossGuildRank = num;
                    continue;
                }
                case 6:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance6 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance6, source);
                        instance = instance6;
                    }

                    int num = source.ReadInt32();
                    instance.WorldBossLoseCount = num;
                    continue;
                }
                case 7:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance7 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance7, source);
                        instance = instance7;
                    }

                    long num = source.ReadInt64();
                    instance.WorldBossPrimaryDamage = num;
                    continue;
                }
                case 8:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance8 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance8, source);
                        instance = instance8;
                    }

                    int num = source.ReadInt32();
                    instance.WorldBossPrimaryRank = num;
                    continue;
                }
                // Unknown numbers, including ones valid only in other packet types, are skipped.
                default:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance9 =
                            new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance9, source);
                        instance = instance9;
                    }

                    source.SkipField();
                    continue;
                }
            }
        }

        // This guarantees a non-null result for an empty payload.
        if (instance == null)
        {
            M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket instance10 =
                new M2Share.Packet.CGPacket.GCWorldBossInfoAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance10, source);
            instance = instance10;
        }

        return instance;
    }

    /// <summary>
    /// Writes the practice PvP request as two optional scalars: stage id in field 1 and target id
    /// in field 2, each left off when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGPracticePvPReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGPracticePvPReqPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGPracticePvPReqPacket),
                instance.GetType());
        int StageId = instance.StageId;
        if (StageId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(StageId, dest);
        }

        // A zero TargetPcId is omitted, so the reader cannot distinguish zero from absent.
        long TargetPcId = instance.TargetPcId;
        if (TargetPcId != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(TargetPcId, dest);
        }

    }


    /// <summary>
    /// Reads fields 1 and 2 into a new or supplied request. Other numbers are skipped, and an
    /// instance is returned even for an empty body.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGPracticePvPReqPacket Read(
        M2Share.Packet.CGPacket.CGPracticePvPReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.CGPracticePvPReqPacket instance1 =
                            new M2Share.Packet.CGPacket.CGPracticePvPReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance1, source);
                        instance = instance1;
                    }

                    // StageId is read as int32, matching the writer's WriteInt32 for field 1.
                    int num = source.ReadInt32();
                    instance.StageId = num;
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.CGPracticePvPReqPacket instance2 =
                            new M2Share.Packet.CGPacket.CGPracticePvPReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance2, source);
                        instance = instance2;
                    }

                    long num = source.ReadInt64();
                    instance.TargetPcId = num;
                    continue;
                }
                default:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.CGPracticePvPReqPacket instance3 =
                            new M2Share.Packet.CGPacket.CGPracticePvPReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance3, source);
                        instance = instance3;
                    }

                    source.SkipField();
                    continue;
                }
            }
        }

        if (instance == null)
        {
            M2Share.Packet.CGPacket.CGPracticePvPReqPacket instance4 =
                new M2Share.Packet.CGPacket.CGPracticePvPReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance4, source);
            instance = instance4;
        }

        return instance;
    }

    /// <summary>
    /// Writes the practice PvP answer: a repeated nested message in field 1, error code in 2, stage
    /// id in 3 and an optional nested player in 4.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCPracticePvPAnsPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCPracticePvPAnsPacket),
                instance.GetType());
        // Each element becomes a separate length-delimited sub-message under field 1. StartSubItem
        // and EndSubItem bracket the nested Write so the element's length prefix covers exactly
        // its bytes.
        if (instance.BattleObjectInfoList != null)
        {
            foreach (SytaVia.BattleObjectInfo BattleObjectInfoItem in instance.BattleObjectInfoList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token =
                    ProtoBuf.ProtoWriter.StartSubItem(BattleObjectInfoItem, dest);
                Write(BattleObjectInfoItem, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        // As in the other answers, SUCCESS is not written and is recovered only from the reader's
        // initial object state.
        SytaVia.ContentsErrorCode ErrorCode = instance.ErrorCode;
        if (ErrorCode != SytaVia.ContentsErrorCode.SUCCESS)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) ErrorCode, dest);
        }

        int StageId = instance.StageId;
        if (StageId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(StageId, dest);
        }

        // A null TargetPcData leaves field 4 off the wire. A non-null one is nested with the same
        // token bracketing as the list elements.
        SytaVia.BattlePlayerInfo TargetPcData = instance.TargetPcData;
        if (TargetPcData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoWriter.StartSubItem(TargetPcData, dest);
            Write(TargetPcData, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
        }

    }


    /// <summary>
    /// Reads the practice PvP answer. Nested values are read through their own Read overloads
    /// inside sub-items that limit each one to its length prefix.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCPracticePvPAnsPacket Read(
        M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance1 =
                            new M2Share.Packet.CGPacket.GCPracticePvPAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance1, source);
                        instance = instance1;
                    }

                    List<SytaVia.BattleObjectInfo> battleObjectInfoList =
                        instance.BattleObjectInfoList;
                    List<SytaVia.BattleObjectInfo> battleObjectInfoList1 = battleObjectInfoList;
                    if (battleObjectInfoList == null)
                        battleObjectInfoList = new List<SytaVia.BattleObjectInfo>();
                    // Message elements have no packed form, so every element is read as its own
                    // sub-item. The loop continues only while the next header is also field 1.
                    int num = source.FieldNumber;
                    do
                    {
                        List<SytaVia.BattleObjectInfo> instance1 = battleObjectInfoList;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the element Read build a fresh object for each entry
                        // instead of merging into a previous one.
                        SytaVia.BattleObjectInfo instance3 =
                            Read((SytaVia.BattleObjectInfo) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        SytaVia.BattleObjectInfo instance2 = instance3;
                        instance1.Add(instance2);
                    } while (source.TryReadFieldHeader(num));

                    // As with the id lists, an existing BattleObjectInfoList is appended to in
                    // place and is replaced only when it started null.
                    object obj = battleObjectInfoList1 == battleObjectInfoList ? null : battleObjectInfoList;
                    if (obj != null)
                        instance.BattleObjectInfoList = (List<SytaVia.BattleObjectInfo>) obj;
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance4 =
                            new M2Share.Packet.CGPacket.GCPracticePvPAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance4, source);
                        instance = instance4;
                    }

                    SytaVia.ContentsErrorCode contentsErrorCode =
                        (SytaVia.ContentsErrorCode) source.ReadInt32();
                    instance.ErrorCode = contentsErrorCode;
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance5 =
                            new M2Share.Packet.CGPacket.GCPracticePvPAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance5, source);
                        instance = instance5;
                    }

                    int num = source.ReadInt32();
                    instance.StageId = num;
                    continue;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance6 =
                            new M2Share.Packet.CGPacket.GCPracticePvPAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance6, source);
                        instance = instance6;
                    }

                    // The current TargetPcData is passed to Read, so a second field 4, or a
                    // pre-filled instance, merges into the same object instead of replacing it.
                    SytaVia.BattlePlayerInfo battlePlayerInfo =
                        instance.TargetPcData;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.BattlePlayerInfo instance7 = Read(battlePlayerInfo, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    SytaVia.BattlePlayerInfo instance8 = instance7;
                    // The property is assigned only when Read returns a non-null value, so an
                    // existing TargetPcData is never cleared here.
                    if (instance8 != null)
                        instance.TargetPcData = instance8;
                    continue;
                }
                default:
                {
                    if (instance == null)
                    {
                        M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance9 =
                            new M2Share.Packet.CGPacket.GCPracticePvPAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance9, source);
                        instance = instance9;
                    }

                    source.SkipField();
                    continue;
                }
            }
        }

        // This ensures a returned object even when the payload is empty.
        if (instance == null)
        {
            M2Share.Packet.CGPacket.GCPracticePvPAnsPacket instance10 =
                new M2Share.Packet.CGPacket.GCPracticePvPAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance10, source);
            instance = instance10;
        }

        return instance;
    }

    /// <summary>
    /// Writes the offline battle start request: two repeated id collections in fields 1 and 2, play
    /// count in field 3 and stage id in field 4.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket), instance.GetType());
        // NPC ids are written unpacked in the collection's enumeration order, one header per id; a
        // null collection writes nothing.
        if (instance.NpcIdSet != null)
        {
            foreach (long NpcIdItem in instance.NpcIdSet)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(NpcIdItem, dest);
            }
        }

        // Class ids are int32 varints under field 2, each with its own header, in enumeration
        // order.
        if (instance.PcClassIdSet != null)
        {
            foreach (int PcClassIdItem in instance.PcClassIdSet)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(PcClassIdItem, dest);
            }
        }

        // A zero PlayCount is omitted, so a request with no count and one with count 0 look the
        // same on the wire.
        int PlayCount = instance.PlayCount;
        if (PlayCount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(PlayCount, dest);
        }

        // StageId follows the same omit-if-zero rule, as field 4.
        int StageId = instance.StageId;
        if (StageId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(StageId, dest);
        }

    }
}
