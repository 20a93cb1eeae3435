/*
 * Converts server-list and game records to and from the protobuf wire format using protobuf-net's
 * ProtoReader and ProtoWriter. Each Write checks that the object is exactly the expected type,
 * then emits its properties in ascending field-number order and omits any property that holds its
 * default value (0, null, enum 0 or false). Each Read loops over field headers, creates the target
 * object the first time it is needed, assigns each recognised field and skips unknown ones. Nested
 * messages are wrapped in StartSubItem/EndSubItem pairs, and GuildSkillValue's Write and Read call
 * the LvExp Write and Read for each list entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Fills GroupData_ from the reader, or from a fresh instance when GroupData_ is null, and
    /// returns it. Fields may arrive in any order, and a later occurrence of a scalar field
    /// overwrites an earlier one. Repeated and map fields are appended to any collection the
    /// instance already holds rather than replacing it.
    /// </summary>
    private static GroupData Read(SytaVia.GroupData GroupData_, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or the current sub-item, which ends
        // the loop; every case must consume its field's payload, or the next header read would
        // start in the middle of data.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // Every case creates the object lazily and registers it with the reader
                    // through NoteObject before assigning to it, so a caller can pass null and
                    // still get an instance back.
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    // The integer is cast straight to the enum with no range check, so a number
                    // with no named member (for example 99) is stored unchanged.
                    GroupData_.Condition = (SytaVia.ServerCondition)reader.ReadInt32();
                    break;
                case 2:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    string value_display = reader.ReadString();
                    // The property is assigned only when the read value is non-null, so in that
                    // case the property keeps whatever it held before.
                    if (value_display != null) GroupData_.DisplayGroupName = value_display;
                    break;
                case 3:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    string value_display_1 = reader.ReadString();
                    if (value_display_1 != null) GroupData_.DisplayName = value_display_1;
                    break;
                case 4:
                    {
                        if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                        // The existing dictionary is reused when present, so entries from several
                        // occurrences of field 4, or from an object passed in by the caller,
                        // accumulate in one collection.
                        var value_expand_config_tmp = GroupData_.ExpandConfig;
                        var value_expand_config = value_expand_config_tmp ?? new Dictionary<string, string>();
                        // The field number is captured so that TryReadFieldHeader below consumes
                        // the next header only when it repeats this same field; any other header
                        // is left for the outer loop.
                        var field2 = reader.FieldNumber;
                        do
                        {
                            // Each map entry is a length-delimited sub-message holding a key and
                            // value; the sub-item token bounds the entry read so that it cannot
                            // run past the entry's length.
                            SubItemToken subTokenExpandConfig = ProtoReader.StartSubItem(reader);
                            var expand_config_item = Read(default(KeyValuePair<string, string>), reader);
                            ProtoReader.EndSubItem(subTokenExpandConfig, reader);
                            ((ICollection<KeyValuePair<string, string>>)value_expand_config).Add(expand_config_item);
                        }
                        while (reader.TryReadFieldHeader(field2));
                        // The property setter runs only when a new dictionary had to be created;
                        // an existing one has already been filled in place. If the collection is a
                        // Dictionary, a repeated key makes Add throw an ArgumentException.
                        if (value_expand_config_tmp != value_expand_config) GroupData_.ExpandConfig = value_expand_config;
                        break;
                    }
                case 5:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    string value_group = reader.ReadString();
                    if (value_group != null) GroupData_.GroupName = value_group;
                    break;
                case 6:
                    {
                        if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                        // Same merge pattern as field 4: entries are appended to the existing
                        // L4Config dictionary or to a new one that is then assigned.
                        var value_l4_config_tmp = GroupData_.L4Config;
                        var value_l4_config = value_l4_config_tmp ?? new Dictionary<string, string>();
                        var field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken subTokenL4Config = ProtoReader.StartSubItem(reader);
                            var l4_config_item = Read(default(KeyValuePair<string, string>), reader);
                            ProtoReader.EndSubItem(subTokenL4Config, reader);
                            ((ICollection<KeyValuePair<string, string>>)value_l4_config).Add(l4_config_item);
                        }
                        while (reader.TryReadFieldHeader(field2));
                        if (value_l4_config_tmp != value_l4_config) GroupData_.L4Config = value_l4_config;
                        break;
                    }
                case 7:
                    {
                        if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                        var value_market_list_tmp = GroupData_.MarketList;
                        // MarketList accepts both repeated-integer encodings, and either way the
                        // values are appended to any list already present.
                        var value_market_list = value_market_list_tmp ?? new List<int>();
                        // A length-delimited wire type means the packed form: one field whose
                        // payload is a run of varints, read until the sub-item's length is used
                        // up. For example, the payload bytes 03 05 yield the two entries 3 and 5.
                        if (reader.WireType == WireType.String)
                        {
                            var subTokenMarketList = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader)) value_market_list.Add(reader.ReadInt32());
                            ProtoReader.EndSubItem(subTokenMarketList, reader);
                        }
                        else
                        {
                            // Otherwise each integer arrived as its own field-7 occurrence;
                            // consecutive occurrences are read in this loop, and later ones that
                            // are not consecutive come back through the switch and are appended as
                            // well.
                            var field2 = reader.FieldNumber;
                            do
                            {
                                value_market_list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field2));
                        }
                        if (value_market_list_tmp != value_market_list) GroupData_.MarketList = value_market_list;
                        break;
                    }
                case 8:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    GroupData_.ServerId = reader.ReadInt32();
                    break;
                case 9:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    GroupData_.State = (SytaVia.ServerStateType)reader.ReadInt32();
                    break;
                case 10:
                    {
                        if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                        // Same merge pattern as the other map fields, applied to StorageData.
                        var value_storage_data_tmp = GroupData_.StorageData;
                        var value_storage_data = value_storage_data_tmp ?? new Dictionary<string, string>();
                        var field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken subTokenStorageData = ProtoReader.StartSubItem(reader);
                            var storage_data_item = Read(default(KeyValuePair<string, string>), reader);
                            ProtoReader.EndSubItem(subTokenStorageData, reader);
                            ((ICollection<KeyValuePair<string, string>>)value_storage_data).Add(storage_data_item);
                        }
                        while (reader.TryReadFieldHeader(field2));
                        if (value_storage_data_tmp != value_storage_data) GroupData_.StorageData = value_storage_data;
                        break;
                    }
                case 11:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    GroupData_.Tag = (SytaVia.ServerTag)reader.ReadInt32();
                    break;
                case 12:
                    {
                        if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                        // Same merge pattern as the other map fields, applied to
                        // VersionControlData.
                        var value_version_control_data_tmp = GroupData_.VersionControlData;
                        var value_version_control_data = value_version_control_data_tmp ?? new Dictionary<string, string>();
                        var field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken subTokenVersionControlData = ProtoReader.StartSubItem(reader);
                            var version_control_data_item = Read(default(KeyValuePair<string, string>), reader);
                            ProtoReader.EndSubItem(subTokenVersionControlData, reader);
                            ((ICollection<KeyValuePair<string, string>>)value_version_control_data).Add(version_control_data_item);
                        }
                        while (reader.TryReadFieldHeader(field2));
                        if (value_version_control_data_tmp != value_version_control_data) GroupData_.VersionControlData = value_version_control_data;
                        break;
                    }
                case 13:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    GroupData_.Visible = (SytaVia.VisibleType)reader.ReadInt32();
                    break;
                case 14:
                    {
                        if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                        var value_white_ip_list_tmp = GroupData_.WhiteIpList;
                        // Each string in WhiteIpList is its own occurrence of field 14;
                        // consecutive occurrences are read together and appended in wire order.
                        var value_white_ip_list = value_white_ip_list_tmp ?? new List<string>();
                        var field2 = reader.FieldNumber;
                        do
                        {
                            value_white_ip_list.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(field2));
                        if (value_white_ip_list_tmp != value_white_ip_list) GroupData_.WhiteIpList = value_white_ip_list;
                        break;
                    }
                default:
                    if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
                    // Unrecognised field numbers are skipped according to their wire type, so data
                    // carrying extra fields still reads into the known properties.
                    reader.SkipField();
                    break;
            }
        }
        // An empty message never enters the switch, so this line still creates an instance;
        // reading zero bytes with a null target returns a new GroupData with default properties.
        if (GroupData_ == null) ProtoReader.NoteObject(GroupData_ = new SytaVia.GroupData(), reader);
        return GroupData_;
    }

    /// <summary>
    /// Writes ServerData fields 1 through 12. The caller must pass a non-null object, since its
    /// type is checked by calling GetType first.
    /// </summary>
    private static void Write(ServerData ServerData_, ProtoWriter writer)
    {
        // Only the exact ServerData type is accepted; a subclass instance throws instead of being
        // written without its extra members.
        if (ServerData_.GetType() != typeof(ServerData)) TypeModel.ThrowUnexpectedSubtype(typeof(ServerData), ServerData_.GetType());
        var value_expand_config = ServerData_.ExpandConfig;
        if (value_expand_config != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(value_expand_config, writer);
        }
        var value_external_ip = ServerData_.ExternalIp;
        if (value_external_ip != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(value_external_ip, writer);
        }
        var value_external_port = ServerData_.ExternalPort;
        // A port of 0 is omitted from the output, and reading an absent field leaves the target's
        // property unchanged. A zero therefore reads back as zero only when the target starts with
        // the default value.
        if (value_external_port != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value_external_port, writer);
        }
        var value_group_name = ServerData_.GroupName;
        if (value_group_name != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(value_group_name, writer);
        }
        var value_internal_ip = ServerData_.InternalIp;
        if (value_internal_ip != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(value_internal_ip, writer);
        }
        var value_internal_port = ServerData_.InternalPort;
        if (value_internal_port != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value_internal_port, writer);
        }
        var value_process_name = ServerData_.ProcessName;
        if (value_process_name != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(value_process_name, writer);
        }
        var value_revision = ServerData_.Revision;
        if (value_revision != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(value_revision, writer);
        }
        var value_server_name = ServerData_.ServerName;
        if (value_server_name != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            ProtoWriter.WriteString(value_server_name, writer);
        }
        var value_server_path = ServerData_.ServerPath;
        if (value_server_path != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            ProtoWriter.WriteString(value_server_path, writer);
        }
        var value_server_type = ServerData_.ServerType;
        // Enum values are compared against 0 and, when non-zero, written as their int value; enum
        // member 0 is never written.
        if (value_server_type != (SytaVia.ServerType)0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)value_server_type, writer);
        }
        var value_state = ServerData_.State;
        if (value_state != (SytaVia.ServerStateType)0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)value_state, writer);
        }
    }

    /// <summary>
    /// Mirror of the ServerData Write: field numbers 1–12 map to the same properties, strings are
    /// assigned only when non-null, and unknown fields are skipped.
    /// </summary>
    private static ServerData Read(SytaVia.ServerData ServerData_, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_expand_config = reader.ReadString();
                    if (value_expand_config != null) ServerData_.ExpandConfig = value_expand_config;
                    break;
                case 2:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_external_ip = reader.ReadString();
                    if (value_external_ip != null) ServerData_.ExternalIp = value_external_ip;
                    break;
                case 3:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    ServerData_.ExternalPort = reader.ReadInt32();
                    break;
                case 4:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_group_name = reader.ReadString();
                    if (value_group_name != null) ServerData_.GroupName = value_group_name;
                    break;
                case 5:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_internal_ip = reader.ReadString();
                    if (value_internal_ip != null) ServerData_.InternalIp = value_internal_ip;
                    break;
                case 6:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    ServerData_.InternalPort = reader.ReadInt32();
                    break;
                case 7:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_process_name = reader.ReadString();
                    if (value_process_name != null) ServerData_.ProcessName = value_process_name;
                    break;
                case 8:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_revision = reader.ReadString();
                    if (value_revision != null) ServerData_.Revision = value_revision;
                    break;
                case 9:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_server_name = reader.ReadString();
                    if (value_server_name != null) ServerData_.ServerName = value_server_name;
                    break;
                case 10:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    string value_server_path = reader.ReadString();
                    if (value_server_path != null) ServerData_.ServerPath = value_server_path;
                    break;
                case 11:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    // Enum fields are cast from the raw int with no validation, matching the int
                    // cast used by Write.
                    ServerData_.ServerType = (SytaVia.ServerType)reader.ReadInt32();
                    break;
                case 12:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    ServerData_.State = (SytaVia.ServerStateType)reader.ReadInt32();
                    break;
                default:
                    if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (ServerData_ == null) ProtoReader.NoteObject(ServerData_ = new SytaVia.ServerData(), reader);
        return ServerData_;
    }

    /// <summary>
    /// Writes Name as field 1 (skipped when it equals enum value 0) and Value as field 2 (skipped
    /// when null).
    /// </summary>
    private static void Write(SytaVia.SharedConfigInfo SharedConfigInfo_, ProtoWriter writer)
    {
        if (SharedConfigInfo_.GetType() != typeof(SytaVia.SharedConfigInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedConfigInfo), SharedConfigInfo_.GetType());
        var value_name = SharedConfigInfo_.Name;
        if (value_name != (SytaVia.GameConfigType)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)value_name, writer);
        }
        var value_value = SharedConfigInfo_.Value;
        if (value_value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(value_value, writer);
        }
    }

    /// <summary>
    /// Reads a SharedConfigInfo, creating one when the argument is null. An empty message yields an
    /// instance with Name at enum value 0 and Value at its default.
    /// </summary>
    private static SharedConfigInfo Read(SytaVia.SharedConfigInfo SharedConfigInfo_, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (SharedConfigInfo_ == null) ProtoReader.NoteObject(SharedConfigInfo_ = new SytaVia.SharedConfigInfo(), reader);
                    // The int is narrowed to short in a checked context before the enum cast, so a
                    // wire value outside -32768..32767 (for example 40000) throws
                    // OverflowException instead of wrapping.
                    SharedConfigInfo_.Name = (SytaVia.GameConfigType)checked((short)reader.ReadInt32());
                    break;
                case 2:
                    if (SharedConfigInfo_ == null) ProtoReader.NoteObject(SharedConfigInfo_ = new SytaVia.SharedConfigInfo(), reader);
                    string value_value = reader.ReadString();
                    if (value_value != null) SharedConfigInfo_.Value = value_value;
                    break;
                default:
                    if (SharedConfigInfo_ == null) ProtoReader.NoteObject(SharedConfigInfo_ = new SytaVia.SharedConfigInfo(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (SharedConfigInfo_ == null) ProtoReader.NoteObject(SharedConfigInfo_ = new SytaVia.SharedConfigInfo(), reader);
        return SharedConfigInfo_;
    }

    /// <summary>
    /// Writes LandIndex, skipped when 0, and then ProduceFinishTime.
    /// </summary>
    private static void Write(SytaVia.LandProduceInfo LandProduceInfo_, ProtoWriter writer)
    {
        if (LandProduceInfo_.GetType() != typeof(SytaVia.LandProduceInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LandProduceInfo), LandProduceInfo_.GetType());
        var value_land_index = LandProduceInfo_.LandIndex;
        if (value_land_index != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value_land_index, writer);
        }
        var value_produce_finish_time = LandProduceInfo_.ProduceFinishTime;
        // The time is written on every call, even when it holds its default value, and is encoded
        // by BclHelpers as a length-delimited sub-message rather than as a plain varint.
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        BclHelpers.WriteDateTime(value_produce_finish_time, writer);
    }

    /// <summary>
    /// Reads the land index and finish time; a missing field 2 leaves ProduceFinishTime at whatever
    /// value the target already had.
    /// </summary>
    private static LandProduceInfo Read(SytaVia.LandProduceInfo LandProduceInfo_, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (LandProduceInfo_ == null) ProtoReader.NoteObject(LandProduceInfo_ = new SytaVia.LandProduceInfo(), reader);
                    LandProduceInfo_.LandIndex = reader.ReadInt32();
                    break;
                case 2:
                    if (LandProduceInfo_ == null) ProtoReader.NoteObject(LandProduceInfo_ = new SytaVia.LandProduceInfo(), reader);
                    // BclHelpers.ReadDateTime consumes the same sub-message layout that
                    // BclHelpers.WriteDateTime produces in the matching Write.
                    System.DateTime value_produce_finish_time = BclHelpers.ReadDateTime(reader);
                    LandProduceInfo_.ProduceFinishTime = value_produce_finish_time;
                    break;
                default:
                    if (LandProduceInfo_ == null) ProtoReader.NoteObject(LandProduceInfo_ = new SytaVia.LandProduceInfo(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (LandProduceInfo_ == null) ProtoReader.NoteObject(LandProduceInfo_ = new SytaVia.LandProduceInfo(), reader);
        return LandProduceInfo_;
    }

    /// <summary>
    /// Writes the reward amount, id and type as varint fields 1–3, skipping each one that is zero.
    /// </summary>
    private static void Write(SytaVia.SimpleRewardItem SimpleRewardItem_, ProtoWriter writer)
    {
        if (SimpleRewardItem_.GetType() != typeof(SytaVia.SimpleRewardItem)) TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SimpleRewardItem), SimpleRewardItem_.GetType());
        var value_reward_amount = SimpleRewardItem_.RewardAmount;
        if (value_reward_amount != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value_reward_amount, writer);
        }
        var value_reward_id = SimpleRewardItem_.RewardId;
        // RewardId is a 64-bit value, so it is compared with 0L and written with WriteInt64.
        if (value_reward_id != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(value_reward_id, writer);
        }
        var value_reward_type = SimpleRewardItem_.RewardType;
        if (value_reward_type != (SytaVia.RewardType)0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)value_reward_type, writer);
        }
    }

    /// <summary>
    /// Reads the three reward fields; each read replaces the property, so a repeated field keeps
    /// the last value.
    /// </summary>
    private static SimpleRewardItem Read(SytaVia.SimpleRewardItem SimpleRewardItem_, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (SimpleRewardItem_ == null) ProtoReader.NoteObject(SimpleRewardItem_ = new SytaVia.SimpleRewardItem(), reader);
                    SimpleRewardItem_.RewardAmount = reader.ReadInt32();
                    break;
                case 2:
                    if (SimpleRewardItem_ == null) ProtoReader.NoteObject(SimpleRewardItem_ = new SytaVia.SimpleRewardItem(), reader);
                    // Read as Int64, matching the 64-bit write; reading it as Int32 would not keep
                    // ids beyond the int range.
                    SimpleRewardItem_.RewardId = reader.ReadInt64();
                    break;
                case 3:
                    if (SimpleRewardItem_ == null) ProtoReader.NoteObject(SimpleRewardItem_ = new SytaVia.SimpleRewardItem(), reader);
                    SimpleRewardItem_.RewardType = (SytaVia.RewardType)reader.ReadInt32();
                    break;
                default:
                    if (SimpleRewardItem_ == null) ProtoReader.NoteObject(SimpleRewardItem_ = new SytaVia.SimpleRewardItem(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (SimpleRewardItem_ == null) ProtoReader.NoteObject(SimpleRewardItem_ = new SytaVia.SimpleRewardItem(), reader);
        return SimpleRewardItem_;
    }

    /// <summary>
    /// Writes Exp, Level and MaxLevel, omitting 0 and false values.
    /// </summary>
    private static void Write(SytaVia.LvExp LvExp_, ProtoWriter writer)
    {
        if (LvExp_.GetType() != typeof(SytaVia.LvExp)) TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LvExp), LvExp_.GetType());
        var value_exp = LvExp_.Exp;
        if (value_exp != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value_exp, writer);
        }
        var value_level = LvExp_.Level;
        if (value_level != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // Level is written as a byte, and the Read below uses ReadByte on the same varint
            // field.
            ProtoWriter.WriteByte(value_level, writer);
        }
        var value_max_level = LvExp_.MaxLevel;
        // The flag is written only when it is true; false is represented by leaving the field out.
        if (value_max_level != false)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(value_max_level, writer);
        }
    }

    /// <summary>
    /// Reads Exp, Level and MaxLevel; an absent field leaves that property unchanged, so a new
    /// instance keeps 0 or false.
    /// </summary>
    private static LvExp Read(SytaVia.LvExp LvExp_, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (LvExp_ == null) ProtoReader.NoteObject(LvExp_ = new SytaVia.LvExp(), reader);
                    LvExp_.Exp = reader.ReadInt32();
                    break;
                case 2:
                    if (LvExp_ == null) ProtoReader.NoteObject(LvExp_ = new SytaVia.LvExp(), reader);
                    LvExp_.Level = reader.ReadByte();
                    break;
                case 3:
                    if (LvExp_ == null) ProtoReader.NoteObject(LvExp_ = new SytaVia.LvExp(), reader);
                    LvExp_.MaxLevel = reader.ReadBoolean();
                    break;
                default:
                    if (LvExp_ == null) ProtoReader.NoteObject(LvExp_ = new SytaVia.LvExp(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (LvExp_ == null) ProtoReader.NoteObject(LvExp_ = new SytaVia.LvExp(), reader);
        return LvExp_;
    }

    /// <summary>
    /// Writes LvExpList as repeated field 1, one length-delimited LvExp message per entry, in list
    /// order; a null list writes nothing.
    /// </summary>
    private static void Write(SytaVia.GuildSkillValue GuildSkillValue_, ProtoWriter writer)
    {
        if (GuildSkillValue_.GetType() != typeof(SytaVia.GuildSkillValue)) TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.GuildSkillValue), GuildSkillValue_.GetType());
        var value_lv_exp_list = GuildSkillValue_.LvExpList;
        if (value_lv_exp_list != null)
        {
            foreach (var item in value_lv_exp_list)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested write so that the entry's bytes
                // are length-prefixed; the call to Write in between resolves to the LvExp
                // overload.
                SubItemToken lv_exp_list_subtoken = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(lv_exp_list_subtoken, writer);
            }
        }
    }

    /// <summary>
    /// Reads a GuildSkillValue by collecting every field-1 entry into LvExpList and skipping any
    /// other field.
    /// </summary>
    private static GuildSkillValue Read(SytaVia.GuildSkillValue GuildSkillValue_, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (GuildSkillValue_ == null) ProtoReader.NoteObject(GuildSkillValue_ = new SytaVia.GuildSkillValue(), reader);
                        var value_lv_exp_list_tmp = GuildSkillValue_.LvExpList;
                        var value_lv_exp_list = value_lv_exp_list_tmp ?? new List<LvExp>();
                        // Captures field 1 so that consecutive LvExp entries are read in this
                        // loop; non-consecutive ones return through the switch and are appended to
                        // the same list.
                        var field2 = reader.FieldNumber;
                        do
                        {
                            SubItemToken lv_exp_list_subtoken = ProtoReader.StartSubItem(reader);
                            // A null target makes the LvExp Read create a new object for each
                            // entry, so entries never share an instance.
                            var lv_exp_item = Read((LvExp)null, reader);
                            ProtoReader.EndSubItem(lv_exp_list_subtoken, reader);
                            value_lv_exp_list.Add(lv_exp_item);
                        }
                        while (reader.TryReadFieldHeader(field2));
                        // The list is assigned back only when it was created here; an existing
                        // list has already been appended to in place.
                        if (value_lv_exp_list_tmp != value_lv_exp_list) GuildSkillValue_.LvExpList = value_lv_exp_list;
                        break;
                    }
                default:
                    if (GuildSkillValue_ == null) ProtoReader.NoteObject(GuildSkillValue_ = new SytaVia.GuildSkillValue(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (GuildSkillValue_ == null) ProtoReader.NoteObject(GuildSkillValue_ = new SytaVia.GuildSkillValue(), reader);
        return GuildSkillValue_;
    }

    /// <summary>
    /// Writes the reward amount as varint field 1 (skipped at 0) and the item id as string field 2
    /// (skipped when null).
    /// </summary>
    private static void Write(SytaVia.RewardItemData RewardItemData_, ProtoWriter writer)
    {
        if (RewardItemData_.GetType() != typeof(SytaVia.RewardItemData)) TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardItemData), RewardItemData_.GetType());
        var value_reward_amount = RewardItemData_.RewardAmount;
        if (value_reward_amount != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value_reward_amount, writer);
        }
        var value_reward_item_id = RewardItemData_.RewardItemId;
        // RewardItemId is a string here, unlike the 64-bit RewardId of SimpleRewardItem, so it is
        // written as a length-delimited field.
        if (value_reward_item_id != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(value_reward_item_id, writer);
        }
    }
}
