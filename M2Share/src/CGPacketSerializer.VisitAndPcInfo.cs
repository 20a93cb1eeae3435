/*
 * Converts four packet types to and from the protobuf wire format using protobuf-net's ProtoReader
 * and ProtoWriter, with Write and Read overloads picked by the packet's static type (the
 * approval-friend-list packet has only a Read here). Each Write first checks the exact runtime
 * type, then emits fields in ascending field-number order and skips any field that holds its
 * default (null, zero, or the enum's default member); nested messages are framed by
 * StartSubItem/EndSubItem tokens around another Write overload. Each Read loops over field headers
 * until the reader reports zero, creates and registers the target lazily, and merges into an
 * instance passed in rather than replacing it. Nested messages and map entries are handed to other
 * Read/Write overloads of this partial class.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : TypeModel {
    /// <summary>
    /// Reads field 1 as a map encoded as repeated entry sub-messages and field 2 as a boolean;
    /// passing a non-null packet merges the stream into it, passing null makes a new one.
    /// </summary>
    static GCSendApprovalFriendListDataAnsPacket Read(GCSendApprovalFriendListDataAnsPacket a, ProtoReader b) {
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop; otherwise it returns the field number that selects the case below.
        while ((num = b.ReadFieldHeader()) > 0) {
        switch (num) {
        case 1:
                // Every case creates the packet before touching it and registers it through
                // NoteObject right away, so the object is known to the reader before any nested
                // content is read; the same pattern repeats in each case of every Read here.
                if (a == null) {
                    a = new GCSendApprovalFriendListDataAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // Reusing the existing map means several separate occurrences of field 1
                // accumulate into one dictionary instead of each replacing the previous one.
                Dictionary<long, FriendData> dictionary = a.ApprovalFriendDataMap ?? new Dictionary<long, FriendData>();
                int fieldNumber = b.FieldNumber;
                // The header for the first entry was already consumed by ReadFieldHeader;
                // TryReadFieldHeader consumes the next header only when it carries the same field
                // number, so a run of consecutive entries is read in one pass, and entries split
                // by other fields come back through this case and join the same dictionary.
                do
                {
                    KeyValuePair<long, FriendData> item = default(KeyValuePair<long, FriendData>);
                    // Each entry is a length-delimited sub-message; StartSubItem limits the reader
                    // to that entry, and the matching EndSubItem with the same token must run
                    // before the next header is read.
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    KeyValuePair<long, FriendData> pair = Read(item, b);
                    ProtoReader.EndSubItem(token, b);
                    // Dictionary.Add throws ArgumentException when a key is already present, so a
                    // duplicate key, whether within one run or against entries already in a merged
                    // map, fails the read instead of overwriting.
                    dictionary.Add(pair.Key, pair.Value);
                }
                while (b.TryReadFieldHeader(fieldNumber));
                // The property is assigned only when a new dictionary was made above; an existing
                // map was already filled in place.
                if ((dictionary != a.ApprovalFriendDataMap)) {
                    a.ApprovalFriendDataMap = dictionary;
                }
                break;
            case 2:
                if (a == null) {
                    a = new GCSendApprovalFriendListDataAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.Refresh = b.ReadBoolean();
                break;
            default:
                if (a == null) {
                    a = new GCSendApprovalFriendListDataAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // Unknown field numbers are skipped according to their wire type, so newer senders
                // with extra fields can still be read.
                b.SkipField();
                break;
            }
        }
        // A stream with no fields at all still yields a fresh, registered packet, so this Read
        // never returns null.
        if (a == null) {
            a = new GCSendApprovalFriendListDataAnsPacket();
            ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    
    /// <summary>
    /// Writes field 1 as repeated int64 values in unpacked form and field 2 as the enum value when
    /// it is not NONE.
    /// </summary>
    static void Write(GCNewFriendMarkAnsPacket a, ProtoWriter b) {
        // Only the exact packet type is handled; an instance of a derived type is passed to
        // ThrowUnexpectedSubtype instead of being written as the base type.
        if (((object)a).GetType() != typeof(GCNewFriendMarkAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(GCNewFriendMarkAnsPacket), ((object)a).GetType());
        }
        // A null list and an empty list both write nothing, so a reader sees no field 1 in either
        // case and cannot tell them apart.
        if ((a.NewFriendIdList != null)) {
            List<long> newFriendIdList = a.NewFriendIdList;
            using (List<long>.Enumerator enumerator = newFriendIdList.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    long current = enumerator.Current;
                    // Each element gets its own header; for ids 5 and 7 the output is header(1,
                    // varint), 5, header(1, varint), 7.
                    const WireType wireType = WireType.Variant;
                    ProtoWriter.WriteFieldHeader(1, wireType, b);
                    ProtoWriter.WriteInt64(current, b);
                }
            }
        }
        NewFriendMark newFriendMark = a.NewFriendMark;
        // NONE is left off the wire, so on reading the property is never assigned and keeps
        // whatever a new packet holds.
        if ((newFriendMark != NewFriendMark.NONE)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(2, wireType, b);
            ProtoWriter.WriteInt32((int)newFriendMark, b);
        }
    }
    
    /// <summary>
    /// Reads the new-friend packet, accepting field 1 in both packed and unpacked encodings and
    /// merging ids into any existing list.
    /// </summary>
    static GCNewFriendMarkAnsPacket Read(GCNewFriendMarkAnsPacket a, ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
        switch (num) {
        case 1:
                List<long> list;
                if (a == null) {
                    a = new GCNewFriendMarkAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                List<long> newFriendIdList = a.NewFriendIdList;
                list = (newFriendIdList ?? new List<long>());
                // A non-String wire type means unpacked varints with one header per element, as
                // the Write above produces; a String wire type means a packed length-delimited
                // block, which other encoders may send.
                if ((b.WireType != (WireType.String))) {
                    int fieldNumber = b.FieldNumber;
                    do
                    {
                        list.Add(b.ReadInt64());
                    }
                    while (b.TryReadFieldHeader(fieldNumber));
                } else {
                    // Inside a packed block HasSubValue reports whether another varint remains
                    // before the block's end; a block holding three varints adds three ids.
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    while (ProtoReader.HasSubValue(WireType.Variant, b)) {
                        list.Add(b.ReadInt64());
                    }
                    ProtoReader.EndSubItem(token, b);
                }
                // Assigned back only when a new list was created; an existing list has already
                // been appended to.
                if ((list != a.NewFriendIdList)) {
                    a.NewFriendIdList = list;
                }
                break;
            case 2:
                if (a == null) {
                    a = new GCNewFriendMarkAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // The enum cast does not validate, so a number with no matching NewFriendMark
                // member is stored as that raw value.
                a.NewFriendMark = ((NewFriendMark)b.ReadInt32());
                break;
            default:
                if (a == null) {
                    a = new GCNewFriendMarkAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                b.SkipField();
                break;
            }
        }
        if (a == null) {
            a = new GCNewFriendMarkAnsPacket();
            ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    
    /// <summary>
    /// Writes up to 23 fields in ascending number order; repeated and nested fields are written
    /// only when non-null, and scalars only when they differ from zero or the enum's default
    /// member.
    /// </summary>
    static void Write(GCVisitAnsPacket a, ProtoWriter b) {
        SubItemToken token;
        if (((object)a).GetType() != typeof(GCVisitAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(GCVisitAnsPacket), ((object)a).GetType());
        }
        // Each building is written as its own length-prefixed sub-message under field 1; the token
        // from StartSubItem must be closed by EndSubItem before the next element opens another.
        if ((a.BuildingDataList != null)) {
            List<BuildingDataBase> buildingDataList = a.BuildingDataList;
            using (List<BuildingDataBase>.Enumerator enumerator = buildingDataList.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    BuildingDataBase current = enumerator.Current;
                    const WireType wireType = WireType.String;
                    ProtoWriter.WriteFieldHeader(1, wireType, b);
                    // The single token variable is reused for every nested write because each
                    // StartSubItem is closed before the next begins.
                    token = ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            }
        }
        // Field 2 is one nested message, written only when present.
        if ((a.CustomizeData != null)) {
            const WireType wireType = WireType.String;
            ProtoWriter.WriteFieldHeader(2, wireType, b);
            token = ProtoWriter.StartSubItem(a.CustomizeData, b);
            Write(a.CustomizeData, b);
            ProtoWriter.EndSubItem(token, b);
        }
        ContentsErrorCode errorCode = a.ErrorCode;
        // SUCCESS is not written, so a reader without field 3 keeps the packet's constructed error
        // code.
        if ((errorCode != ContentsErrorCode.SUCCESS)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(3, wireType, b);
            ProtoWriter.WriteInt32((int)errorCode, b);
        }
        Faction faction = a.Faction;
        if ((faction != Faction.NEUTRAL)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(4, wireType, b);
            ProtoWriter.WriteInt32((int)faction, b);
        }
        int frameId = a.FrameId;
        if ((frameId != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(5, wireType, b);
            ProtoWriter.WriteInt32(frameId, b);
        }
        Gender gender = a.Gender;
        if ((gender != Gender.UNKNOWN)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(6, wireType, b);
            ProtoWriter.WriteInt32((int)gender, b);
        }
        // The byte array is written raw as length-delimited data; a non-null empty array still
        // produces the header with zero length, unlike the skipped zero-valued scalars.
        if ((a.GuildSkillLv != null)) {
            const WireType wireType = WireType.String;
            ProtoWriter.WriteFieldHeader(7, wireType, b);
            ProtoWriter.WriteBytes(a.GuildSkillLv, b);
        }
        // Honor titles follow the same one-sub-message-per-element layout as buildings, under
        // field 8.
        if ((a.HonorTitleList != null)) {
            List<HonorTitleData> honorTitleList = a.HonorTitleList;
            using (List<HonorTitleData>.Enumerator enumerator1 = honorTitleList.GetEnumerator()) {
                while (enumerator1.MoveNext()) {
                    HonorTitleData current = enumerator1.Current;
                    const WireType wireType = WireType.String;
                    ProtoWriter.WriteFieldHeader(8, wireType, b);
                    token = ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            }
        }
        // Strings are skipped only when null, so an empty name is still written.
        if ((a.Name != null)) {
            const WireType wireType = WireType.String;
            ProtoWriter.WriteFieldHeader(9, wireType, b);
            ProtoWriter.WriteString(a.Name, b);
        }
        // Npc ids are written unpacked, one varint field 10 per element, matching the
        // NewFriendIdList layout.
        if ((a.NpcIdList != null)) {
            List<long> npcIdList = a.NpcIdList;
            using (List<long>.Enumerator enumerator2 = npcIdList.GetEnumerator()) {
                while (enumerator2.MoveNext()) {
                    long current = enumerator2.Current;
                    const WireType wireType = WireType.Variant;
                    ProtoWriter.WriteFieldHeader(10, wireType, b);
                    ProtoWriter.WriteInt64(current, b);
                }
            }
        }
        int profileId = a.ProfileId;
        if ((profileId != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(11, wireType, b);
            ProtoWriter.WriteInt32(profileId, b);
        }
        long representPcId = a.RepresentPcId;
        if ((representPcId != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(12, wireType, b);
            ProtoWriter.WriteInt64(representPcId, b);
        }
        int selectedHonorTitle = a.SelectedHonorTitle;
        if ((selectedHonorTitle != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(13, wireType, b);
            ProtoWriter.WriteInt32(selectedHonorTitle, b);
        }
        // The same local is reused for SubPcId0 and SubPcId1; each is checked against zero on its
        // own, so either can be present without the other.
        long subPcId = a.SubPcId0;
        if ((subPcId != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(14, wireType, b);
            ProtoWriter.WriteInt64(subPcId, b);
        }
        subPcId = a.SubPcId1;
        if ((subPcId != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(15, wireType, b);
            ProtoWriter.WriteInt64(subPcId, b);
        }
        // Byte-valued page counts go out as varints, so a value below 128 takes one byte on the
        // wire and 200 takes two.
        byte totalNpcPage = a.TotalNpcPage;
        if ((totalNpcPage != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(16, wireType, b);
            ProtoWriter.WriteByte(totalNpcPage, b);
        }
        byte totalPcClassPage = a.TotalPcClassPage;
        if ((totalPcClassPage != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(17, wireType, b);
            ProtoWriter.WriteByte(totalPcClassPage, b);
        }
        short townLevel = a.TownLevel;
        if ((townLevel != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(18, wireType, b);
            ProtoWriter.WriteInt16(townLevel, b);
        }
        if ((a.TownName != null)) {
            const WireType wireType = WireType.String;
            ProtoWriter.WriteFieldHeader(19, wireType, b);
            ProtoWriter.WriteString(a.TownName, b);
        }
        short townSetId = a.TownSetId;
        if ((townSetId != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(20, wireType, b);
            ProtoWriter.WriteInt16(townSetId, b);
        }
        int vipexp = a.VIPExp;
        if ((vipexp != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(21, wireType, b);
            ProtoWriter.WriteInt32(vipexp, b);
        }
        short viPLevel = a.VIPLevel;
        if ((viPLevel != 0)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(22, wireType, b);
            ProtoWriter.WriteInt16(viPLevel, b);
        }
        if ((a.WelcomeMessage != null)) {
            const WireType wireType = WireType.String;
            ProtoWriter.WriteFieldHeader(23, wireType, b);
            ProtoWriter.WriteString(a.WelcomeMessage, b);
        }
    }
    
    /// <summary>
    /// Reads the visit packet; repeated fields merge into existing lists, nested messages merge
    /// into existing objects, and scalar fields simply overwrite.
    /// </summary>
    static GCVisitAnsPacket Read(GCVisitAnsPacket a, ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
        switch (num) {
        case 1:
                List<BuildingDataBase> list;
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                List<BuildingDataBase> buildingDataList = a.BuildingDataList;
                // Reusing the current list lets separate occurrences of field 1 add to one list.
                list = (buildingDataList ?? new List<BuildingDataBase>());
                int fieldNumber1 = b.FieldNumber;
                do
                {
                    SubItemToken buildingToken = ProtoReader.StartSubItem(b);
                    // Each building is read into a null target, so the nested Read produces a new
                    // object per element rather than merging into an earlier one.
                    list.Add(Read(default(BuildingDataBase), b));
                    ProtoReader.EndSubItem(buildingToken, b);
                }
                while ((b.TryReadFieldHeader(fieldNumber1)));
                if ((list != a.BuildingDataList)) {
                    a.BuildingDataList = list;
                }
                break;
            case 2:
                BaseCustomizeData baseCustomizeData;
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // The existing CustomizeData is passed into the nested Read, so a second
                // occurrence of field 2 merges into the same object; the result replaces the
                // property only when it is non-null.
                BaseCustomizeData customizeData = a.CustomizeData;
                SubItemToken customizeToken = ProtoReader.StartSubItem(b);
                baseCustomizeData = Read(customizeData, b);
                ProtoReader.EndSubItem(customizeToken, b);
                BaseCustomizeData result = baseCustomizeData;
                if ((result != null)) {
                    a.CustomizeData = result;
                }
                break;
            case 3:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.ErrorCode = ((ContentsErrorCode)b.ReadInt32());
                break;
            case 4:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.Faction = ((Faction)b.ReadInt32());
                break;
            case 5:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.FrameId = b.ReadInt32();
                break;
            case 6:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.Gender = ((Gender)b.ReadInt32());
                break;
            case 7:
                byte[] byteArray;
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // AppendBytes appends the new payload to any array already held, so two
                // occurrences of field 7 carrying 3 and 2 bytes leave a 5-byte array.
                if (((byteArray = ProtoReader.AppendBytes(a.GuildSkillLv, b)) != null)) {
                    a.GuildSkillLv = byteArray;
                }
                break;
            case 8:
                List<HonorTitleData> list1;
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                List<HonorTitleData> honorTitleList = a.HonorTitleList;
                list1 = (honorTitleList ?? new List<HonorTitleData>());
                int fieldNumber2 = b.FieldNumber;
                do
                {
                    SubItemToken honorTitleToken = ProtoReader.StartSubItem(b);
                    list1.Add(Read(default(HonorTitleData), b));
                    ProtoReader.EndSubItem(honorTitleToken, b);
                }
                while ((b.TryReadFieldHeader(fieldNumber2)));
                if ((list1 != a.HonorTitleList)) {
                    a.HonorTitleList = list1;
                }
                break;
            case 9:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // A null result leaves the current name untouched instead of clearing it.
                string name = b.ReadString();
                if (name != null) {
                    a.Name = name;
                }
                break;
            case 10:
                List<long> list2;
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                List<long> npcIdList = a.NpcIdList;
                list2 = (npcIdList ?? new List<long>());
                // Field 10 is accepted both unpacked and packed, exactly as for NewFriendIdList
                // above.
                if ((b.WireType != (WireType.String))) {
                    int fieldNumber3 = b.FieldNumber;
                    do
                    {
                        list2.Add(b.ReadInt64());
                    }
                    while (b.TryReadFieldHeader(fieldNumber3));
                } else {
                    SubItemToken npcToken = ProtoReader.StartSubItem(b);
                    while (ProtoReader.HasSubValue(WireType.Variant, b)) {
                        list2.Add(b.ReadInt64());
                    }
                    ProtoReader.EndSubItem(npcToken, b);
                }
                if ((list2 != a.NpcIdList)) {
                    a.NpcIdList = list2;
                }
                break;
            case 11:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.ProfileId = b.ReadInt32();
                break;
            case 12:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.RepresentPcId = b.ReadInt64();
                break;
            case 13:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.SelectedHonorTitle = b.ReadInt32();
                break;
            case 14:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.SubPcId0 = b.ReadInt64();
                break;
            case 15:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.SubPcId1 = b.ReadInt64();
                break;
            case 16:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // The varint is narrowed to a byte through ReadByte for both page counts.
                a.TotalNpcPage = (b.ReadByte());
                break;
            case 17:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.TotalPcClassPage = (b.ReadByte());
                break;
            case 18:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.TownLevel = b.ReadInt16();
                break;
            case 19:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // Town name and welcome message use the same rule as the name: only a non-null
                // string is assigned.
                string townName = b.ReadString();
                if (townName != null) {
                    a.TownName = townName;
                }
                break;
            case 20:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.TownSetId = b.ReadInt16();
                break;
            case 21:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.VIPExp = b.ReadInt32();
                break;
            case 22:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.VIPLevel = b.ReadInt16();
                break;
            case 23:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                string welcomeMessage = b.ReadString();
                if (welcomeMessage != null) {
                    a.WelcomeMessage = welcomeMessage;
                }
                break;
            default:
                if (a == null) {
                    a = new GCVisitAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // Unknown fields are skipped so extra fields from a newer sender do not stop the
                // read.
                b.SkipField();
                break;
            }
        }
        if (a == null) {
            a = new GCVisitAnsPacket();
            ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    
    /// <summary>
    /// Writes the error code as field 1 unless it is SUCCESS, and PcInfo as nested field 2 unless
    /// it is null.
    /// </summary>
    static void Write(GCPcInfoAnsPacket a, ProtoWriter b) {
        SubItemToken token;
        if (((object)a).GetType() != typeof(GCPcInfoAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(GCPcInfoAnsPacket), ((object)a).GetType());
        }
        ContentsErrorCode errorCode = a.ErrorCode;
        if ((errorCode != ContentsErrorCode.SUCCESS)) {
            const WireType wireType = WireType.Variant;
            ProtoWriter.WriteFieldHeader(1, wireType, b);
            ProtoWriter.WriteInt32((int)errorCode, b);
        }
        if ((a.PcInfo != null)) {
            const WireType wireType = WireType.String;
            ProtoWriter.WriteFieldHeader(2, wireType, b);
            // The PcInfo sub-message is framed by the token so its length prefix is filled in once
            // the nested Write finishes.
            token = ProtoWriter.StartSubItem(a.PcInfo, b);
            Write(a.PcInfo, b);
            ProtoWriter.EndSubItem(token, b);
        }
    }
    
    /// <summary>
    /// Reads the PC-info packet; the error code overwrites, and PcInfo merges into any existing
    /// object.
    /// </summary>
    static GCPcInfoAnsPacket Read(GCPcInfoAnsPacket a, ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
        switch (num) {
        case 1:
                if (a == null) {
                    a = new GCPcInfoAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                a.ErrorCode = ((ContentsErrorCode)b.ReadInt32());
                break;
            case 2:
                if (a == null) {
                    a = new GCPcInfoAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                // Passing the current PcInfo makes repeated field 2 occurrences merge into one
                // object; only a non-null result is assigned back.
                SimplePcData baseParam = a.PcInfo;
                SubItemToken pcInfoToken = ProtoReader.StartSubItem(b);
                SimplePcData simplePcData = Read(baseParam, b);
                ProtoReader.EndSubItem(pcInfoToken, b);
                SimplePcData result = simplePcData;
                if ((result != null)) {
                    a.PcInfo = result;
                }
                break;
            default:
                if (a == null) {
                    a = new GCPcInfoAnsPacket();
                    ProtoReader.NoteObject(a, b);
                }
                b.SkipField();
                break;
            }
        }
        // With no fields in the stream a new registered packet is returned, so the caller never
        // receives null.
        if (a == null) {
            a = new GCPcInfoAnsPacket();
            ProtoReader.NoteObject(a, b);
        }
        return a;
    }
}
