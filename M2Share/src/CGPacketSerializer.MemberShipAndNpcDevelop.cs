/*
 * Converts membership, event-notice and NPC develop, promote, retire, sell and break-limit packets
 * to and from the protobuf wire format, as one part of a TypeModel subclass. Each Write checks
 * that it has the exact packet type, then emits the non-zero scalar fields and one entry per
 * collection element under fixed field numbers. Each Read walks field headers until the message
 * ends. It creates the packet only when it sees the first header, registers it with the reader,
 * and fills it field by field. The field numbers and wire types in a type's Write must match the
 * case labels in its Read, or the values are skipped as unknown.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes Sequence as field 1 and Type as field 2, both as varints, and leaves out whichever
    /// one is zero.
    /// </summary>
    private static void Write(GCEventOpenDataNotiPacket GCEventOpenDataNotiPacket, ProtoWriter writer)
    {
        // Derived instances are refused because this method only knows the fields below, so a
        // subclass would otherwise be sent with its extra state silently dropped.
        if (GCEventOpenDataNotiPacket.GetType() != typeof(GCEventOpenDataNotiPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCEventOpenDataNotiPacket), GCEventOpenDataNotiPacket.GetType());
        }
        long sequence = GCEventOpenDataNotiPacket.Sequence;
        // Zero is not written, so the reader keeps whatever Sequence the target instance already
        // has. For example, Sequence 5 becomes the header byte 0x08 (field 1 shifted left by 3,
        // wire type 0) followed by 0x05.
        if (sequence != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(sequence, writer);
        }
        StageType type = GCEventOpenDataNotiPacket.Type;
        // An enum value of 0 counts as default and is omitted. Other values go out as field 2 with
        // header byte 0x10 and their underlying integer.
        if (type != default(StageType))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int) type, writer);
        }
    }

    /// <summary>
    /// Fills the given instance, or a new one if it is null, from the current message and returns
    /// it. Passing an existing packet merges the wire values into it, and fields absent from the
    /// wire keep their prior values.
    /// </summary>
    private static GCEventOpenDataNotiPacket Read(GCEventOpenDataNotiPacket GCEventOpenDataNotiPacket, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 once the message or enclosing sub-item has no more bytes,
        // which ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // The packet is created on first use and handed to NoteObject before any field
                    // is set, so the reader can track this object while the rest of the message is
                    // decoded.
                    if (GCEventOpenDataNotiPacket == null)
                    {
                        GCEventOpenDataNotiPacket = new GCEventOpenDataNotiPacket();
                        ProtoReader.NoteObject(GCEventOpenDataNotiPacket, reader);
                    }
                    long sequence = reader.ReadInt64();
                    GCEventOpenDataNotiPacket.Sequence = sequence;
                    continue;
                }
                case 2:
                {
                    if (GCEventOpenDataNotiPacket == null)
                    {
                        GCEventOpenDataNotiPacket = new GCEventOpenDataNotiPacket();
                        ProtoReader.NoteObject(GCEventOpenDataNotiPacket, reader);
                    }
                    // The integer is cast without range checking, so numbers with no matching
                    // StageType member are stored as they are.
                    StageType type = (StageType) reader.ReadInt32();
                    GCEventOpenDataNotiPacket.Type = type;
                    continue;
                }
            }
            // Only field numbers without a case reach this point. They are skipped whole, so extra
            // fields from a sender do not stop the parse.
            if (GCEventOpenDataNotiPacket == null)
            {
                GCEventOpenDataNotiPacket = new GCEventOpenDataNotiPacket();
                ProtoReader.NoteObject(GCEventOpenDataNotiPacket, reader);
            }
            reader.SkipField();
        }
        // An empty message still yields a fresh instance rather than null.
        if (GCEventOpenDataNotiPacket == null)
        {
            GCEventOpenDataNotiPacket = new GCEventOpenDataNotiPacket();
            ProtoReader.NoteObject(GCEventOpenDataNotiPacket, reader);
        }
        return GCEventOpenDataNotiPacket;
    }

    /// <summary>
    /// This packet has no fields, so after the type check nothing is written and the encoded body
    /// is zero bytes long.
    /// </summary>
    private static void Write(CGMemberShipInfoReqPacket CGMemberShipInfoReqPacket, ProtoWriter writer)
    {
        if (CGMemberShipInfoReqPacket.GetType() != typeof(CGMemberShipInfoReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGMemberShipInfoReqPacket), CGMemberShipInfoReqPacket.GetType());
        }
    }

    private static CGMemberShipInfoReqPacket Read(CGMemberShipInfoReqPacket CGMemberShipInfoReqPacket, ProtoReader reader)
    {
        // Every header is skipped because the type has no fields to fill. The loop still has to
        // consume them to reach the end of the message.
        while (reader.ReadFieldHeader() > 0)
        {
            if (CGMemberShipInfoReqPacket == null)
            {
                CGMemberShipInfoReqPacket = new CGMemberShipInfoReqPacket();
                ProtoReader.NoteObject(CGMemberShipInfoReqPacket, reader);
            }
            reader.SkipField();
        }
        if (CGMemberShipInfoReqPacket == null)
        {
            CGMemberShipInfoReqPacket = new CGMemberShipInfoReqPacket();
            ProtoReader.NoteObject(CGMemberShipInfoReqPacket, reader);
        }
        return CGMemberShipInfoReqPacket;
    }

    /// <summary>
    /// Writes ErrorCode as field 2's sibling field 1 (varint, omitted when 0) and each MemberShip
    /// entry as a separate length-delimited field 2.
    /// </summary>
    private static void Write(GCMemberShipInfoAnsPacket GCMemberShipInfoAnsPacket, ProtoWriter writer)
    {
        if (GCMemberShipInfoAnsPacket.GetType() != typeof(GCMemberShipInfoAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCMemberShipInfoAnsPacket), GCMemberShipInfoAnsPacket.GetType());
        }
        ContentsErrorCode errorCode = GCMemberShipInfoAnsPacket.ErrorCode;
        if (errorCode != default(ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int) errorCode, writer);
        }
        // A null dictionary and an empty one both produce no bytes for field 2, so the reader
        // cannot tell them apart.
        Dictionary<int, DateTime> memberShip = GCMemberShipInfoAnsPacket.MemberShip;
        if (memberShip != null)
        {
            Dictionary<int, DateTime> dictionary2 = memberShip;
            // Dictionary enumeration order is not defined, so two packets with equal contents may
            // encode their entries in different byte orders.
            using (Dictionary<int, DateTime>.Enumerator enumerator = dictionary2.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, DateTime> current = enumerator.Current;
                    // Each pair gets header byte 0x12 (field 2, wire type 2). StartSubItem
                    // reserves the length prefix and EndSubItem fills it in after the KeyValuePair
                    // overload of Write has emitted the pair, so every token must be ended in the
                    // same order it was started.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(current, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }

    /// <summary>
    /// Reads ErrorCode from field 1 and collects every field 2 entry into MemberShip, adding to an
    /// existing dictionary when the instance already has one.
    /// </summary>
    private static GCMemberShipInfoAnsPacket Read(GCMemberShipInfoAnsPacket GCMemberShipInfoAnsPacket, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (GCMemberShipInfoAnsPacket == null)
                    {
                        GCMemberShipInfoAnsPacket = new GCMemberShipInfoAnsPacket();
                        ProtoReader.NoteObject(GCMemberShipInfoAnsPacket, reader);
                    }
                    // The integer is cast to ContentsErrorCode unchecked, so undefined codes pass
                    // through unchanged.
                    ContentsErrorCode errorCode = (ContentsErrorCode) reader.ReadInt32();
                    GCMemberShipInfoAnsPacket.ErrorCode = errorCode;
                    continue;
                }
                case 2:
                {
                    if (GCMemberShipInfoAnsPacket == null)
                    {
                        GCMemberShipInfoAnsPacket = new GCMemberShipInfoAnsPacket();
                        ProtoReader.NoteObject(GCMemberShipInfoAnsPacket, reader);
                    }
                    // The original reference is kept so that after reading the code can tell
                    // whether it created a dictionary or filled the existing one.
                    Dictionary<int, DateTime> lhs = GCMemberShipInfoAnsPacket.MemberShip;
                    Dictionary<int, DateTime> memberShip = lhs;
                    if (lhs == null)
                    {
                        lhs = new Dictionary<int, DateTime>();
                    }
                    // The number is saved so the do-while can consume back-to-back entries with
                    // the same field number without returning to the outer switch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        Dictionary<int, DateTime> dictionary1 = lhs;
                        // Each entry starts from a default pair, so a sub-message that lacks the
                        // key or the value yields key 0 or a default DateTime.
                        KeyValuePair<int, DateTime> current = default(KeyValuePair<int, DateTime>);
                        KeyValuePair<int, DateTime> KV = current;
                        // Each entry is length-delimited. StartSubItem limits the nested Read to
                        // that length, and EndSubItem checks the reader stopped exactly at its
                        // end.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        current = Read(KV, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Add throws ArgumentException on a repeated key. That applies both to two
                        // entries in one message and to a key already present in a dictionary the
                        // caller supplied.
                        dictionary1.Add(current.Key, current.Value);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // The property is assigned only when a new dictionary was created. An existing
                    // dictionary was mutated in place and needs no assignment.
                    memberShip = (memberShip != lhs) ? lhs : null;
                    if (memberShip != null)
                    {
                        GCMemberShipInfoAnsPacket.MemberShip = memberShip;
                    }
                    continue;
                }
            }
            if (GCMemberShipInfoAnsPacket == null)
            {
                GCMemberShipInfoAnsPacket = new GCMemberShipInfoAnsPacket();
                ProtoReader.NoteObject(GCMemberShipInfoAnsPacket, reader);
            }
            reader.SkipField();
        }
        if (GCMemberShipInfoAnsPacket == null)
        {
            GCMemberShipInfoAnsPacket = new GCMemberShipInfoAnsPacket();
            ProtoReader.NoteObject(GCMemberShipInfoAnsPacket, reader);
        }
        return GCMemberShipInfoAnsPacket;
    }

    /// <summary>
    /// Writes ExpireTime as field 1 and ItemTableId as a varint field 2.
    /// </summary>
    private static void Write(GCUpdateMemberShipExpireTimeAnsPacket GCUpdateMemberShipExpireTimeAnsPacket, ProtoWriter writer)
    {
        if (GCUpdateMemberShipExpireTimeAnsPacket.GetType() != typeof(GCUpdateMemberShipExpireTimeAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdateMemberShipExpireTimeAnsPacket), GCUpdateMemberShipExpireTimeAnsPacket.GetType());
        }
        DateTime expireTime = GCUpdateMemberShipExpireTimeAnsPacket.ExpireTime;
        // Unlike the other fields in this file, ExpireTime is written even when it is the default
        // DateTime. It goes out as a length-delimited nested value with header byte 0x0A.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        BclHelpers.WriteDateTime(expireTime, writer);
        int itemTableId = GCUpdateMemberShipExpireTimeAnsPacket.ItemTableId;
        // An ItemTableId of 0 is omitted, so a receiver merging into an existing packet keeps that
        // packet's old id.
        if (itemTableId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(itemTableId, writer);
        }
    }

    private static GCUpdateMemberShipExpireTimeAnsPacket Read(GCUpdateMemberShipExpireTimeAnsPacket GCUpdateMemberShipExpireTimeAnsPacket, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (GCUpdateMemberShipExpireTimeAnsPacket == null)
                    {
                        GCUpdateMemberShipExpireTimeAnsPacket = new GCUpdateMemberShipExpireTimeAnsPacket();
                        ProtoReader.NoteObject(GCUpdateMemberShipExpireTimeAnsPacket, reader);
                    }
                    // ReadDateTime decodes the nested form that BclHelpers.WriteDateTime produces,
                    // so both ends must use this same helper for field 1.
                    DateTime expireTime = BclHelpers.ReadDateTime(reader);
                    GCUpdateMemberShipExpireTimeAnsPacket.ExpireTime = expireTime;
                    continue;
                }
                case 2:
                {
                    if (GCUpdateMemberShipExpireTimeAnsPacket == null)
                    {
                        GCUpdateMemberShipExpireTimeAnsPacket = new GCUpdateMemberShipExpireTimeAnsPacket();
                        ProtoReader.NoteObject(GCUpdateMemberShipExpireTimeAnsPacket, reader);
                    }
                    int itemTableId = reader.ReadInt32();
                    GCUpdateMemberShipExpireTimeAnsPacket.ItemTableId = itemTableId;
                    continue;
                }
            }
            if (GCUpdateMemberShipExpireTimeAnsPacket == null)
            {
                GCUpdateMemberShipExpireTimeAnsPacket = new GCUpdateMemberShipExpireTimeAnsPacket();
                ProtoReader.NoteObject(GCUpdateMemberShipExpireTimeAnsPacket, reader);
            }
            reader.SkipField();
        }
        if (GCUpdateMemberShipExpireTimeAnsPacket == null)
        {
            GCUpdateMemberShipExpireTimeAnsPacket = new GCUpdateMemberShipExpireTimeAnsPacket();
            ProtoReader.NoteObject(GCUpdateMemberShipExpireTimeAnsPacket, reader);
        }
        return GCUpdateMemberShipExpireTimeAnsPacket;
    }

    /// <summary>
    /// Writes both id sets unpacked, one varint per element, as fields 1 and 2, then NpcId as field
    /// 3 when it is non-zero.
    /// </summary>
    private static void Write(CGDevelopNpcReqPacket CGDevelopNpcReqPacket, ProtoWriter writer)
    {
        if (CGDevelopNpcReqPacket.GetType() != typeof(CGDevelopNpcReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGDevelopNpcReqPacket), CGDevelopNpcReqPacket.GetType());
        }
        // For example, the set {7, 9} becomes 0x08 0x07 0x08 0x09, possibly in the other order
        // because HashSet order is not defined. A null or empty set writes nothing.
        HashSet<long> feedNpcIdListInInven = CGDevelopNpcReqPacket.FeedNpcIdListInInven;
        if (feedNpcIdListInInven != null)
        {
            HashSet<long> set = feedNpcIdListInInven;
            using (HashSet<long>.Enumerator enumerator = set.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current, writer);
                }
            }
        }
        // Storage ids use field 2, header byte 0x10, and follow the same null and empty rules as
        // the inventory set.
        HashSet<long> feedNpcIdListInStorage = CGDevelopNpcReqPacket.FeedNpcIdListInStorage;
        if (feedNpcIdListInStorage != null)
        {
            HashSet<long> set2 = feedNpcIdListInStorage;
            using (HashSet<long>.Enumerator enumerator2 = set2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    long item = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(item, writer);
                }
            }
        }
        // NpcId uses header byte 0x18. The value 300 encodes as the varint 0xAC 0x02 and 0 is left
        // out.
        long npcId = CGDevelopNpcReqPacket.NpcId;
        if (npcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(npcId, writer);
        }
    }

    /// <summary>
    /// Reads the two id sets and NpcId. It accepts each set in both the unpacked and packed
    /// protobuf encodings, although Write only produces the unpacked one.
    /// </summary>
    private static CGDevelopNpcReqPacket Read(CGDevelopNpcReqPacket CGDevelopNpcReqPacket, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (CGDevelopNpcReqPacket == null)
                    {
                        CGDevelopNpcReqPacket = new CGDevelopNpcReqPacket();
                        ProtoReader.NoteObject(CGDevelopNpcReqPacket, reader);
                    }
                    HashSet<long> hashSet;
                    // The second variable keeps the property's original reference so the
                    // assignment step can detect whether a new set was created.
                    HashSet<long> hashSet2 = hashSet = CGDevelopNpcReqPacket.FeedNpcIdListInInven;
                    if (hashSet == null)
                    {
                        hashSet = new HashSet<long>();
                    }
                    // A length-delimited header means the packed form: one length followed by
                    // consecutive varints, so 0x0A 0x02 0x07 0x09 yields {7, 9}. Any other wire
                    // type is treated as one value per header.
                    if (reader.WireType != WireType.String)
                    {
                        // TryReadFieldHeader consumes the next header only when it carries this
                        // same field number. Otherwise it leaves the header for the outer loop's
                        // ReadFieldHeader.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // HashSet.Add ignores duplicates, so ids 7, 7 on the wire leave the
                            // single element 7, and ids already in an existing set are not added
                            // twice.
                            hashSet.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // HasSubValue keeps returning true until the packed block's declared
                        // length is used up.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            hashSet.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    // The property is set only if the set was created here. A set the instance
                    // already had is filled in place.
                    hashSet2 = (hashSet2 != hashSet) ? hashSet : null;
                    if (hashSet2 != null)
                    {
                        CGDevelopNpcReqPacket.FeedNpcIdListInInven = hashSet2;
                    }
                    continue;
                }
                case 2:
                {
                    if (CGDevelopNpcReqPacket == null)
                    {
                        CGDevelopNpcReqPacket = new CGDevelopNpcReqPacket();
                        ProtoReader.NoteObject(CGDevelopNpcReqPacket, reader);
                    }
                    HashSet<long> set3;
                    // Storage ids follow the same steps as field 1, with the original reference in
                    // hashSet2 and the working set in set3.
                    HashSet<long> hashSet2 = set3 = CGDevelopNpcReqPacket.FeedNpcIdListInStorage;
                    if (set3 == null)
                    {
                        set3 = new HashSet<long>();
                    }
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            set3.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        SubItemToken token2 = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            set3.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token2, reader);
                    }
                    hashSet2 = (hashSet2 != set3) ? set3 : null;
                    if (hashSet2 != null)
                    {
                        CGDevelopNpcReqPacket.FeedNpcIdListInStorage = hashSet2;
                    }
                    continue;
                }
                case 3:
                {
                    if (CGDevelopNpcReqPacket == null)
                    {
                        CGDevelopNpcReqPacket = new CGDevelopNpcReqPacket();
                        ProtoReader.NoteObject(CGDevelopNpcReqPacket, reader);
                    }
                    // NpcId overwrites any prior value. If field 3 appears more than once, the
                    // last one wins.
                    long npcId = reader.ReadInt64();
                    CGDevelopNpcReqPacket.NpcId = npcId;
                    continue;
                }
            }
            if (CGDevelopNpcReqPacket == null)
            {
                CGDevelopNpcReqPacket = new CGDevelopNpcReqPacket();
                ProtoReader.NoteObject(CGDevelopNpcReqPacket, reader);
            }
            reader.SkipField();
        }
        if (CGDevelopNpcReqPacket == null)
        {
            CGDevelopNpcReqPacket = new CGDevelopNpcReqPacket();
            ProtoReader.NoteObject(CGDevelopNpcReqPacket, reader);
        }
        return CGDevelopNpcReqPacket;
    }

    /// <summary>
    /// Writes NpcId as varint field 1, header byte 0x08, and writes nothing when it is 0.
    /// </summary>
    private static void Write(CGPromotionNpcReqPacket CGPromotionNpcReqPacket, ProtoWriter writer)
    {
        if (CGPromotionNpcReqPacket.GetType() != typeof(CGPromotionNpcReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGPromotionNpcReqPacket), CGPromotionNpcReqPacket.GetType());
        }
        long npcId = CGPromotionNpcReqPacket.NpcId;
        if (npcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(npcId, writer);
        }
    }

    /// <summary>
    /// Reads NpcId from field 1 and skips every other field. The if/else here behaves like the
    /// single-case switch used by the other readers.
    /// </summary>
    private static CGPromotionNpcReqPacket Read(CGPromotionNpcReqPacket CGPromotionNpcReqPacket, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (CGPromotionNpcReqPacket == null)
                {
                    CGPromotionNpcReqPacket = new CGPromotionNpcReqPacket();
                    ProtoReader.NoteObject(CGPromotionNpcReqPacket, reader);
                }
                long npcId = reader.ReadInt64();
                CGPromotionNpcReqPacket.NpcId = npcId;
            }
            else
            {
                if (CGPromotionNpcReqPacket == null)
                {
                    CGPromotionNpcReqPacket = new CGPromotionNpcReqPacket();
                    ProtoReader.NoteObject(CGPromotionNpcReqPacket, reader);
                }
                reader.SkipField();
            }
        }
        if (CGPromotionNpcReqPacket == null)
        {
            CGPromotionNpcReqPacket = new CGPromotionNpcReqPacket();
            ProtoReader.NoteObject(CGPromotionNpcReqPacket, reader);
        }
        return CGPromotionNpcReqPacket;
    }

    /// <summary>
    /// Writes the inventory ids unpacked as field 1 and the storage ids as field 2, one varint per
    /// element. There is no scalar field.
    /// </summary>
    private static void Write(CGRetireNpcReqPacket CGRetireNpcReqPacket, ProtoWriter writer)
    {
        if (CGRetireNpcReqPacket.GetType() != typeof(CGRetireNpcReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGRetireNpcReqPacket), CGRetireNpcReqPacket.GetType());
        }
        HashSet<long> npcIdListInInven = CGRetireNpcReqPacket.NpcIdListInInven;
        if (npcIdListInInven != null)
        {
            HashSet<long> set = npcIdListInInven;
            using (HashSet<long>.Enumerator enumerator = set.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current, writer);
                }
            }
        }
        // A null or empty storage set contributes no bytes.
        HashSet<long> npcIdListInStorage = CGRetireNpcReqPacket.NpcIdListInStorage;
        if (npcIdListInStorage != null)
        {
            HashSet<long> set2 = npcIdListInStorage;
            using (HashSet<long>.Enumerator enumerator2 = set2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    long item = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(item, writer);
                }
            }
        }
    }

    /// <summary>
    /// Reads both id sets in packed or unpacked form, merging into any sets the instance already
    /// holds.
    /// </summary>
    private static CGRetireNpcReqPacket Read(CGRetireNpcReqPacket CGRetireNpcReqPacket, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (CGRetireNpcReqPacket == null)
                    {
                        CGRetireNpcReqPacket = new CGRetireNpcReqPacket();
                        ProtoReader.NoteObject(CGRetireNpcReqPacket, reader);
                    }
                    HashSet<long> hashSet;
                    // In this case hashSet is the working set and hashSet2 keeps the original
                    // reference.
                    HashSet<long> hashSet2 = hashSet = CGRetireNpcReqPacket.NpcIdListInInven;
                    if (hashSet == null)
                    {
                        hashSet = new HashSet<long>();
                    }
                    if (reader.WireType != WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            hashSet.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            hashSet.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    hashSet2 = (hashSet2 != hashSet) ? hashSet : null;
                    if (hashSet2 != null)
                    {
                        CGRetireNpcReqPacket.NpcIdListInInven = hashSet2;
                    }
                    continue;
                }
                case 2:
                {
                    if (CGRetireNpcReqPacket == null)
                    {
                        CGRetireNpcReqPacket = new CGRetireNpcReqPacket();
                        ProtoReader.NoteObject(CGRetireNpcReqPacket, reader);
                    }
                    HashSet<long> hashSet2;
                    // The roles are reversed from case 1: hashSet keeps the original reference and
                    // hashSet2 is the working set. The swap must be kept in mind when editing
                    // either branch.
                    HashSet<long> hashSet = hashSet2 = CGRetireNpcReqPacket.NpcIdListInStorage;
                    if (hashSet2 == null)
                    {
                        hashSet2 = new HashSet<long>();
                    }
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            hashSet2.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        SubItemToken token2 = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            hashSet2.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token2, reader);
                    }
                    // Assigns NpcIdListInStorage only when the working set differs from the
                    // original, meaning it was newly created here.
                    hashSet = (hashSet != hashSet2) ? hashSet2 : null;
                    if (hashSet != null)
                    {
                        CGRetireNpcReqPacket.NpcIdListInStorage = hashSet;
                    }
                    continue;
                }
            }
            if (CGRetireNpcReqPacket == null)
            {
                CGRetireNpcReqPacket = new CGRetireNpcReqPacket();
                ProtoReader.NoteObject(CGRetireNpcReqPacket, reader);
            }
            reader.SkipField();
        }
        if (CGRetireNpcReqPacket == null)
        {
            CGRetireNpcReqPacket = new CGRetireNpcReqPacket();
            ProtoReader.NoteObject(CGRetireNpcReqPacket, reader);
        }
        return CGRetireNpcReqPacket;
    }

    /// <summary>
    /// Uses the same layout as the retire request: inventory ids unpacked as field 1 and storage
    /// ids as field 2, one varint per element.
    /// </summary>
    private static void Write(CGSellNpcReqPacket CGSellNpcReqPacket, ProtoWriter writer)
    {
        if (CGSellNpcReqPacket.GetType() != typeof(CGSellNpcReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGSellNpcReqPacket), CGSellNpcReqPacket.GetType());
        }
        // A null or empty inventory set writes no bytes, so the receiver keeps whatever set its
        // target instance starts with.
        HashSet<long> npcIdListInInven = CGSellNpcReqPacket.NpcIdListInInven;
        if (npcIdListInInven != null)
        {
            HashSet<long> set = npcIdListInInven;
            using (HashSet<long>.Enumerator enumerator = set.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current, writer);
                }
            }
        }
        HashSet<long> npcIdListInStorage = CGSellNpcReqPacket.NpcIdListInStorage;
        if (npcIdListInStorage != null)
        {
            HashSet<long> set2 = npcIdListInStorage;
            using (HashSet<long>.Enumerator enumerator2 = set2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    long item = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(item, writer);
                }
            }
        }
    }

    /// <summary>
    /// Reads the two id sets in packed or unpacked form. Duplicate ids collapse because the
    /// collections are HashSets.
    /// </summary>
    private static CGSellNpcReqPacket Read(CGSellNpcReqPacket CGSellNpcReqPacket, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (CGSellNpcReqPacket == null)
                    {
                        CGSellNpcReqPacket = new CGSellNpcReqPacket();
                        ProtoReader.NoteObject(CGSellNpcReqPacket, reader);
                    }
                    HashSet<long> hashSet;
                    HashSet<long> hashSet2 = hashSet = CGSellNpcReqPacket.NpcIdListInInven;
                    if (hashSet == null)
                    {
                        hashSet = new HashSet<long>();
                    }
                    if (reader.WireType != WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            hashSet.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            hashSet.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    hashSet2 = (hashSet2 != hashSet) ? hashSet : null;
                    if (hashSet2 != null)
                    {
                        CGSellNpcReqPacket.NpcIdListInInven = hashSet2;
                    }
                    continue;
                }
                case 2:
                {
                    if (CGSellNpcReqPacket == null)
                    {
                        CGSellNpcReqPacket = new CGSellNpcReqPacket();
                        ProtoReader.NoteObject(CGSellNpcReqPacket, reader);
                    }
                    HashSet<long> hashSet2;
                    // As in the retire reader, hashSet keeps the original reference and hashSet2
                    // is the working set in this case, the reverse of case 1.
                    HashSet<long> hashSet = hashSet2 = CGSellNpcReqPacket.NpcIdListInStorage;
                    if (hashSet2 == null)
                    {
                        hashSet2 = new HashSet<long>();
                    }
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            hashSet2.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        SubItemToken token2 = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            hashSet2.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token2, reader);
                    }
                    // Assigns the storage set only when it was created here. Otherwise the
                    // existing set was already updated in place.
                    hashSet = (hashSet != hashSet2) ? hashSet2 : null;
                    if (hashSet != null)
                    {
                        CGSellNpcReqPacket.NpcIdListInStorage = hashSet;
                    }
                    continue;
                }
            }
            if (CGSellNpcReqPacket == null)
            {
                CGSellNpcReqPacket = new CGSellNpcReqPacket();
                ProtoReader.NoteObject(CGSellNpcReqPacket, reader);
            }
            reader.SkipField();
        }
        if (CGSellNpcReqPacket == null)
        {
            CGSellNpcReqPacket = new CGSellNpcReqPacket();
            ProtoReader.NoteObject(CGSellNpcReqPacket, reader);
        }
        return CGSellNpcReqPacket;
    }

    /// <summary>
    /// Uses the same field numbers and wire types as the develop request: inventory ids as field 1,
    /// storage ids as field 2 and NpcId as field 3, so both packets encode identical bytes for
    /// equal contents.
    /// </summary>
    private static void Write(CGBreakLimitNpcReqPacket CGBreakLimitNpcReqPacket, ProtoWriter writer)
    {
        if (CGBreakLimitNpcReqPacket.GetType() != typeof(CGBreakLimitNpcReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGBreakLimitNpcReqPacket), CGBreakLimitNpcReqPacket.GetType());
        }
        HashSet<long> feedNpcIdListInInven = CGBreakLimitNpcReqPacket.FeedNpcIdListInInven;
        if (feedNpcIdListInInven != null)
        {
            HashSet<long> set = feedNpcIdListInInven;
            using (HashSet<long>.Enumerator enumerator = set.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current, writer);
                }
            }
        }
        // Storage ids each get header byte 0x10. A null or empty set writes nothing.
        HashSet<long> feedNpcIdListInStorage = CGBreakLimitNpcReqPacket.FeedNpcIdListInStorage;
        if (feedNpcIdListInStorage != null)
        {
            HashSet<long> set2 = feedNpcIdListInStorage;
            using (HashSet<long>.Enumerator enumerator2 = set2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    long item = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(item, writer);
                }
            }
        }
        // NpcId goes out as field 3 with header byte 0x18 and is omitted when it is 0.
        long npcId = CGBreakLimitNpcReqPacket.NpcId;
        if (npcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(npcId, writer);
        }
    }
}
