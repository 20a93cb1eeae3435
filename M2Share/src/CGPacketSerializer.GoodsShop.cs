/*
 * Converts several shop and town packet types to and from the protobuf wire format, with one
 * Write/Read pair per packet type and one Write for the town data packet. Each Write emits fields
 * in ascending field-number order and leaves out values equal to their default: null references, a
 * zero error code, a category of NONE or a zero id. Each Read loops over field headers, creates
 * the packet lazily on the first field and registers it with NoteObject. Nested objects and list
 * elements are handed to the Write or Read overload for their own type, framed by a
 * StartSubItem/EndSubItem token pair that must always be closed in the same order it was opened.
 * Unknown field numbers are skipped, so newer senders can add fields without breaking older
 * readers.
 */
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the start-town-battle-practice answer as fields 1 to 5: customize data, error code,
    /// friend skills, guild skill levels and simple battle object infos. Each field is written only
    /// when it holds a non-default value, so a packet with every member unset produces an empty
    /// payload.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        // The field layout below matches this exact type only. A derived instance would lose its
        // extra members, so any runtime type other than the declared one throws instead of being
        // silently truncated.
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket), obj.GetType());
        SytaVia.BaseCustomizeData customizeData = obj.CustomizeData;
        // A null customize object is not written at all. On read the property then keeps whatever
        // value the new packet already has, so null and absent are treated the same way.
        if (customizeData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // The token marks where the nested message starts so that EndSubItem can go back and
            // fill in the length prefix that wire type String requires. Every StartSubItem must be
            // matched by an EndSubItem with the same token before the next field header is
            // written.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) customizeData, writer);
            CGPacketSerializer.Write(customizeData, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
        // The zero error code (the enum default) is never written. The reader therefore sees no
        // field 2 and leaves ErrorCode at its initial value, which keeps the common success case
        // off the wire.
        if (errorCode != default(SytaVia.ContentsErrorCode))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int) errorCode, writer);
        }
        List<SytaVia.BaseSkillData> friendSkillList = obj.FriendSkillList;
        if (friendSkillList != null)
        {
            // A repeated field is written without packing: each list element gets its own field-3
            // header and its own length-prefixed sub-message. A list of three skills therefore
            // produces three consecutive field-3 entries, and an empty list produces nothing, just
            // as null does.
            using (List<SytaVia.BaseSkillData>.Enumerator enumerator = friendSkillList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SytaVia.BaseSkillData current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
                    CGPacketSerializer.Write(current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        byte[] guildSkillLv = obj.GuildSkillLv;
        // The byte array is written whole as a single length-delimited field. A non-null empty
        // array still produces a header with length zero, while null produces no field 4 at all.
        if (guildSkillLv != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteBytes(guildSkillLv, writer);
        }
        List<SytaVia.SimpleBattleObjInfo> battleObjInfoList = obj.SimpleBattleObjInfoList;
        // Field 5 is the last field, so a null list ends the method at once. Any field added later
        // would have to be written before this early return, or it would be skipped whenever the
        // list is null.
        if (battleObjInfoList == null)
            return;
        using (List<SytaVia.SimpleBattleObjInfo>.Enumerator enumerator = battleObjInfoList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                SytaVia.SimpleBattleObjInfo current = enumerator.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
                CGPacketSerializer.Write(current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads fields until the end of the current message and returns the filled packet. When obj is
    /// non-null, the incoming fields are merged into it instead of into a new instance. Fields may
    /// arrive in any order, and repeated list entries that are not next to each other are still
    /// collected into the same list.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket Read(M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the message or sub-message, which is the only
        // way this loop ends.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                // The packet is created only when the first field is seen and is registered with
                // NoteObject right away, so reference tracking can resolve it while its nested
                // members are still being read. The same guard is repeated in every branch because
                // any field may come first.
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.BaseCustomizeData baseCustomizeData = obj.CustomizeData;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The existing CustomizeData is passed in, so a second field-1 entry merges into
                // the object built from the first instead of replacing it.
                SytaVia.BaseCustomizeData readData = CGPacketSerializer.Read(baseCustomizeData, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                SytaVia.BaseCustomizeData baseCustomizeData1 = readData;
                // Only a non-null result is assigned, so a read that yields nothing cannot clear a
                // value that is already set.
                if (baseCustomizeData1 != null)
                    obj.CustomizeData = baseCustomizeData1;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // The int is cast straight to the enum. Any value is accepted, including numbers
                // that have no named member.
                SytaVia.ContentsErrorCode contentsErrorCode = (SytaVia.ContentsErrorCode) reader.ReadInt32();
                obj.ErrorCode = contentsErrorCode;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // The list already on the packet is kept in source so that the code can tell later
                // whether a new list had to be created.
                List<SytaVia.BaseSkillData> baseSkillDataList = obj.FriendSkillList;
                List<SytaVia.BaseSkillData> source = baseSkillDataList;
                if (baseSkillDataList == null)
                    baseSkillDataList = new List<SytaVia.BaseSkillData>();
                // The current field number is saved so that TryReadFieldHeader below consumes the
                // next header only if it repeats this same field. Entries for other fields are
                // left for the outer loop.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<SytaVia.BaseSkillData> list = baseSkillDataList;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each element is read into a fresh object (null is passed in), so list
                    // entries never share or merge state with one another.
                    SytaVia.BaseSkillData item = CGPacketSerializer.Read((SytaVia.BaseSkillData) null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // The list is assigned back only when it was newly created. If the packet already
                // had a list, the items were appended to it in place. For example, entries 3, 2, 3
                // are read in two batches, and the second batch appends to the list set by the
                // first.
                List<SytaVia.BaseSkillData> baseSkillDataList1 = source == baseSkillDataList ? (List<SytaVia.BaseSkillData>) null : baseSkillDataList;
                if (baseSkillDataList1 != null)
                    obj.FriendSkillList = baseSkillDataList1;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // AppendBytes adds the incoming bytes to the end of the existing array instead of
                // replacing it. An existing {1, 2} followed by an incoming {3} gives {1, 2, 3}, so
                // a packet reused for reading keeps its old bytes at the front.
                byte[] bytes = ProtoBuf.ProtoReader.AppendBytes(obj.GuildSkillLv, reader);
                if (bytes != null)
                    obj.GuildSkillLv = bytes;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                List<SytaVia.SimpleBattleObjInfo> simpleBattleObjInfoList = obj.SimpleBattleObjInfoList;
                List<SytaVia.SimpleBattleObjInfo> source = simpleBattleObjInfoList;
                if (simpleBattleObjInfoList == null)
                    simpleBattleObjInfoList = new List<SytaVia.SimpleBattleObjInfo>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<SytaVia.SimpleBattleObjInfo> list = simpleBattleObjInfoList;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    SytaVia.SimpleBattleObjInfo item = CGPacketSerializer.Read((SytaVia.SimpleBattleObjInfo) null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                List<SytaVia.SimpleBattleObjInfo> battleObjInfoList = source == simpleBattleObjInfoList ? (List<SytaVia.SimpleBattleObjInfo>) null : simpleBattleObjInfoList;
                if (battleObjInfoList != null)
                    obj.SimpleBattleObjInfoList = battleObjInfoList;
            }
            else
            {
                // Field numbers this reader does not know are skipped whole, including any nested
                // content. The packet is still created, so a message made only of unknown fields
                // reads as an empty packet, not as null.
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                reader.SkipField();
            }
        }
        // An empty payload never enters the loop. This guarantees that a non-null packet is
        // returned even when no fields were present.
        if (obj == null)
        {
            obj = new M2Share.Packet.CGPacket.GCStartTownBattlePracticeAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the goods-list request as a single optional field 1 holding the search category. The
    /// field is left out when the category is NONE.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGSendGoodsListReqPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.CGSendGoodsListReqPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGSendGoodsListReqPacket), obj.GetType());
        SytaVia.BuildingCategory searchType = obj.SearchType;
        // A NONE category writes nothing, which leaves an empty message. The reader then leaves
        // SearchType at the packet's initial value.
        if (searchType == SytaVia.BuildingCategory.NONE)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32((int) searchType, writer);
    }

    /// <summary>
    /// Reads the goods-list request. Field 1 fills SearchType, and a repeated field 1 simply
    /// overwrites it, so the last value wins.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGSendGoodsListReqPacket Read(M2Share.Packet.CGPacket.CGSendGoodsListReqPacket obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGSendGoodsListReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // The category is taken as a raw int with no range check, just as it was written.
                SytaVia.BuildingCategory buildingCategory = (SytaVia.BuildingCategory) reader.ReadInt32();
                obj.SearchType = buildingCategory;
            }
            else
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGSendGoodsListReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new M2Share.Packet.CGPacket.CGSendGoodsListReqPacket();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the goods-list answer as fields 1 to 4: error code, expiry time, goods and search
    /// category. Field 2 is the only one written unconditionally.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket), obj.GetType());
        SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
        if (errorCode != default(SytaVia.ContentsErrorCode))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int) errorCode, writer);
        }
        DateTime expiredTime = obj.ExpiredTime;
        // There is no default check for the expiry time, so field 2 is always present, even for
        // DateTime.MinValue. The reader therefore always overwrites ExpiredTime.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        // BclHelpers encodes the DateTime as a nested length-delimited message, which is why the
        // header uses wire type String and not Variant.
        ProtoBuf.BclHelpers.WriteDateTime(expiredTime, writer);
        List<SytaVia.RewardObject> goodsList = obj.GoodsList;
        if (goodsList != null)
        {
            using (List<SytaVia.RewardObject>.Enumerator enumerator = goodsList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SytaVia.RewardObject current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
                    CGPacketSerializer.Write(current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // SearchType is the last field, and a NONE value ends the method early, just as the other
        // trailing fields do in this file.
        SytaVia.BuildingCategory searchType = obj.SearchType;
        if (searchType == SytaVia.BuildingCategory.NONE)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32((int) searchType, writer);
    }

    /// <summary>
    /// Reads the goods-list answer, merging into obj when one is given. Scalar fields overwrite
    /// earlier values, while goods entries are appended to any existing list.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket Read(M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.ContentsErrorCode contentsErrorCode = (SytaVia.ContentsErrorCode) reader.ReadInt32();
                obj.ErrorCode = contentsErrorCode;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // ReadDateTime reads the nested time message that WriteDateTime produced. The two
                // calls have to stay paired for field 2 to round-trip.
                DateTime dateTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
                obj.ExpiredTime = dateTime;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // Goods entries use the same append-or-create pattern as the other lists here: the
                // existing list is reused, or a new list is assigned only when none was present.
                List<SytaVia.RewardObject> rewardObjectList = obj.GoodsList;
                List<SytaVia.RewardObject> source = rewardObjectList;
                if (rewardObjectList == null)
                    rewardObjectList = new List<SytaVia.RewardObject>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<SytaVia.RewardObject> list = rewardObjectList;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each reward is read into a new object inside its own length-delimited
                    // sub-message, so one malformed entry cannot run past its length prefix into
                    // the next one.
                    SytaVia.RewardObject item = CGPacketSerializer.Read((SytaVia.RewardObject) null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                List<SytaVia.RewardObject> rewardObjectList1 = source == rewardObjectList ? (List<SytaVia.RewardObject>) null : rewardObjectList;
                if (rewardObjectList1 != null)
                    obj.GoodsList = rewardObjectList1;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.BuildingCategory buildingCategory = (SytaVia.BuildingCategory) reader.ReadInt32();
                obj.SearchType = buildingCategory;
            }
            else
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the buy request as field 1, the purchased ids, and field 2, the building category.
    /// The ids come first, in list order.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGBuyGoodsReqPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.CGBuyGoodsReqPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGBuyGoodsReqPacket), obj.GetType());
        List<int> buyIdList = obj.BuyIdList;
        if (buyIdList != null)
        {
            using (List<int>.Enumerator enumerator = buyIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int current = enumerator.Current;
                    // Ids are written unpacked, with one field-1 header and one varint per id. For
                    // ids {5, 7} that means two separate field-1 entries. The reader also accepts
                    // the packed form.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(current, writer);
                }
            }
        }
        // The category is left out when it is NONE, and that ends the method.
        SytaVia.BuildingCategory type = obj.Type;
        if (type == SytaVia.BuildingCategory.NONE)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32((int) type, writer);
    }

    /// <summary>
    /// Reads the buy request. Ids are appended to any list already on the packet, and the category
    /// is overwritten.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGBuyGoodsReqPacket Read(M2Share.Packet.CGPacket.CGBuyGoodsReqPacket obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGBuyGoodsReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                List<int> intList = obj.BuyIdList;
                List<int> source = intList;
                if (intList == null)
                    intList = new List<int>();
                // The wire type tells the two encodings of a repeated int apart. Variant means one
                // id per header, as this class writes it. String means a packed block of varints
                // under a single length-prefixed header.
                if (reader.WireType != ProtoBuf.WireType.String)
                {
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Unpacked path: the id just found is read, then TryReadFieldHeader keeps
                        // going while the next header is field 1 again. Ids {5, 7} written as two
                        // entries are therefore read in one pass of this loop.
                        intList.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Packed path: HasSubValue stays true until the length-prefixed block is used
                    // up, so every varint in the block is read before EndSubItem closes it.
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        intList.Add(reader.ReadInt32());
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                }
                // As with the other lists, only a newly created list is assigned, and an existing
                // list was filled in place.
                List<int> intList1 = source == intList ? (List<int>) null : intList;
                if (intList1 != null)
                    obj.BuyIdList = intList1;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGBuyGoodsReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.BuildingCategory buildingCategory = (SytaVia.BuildingCategory) reader.ReadInt32();
                obj.Type = buildingCategory;
            }
            else
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGBuyGoodsReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new M2Share.Packet.CGPacket.CGBuyGoodsReqPacket();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the buy answer with the same id list as the request in field 1, then the error code
    /// in field 2 and the category in field 3. The field numbers shift from the request's layout,
    /// so the two packets are not interchangeable on the wire.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket), obj.GetType());
        List<int> buyIdList = obj.BuyIdList;
        if (buyIdList != null)
        {
            using (List<int>.Enumerator enumerator = buyIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(current, writer);
                }
            }
        }
        SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
        if (errorCode != default(SytaVia.ContentsErrorCode))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int) errorCode, writer);
        }
        SytaVia.BuildingCategory type = obj.Type;
        if (type == SytaVia.BuildingCategory.NONE)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32((int) type, writer);
    }

    /// <summary>
    /// Reads the buy answer using the same id-list handling as the request, accepting both packed
    /// and unpacked ids in field 1.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket Read(M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                List<int> intList = obj.BuyIdList;
                List<int> source = intList;
                if (intList == null)
                    intList = new List<int>();
                // Both encodings are accepted for the same reason as in the request reader, even
                // though Write above only produces the unpacked form.
                if (reader.WireType != ProtoBuf.WireType.String)
                {
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        intList.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        intList.Add(reader.ReadInt32());
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                }
                List<int> intList1 = source == intList ? (List<int>) null : intList;
                if (intList1 != null)
                    obj.BuyIdList = intList1;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.ContentsErrorCode contentsErrorCode = (SytaVia.ContentsErrorCode) reader.ReadInt32();
                obj.ErrorCode = contentsErrorCode;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.BuildingCategory buildingCategory = (SytaVia.BuildingCategory) reader.ReadInt32();
                obj.Type = buildingCategory;
            }
            else
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the get-goods request as field 1, the category, unless it is NONE, and field 2, the
    /// id, unless it is zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGetGoodsReqPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.CGGetGoodsReqPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGGetGoodsReqPacket), obj.GetType());
        SytaVia.BuildingCategory category = obj.Category;
        if (category != SytaVia.BuildingCategory.NONE)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int) category, writer);
        }
        int getId = obj.GetId;
        // A zero id is never sent, so the reader cannot tell an explicit zero from a missing id.
        // Either way GetId keeps the packet's initial value.
        if (getId == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(getId, writer);
    }

    /// <summary>
    /// Reads the get-goods request. Category and id are simple overwrites, and anything else is
    /// skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGetGoodsReqPacket Read(M2Share.Packet.CGPacket.CGGetGoodsReqPacket obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGGetGoodsReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.BuildingCategory buildingCategory = (SytaVia.BuildingCategory) reader.ReadInt32();
                obj.Category = buildingCategory;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGGetGoodsReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // The id is read as a plain varint int32, which matches the unpacked WriteInt32 on
                // the writing side.
                int getId = reader.ReadInt32();
                obj.GetId = getId;
            }
            else
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.CGGetGoodsReqPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new M2Share.Packet.CGPacket.CGGetGoodsReqPacket();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the get-goods answer as category, error code and id in fields 1 to 3. Each field is
    /// left out when it equals its default.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGetGoodsAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.GCGetGoodsAnsPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCGetGoodsAnsPacket), obj.GetType());
        SytaVia.BuildingCategory category = obj.Category;
        if (category != SytaVia.BuildingCategory.NONE)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int) category, writer);
        }
        SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
        if (errorCode != default(SytaVia.ContentsErrorCode))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int) errorCode, writer);
        }
        int getId = obj.GetId;
        if (getId == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(getId, writer);
    }

    /// <summary>
    /// Reads the get-goods answer. Each of the three known fields overwrites the matching property,
    /// and a repeated field keeps its last value.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGetGoodsAnsPacket Read(M2Share.Packet.CGPacket.GCGetGoodsAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCGetGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.BuildingCategory buildingCategory = (SytaVia.BuildingCategory) reader.ReadInt32();
                obj.Category = buildingCategory;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCGetGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                SytaVia.ContentsErrorCode contentsErrorCode = (SytaVia.ContentsErrorCode) reader.ReadInt32();
                obj.ErrorCode = contentsErrorCode;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCGetGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                // Field 3 holds the id here, not field 2 as in the request, because the error code
                // takes field 2 in the answer.
                int getId = reader.ReadInt32();
                obj.GetId = getId;
            }
            else
            {
                if (obj == null)
                {
                    obj = new M2Share.Packet.CGPacket.GCGetGoodsAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
                }
                reader.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new M2Share.Packet.CGPacket.GCGetGoodsAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object) obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the town data packet as a single optional field 1 that holds the nested town data
    /// message.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCTownDataPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (M2Share.Packet.CGPacket.GCTownDataPacket))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCTownDataPacket), obj.GetType());
        SytaVia.TownData townData = obj.TownData;
        // Null town data produces an empty message, and nothing follows, so the method can return
        // at once.
        if (townData == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // The nested town data is framed by the token so that its length prefix can be filled in
        // after the Write overload for that type has finished.
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) townData, writer);
        CGPacketSerializer.Write(townData, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
}
