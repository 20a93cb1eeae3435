public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a BattleFieldRankGuildInfo from the current protobuf message. The caller may
    /// pass an existing instance to merge into, or null to have one created when the first field
    /// arrives. Each field in the stream overwrites only the property it carries, and any property
    /// not present keeps its prior value. The result is never null, because a message with no
    /// fields still reaches the allocation after the loop.
    /// </summary>
    static SytaVia.BattleFieldRankGuildInfo Read(SytaVia.BattleFieldRankGuildInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 when the current message or sub-item ends. The loop therefore
        // consumes exactly this message's fields, in whatever order they arrive. A field number
        // that occurs twice simply overwrites the earlier value.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    // Every case repeats this lazy allocation so that the object exists before any
                    // property is set. NoteObject registers the newly created instance with the
                    // reader at the moment it is created.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BattleFieldRankGuildInfo(), reader);
                    SytaVia.GuildEmblem tmp = obj.GuildEmblem;
                    // The token from StartSubItem must be handed back to EndSubItem after the
                    // nested Read. The pair bounds the nested read to the emblem's
                    // length-delimited bytes, so the outer loop resumes at the right position.
                    var tmp72 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current emblem, which may be null, is handed to the emblem overload of
                    // Read. Whatever that returns replaces the property below only when it is
                    // non-null.
                    SytaVia.GuildEmblem tmp73 = Read(tmp, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp72, reader);
                    SytaVia.GuildEmblem newVal = tmp73;
                    if ((object)newVal != null)
                    {
                        obj.GuildEmblem = newVal;
                    }
                }
                continue;
            case 2:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BattleFieldRankGuildInfo(), reader);
                // The faction arrives as a plain 32-bit varint and is cast with no range check. A
                // number that Faction does not declare is therefore stored as-is.
                obj.GuildFaction = (SytaVia.Faction)reader.ReadInt32();
                continue;
            case 3:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BattleFieldRankGuildInfo(), reader);
                obj.GuildId = reader.ReadInt64();
                continue;
            case 4:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BattleFieldRankGuildInfo(), reader);
                // The name is assigned only when the returned string is non-null. Otherwise a
                // GuildName already on a merged object survives.
                string newVal3 = reader.ReadString();
                if ((object)newVal3 != null)
                {
                    obj.GuildName = newVal3;
                }
                continue;
            case 5:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BattleFieldRankGuildInfo(), reader);
                obj.SpotIndex = reader.ReadByte();
                continue;
            default:
                // Unknown field numbers are passed to SkipField, which uses the wire type from the
                // header to step over the value. A message carrying fields this reader does not
                // know still loads.
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BattleFieldRankGuildInfo(), reader);
                reader.SkipField();
                continue;
            }
        }
        // If the message contained no fields, no case ran. This allocation makes the caller
        // receive an empty object instead of null.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BattleFieldRankGuildInfo(), reader);
        return obj;
    }
    
    /// <summary>
    /// Serializes a GroupDate as fields 1 to 3. A subclass instance throws through
    /// ThrowUnexpectedSubtype before any byte is written, so a derived type's extra data is never
    /// dropped without notice.
    /// </summary>
    static void Write(SytaVia.GroupDate obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.GroupDate))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.GroupDate), obj.GetType());
        {
            // DateTime fields have no default check, so EndDate is written even when it equals
            // default(DateTime). BclHelpers writes the date as a nested message, which is why the
            // header uses WireType.String (length-delimited). For field 1 that header is the
            // single tag byte 0x0A, which is (1 << 3) | 2.
            System.DateTime tmp = obj.EndDate;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
        }
        {
            string tmp = obj.GroupName;
            // A null GroupName writes nothing, while an empty string is written as field 2 with
            // length 0. On read the two cases differ: the null case leaves the target's existing
            // value in place.
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            // These field numbers must match the cases in the GroupDate Read below. Because
            // EndDate and StartDate are both DateTime, changing 1 and 3 on one side only would
            // swap the dates without any error.
            System.DateTime tmp = obj.StartDate;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
        }
    }
    /// <summary>
    /// Reads GroupDate with the same merge-or-create loop. EndDate and StartDate come from
    /// BclHelpers.ReadDateTime, which consumes the nested message that WriteDateTime produced.
    /// </summary>
    static SytaVia.GroupDate Read(SytaVia.GroupDate obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.GroupDate(), reader);
                    System.DateTime newVal = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.EndDate = newVal;
                }
                continue;
            case 2:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.GroupDate(), reader);
                string newVal4 = reader.ReadString();
                if ((object)newVal4 != null)
                {
                    obj.GroupName = newVal4;
                }
                continue;
            case 3:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.GroupDate(), reader);
                    System.DateTime newVal = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.StartDate = newVal;
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.GroupDate(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.GroupDate(), reader);
        return obj;
    }
    
    /// <summary>
    /// The two ints are omitted when zero. A Group or ItemDataTableId of 0 is therefore absent on
    /// the wire and reads back as whatever the target already holds, which is 0 for a freshly
    /// created object.
    /// </summary>
    static void Write(SytaVia.HonorTitleData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.HonorTitleData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.HonorTitleData), obj.GetType());
        {
            int tmp = obj.Group;
            if (tmp != default(int))
            {
                // Worked example: Group = 150 writes tag 0x08 followed by the varint bytes 0x96
                // 0x01. A negative Group takes ten bytes, because WriteInt32 sign-extends
                // negatives to 64 bits, as the standard protobuf int32 encoding does.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.ItemDataTableId;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // UtcExpireTime has no default check and is written on every call, as field 3 with a
            // nested, length-delimited date.
            System.DateTime tmp = obj.UtcExpireTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
        }
    }
    /// <summary>
    /// Reads HonorTitleData. Each scalar case assigns unconditionally, so when a field number
    /// appears more than once, the last occurrence wins.
    /// </summary>
    static SytaVia.HonorTitleData Read(SytaVia.HonorTitleData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.HonorTitleData(), reader);
                    int newVal = reader.ReadInt32();
                    obj.Group = newVal;
                }
                continue;
            case 2:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.HonorTitleData(), reader);
                    int newVal = reader.ReadInt32();
                    obj.ItemDataTableId = newVal;
                }
                continue;
            case 3:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.HonorTitleData(), reader);
                    System.DateTime newVal = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.UtcExpireTime = newVal;
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.HonorTitleData(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.HonorTitleData(), reader);
        return obj;
    }
    
    /// <summary>
    /// Id, Progress and ReceiveReward are written only when they differ from 0 or false. An entry
    /// with all three at their defaults produces an empty message, and the Read below still turns
    /// that into a fresh object.
    /// </summary>
    static void Write(SytaVia.NpcAlbumData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.NpcAlbumData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.NpcAlbumData), obj.GetType());
        {
            int tmp = obj.Id;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.Progress;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            bool tmp = obj.ReceiveReward;
            // A false ReceiveReward is omitted entirely. A true value is written as tag 0x18 ((3
            // << 3) | 0) followed by the byte 0x01.
            if (tmp != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
            }
        }
    }
    /// <summary>
    /// Reads NpcAlbumData. Because false is never written, merging into an existing object whose
    /// ReceiveReward is true leaves it true even when the sender's value was false.
    /// </summary>
    static SytaVia.NpcAlbumData Read(SytaVia.NpcAlbumData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.NpcAlbumData(), reader);
                    int newVal = reader.ReadInt32();
                    obj.Id = newVal;
                }
                continue;
            case 2:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.NpcAlbumData(), reader);
                    int newVal = reader.ReadInt32();
                    obj.Progress = newVal;
                }
                continue;
            case 3:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.NpcAlbumData(), reader);
                    bool newVal = reader.ReadBoolean();
                    obj.ReceiveReward = newVal;
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.NpcAlbumData(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.NpcAlbumData(), reader);
        return obj;
    }
    
    /// <summary>
    /// ExpireTime is written on every call. PeriodType is written only when it differs from the
    /// enum's zero value, and TableId is omitted when it is 0.
    /// </summary>
    static void Write(SytaVia.InvenTownSetInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.InvenTownSetInfo))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.InvenTownSetInfo), obj.GetType());
        {
            System.DateTime tmp = obj.ExpireTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
        }
        {
            SytaVia.ItemPeriodType tmp = obj.PeriodType;
            if (tmp != default(SytaVia.ItemPeriodType))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // The cast sends the enum's underlying number. Renumbering ItemPeriodType members
                // therefore changes what goes on the wire and what older data decodes to.
                global::ProtoBuf.ProtoWriter.WriteInt32((int) tmp, dest);
            }
        }
        {
            int tmp = obj.TableId;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
    }
    static SytaVia.InvenTownSetInfo Read(SytaVia.InvenTownSetInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.InvenTownSetInfo(), reader);
                    System.DateTime newVal = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.ExpireTime = newVal;
                }
                continue;
            case 2:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.InvenTownSetInfo(), reader);
                // The number is cast back to ItemPeriodType without validation, mirroring the
                // write side. An undeclared value passes through unchanged.
                obj.PeriodType = (SytaVia.ItemPeriodType)reader.ReadInt32();
                continue;
            case 3:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.InvenTownSetInfo(), reader);
                    int newVal = reader.ReadInt32();
                    obj.TableId = newVal;
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.InvenTownSetInfo(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.InvenTownSetInfo(), reader);
        return obj;
    }
    
    /// <summary>
    /// PurchaseCount is omitted when 0, PurchaseCountGroup when null, and Type when it equals
    /// ShopType's zero value. An object with all three at their defaults yields an empty message.
    /// </summary>
    static void Write(SytaVia.PurchaseLitmitGoods obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.PurchaseLitmitGoods))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PurchaseLitmitGoods), obj.GetType());
        {
            int tmp = obj.PurchaseCount;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            string tmp = obj.PurchaseCountGroup;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            SytaVia.ShopType tmp = obj.Type;
            if (tmp != default(SytaVia.ShopType))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int) tmp, dest);
            }
        }
    }
    /// <summary>
    /// Reads PurchaseLitmitGoods with the merge-or-create loop. The group string is assigned only
    /// when non-null, and Type is cast from the raw int with no range check.
    /// </summary>
    static SytaVia.PurchaseLitmitGoods Read(SytaVia.PurchaseLitmitGoods obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PurchaseLitmitGoods(), reader);
                    int newVal = reader.ReadInt32();
                    obj.PurchaseCount = newVal;
                }
                continue;
            case 2:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PurchaseLitmitGoods(), reader);
                string newVal4 = reader.ReadString();
                if ((object)newVal4 != null)
                {
                    obj.PurchaseCountGroup = newVal4;
                }
                continue;
            case 3:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PurchaseLitmitGoods(), reader);
                obj.Type = (SytaVia.ShopType)reader.ReadInt32();
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PurchaseLitmitGoods(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.PurchaseLitmitGoods(), reader);
        return obj;
    }
    
    /// <summary>
    /// Writes GuildName as field 1 and nothing else. A null name produces an empty message.
    /// </summary>
    static void Write(SytaVia.WhisperChatUserInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.WhisperChatUserInfo))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.WhisperChatUserInfo), obj.GetType());
        {
            string tmp = obj.GuildName;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
    }
    /// <summary>
    /// Only field 1 is read into GuildName. Every other field number goes through SkipField.
    /// </summary>
    static SytaVia.WhisperChatUserInfo Read(SytaVia.WhisperChatUserInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatUserInfo(), reader);
                string newVal1 = reader.ReadString();
                if ((object)newVal1 != null)
                {
                    obj.GuildName = newVal1;
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatUserInfo(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatUserInfo(), reader);
        return obj;
    }
    
    /// <summary>
    /// Message and PcId are written only when non-null and non-zero respectively. Time is written
    /// on every call as field 3.
    /// </summary>
    static void Write(SytaVia.WhisperChatData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.WhisperChatData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.WhisperChatData), obj.GetType());
        {
            string tmp = obj.Message;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            // A PcId of 0 is omitted. Worked example: PcId = 300 writes tag 0x10, then the varint
            // bytes 0xAC 0x02 (300 = 0b1_0010_1100, split into the 7-bit groups 0101100 and
            // 0000010).
            long tmp = obj.PcId;
            if (tmp != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
        {
            System.DateTime tmp = obj.Time;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
        }
    }
    /// <summary>
    /// Reads WhisperChatData. PcId is read as a 64-bit varint, matching WriteInt64 on the write
    /// side, and Message is kept unchanged when the string read is null.
    /// </summary>
    static SytaVia.WhisperChatData Read(SytaVia.WhisperChatData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatData(), reader);
                string newVal1 = reader.ReadString();
                if ((object)newVal1 != null)
                {
                    obj.Message = newVal1;
                }
                continue;
            case 2:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatData(), reader);
                obj.PcId = reader.ReadInt64();
                continue;
            case 3:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatData(), reader);
                    System.DateTime newVal = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.Time = newVal;
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatData(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatData(), reader);
        return obj;
    }
    
    
    /// <summary>
    /// Writes the chat history as repeated field 1, followed by the user info as field 2. The Read
    /// below relies on the same two numbers.
    /// </summary>
    static void Write(SytaVia.WhisperChatUserData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.WhisperChatUserData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.WhisperChatUserData), obj.GetType());
        {
            System.Collections.Generic.List<SytaVia.WhisperChatData> list = obj.WhisperChatDataList;
            if(list != null)
            {
                // Each element becomes its own field-1 entry with its own length prefix (the list
                // is not packed), so three messages produce three field-1 sub-items in a row. A
                // null list and an empty list both write nothing, so they read back identically.
                foreach(SytaVia.WhisperChatData item in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem and EndSubItem wrap each element. Its length prefix then covers
                    // exactly the bytes written by the WhisperChatData Write above.
                    var tmp31 = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tmp31, dest);
                }
            }
        }
        {
            SytaVia.WhisperChatUserInfo tmp = obj.WhisperChatUserInfo;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tmp34 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // The info object is cast to ChatUser and written through the ChatUser overload,
                // not through the WhisperChatUserInfo Write above. The Read side goes through
                // ChatUser as well, so the two must change together.
                Write((SytaVia.ChatUser)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp34, dest);
            }
        }
    }
    /// <summary>
    /// Reads WhisperChatUserData, merging into obj when one is given and otherwise creating one on
    /// the first field.
    /// </summary>
    static SytaVia.WhisperChatUserData Read(SytaVia.WhisperChatUserData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatUserData(), reader);
                    // An existing list is reused, so incoming entries are appended rather than
                    // replacing old ones. oldList records the original reference so that the code
                    // below can tell whether a new list was allocated.
                    System.Collections.Generic.List<SytaVia.WhisperChatData> list = obj.WhisperChatDataList;
										var oldList = list;
										if (list == null) { list = new System.Collections.Generic.List<SytaVia.WhisperChatData>(); }
                    // The do/while uses TryReadFieldHeader(field) to consume a run of consecutive
                    // field-1 headers in one pass. It stops at the first header with a different
                    // number, and the outer loop then handles that header. If field 1 appears
                    // again after field 2, this case runs again and appends to the list assigned
                    // on the earlier pass.
                    int field = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<SytaVia.WhisperChatData> tmp = list;
                        var tmp32 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Null is passed so that each element is read into a new WhisperChatData
                        // rather than into an existing one.
                        SytaVia.WhisperChatData newItem = Read((SytaVia.WhisperChatData)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp32, reader);
                        tmp.Add(newItem);
                    } while (reader.TryReadFieldHeader(field));
                    // Worked example: if obj already had a list of 2 items and the stream holds 3
                    // entries, the same list grows to 5, finalValue is null, and no assignment is
                    // needed. If obj's list was null, the new 3-item list is assigned.
                    var finalValue = ReferenceEquals(oldList, list) ? null : list;
                    if (finalValue != null)
                    {
                        obj.WhisperChatDataList = finalValue;
                    }
                }
                continue;
            case 2:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatUserData(), reader);
                    SytaVia.WhisperChatUserInfo tmp = obj.WhisperChatUserInfo;
                    var tmp35 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The info is read through the ChatUser overload and the result is cast back.
                    // The cast throws InvalidCastException if the returned object is not a
                    // WhisperChatUserInfo.
                    SytaVia.WhisperChatUserInfo tmp36 = (SytaVia.WhisperChatUserInfo)(object) Read((SytaVia.ChatUser)tmp, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp35, reader);
                    SytaVia.WhisperChatUserInfo newVal = tmp36;
                    if ((object)newVal != null)
                    {
                        obj.WhisperChatUserInfo = newVal;
                    }
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatUserData(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.WhisperChatUserData(), reader);
        return obj;
    }
    
    /// <summary>
    /// Check is written only when true, and Value only when non-zero. An unchecked cell with value
    /// 0 is an empty message.
    /// </summary>
    static void Write(SytaVia.BingoData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.BingoData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BingoData), obj.GetType());
        {
            bool tmp = obj.Check;
            if (tmp != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
            }
        }
        {
            int tmp = obj.Value;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
    }
    /// <summary>
    /// Reads BingoData. A missing field leaves the corresponding property as it was, so a merged
    /// object does not have a true Check cleared.
    /// </summary>
    static SytaVia.BingoData Read(SytaVia.BingoData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BingoData(), reader);
                    bool newVal = reader.ReadBoolean();
                    obj.Check = newVal;
                }
                continue;
            case 2:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BingoData(), reader);
                    int newVal = reader.ReadInt32();
                    obj.Value = newVal;
                }
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BingoData(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BingoData(), reader);
        return obj;
    }
    
    /// <summary>
    /// BanEndTime is written on every call. PcId is omitted when 0, and Reason is omitted when it
    /// equals BanReason's zero value.
    /// </summary>
    static void Write(SytaVia.BanUserData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.BanUserData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BanUserData), obj.GetType());
        {
            System.DateTime tmp = obj.BanEndTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
        }
        {
            long tmp = obj.PcId;
            if (tmp != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
        {
            SytaVia.BanReason tmp = obj.Reason;
            if (tmp != default(SytaVia.BanReason))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int) tmp, dest);
            }
        }
    }
    /// <summary>
    /// Reads BanUserData with the merge-or-create loop. PcId is read as a 64-bit varint, matching
    /// WriteInt64.
    /// </summary>
    static SytaVia.BanUserData Read(SytaVia.BanUserData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BanUserData(), reader);
                    System.DateTime newVal = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.BanEndTime = newVal;
                }
                continue;
            case 2:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BanUserData(), reader);
                obj.PcId = reader.ReadInt64();
                continue;
            case 3:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BanUserData(), reader);
                // Reason is cast from the raw int without validation, so an undeclared BanReason
                // value is stored as-is.
                obj.Reason = (SytaVia.BanReason)reader.ReadInt32();
                continue;
            default:
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BanUserData(), reader);
                reader.SkipField();
                continue;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new SytaVia.BanUserData(), reader);
        return obj;
    }
    
    /// <summary>
    /// CountryCode and EventId are omitted when zero. PhoneNumber is written as a string exactly as
    /// held, keeping any leading zeros or formatting, and is omitted when null. UpdateTime is
    /// written on every call as field 4, which makes this the only four-field message here.
    /// </summary>
    static void Write(SytaVia.PhoneNumberUserData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SytaVia.PhoneNumberUserData))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PhoneNumberUserData), obj.GetType());
        {
            int tmp = obj.CountryCode;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.EventId;
            if (tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            string tmp = obj.PhoneNumber;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            System.DateTime tmp = obj.UpdateTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
        }
    }
}
