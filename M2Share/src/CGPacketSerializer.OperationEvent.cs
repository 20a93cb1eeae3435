/*
 * Encodes and decodes operation-event records in the protobuf wire format, using hand-written
 * ProtoWriter and ProtoReader routines on a TypeModel subclass. Each Write emits a field header
 * and a value for each member that differs from its wire default. Each Read loops over field
 * headers, creates its target object on the first field it sees, and skips numbers it does not
 * know. Nested messages sit between StartSubItem and EndSubItem calls, and these must be paired in
 * order around the inner Write or Read. OperationEventInfo is written either directly or wrapped
 * in field 703 of its IEquatable envelope; ICOperationEventInfo writes its event list through that
 * envelope, so each list element is nested two sub-items deep.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Concurrent;

#pragma warning disable 1591, 0612, 3021

public sealed partial class CGPacketSerializer : TypeModel
{

    /// <summary>
    /// Reads RewardItemData fields 1 (RewardAmount) and 2 (RewardItemId) until ReadFieldHeader
    /// returns zero, which marks the end of the current message or sub-item. A caller may pass
    /// null, as the OperationEventInfo list reader does; the object is then built on the first
    /// field and registered with NoteObject straight after construction.
    /// </summary>
    static SytaVia.RewardItemData Read(SytaVia.RewardItemData instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new SytaVia.RewardItemData(); ProtoReader.NoteObject(instance, source); }
                    instance.RewardAmount = source.ReadInt32();
                    break;
                case 2:
                    if(instance == null) { instance = new SytaVia.RewardItemData(); ProtoReader.NoteObject(instance, source); }
                    var _stringval = source.ReadString();
                    // A null string from the reader leaves any RewardItemId already on the
                    // instance unchanged.
                    if (_stringval != null) instance.RewardItemId = _stringval;
                    break;

                default:
                    if(instance == null) { instance = new SytaVia.RewardItemData(); ProtoReader.NoteObject(instance, source); }
                    // Unknown field numbers are skipped whole, so a message that carries extra
                    // fields still reads.
                    source.SkipField();
                    break;
            }
        }
        // An empty message yields a default-constructed object, never null.
        if(instance == null) { instance = new SytaVia.RewardItemData(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes EpicHeroRewardItemData as fields 1 to 3; a member at zero or null is omitted, and the
    /// reader then leaves it at whatever the constructor gave it.
    /// </summary>
    static void Write(SytaVia.EpicHeroRewardItemData instance, ProtoWriter dest)
    {
        // Only the exact type is accepted; an instance of a derived class throws instead of being
        // written.
        if (instance.GetType() != typeof(SytaVia.EpicHeroRewardItemData))
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.EpicHeroRewardItemData), instance.GetType());
        
        int num;
        // With CostCount 0, RewardAmount 3 and a non-null RewardItemId, only fields 2 and 3 are
        // emitted, both preceded by their headers.
        if((num = instance.CostCount) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if((num = instance.RewardAmount) != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        string val;
        if((val = instance.RewardItemId) != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        }
    }

    /// <summary>
    /// Mirrors the Write above field for field: 1 is CostCount, 2 is RewardAmount, 3 is
    /// RewardItemId, and anything else is skipped.
    /// </summary>
    static SytaVia.EpicHeroRewardItemData Read(SytaVia.EpicHeroRewardItemData instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new SytaVia.EpicHeroRewardItemData(); ProtoReader.NoteObject(instance, source); }
                    instance.CostCount = source.ReadInt32();
                    break;
                case 2:
                    if(instance == null) { instance = new SytaVia.EpicHeroRewardItemData(); ProtoReader.NoteObject(instance, source); }
                    instance.RewardAmount = source.ReadInt32();
                    break;
                case 3:
                    if(instance == null) { instance = new SytaVia.EpicHeroRewardItemData(); ProtoReader.NoteObject(instance, source); }
                    var _stringval = source.ReadString();
                    if (_stringval != null) instance.RewardItemId = _stringval;
                    break;

                default:
                    if(instance == null) { instance = new SytaVia.EpicHeroRewardItemData(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new SytaVia.EpicHeroRewardItemData(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes the interface-typed value as an envelope. A concrete OperationEventInfo goes in field
    /// 703 as a length-delimited sub-item whose body comes from the direct OperationEventInfo
    /// Write; any other implementation falls through to the type check on the else branch.
    /// </summary>
    static void Write(global::System.IEquatable<SytaVia.OperationEventInfo> instance, ProtoWriter dest)
    {
        if (instance is SytaVia.OperationEventInfo obj)
        {
            ProtoWriter.WriteFieldHeader(703, WireType.String, dest);
            // The token returned here must reach EndSubItem after the body has been written, so
            // the writer can close the sub-item it opened.
            var token = ProtoWriter.StartSubItem(null, dest);
            Write(obj, dest);
            ProtoWriter.EndSubItem(token, dest);
        } 
        else if (instance.GetType() != typeof(global::System.IEquatable<SytaVia.OperationEventInfo>)) TypeModel.ThrowUnexpectedSubtype(typeof(global::System.IEquatable<SytaVia.OperationEventInfo>), instance.GetType());
    }

    /// <summary>
    /// Reads the envelope form. Field 703 carries an OperationEventInfo body. Any other field is
    /// skipped, but only once an instance exists, because the interface type itself cannot be
    /// constructed.
    /// </summary>
    static global::System.IEquatable<SytaVia.OperationEventInfo> Read(global::System.IEquatable<SytaVia.OperationEventInfo> instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 703)
            {
                // If the caller supplied some other IEquatable implementation, a new
                // OperationEventInfo is created and ProtoReader.Merge carries the existing value
                // into it, which makes the cast below valid.
                if (instance != null && !(instance is SytaVia.OperationEventInfo))
                {
                    SytaVia.OperationEventInfo merged = new SytaVia.OperationEventInfo();
                    ProtoReader.NoteObject(merged, source);
                    instance = (global::System.IEquatable<SytaVia.OperationEventInfo>)ProtoReader.Merge(source, instance, merged);
                }
                // When instance is still null, the cast yields null and the inner Read creates the
                // object on its first field.
                SytaVia.OperationEventInfo eventInfo = (SytaVia.OperationEventInfo)instance;
                SubItemToken token = ProtoReader.StartSubItem(source);
                // The result replaces instance, so a second 703 field merges into the same object
                // instead of starting over.
                instance = Read(eventInfo, source);
                ProtoReader.EndSubItem(token, source);
            }
            else
            {
                // A foreign field that arrives before any 703 body cannot be attached to anything,
                // so reading fails here.
                if(instance == null) TypeModel.ThrowCannotCreateInstance(typeof(global::System.IEquatable<SytaVia.OperationEventInfo>));
                source.SkipField();
            }
        }
        // An envelope that holds no 703 field ends with an exception rather than returning null.
        if(instance == null) TypeModel.ThrowCannotCreateInstance(typeof(global::System.IEquatable<SytaVia.OperationEventInfo>));
        return instance;
    }

    /// <summary>
    /// Writes all nineteen OperationEventInfo members, numbered 1 to 19, each guarded by its own
    /// default check except the two DateTime fields.
    /// </summary>
    static void Write(SytaVia.OperationEventInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(SytaVia.OperationEventInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.OperationEventInfo), instance.GetType());
        
        bool boolean;
        // Enabled is written only when true; false is the wire default, so leaving it out reads
        // back the same.
        if((boolean = instance.Enabled) == true)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(boolean, dest);
        }
        // EndTime has no default check, so field 2 is emitted every time, even for
        // DateTime.MinValue. BclHelpers writes it as a nested value, which is why the header uses
        // WireType.String.
        global::System.DateTime val = instance.EndTime;
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        BclHelpers.WriteDateTime(val, dest);
        SytaVia.OperationEventCategory enu;
        // Enums are sent as their int value and omitted when zero; the same pattern repeats for
        // EventType, RecycleType and ReqType.
        if((enu = instance.EventCategory) != (SytaVia.OperationEventCategory)0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)enu, dest);
        }
        string val_string;
        if((val_string = instance.EventSubCategory) != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(val_string, dest);
        }
        SytaVia.OperationEventType enuType;
        if((enuType = instance.EventType) != (SytaVia.OperationEventType)0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)enuType, dest);
        }
        int num;
        if((num = instance.GroupId) != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if((num = instance.GroupIndex) != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if((num = instance.Id) != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if((num = instance.LimitCount) != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if((num = instance.Param1) != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        long num_long;
        // Param2 is the only 64-bit member here, so it needs its own long variable and WriteInt64.
        if((num_long = instance.Param2) != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt64(num_long, dest);
        }
        if((num = instance.Param3) != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        SytaVia.OperationEventRecycleType enuRecycle;
        if((enuRecycle = instance.RecycleType) != (SytaVia.OperationEventRecycleType)0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)enuRecycle, dest);
        }
        SytaVia.OperationEventReqType enuReq;
        if((enuReq = instance.ReqType) != (SytaVia.OperationEventReqType)0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)enuReq, dest);
        }
        if((num = instance.ReqValue) != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        // Each reward is written as its own field-16 entry holding a sub-item, so a list of three
        // yields three headers. A null or empty list writes nothing at all.
        global::System.Collections.Generic.List<SytaVia.RewardItemData> _RewardInfoList = instance.RewardInfoList;
        if(_RewardInfoList != null)
        {
            var rewards = _RewardInfoList;
            for (int i = 0; i < rewards.Count; ++i)
            {
                SytaVia.RewardItemData elem = rewards[i];
                ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(elem, dest);
                Write(elem, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Market types are written unpacked, one field-17 varint per element: a list holding 2 and
        // 5 becomes two separate field-17 entries.
        global::System.Collections.Generic.List<int> _ServiceMarketTypeList = instance.ServiceMarketTypeList;
        if(_ServiceMarketTypeList != null)
        {
            var marketTypes = _ServiceMarketTypeList;
            for (int i = 0; i < marketTypes.Count; ++i)
            {
                ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
                ProtoWriter.WriteInt32(marketTypes[i], dest);
            }
        }
        // The DateTime variable from EndTime is reused here. StartTime is likewise always written,
        // as field 18.
        val = instance.StartTime;
        ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
        BclHelpers.WriteDateTime(val, dest);
        if((val_string = instance.Title) != null)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
            ProtoWriter.WriteString(val_string, dest);
        }
    }

    /// <summary>
    /// Reads OperationEventInfo field by field, creating the object on the first field seen and
    /// leaving members that are absent from the data untouched.
    /// </summary>
    static SytaVia.OperationEventInfo Read(SytaVia.OperationEventInfo instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            bool val_bool;
            string val_string;
            int val_int32;
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_bool = source.ReadBoolean();
                    instance.Enabled = val_bool;
                    break;
                case 2:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    global::System.DateTime val_DateTime = BclHelpers.ReadDateTime(source);
                    instance.EndTime = val_DateTime;
                    break;
                case 3:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    // The int is cast to the enum with no range check, so a number with no named
                    // member is stored as it stands.
                    SytaVia.OperationEventCategory EventCategoryR0 = (SytaVia.OperationEventCategory)source.ReadInt32();
                    instance.EventCategory = EventCategoryR0;
                    break;
                case 4:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_string = source.ReadString();
                    if (val_string != null) instance.EventSubCategory = val_string;
                    break;
                case 5:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    SytaVia.OperationEventType EventTypeR0 = (SytaVia.OperationEventType)source.ReadInt32();
                    instance.EventType = EventTypeR0;
                    break;
                case 6:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.GroupId = val_int32;
                    break;
                case 7:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.GroupIndex = val_int32;
                    break;
                case 8:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.Id = val_int32;
                    break;
                case 9:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.LimitCount = val_int32;
                    break;
                case 10:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.Param1 = val_int32;
                    break;
                case 11:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    // Field 11 is read as a 64-bit value to match the WriteInt64 used for Param2.
                    long val_int64 = source.ReadInt64();
                    instance.Param2 = val_int64;
                    break;
                case 12:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.Param3 = val_int32;
                    break;
                case 13:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    SytaVia.OperationEventRecycleType RecycleTypeR0 = (SytaVia.OperationEventRecycleType)source.ReadInt32();
                    instance.RecycleType = RecycleTypeR0;
                    break;
                case 14:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    SytaVia.OperationEventReqType ReqTypeR0 = (SytaVia.OperationEventReqType)source.ReadInt32();
                    instance.ReqType = ReqTypeR0;
                    break;
                case 15:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.ReqValue = val_int32;
                    break;
                case 16:
                {
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    // The list already on the instance is kept and appended to; a new list is
                    // created only when none exists.
                    global::System.Collections.Generic.List<SytaVia.RewardItemData> _RewardInfoList = instance.RewardInfoList;
                    global::System.Collections.Generic.List<SytaVia.RewardItemData> _RewardInfoList_orig = _RewardInfoList;
                    if(_RewardInfoList == null) _RewardInfoList = new global::System.Collections.Generic.List<SytaVia.RewardItemData>();
                    // The field number is captured so that TryReadFieldHeader consumes only the
                    // immediately following headers with that number. A later, non-adjacent field
                    // 16 re-enters this case and appends to the list that is now stored on the
                    // instance.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing null makes the element reader build a fresh RewardItemData for
                        // every entry, rather than overwriting one shared object.
                        SytaVia.RewardItemData val_private_RewardItemData = Read((SytaVia.RewardItemData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        _RewardInfoList.Add(val_private_RewardItemData);
                    }
                    while(source.TryReadFieldHeader(fieldNumber));
                    // The list is assigned back only when a new one was created here; an existing
                    // list was filled in place already.
                    if(!object.ReferenceEquals(_RewardInfoList_orig, _RewardInfoList))
                    {
                        instance.RewardInfoList = _RewardInfoList;
                    }
                    break;
                }
                case 17:
                {
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    global::System.Collections.Generic.List<int> _ServiceMarketTypeList = instance.ServiceMarketTypeList;
                    global::System.Collections.Generic.List<int> _ServiceMarketTypeList_orig = _ServiceMarketTypeList;
                    if(_ServiceMarketTypeList == null) _ServiceMarketTypeList = new global::System.Collections.Generic.List<int>();
                    // Both encodings are accepted. A varint wire type means one element per
                    // header; WireType.String means a packed, length-delimited block of varints.
                    if(source.WireType != WireType.String)
                    {
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            val_int32 = source.ReadInt32();
                            _ServiceMarketTypeList.Add(val_int32);
                        }
                        while(source.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // HasSubValue reports true while bytes remain in the packed block. A block
                        // holding the varints 2 and 5 therefore adds two elements and then stops
                        // at the block's end.
                        while(ProtoReader.HasSubValue(WireType.Variant, source) != false)
                        {
                            val_int32 = source.ReadInt32();
                            _ServiceMarketTypeList.Add(val_int32);
                        }
                        ProtoReader.EndSubItem(token, source);
                    }
                    // As with the reward list, a newly built list is stored on the instance, and
                    // an existing one was extended in place.
                    if(!object.ReferenceEquals(_ServiceMarketTypeList_orig, _ServiceMarketTypeList))
                    {
                        instance.ServiceMarketTypeList = _ServiceMarketTypeList;
                    }
                    break;
                }
                case 18:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    global::System.DateTime val_DateTimeR0 = BclHelpers.ReadDateTime(source);
                    instance.StartTime = val_DateTimeR0;
                    break;
                case 19:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    val_string = source.ReadString();
                    // As with the other strings, a null read keeps the Title already on the
                    // instance.
                    if (val_string != null) instance.Title = val_string;
                    break;

                default:
                    if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        // A message with no fields still returns a new, registered OperationEventInfo.
        if(instance == null) { instance = new SytaVia.OperationEventInfo(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes PcOperationEventProgress as fields 1 to 7. The type check rejects derived instances,
    /// zero and false members are omitted, and ResetTime is always written.
    /// </summary>
    static void Write(SytaVia.PcOperationEventProgress instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(SytaVia.PcOperationEventProgress))
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PcOperationEventProgress), instance.GetType());
        
        int num;
        if((num = instance.EventId) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        SytaVia.OperationEventType enu;
        if((enu = instance.EventType) != (SytaVia.OperationEventType)0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)enu, dest);
        }
        bool boolean;
        // IsComplete and IsRecvReward are each written only when true, so false reads back as the
        // default.
        if((boolean = instance.IsComplete) == true)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(boolean, dest);
        }
        if((boolean = instance.IsRecvReward) == true)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(boolean, dest);
        }
        if((num = instance.LimitCount) != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if((num = instance.ProgressCount) != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        // ResetTime carries no default check, so field 7 appears in every encoded progress record.
        global::System.DateTime val = instance.ResetTime;
        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        BclHelpers.WriteDateTime(val, dest);
    }

    /// <summary>
    /// Mirrors the progress Write: the same seven field numbers, object creation on the first
    /// field, and unknown fields skipped.
    /// </summary>
    static SytaVia.PcOperationEventProgress Read(SytaVia.PcOperationEventProgress instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int val_int32;
            bool val_bool;
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.EventId = val_int32;
                    break;
                case 2:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    // The event type is cast from int without validation, the same as in
                    // OperationEventInfo.
                    SytaVia.OperationEventType EventTypeR0 = (SytaVia.OperationEventType)source.ReadInt32();
                    instance.EventType = EventTypeR0;
                    break;
                case 3:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    val_bool = source.ReadBoolean();
                    instance.IsComplete = val_bool;
                    break;
                case 4:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    val_bool = source.ReadBoolean();
                    instance.IsRecvReward = val_bool;
                    break;
                case 5:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.LimitCount = val_int32;
                    break;
                case 6:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    val_int32 = source.ReadInt32();
                    instance.ProgressCount = val_int32;
                    break;
                case 7:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    global::System.DateTime val_DateTime = BclHelpers.ReadDateTime(source);
                    instance.ResetTime = val_DateTime;
                    break;

                default:
                    if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        // An empty progress message returns a default-constructed object.
        if(instance == null) { instance = new SytaVia.PcOperationEventProgress(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes ICOperationEventInfo as fields 1 to 14, accepting only the exact type. Strings are
    /// omitted when null, numbers and enums when zero, and both DateTime fields are always written.
    /// </summary>
    static void Write(SytaVia.ICOperationEventInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(SytaVia.ICOperationEventInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ICOperationEventInfo), instance.GetType());
        
        int num;
        if((num = instance.BeginStageId) != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        string val;
        if((val = instance.BgImage) != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        }
        if((val = instance.Contents) != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        }
        if((num = instance.EndStageId) != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        // EndTime is written as field 5 whatever its value; the variable is reused later for
        // StartTime.
        global::System.DateTime val_DateTime = instance.EndTime;
        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        BclHelpers.WriteDateTime(val_DateTime, dest);
        // Each event becomes a field-6 sub-item that holds the envelope, which in turn holds a
        // field-703 sub-item with the event's own fields. Two events therefore produce two field-6
        // entries, each wrapping one 703 entry.
        global::System.Collections.Generic.List<SytaVia.OperationEventInfo> _EventInfoList = instance.EventInfoList;
        if(_EventInfoList != null)
        {
            var eventInfos = _EventInfoList;
            for (int i = 0; i < eventInfos.Count; ++i)
            {
                SytaVia.OperationEventInfo elem = eventInfos[i];
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(elem, dest);
                // The explicit cast selects the envelope overload rather than the direct
                // OperationEventInfo Write. Removing it would drop the 703 layer and change the
                // nesting that the envelope Read expects.
                Write((global::System.IEquatable<SytaVia.OperationEventInfo>)elem, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        SytaVia.OperationEventMenuType enu;
        if((enu = instance.EventMenuType) != (SytaVia.OperationEventMenuType)0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)enu, dest);
        }
        if((num = instance.Id) != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if((num = instance.ImageHeight) != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        SytaVia.OperationEventLabelType enuLabel;
        if((enuLabel = instance.Label) != (SytaVia.OperationEventLabelType)0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)enuLabel, dest);
        }
        if((val = instance.LinkUrl) != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        }
        byte byte_;
        // SortIndex is a byte: it is written with WriteByte as a varint and omitted when zero.
        if((byte_ = instance.SortIndex) != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteByte(byte_, dest);
        }
        // StartTime is emitted as field 13 even when it holds the default DateTime.
        val_DateTime = instance.StartTime;
        ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
        BclHelpers.WriteDateTime(val_DateTime, dest);
        // Title is the last field, 14, and is written only when it is not null.
        if((val = instance.Title) != null)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        }
    }

}
