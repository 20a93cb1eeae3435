/*
 * Converts enum values and KeyValuePair entries to and from the protobuf wire format inside a
 * protobuf-net TypeModel subclass. Each enum has a Write that emits field 1 as a varint of its
 * integer value, and a Read that casts the current field's varint back to the enum. Each pair is
 * written as a two-field message, with the key as field 1 and the value as field 2. It is read
 * back by a loop that switches on field numbers and skips the rest. Class-valued pairs and pairs
 * of pairs nest a length-delimited sub-item and hand it to the overload chosen by static type.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Widens the enum to int before writing it as a varint. Small non-negative values take one
    /// byte: 3 becomes the single byte 0x03. A negative value is sign-extended to the ten-byte
    /// varint protobuf uses for any negative int32.
    /// </summary>
    private static void Write(SytaVia.AppTerminateReason a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    /// <summary>
    /// Reads only the value of the field the reader is already on, so the caller must have consumed
    /// the header with ReadFieldHeader. Parameter a is ignored. Any int32 is cast without a range
    /// check, so a number with no named member comes back as that raw value rather than failing.
    /// </summary>
    private static SytaVia.AppTerminateReason Read(SytaVia.AppTerminateReason a, ProtoReader b)
    {
        return (SytaVia.AppTerminateReason) b.ReadInt32();
    }

    /// <summary>
    /// Uses the same field-1 varint shape as every other enum writer here. The other side decodes
    /// it only if its reader expects the same field number and wire type.
    /// </summary>
    private static void Write(SytaVia.VendorType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    /// <summary>
    /// Like the other unchecked enum reads, an unknown number such as 999 passes through as
    /// (VendorType)999.
    /// </summary>
    private static SytaVia.VendorType Read(SytaVia.VendorType a, ProtoReader b)
    {
        return (SytaVia.VendorType) b.ReadInt32();
    }

    /// <summary>
    /// Lays the pair out as a protobuf map entry: key in field 1, value in field 2, both varints.
    /// </summary>
    private static void Write(KeyValuePair<SytaVia.MailTabCategory, ushort> a, ProtoWriter b)
    {
        SytaVia.MailTabCategory key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // Writes the key through int. On the read side the key is narrowed back with a checked
        // byte cast, so a key written above 255 cannot be read back.
        ProtoWriter.WriteInt32((int) key, b);
        ushort item = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        // A ushort varint takes one to three bytes: 100 fits in one byte, 65535 needs three.
        ProtoWriter.WriteUInt16(item, b);
    }

    /// <summary>
    /// The fields of a act as defaults. A field missing from the wire leaves the matching part of a
    /// unchanged, so an empty sub-message returns a itself.
    /// </summary>
    private static KeyValuePair<SytaVia.MailTabCategory, ushort> Read(KeyValuePair<SytaVia.MailTabCategory, ushort> a, ProtoReader b)
    {
        int num;
        SytaVia.MailTabCategory key = a.Key;
        ushort num2 = a.Value;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends the
        // loop.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The checked block makes the narrowing throw OverflowException outside
                    // 0..255. A wire value of 7 yields category 7, while 256 or -1 throws before
                    // any cast to the enum.
                    key = (SytaVia.MailTabCategory) checked((byte) b.ReadInt32());
                    break;

                case 2:
                    // If field 2 appears more than once, each case overwrites the local, so the
                    // last occurrence wins.
                    num2 = b.ReadUInt16();
                    break;

                default:
                    // Unknown field numbers are skipped according to their wire type, so a message
                    // with extra fields is still read.
                    b.SkipField();
                    break;
            }
        }
        // KeyValuePair is immutable, so a new pair is built from the locals rather than changing
        // a.
        return new KeyValuePair<SytaVia.MailTabCategory, ushort>(key, num2);
    }

    private static void Write(SytaVia.ShopReloadType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.ShopReloadType Read(SytaVia.ShopReloadType a, ProtoReader b)
    {
        // Unlike most enum reads here, this one narrows through a checked byte cast. A wire value
        // of 300 throws OverflowException instead of producing an out-of-range enum.
        return (SytaVia.ShopReloadType) checked((byte) b.ReadInt32());
    }

    private static void Write(SytaVia.GuildRankType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.GuildRankType Read(SytaVia.GuildRankType a, ProtoReader b)
    {
        // Unchecked cast: whatever int32 was sent is stored as the enum's value.
        return (SytaVia.GuildRankType) b.ReadInt32();
    }

    private static void Write(SytaVia.JobType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.JobType Read(SytaVia.JobType a, ProtoReader b)
    {
        return (SytaVia.JobType) b.ReadInt32();
    }

    /// <summary>
    /// Int key and byte value, both as varints in fields 1 and 2.
    /// </summary>
    private static void Write(KeyValuePair<int, byte> a, ProtoWriter b)
    {
        int key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(key, b);
        byte num2 = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        // A byte goes out as a varint, so 0..127 take one byte and 128..255 take two. For example,
        // 200 is encoded as 0xC8 0x01.
        ProtoWriter.WriteByte(num2, b);
    }

    /// <summary>
    /// Same default-and-overwrite pattern as the mail-tab pair: absent fields keep a's Key or
    /// Value, and later duplicates replace earlier ones.
    /// </summary>
    private static KeyValuePair<int, byte> Read(KeyValuePair<int, byte> a, ProtoReader b)
    {
        int num;
        int key = a.Key;
        byte num2 = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = b.ReadInt32();
                    break;

                case 2:
                    num2 = b.ReadByte();
                    break;

                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<int, byte>(key, num2);
    }

    private static void Write(SytaVia.EquipOwnerType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.EquipOwnerType Read(SytaVia.EquipOwnerType a, ProtoReader b)
    {
        return (SytaVia.EquipOwnerType) b.ReadInt32();
    }

    /// <summary>
    /// The key is a 64-bit varint here, so this pair's field 1 cannot be read by a 32-bit key
    /// reader without truncation.
    /// </summary>
    private static void Write(KeyValuePair<long, byte> a, ProtoWriter b)
    {
        long key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        // A non-negative long takes at most ten bytes as a varint, and any negative long always
        // takes exactly ten.
        ProtoWriter.WriteInt64(key, b);
        byte num2 = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteByte(num2, b);
    }

    private static KeyValuePair<long, byte> Read(KeyValuePair<long, byte> a, ProtoReader b)
    {
        int num;
        long key = a.Key;
        byte num2 = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Reads the key as the full 64-bit varint to match WriteInt64.
                    key = b.ReadInt64();
                    break;

                case 2:
                    num2 = b.ReadByte();
                    break;

                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<long, byte>(key, num2);
    }

    private static void Write(SytaVia.StorageType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.StorageType Read(SytaVia.StorageType a, ProtoReader b)
    {
        return (SytaVia.StorageType) b.ReadInt32();
    }

    private static void Write(SytaVia.ItemInventoryType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.ItemInventoryType Read(SytaVia.ItemInventoryType a, ProtoReader b)
    {
        return (SytaVia.ItemInventoryType) b.ReadInt32();
    }

    /// <summary>
    /// Int key with a long value. Both are plain varints, not zigzag, so negative values are costly
    /// on the wire.
    /// </summary>
    private static void Write(KeyValuePair<int, long> a, ProtoWriter b)
    {
        int key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(key, b);
        long num2 = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt64(num2, b);
    }

    private static KeyValuePair<int, long> Read(KeyValuePair<int, long> a, ProtoReader b)
    {
        int num;
        int key = a.Key;
        long num2 = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = b.ReadInt32();
                    break;

                case 2:
                    // The value is read as 64-bit, so a count that exceeded int range on the
                    // writer survives the round trip.
                    num2 = b.ReadInt64();
                    break;

                default:
                    b.SkipField();
                    break;
            }
        }
        // When neither field was present, the result is simply a copy of a.
        return new KeyValuePair<int, long>(key, num2);
    }

    private static void Write(SytaVia.UserDeleteType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.UserDeleteType Read(SytaVia.UserDeleteType a, ProtoReader b)
    {
        // The cast accepts any int32, including values the enum does not name.
        return (SytaVia.UserDeleteType) b.ReadInt32();
    }

    private static void Write(SytaVia.CheckNameType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.CheckNameType Read(SytaVia.CheckNameType a, ProtoReader b)
    {
        return (SytaVia.CheckNameType) b.ReadInt32();
    }

    private static void Write(SytaVia.CombatPowerRankKind a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.CombatPowerRankKind Read(SytaVia.CombatPowerRankKind a, ProtoReader b)
    {
        // The kind and type of a combat power rank are separate enums, each written the same way
        // as its own field-1 varint.
        return (SytaVia.CombatPowerRankKind) b.ReadInt32();
    }

    private static void Write(SytaVia.CombatPowerRankType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.CombatPowerRankType Read(SytaVia.CombatPowerRankType a, ProtoReader b)
    {
        return (SytaVia.CombatPowerRankType) b.ReadInt32();
    }

    private static void Write(SytaVia.LanguageType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.LanguageType Read(SytaVia.LanguageType a, ProtoReader b)
    {
        return (SytaVia.LanguageType) b.ReadInt32();
    }

    private static void Write(SytaVia.PlatformType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.PlatformType Read(SytaVia.PlatformType a, ProtoReader b)
    {
        // Unchecked like the language read: only the mail-tab and shop-reload reads validate
        // range.
        return (SytaVia.PlatformType) b.ReadInt32();
    }

    private static void Write(SytaVia.StageFinishReason a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.StageFinishReason Read(SytaVia.StageFinishReason a, ProtoReader b)
    {
        return (SytaVia.StageFinishReason) b.ReadInt32();
    }

    private static void Write(SytaVia.TownBattleRevengeType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.TownBattleRevengeType Read(SytaVia.TownBattleRevengeType a, ProtoReader b)
    {
        return (SytaVia.TownBattleRevengeType) b.ReadInt32();
    }

    private static void Write(SytaVia.ItemConfirmType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.ItemConfirmType Read(SytaVia.ItemConfirmType a, ProtoReader b)
    {
        return (SytaVia.ItemConfirmType) b.ReadInt32();
    }

    private static void Write(SytaVia.GreetingType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.GreetingType Read(SytaVia.GreetingType a, ProtoReader b)
    {
        return (SytaVia.GreetingType) b.ReadInt32();
    }

    /// <summary>
    /// Enum key widened to int for field 1, int value in field 2.
    /// </summary>
    private static void Write(KeyValuePair<SytaVia.QuestType, int> a, ProtoWriter b)
    {
        SytaVia.QuestType key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) key, b);
        int item = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(item, b);
    }

    private static KeyValuePair<SytaVia.QuestType, int> Read(KeyValuePair<SytaVia.QuestType, int> a, ProtoReader b)
    {
        int num;
        SytaVia.QuestType key = a.Key;
        int num2 = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // This key uses a plain cast rather than the checked byte narrowing used for
                    // the mail-tab key, so any int32 becomes a QuestType.
                    key = (SytaVia.QuestType) b.ReadInt32();
                    break;

                case 2:
                    num2 = b.ReadInt32();
                    break;

                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<SytaVia.QuestType, int>(key, num2);
    }

    private static void Write(SytaVia.ResetTimeCountType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.ResetTimeCountType Read(SytaVia.ResetTimeCountType a, ProtoReader b)
    {
        return (SytaVia.ResetTimeCountType) b.ReadInt32();
    }

    private static void Write(SytaVia.PartyPvpInviteType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.PartyPvpInviteType Read(SytaVia.PartyPvpInviteType a, ProtoReader b)
    {
        return (SytaVia.PartyPvpInviteType) b.ReadInt32();
    }

    private static void Write(SytaVia.BingoLineType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.BingoLineType Read(SytaVia.BingoLineType a, ProtoReader b)
    {
        return (SytaVia.BingoLineType) b.ReadInt32();
    }

    private static void Write(SytaVia.BingoRewardType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.BingoRewardType Read(SytaVia.BingoRewardType a, ProtoReader b)
    {
        return (SytaVia.BingoRewardType) b.ReadInt32();
    }

    /// <summary>
    /// Same layout as the quest pair: enum key through int in field 1, int value in field 2.
    /// </summary>
    private static void Write(KeyValuePair<SytaVia.StageFinishRewardType, int> a, ProtoWriter b)
    {
        SytaVia.StageFinishRewardType key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) key, b);
        int item = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(item, b);
    }

    private static KeyValuePair<SytaVia.StageFinishRewardType, int> Read(KeyValuePair<SytaVia.StageFinishRewardType, int> a, ProtoReader b)
    {
        int num;
        SytaVia.StageFinishRewardType key = a.Key;
        int num2 = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Unchecked cast, so out-of-range reward types are kept rather than rejected.
                    key = (SytaVia.StageFinishRewardType) b.ReadInt32();
                    break;

                case 2:
                    num2 = b.ReadInt32();
                    break;

                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<SytaVia.StageFinishRewardType, int>(key, num2);
    }

    private static void Write(SytaVia.BreakInType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.BreakInType Read(SytaVia.BreakInType a, ProtoReader b)
    {
        return (SytaVia.BreakInType) b.ReadInt32();
    }

    /// <summary>
    /// The value is a class, so it goes into a nested, length-delimited sub-message, not a varint.
    /// </summary>
    private static void Write(KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData> a, ProtoWriter b)
    {
        SytaVia.InstageBuffTarget key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) key, b);
        SytaVia.BaseSkillData data = a.Value;
        object obj3 = data;
        // A null value writes no field 2 at all. On reading, the missing field leaves the caller's
        // default value in the pair.
        if (obj3 != null)
        {
            // WireType.String marks field 2 as length-delimited, which a sub-message requires.
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            // The returned token ties this sub-item to its EndSubItem. The value instance is
            // passed along, while the pair-of-pairs writer passes null because its parts are
            // structs.
            SubItemToken token = ProtoWriter.StartSubItem(data, b);
            // Overload resolution on the static type BaseSkillData picks that type's own Write.
            Write(data, b);
            // Must follow the nested Write and come before the next field, so the sub-item's
            // length is completed in order.
            ProtoWriter.EndSubItem(token, b);
        }
    }

    /// <summary>
    /// Same loop as the scalar pairs, but field 2 is decoded as a nested message.
    /// </summary>
    private static KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData> Read(KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData> a, ProtoReader b)
    {
        int num;
        SytaVia.InstageBuffTarget key = a.Key;
        SytaVia.BaseSkillData data = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = (SytaVia.InstageBuffTarget) b.ReadInt32();
                    break;

                case 2:
                {
                    // The current value, starting as a.Value, is passed to the nested Read as its
                    // existing instance.
                    SytaVia.BaseSkillData data2 = data;
                    // StartSubItem limits reading to the sub-item's length prefix, so the nested
                    // Read's header loop returns 0 at its end instead of running into the outer
                    // fields.
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    SytaVia.BaseSkillData data3 = Read(data2, b);
                    // EndSubItem restores the outer limit so the outer loop resumes at the next
                    // field of the pair.
                    ProtoReader.EndSubItem(token, b);
                    object obj3 = data3;
                    // Only a non-null result replaces the current value, so a null from the nested
                    // Read keeps whatever value the pair already had.
                    if (obj3 != null)
                    {
                        data = data3;
                    }
                    break;
                }
                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData>(key, data);
    }

    /// <summary>
    /// Int key with a short value, both written as varints.
    /// </summary>
    private static void Write(KeyValuePair<int, short> a, ProtoWriter b)
    {
        int key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(key, b);
        short num2 = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        // The short goes out as a varint, so -1 takes the full ten-byte negative form while 0..127
        // take one byte.
        ProtoWriter.WriteInt16(num2, b);
    }

    private static KeyValuePair<int, short> Read(KeyValuePair<int, short> a, ProtoReader b)
    {
        int num;
        int key = a.Key;
        short num2 = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = b.ReadInt32();
                    break;

                case 2:
                    num2 = b.ReadInt16();
                    break;

                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<int, short>(key, num2);
    }

    /// <summary>
    /// Class-valued pair with the same null-omitting layout as the skill-data pair.
    /// </summary>
    private static void Write(KeyValuePair<int, SytaVia.Event7DayCashCharge> a, ProtoWriter b)
    {
        int key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(key, b);
        SytaVia.Event7DayCashCharge data = a.Value;
        object obj3 = data;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            SubItemToken token = ProtoWriter.StartSubItem(data, b);
            Write(data, b);
            ProtoWriter.EndSubItem(token, b);
        }
    }

    /// <summary>
    /// Absent or null-yielding field 2 keeps a.Value. Repeated field 2 entries are each passed the
    /// previous result as their existing instance.
    /// </summary>
    private static KeyValuePair<int, SytaVia.Event7DayCashCharge> Read(KeyValuePair<int, SytaVia.Event7DayCashCharge> a, ProtoReader b)
    {
        int num;
        int key = a.Key;
        SytaVia.Event7DayCashCharge data = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = b.ReadInt32();
                    break;

                case 2:
                {
                    SytaVia.Event7DayCashCharge data2 = data;
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    // Dispatches by static type to the Event7DayCashCharge reader inside the
                    // confined sub-item.
                    SytaVia.Event7DayCashCharge data3 = Read(data2, b);
                    ProtoReader.EndSubItem(token, b);
                    object obj3 = data3;
                    if (obj3 != null)
                    {
                        data = data3;
                    }
                    break;
                }
                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<int, SytaVia.Event7DayCashCharge>(key, data);
    }

    private static void Write(SytaVia.PurchaseStatusType a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static SytaVia.PurchaseStatusType Read(SytaVia.PurchaseStatusType a, ProtoReader b)
    {
        return (SytaVia.PurchaseStatusType) b.ReadInt32();
    }

    /// <summary>
    /// Both key and value are pairs, so each is nested as its own length-delimited sub-message,
    /// giving a three-level structure on the wire.
    /// </summary>
    private static void Write(KeyValuePair<KeyValuePair<DayOfWeek, SytaVia.StageType>, KeyValuePair<int[], int[]>> a, ProtoWriter b)
    {
        KeyValuePair<DayOfWeek, SytaVia.StageType> key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        // Null is passed as the instance because the key is a struct. There is also no null check
        // here, so field 1 is always written.
        SubItemToken token = ProtoWriter.StartSubItem(null, b);
        // Resolves to the Write overload for KeyValuePair<DayOfWeek, StageType> by static type.
        Write(key, b);
        ProtoWriter.EndSubItem(token, b);
        KeyValuePair<int[], int[]> item = a.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
        // The token variable is reused: the first sub-item was already closed, so a fresh one is
        // opened for field 2.
        token = ProtoWriter.StartSubItem(null, b);
        Write(item, b);
        ProtoWriter.EndSubItem(token, b);
    }

    /// <summary>
    /// Reads field 1 and field 2 each as a nested pair message within its own length limit.
    /// </summary>
    private static KeyValuePair<KeyValuePair<DayOfWeek, SytaVia.StageType>, KeyValuePair<int[], int[]>> Read(KeyValuePair<KeyValuePair<DayOfWeek, SytaVia.StageType>, KeyValuePair<int[], int[]>> a, ProtoReader b)
    {
        int num;
        KeyValuePair<DayOfWeek, SytaVia.StageType> key = a.Key;
        KeyValuePair<int[], int[]> item = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (num)
            {
                case 1:
                {
                    KeyValuePair<DayOfWeek, SytaVia.StageType> pair2 = key;
                    token = ProtoReader.StartSubItem(b);
                    // Passes the current key pair as defaults, so inner fields missing from the
                    // sub-message keep their previous values.
                    KeyValuePair<DayOfWeek, SytaVia.StageType> pair3 = Read(pair2, b);
                    ProtoReader.EndSubItem(token, b);
                    // Assigned unconditionally, since a struct result cannot be null the way the
                    // class-valued results can.
                    key = pair3;
                    break;
                }
                case 2:
                {
                    KeyValuePair<int[], int[]> pair5 = item;
                    token = ProtoReader.StartSubItem(b);
                    // Dispatches to the Read overload for KeyValuePair<int[], int[]>, again seeded
                    // with the current value.
                    KeyValuePair<int[], int[]> pair6 = Read(pair5, b);
                    ProtoReader.EndSubItem(token, b);
                    item = pair6;
                    break;
                }
                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<KeyValuePair<DayOfWeek, SytaVia.StageType>, KeyValuePair<int[], int[]>>(key, item);
    }

    /// <summary>
    /// Int key in field 1. The purchase record goes in field 2 only when it is not null.
    /// </summary>
    private static void Write(KeyValuePair<int, SytaVia.VIPPackagePurchase> a, ProtoWriter b)
    {
        int key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(key, b);
        SytaVia.VIPPackagePurchase data = a.Value;
        object obj3 = data;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            SubItemToken token = ProtoWriter.StartSubItem(data, b);
            Write(data, b);
            ProtoWriter.EndSubItem(token, b);
        }
    }

    private static KeyValuePair<int, SytaVia.VIPPackagePurchase> Read(KeyValuePair<int, SytaVia.VIPPackagePurchase> a, ProtoReader b)
    {
        int num;
        int key = a.Key;
        SytaVia.VIPPackagePurchase data = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = b.ReadInt32();
                    break;

                case 2:
                {
                    SytaVia.VIPPackagePurchase data2 = data;
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    // The purchase reader runs within the limit set by StartSubItem, so it sees
                    // only this entry's bytes.
                    SytaVia.VIPPackagePurchase data3 = Read(data2, b);
                    ProtoReader.EndSubItem(token, b);
                    object obj3 = data3;
                    if (obj3 != null)
                    {
                        data = data3;
                    }
                    break;
                }
                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<int, SytaVia.VIPPackagePurchase>(key, data);
    }

    /// <summary>
    /// The enum here lives in M2Share rather than SytaVia but uses the same field-1 varint form.
    /// </summary>
    private static void Write(M2Share.CheckTarget a, ProtoWriter b)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32((int) a, b);
    }

    private static M2Share.CheckTarget Read(M2Share.CheckTarget a, ProtoReader b)
    {
        // Unchecked cast of the current field's int32.
        return (M2Share.CheckTarget) b.ReadInt32();
    }

    /// <summary>
    /// Same class-valued pair shape as the purchase pair: key varint, then an optional nested
    /// message.
    /// </summary>
    private static void Write(KeyValuePair<int, SytaVia.RechargeAsset> a, ProtoWriter b)
    {
        int key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(key, b);
        SytaVia.RechargeAsset data = a.Value;
        object obj3 = data;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            SubItemToken token = ProtoWriter.StartSubItem(data, b);
            Write(data, b);
            ProtoWriter.EndSubItem(token, b);
        }
    }

    /// <summary>
    /// Field 2 is decoded as a nested RechargeAsset, keeping the prior value when the nested Read
    /// returns null.
    /// </summary>
    private static KeyValuePair<int, SytaVia.RechargeAsset> Read(KeyValuePair<int, SytaVia.RechargeAsset> a, ProtoReader b)
    {
        int num;
        int key = a.Key;
        SytaVia.RechargeAsset data = a.Value;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = b.ReadInt32();
                    break;

                case 2:
                {
                    SytaVia.RechargeAsset data2 = data;
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    SytaVia.RechargeAsset data3 = Read(data2, b);
                    ProtoReader.EndSubItem(token, b);
                    object obj3 = data3;
                    if (obj3 != null)
                    {
                        data = data3;
                    }
                    break;
                }
                default:
                    b.SkipField();
                    break;
            }
        }
        return new KeyValuePair<int, SytaVia.RechargeAsset>(key, data);
    }

    /// <summary>
    /// A null quest accumulation record produces an entry containing only the key field.
    /// </summary>
    private static void Write(KeyValuePair<int, SytaVia.QuestAccumulateData> a, ProtoWriter b)
    {
        int key = a.Key;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(key, b);
        SytaVia.QuestAccumulateData data = a.Value;
        object obj3 = data;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            SubItemToken token = ProtoWriter.StartSubItem(data, b);
            Write(data, b);
            ProtoWriter.EndSubItem(token, b);
        }
    }
}
