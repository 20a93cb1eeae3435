/*
 * Hand-written protobuf-net serialization for Test, GuildWarPlace, UserCommonData, DeckId and
 * PcData, as part of a TypeModel subclass. Each type has a Write overload that emits its fields
 * under fixed field numbers, and a Read overload that fills an object from a ProtoReader. Write
 * leaves out numeric and enum fields equal to zero or default and reference fields that are null,
 * so those values travel as absence. Read loops over field headers until the reader reports the
 * end of the current message, creates the target lazily, merges into an existing instance when one
 * is passed in, and skips unknown field numbers. Nested messages in UserCommonData go through the
 * matching overloads inside StartSubItem/EndSubItem pairs, so writer and reader must agree on
 * field numbers and nesting for data to round-trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;
using M2Share;



public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Emits Apple as field 1 in varint form. The exact-type check throws for any subclass of Test,
    /// and because it calls GetType on obj, obj must not be null.
    /// </summary>
    private static void Write(M2Share.Test obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(M2Share.Test))
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Test), obj.GetType());
        int num;
        // A zero Apple writes nothing, so a default Test serializes to zero bytes and reads back
        // with Apple left at 0.
        if ((num = obj.Apple) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
    }

    /// <summary>
    /// Merges field data into obj, or into a new Test when obj is null, and returns that same
    /// instance so the caller can keep or replace its reference.
    /// </summary>
    private static M2Share.Test Read(M2Share.Test obj, ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader gives 0 at the end of the data or of the enclosing sub-item, which ends
        // the loop. The field numbers here match the ones the Write overload uses.
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    // The instance is created on the first field seen and registered with the
                    // reader through NoteObject before any value is assigned to it.
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Test(), source);
                    obj.Apple = source.ReadInt32();
                    break;
                default:
                    // Unknown field numbers are skipped rather than rejected, so data that carries
                    // extra fields still reads. The object is created here too, so the result is
                    // not null.
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Test(), source);
                    source.SkipField();
                    break;
            }
        }
        // Reached when the input held no fields at all, such as a Test written with Apple 0. The
        // result is then a fresh default instance rather than null.
        if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Test(), source);
        return obj;
    }

    /// <summary>
    /// Writes PlaceId, PlayerCount and Result as fields 1 to 3, each left out when zero. PlaceId
    /// goes through WriteByte, so its wire value lies in 0 to 255.
    /// </summary>
    private static void Write(M2Share.GuildWarPlace obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(M2Share.GuildWarPlace))
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.GuildWarPlace), obj.GetType());
        byte num;
        if ((num = obj.PlaceId) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteByte(num, dest);
        }

        int num2;
        if ((num2 = obj.PlayerCount) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }

        SytaVia.BattleResult num3;
        // Result is compared against the enum's default (its zero value) and written as its
        // underlying int. For example, a Result whose numeric value is 2 goes out as field 3 with
        // varint 2.
        if ((num3 = obj.Result) != default(SytaVia.BattleResult)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) num3, dest);
        }
    }

    /// <summary>
    /// Absent fields leave obj's current values untouched. Merging a message that holds only
    /// PlayerCount 4 into an existing place with PlaceId 7 yields PlaceId 7 and PlayerCount 4.
    /// </summary>
    private static M2Share.GuildWarPlace Read(M2Share.GuildWarPlace obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.GuildWarPlace(), source);
                    obj.PlaceId = source.ReadByte();
                    break;
                case 2:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.GuildWarPlace(), source);
                    obj.PlayerCount = source.ReadInt32();
                    break;
                case 3:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.GuildWarPlace(), source);
                    // The int is cast straight to the enum with no range check, so any number read
                    // ends up in Result, including numbers that no named member has.
                    obj.Result = (SytaVia.BattleResult) source.ReadInt32();
                    break;
                default:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.GuildWarPlace(), source);
                    source.SkipField();
                    break;
            }
        }
        if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.GuildWarPlace(), source);
        return obj;
    }

    /// <summary>
    /// Writes UserCommonData's nested messages and its Id. Each non-null child is written as a
    /// length-delimited field through the Write overload for its type, between StartSubItem and
    /// EndSubItem.
    /// </summary>
    private static void Write(SytaVia.UserCommonData obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(SytaVia.UserCommonData))
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.UserCommonData), obj.GetType());
        SytaVia.BasicInfo basicInfo;
        if (null != (basicInfo = obj.BasicInfo)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem returns a token that EndSubItem needs to finish this child's length
            // prefix. The pair must stay balanced around the nested Write, or the fields that
            // follow are framed inside the wrong message.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(basicInfo, dest);
            Write(basicInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        SytaVia.DeckId deckId;
        if (null != (deckId = obj.DeckId)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(deckId, dest);
            Write(deckId, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
        }

        long id;
        // Id is field 3, a plain varint placed between the nested fields 2 and 4. An Id of 0 is
        // left out.
        if ((id = obj.Id) != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(id, dest);
        }

        SytaVia.PcData pcData;
        if (null != (pcData = obj.PcData)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(pcData, dest);
            Write(pcData, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
        }

        SytaVia.TownData townData;
        if (null != (townData = obj.TownData)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoWriter.StartSubItem(townData, dest);
            Write(townData, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
        }
    }

    /// <summary>
    /// Each nested field is read by passing the current child to the matching Read overload. An
    /// existing BasicInfo, DeckId, PcData or TownData is therefore merged into rather than
    /// replaced.
    /// </summary>
    private static SytaVia.UserCommonData Read(SytaVia.UserCommonData obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.UserCommonData(), source);
                    SytaVia.BasicInfo basicInfo = obj.BasicInfo;
                    // StartSubItem bounds the reader to this child's length. The nested Read's
                    // header loop then stops at the child's end instead of consuming the parent's
                    // remaining fields.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.BasicInfo basicInfo2 = Read(basicInfo, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    SytaVia.BasicInfo basicInfo3 = basicInfo2;
                    // The assignment runs only for a non-null result; otherwise obj.BasicInfo
                    // stays as it was.
                    if (null != basicInfo3) obj.BasicInfo = basicInfo3;
                    break;
                }
                case 2: {
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.UserCommonData(), source);
                    SytaVia.DeckId deckId = obj.DeckId;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // When field 2 appears twice in the input, the second occurrence is merged
                    // into the DeckId built from the first, because obj.DeckId is passed back in.
                    SytaVia.DeckId deckId2 = Read(deckId, source);
                    ProtoBuf.ProtoReader.EndSubItem(token2, source);
                    SytaVia.DeckId deckId3 = deckId2;
                    if (null != deckId3) obj.DeckId = deckId3;
                    break;
                }
                case 3:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.UserCommonData(), source);
                    obj.Id = source.ReadInt64();
                    break;
                case 4: {
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.UserCommonData(), source);
                    SytaVia.PcData pcData = obj.PcData;
                    ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // PcData is merged the same way, through the PcData Read that handles fields 1
                    // to 16.
                    SytaVia.PcData pcData2 = Read(pcData, source);
                    ProtoBuf.ProtoReader.EndSubItem(token3, source);
                    SytaVia.PcData pcData3 = pcData2;
                    if (null != pcData3) obj.PcData = pcData3;
                    break;
                }
                case 5: {
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.UserCommonData(), source);
                    SytaVia.TownData townData = obj.TownData;
                    ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.TownData townData2 = Read(townData, source);
                    ProtoBuf.ProtoReader.EndSubItem(token4, source);
                    SytaVia.TownData townData3 = townData2;
                    if (null != townData3) obj.TownData = townData3;
                    break;
                }
                default:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.UserCommonData(), source);
                    // Unknown field numbers at this level are skipped whole, including any nested
                    // content they carry.
                    source.SkipField();
                    break;
            }
        }
        if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.UserCommonData(), source);
        return obj;
    }

    /// <summary>
    /// Writes NpcIdList as repeated field 1 and the three long ids as fields 2 to 4. Each id is
    /// left out when it is 0.
    /// </summary>
    private static void Write(SytaVia.DeckId obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(SytaVia.DeckId))
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.DeckId), obj.GetType());
        List<long> list;
        if (null != (list = obj.NpcIdList)) {
            // The list is written unpacked, one field header per element, so [10, 20] becomes two
            // field-1 varints. A null list and an empty list both write nothing, so the two cannot
            // be told apart on the wire.
            using (List<long>.Enumerator enumerator = list.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    long num = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(num, dest);
                }
            }
        }

        long pcDbIdMain;
        if ((pcDbIdMain = obj.PcDbIdMain) != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pcDbIdMain, dest);
        }

        long pcDbIdSub0;
        if ((pcDbIdSub0 = obj.PcDbIdSub0) != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pcDbIdSub0, dest);
        }

        long pcDbIdSub;
        if ((pcDbIdSub = obj.PcDbIdSub1) != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pcDbIdSub, dest);
        }
    }

    private static SytaVia.DeckId Read(SytaVia.DeckId obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.DeckId(), source);
                    // list keeps the original reference so the code can tell afterwards whether a
                    // new list had to be created. When obj already has a list, elements are
                    // appended to it in place.
                    List<long> spoofList = obj.NpcIdList;
                    List<long> list = spoofList;
                    if (null == spoofList) spoofList = new List<long>();
                    // Both encodings of a repeated varint are accepted here. A varint wire type
                    // means unpacked elements, and a length-delimited wire type means a packed
                    // block.
                    if (source.WireType != ProtoBuf.WireType.String) {
                        // Keeps the field number so that TryReadFieldHeader continues only while
                        // the next header repeats field 1. Consecutive elements are consumed in
                        // this loop, and a later, separate field 1 re-enters this case and appends
                        // again.
                        int num2 = source.FieldNumber;
                        do {
                            spoofList.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(num2));
                    } else {
                        // In the packed form, HasSubValue keeps returning true until the block's
                        // length is used up, and each pass reads one varint.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) {
                            spoofList.Add(source.ReadInt64());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    // The reference comparison yields null when the elements went into the
                    // existing list, so the property is set only when a new list was created. For
                    // example, an existing [5] plus incoming 7 and 8 becomes [5, 7, 8] without a
                    // setter call.
                    List<long> list2 = (object) list == (object) spoofList ? null : spoofList;
                    if (null != list2) obj.NpcIdList = list2;
                    break;
                }
                case 2:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.DeckId(), source);
                    obj.PcDbIdMain = source.ReadInt64();
                    break;
                case 3:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.DeckId(), source);
                    obj.PcDbIdSub0 = source.ReadInt64();
                    break;
                case 4:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.DeckId(), source);
                    // As with fields 2 and 3, a repeated occurrence of field 4 overwrites the
                    // earlier value.
                    obj.PcDbIdSub1 = source.ReadInt64();
                    break;
                default:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.DeckId(), source);
                    source.SkipField();
                    break;
            }
        }
        if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.DeckId(), source);
        return obj;
    }

    /// <summary>
    /// Writes PcData's sixteen fields in field-number order. Numbers and enums equal to zero or
    /// default are left out, and so are null strings.
    /// </summary>
    private static void Write(SytaVia.PcData obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(SytaVia.PcData))
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PcData), obj.GetType());
        SytaVia.AdminLevel adminInfo;
        // Enums are written as their underlying int, as in the GuildWarPlace Write.
        if ((adminInfo = obj.AdminInfo) != default(SytaVia.AdminLevel)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) adminInfo, dest);
        }

        int combatPower;
        if ((combatPower = obj.CombatPower) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(combatPower, dest);
        }

        SytaVia.Faction faction;
        if ((faction = obj.Faction) != default(SytaVia.Faction)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) faction, dest);
        }

        int frameId;
        if ((frameId = obj.FrameId) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(frameId, dest);
        }

        SytaVia.Gender gender;
        if ((gender = obj.Gender) != default(SytaVia.Gender)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) gender, dest);
        }

        long guildId;
        if ((guildId = obj.GuildId) != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(guildId, dest);
        }

        string guildName;
        // Only null is skipped, so an empty GuildName is still written as an empty string field.
        if (null != (guildName = obj.GuildName)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(guildName, dest);
        }

        long id;
        if ((id = obj.Id) != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(id, dest);
        }

        // The two DateTime fields are written every time with no default check, as
        // length-delimited values encoded by BclHelpers. Even a default DateTime is emitted as
        // fields 9 and 10.
        DateTime lastLoginUtcTime = obj.LastLoginUtcTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(lastLoginUtcTime, dest);
        DateTime lastLogoutUtcTime = obj.LastLogoutUtcTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(lastLogoutUtcTime, dest);
        string name;
        if (null != (name = obj.Name)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(name, dest);
        }

        int numberOfPayment;
        if ((numberOfPayment = obj.NumberOfPayment) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(numberOfPayment, dest);
        }

        int profileId;
        if ((profileId = obj.ProfileId) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(profileId, dest);
        }

        int selectHonorTitle;
        if ((selectHonorTitle = obj.SelectHonorTitle) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(selectHonorTitle, dest);
        }

        int vipexp;
        if ((vipexp = obj.VIPExp) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(vipexp, dest);
        }

        short viplevel;
        // VIPLevel is a short written with WriteInt16 and read back with ReadInt16, so its range
        // stays that of a 16-bit signed value.
        if ((viplevel = obj.VIPLevel) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt16(viplevel, dest);
        }
    }

    /// <summary>
    /// Fields 1 to 16 map to the same properties Write uses. An absent field leaves the property at
    /// its current or constructor value, so merging into an existing PcData keeps any value the
    /// writer left out as zero.
    /// </summary>
    private static SytaVia.PcData Read(SytaVia.PcData obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    // As with GuildWarPlace, enum values are cast from the int without validation.
                    obj.AdminInfo = (SytaVia.AdminLevel) source.ReadInt32();
                    break;
                case 2:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.CombatPower = source.ReadInt32();
                    break;
                case 3:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.Faction = (SytaVia.Faction) source.ReadInt32();
                    break;
                case 4:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.FrameId = source.ReadInt32();
                    break;
                case 5:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.Gender = (SytaVia.Gender) source.ReadInt32();
                    break;
                case 6:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.GuildId = source.ReadInt64();
                    break;
                case 7: {
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    // The null check keeps an existing GuildName when ReadString yields null;
                    // otherwise the value read replaces it.
                    string value = source.ReadString();
                    if (null != value) obj.GuildName = value;
                    break;
                }
                case 8:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.Id = source.ReadInt64();
                    break;
                case 9:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    // BclHelpers.ReadDateTime decodes the form that WriteDateTime produced for
                    // field 9. A repeated field 9 overwrites the earlier value.
                    obj.LastLoginUtcTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                    break;
                case 10:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.LastLogoutUtcTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                    break;
                case 11: {
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    string value = source.ReadString();
                    if (null != value) obj.Name = value;
                    break;
                }
                case 12:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.NumberOfPayment = source.ReadInt32();
                    break;
                case 13:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.ProfileId = source.ReadInt32();
                    break;
                case 14:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.SelectHonorTitle = source.ReadInt32();
                    break;
                case 15:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.VIPExp = source.ReadInt32();
                    break;
                case 16:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    obj.VIPLevel = source.ReadInt16();
                    break;
                default:
                    if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
                    // Unknown field numbers are skipped, so PcData data with extra fields still
                    // reads, and those extra values are dropped.
                    source.SkipField();
                    break;
            }
        }
        // The Write above always emits fields 9 and 10, so a PcData it produced is never empty on
        // the wire. Empty input from elsewhere still yields a fresh instance here.
        if (null == obj) ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PcData(), source);
        return obj;
    }
}
