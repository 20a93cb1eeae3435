/*
 * Decodes and encodes a family of sequence messages in the protobuf wire format through
 * protobuf-net's ProtoReader and ProtoWriter. The ICDataSequence reader stores its own field 1 and
 * treats every other field number it knows as a subtype marker. Each marker swaps the object being
 * built for the matching derived type, carries over what was already read, and hands the nested
 * body to that subtype's Read overload. The SaleCoin, SaleCash, SalePackage, OperationEvent and
 * Bingo readers collect field 1 as a repeated list of nested messages, and each element is decoded
 * through a base-type Read overload. Each Write overload mirrors this: it rejects any value whose
 * runtime type is not exactly the declared one, then emits every list element as a
 * length-delimited field 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads one ICDataSequence body, starting from obj, which may be null or a partly filled
    /// instance. The object returned may be a different, derived instance from the one passed in,
    /// so callers must use the return value rather than their original reference. The loop ends
    /// when ReadFieldHeader yields 0, which marks the end of the current message or sub-item.
    /// </summary>
    private static global::SytaVia.ICDataSequence Read(global::SytaVia.ICDataSequence obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // One token variable serves every subtype case. Each case pairs its own StartSubItem
            // with an EndSubItem before the next field header is read.
            global::ProtoBuf.SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    // The base object is created lazily. When a subtype marker arrives first, obj
                    // is still null, and the subtype's own Read is left to create the instance.
                    // NoteObject registers each new instance with the reader as soon as it exists.
                    if (obj == null) { obj = new global::SytaVia.ICDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // Field 1 is the only value stored on the base type in this reader. If it
                    // arrives after a subtype marker, it lands on the derived object, because obj
                    // has already been replaced by then.
                    obj.Sequence = reader.ReadInt64();
                    continue;
                // Field 624 marks a PVP1TimeDataSequence, and there are three starting states. If
                // obj is null, the cast below yields null and the nested Read is left to create
                // the instance. If obj is already of this type, it is reused. Otherwise a new
                // instance is created and Merge carries the state read so far into it. Example:
                // Sequence = 5 arrives under field 1, then field 624 arrives; created receives
                // Sequence 5 through Merge, and the nested body is read on top of it.
                case 624:
                    if (obj != null && !(obj is global::SytaVia.PVP1TimeDataSequence))
                    {
                        var created = new global::SytaVia.PVP1TimeDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        // Merge's result is cast back to the base type so that it can be stored in
                        // obj; the cast on the next line then narrows it to the subtype.
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var PVP1TimeDataSequence = (global::SytaVia.PVP1TimeDataSequence)obj;
                    // StartSubItem limits the reader to the length-delimited body of this field,
                    // so the nested Read stops at the end of that body instead of consuming the
                    // outer message. EndSubItem, called with the same token, restores the outer
                    // limit; the two calls must stay paired and in this order.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    PVP1TimeDataSequence = Read(PVP1TimeDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Reassigning obj makes later fields, including a late field 1, apply to the
                    // derived instance, and it is this instance that the method returns.
                    obj = PVP1TimeDataSequence;
                    continue;
                // Field 713 selects SaleCoinDataSequence through the same swap, merge and recurse
                // steps as field 624. Its body is read by the SaleCoinDataSequence overload below,
                // which fills SaleCoin.
                case 713:
                    if (obj != null && !(obj is global::SytaVia.SaleCoinDataSequence))
                    {
                        var created = new global::SytaVia.SaleCoinDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var SaleCoinDataSequence = (global::SytaVia.SaleCoinDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SaleCoinDataSequence = Read(SaleCoinDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = SaleCoinDataSequence;
                    continue;
                // Field 725 selects SaleCashDataSequence, whose body is read by the overload
                // further down into SaleCash.
                case 725:
                    if (obj != null && !(obj is global::SytaVia.SaleCashDataSequence))
                    {
                        var created = new global::SytaVia.SaleCashDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var SaleCashDataSequence = (global::SytaVia.SaleCashDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SaleCashDataSequence = Read(SaleCashDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = SaleCashDataSequence;
                    continue;
                // Field 726 selects SalePackageDataSequence, and its reader below fills
                // SalePackage.
                case 726:
                    if (obj != null && !(obj is global::SytaVia.SalePackageDataSequence))
                    {
                        var created = new global::SytaVia.SalePackageDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var SalePackageDataSequence = (global::SytaVia.SalePackageDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SalePackageDataSequence = Read(SalePackageDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = SalePackageDataSequence;
                    continue;
                // Field 804 selects OperationEventSequence. Its body is read below into a list of
                // ICOperationEventInfo elements.
                case 804:
                    if (obj != null && !(obj is global::SytaVia.OperationEventSequence))
                    {
                        var created = new global::SytaVia.OperationEventSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var OperationEventSequence = (global::SytaVia.OperationEventSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    OperationEventSequence = Read(OperationEventSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = OperationEventSequence;
                    continue;
                // Field 816 selects ProhibitedWordSequence. Each case number is the wire key for
                // its subtype, so renumbering a case stops data written with the old key from
                // reaching that subtype; such data would fall into the default branch and be
                // skipped.
                case 816:
                    if (obj != null && !(obj is global::SytaVia.ProhibitedWordSequence))
                    {
                        var created = new global::SytaVia.ProhibitedWordSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var ProhibitedWordSequence = (global::SytaVia.ProhibitedWordSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    ProhibitedWordSequence = Read(ProhibitedWordSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = ProhibitedWordSequence;
                    continue;
                // Field 820 selects SaleCoinPackageDataSequence by the same path.
                case 820:
                    if (obj != null && !(obj is global::SytaVia.SaleCoinPackageDataSequence))
                    {
                        var created = new global::SytaVia.SaleCoinPackageDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var SaleCoinPackageDataSequence = (global::SytaVia.SaleCoinPackageDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SaleCoinPackageDataSequence = Read(SaleCoinPackageDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = SaleCoinPackageDataSequence;
                    continue;
                // Field 892 selects LobbyIconDataSequence by the same path.
                case 892:
                    if (obj != null && !(obj is global::SytaVia.LobbyIconDataSequence))
                    {
                        var created = new global::SytaVia.LobbyIconDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var LobbyIconDataSequence = (global::SytaVia.LobbyIconDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    LobbyIconDataSequence = Read(LobbyIconDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = LobbyIconDataSequence;
                    continue;
                // Field 910 selects LoginBonusDataSequence by the same path.
                case 910:
                    if (obj != null && !(obj is global::SytaVia.LoginBonusDataSequence))
                    {
                        var created = new global::SytaVia.LoginBonusDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var LoginBonusDataSequence = (global::SytaVia.LoginBonusDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    LoginBonusDataSequence = Read(LoginBonusDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = LoginBonusDataSequence;
                    continue;
                // Field 919 selects WorldBossEventSequence by the same path.
                case 919:
                    if (obj != null && !(obj is global::SytaVia.WorldBossEventSequence))
                    {
                        var created = new global::SytaVia.WorldBossEventSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var WorldBossEventSequence = (global::SytaVia.WorldBossEventSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    WorldBossEventSequence = Read(WorldBossEventSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = WorldBossEventSequence;
                    continue;
                // Field 1104 selects EpicHeroEventSequence. If two different markers appear in one
                // message, the second finds obj of the first marker's type, so it creates and
                // merges again. The result is therefore of the type named by the last marker.
                case 1104:
                    if (obj != null && !(obj is global::SytaVia.EpicHeroEventSequence))
                    {
                        var created = new global::SytaVia.EpicHeroEventSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var EpicHeroEventSequence = (global::SytaVia.EpicHeroEventSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    EpicHeroEventSequence = Read(EpicHeroEventSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = EpicHeroEventSequence;
                    continue;
                // Field 1124 selects PVP3TimeDataSequence by the same path.
                case 1124:
                    if (obj != null && !(obj is global::SytaVia.PVP3TimeDataSequence))
                    {
                        var created = new global::SytaVia.PVP3TimeDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var PVP3TimeDataSequence = (global::SytaVia.PVP3TimeDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    PVP3TimeDataSequence = Read(PVP3TimeDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = PVP3TimeDataSequence;
                    continue;
                // Field 1132 selects RaidTimeDataSequence by the same path.
                case 1132:
                    if (obj != null && !(obj is global::SytaVia.RaidTimeDataSequence))
                    {
                        var created = new global::SytaVia.RaidTimeDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var RaidTimeDataSequence = (global::SytaVia.RaidTimeDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    RaidTimeDataSequence = Read(RaidTimeDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = RaidTimeDataSequence;
                    continue;
                // Field 1175 selects ConnecitonTimeDataSequence by the same path.
                case 1175:
                    if (obj != null && !(obj is global::SytaVia.ConnecitonTimeDataSequence))
                    {
                        var created = new global::SytaVia.ConnecitonTimeDataSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var ConnecitonTimeDataSequence = (global::SytaVia.ConnecitonTimeDataSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    ConnecitonTimeDataSequence = Read(ConnecitonTimeDataSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = ConnecitonTimeDataSequence;
                    continue;
                // Field 1325 selects BingoEventSequence. Its body is read below into
                // ICBingoEventInfo elements.
                case 1325:
                    if (obj != null && !(obj is global::SytaVia.BingoEventSequence))
                    {
                        var created = new global::SytaVia.BingoEventSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var BingoEventSequence = (global::SytaVia.BingoEventSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    BingoEventSequence = Read(BingoEventSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = BingoEventSequence;
                    continue;
                // Field 1337 selects PhoneNumberEventSequence by the same path.
                case 1337:
                    if (obj != null && !(obj is global::SytaVia.PhoneNumberEventSequence))
                    {
                        var created = new global::SytaVia.PhoneNumberEventSequence();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = (global::SytaVia.ICDataSequence)global::ProtoBuf.ProtoReader.Merge(reader, obj, created);
                    }
                    var PhoneNumberEventSequence = (global::SytaVia.PhoneNumberEventSequence)obj;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    PhoneNumberEventSequence = Read(PhoneNumberEventSequence, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj = PhoneNumberEventSequence;
                    continue;
                // An unknown field number still forces creation of a base instance, so the result
                // is non-null. SkipField then discards the payload according to its wire type,
                // which lets the read continue past fields this reader does not handle.
                default:
                    if (obj == null) { obj = new global::SytaVia.ICDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    continue;
            }
        }
        // This line is reached with obj still null only when the body held no fields at all. An
        // empty sub-message therefore decodes to a default ICDataSequence rather than null.
        if (obj == null) { obj = new global::SytaVia.ICDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes the SaleCoin list of a SaleCoinDataSequence. The exact-type check throws for any
    /// derived runtime type, because this overload writes only the list declared on this type.
    /// </summary>
    private static void Write(global::SytaVia.SaleCoinDataSequence value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::SytaVia.SaleCoinDataSequence)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.SaleCoinDataSequence), value.GetType());
        // A null list writes nothing, and an empty list also writes nothing. In both cases field 1
        // is absent from the output, so a reader cannot tell one from the other.
        if (value.SaleCoin is not null)
        {
            var __pbn__SaleCoin = value.SaleCoin;
            foreach (var item in __pbn__SaleCoin)
            {
                // Each element gets its own field-1 header with the length-delimited wire type.
                // The elements are not packed, which matches the reader's loop that repeats on the
                // same field number.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem bracket the element so that its byte length can be
                // written as the length prefix. They must stay paired around the element write.
                var token__pbn__SaleCoin = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The element is encoded through the SaleDataBase overload. The reader decodes it
                // through the same overload and casts it back to SaleCoinData, so both sides agree
                // on the base-level layout.
                Write((global::SytaVia.SaleDataBase)item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token__pbn__SaleCoin, writer);
            }
        }
    }

    /// <summary>
    /// Reads a SaleCoinDataSequence body. When obj is null, an instance is created on the first
    /// field or, if no field arrives, at the end.
    /// </summary>
    private static global::SytaVia.SaleCoinDataSequence Read(global::SytaVia.SaleCoinDataSequence obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::SytaVia.SaleCoinDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // newVal keeps the original reference, so that after the loop the code can
                    // tell whether it appended to the existing list or built a new one.
                    var oldVal__pbn__SaleCoin = obj.SaleCoin;
                    var newVal__pbn__SaleCoin = oldVal__pbn__SaleCoin;
                    // A null SaleCoin gets a fresh list; otherwise elements are appended to the
                    // existing list, so reading into a populated object merges rather than
                    // replaces. Example: if SaleCoin already holds 3 items and 2 arrive, the same
                    // list ends with 5 items. If SaleCoin is null and 2 arrive, a new 2-item list
                    // is assigned.
                    if (oldVal__pbn__SaleCoin is null) oldVal__pbn__SaleCoin = new global::System.Collections.Generic.List<global::SytaVia.SaleCoinData>();
                    // The current field number is kept so that TryReadFieldHeader consumes only
                    // further headers with that same number. Any other header is left for the
                    // outer ReadFieldHeader loop.
                    int num__pbn__SaleCoin = reader.FieldNumber;
                    do
                    {
                        global::SytaVia.SaleCoinData __pbn__SaleCoin;
                        var token__pbn__SaleCoin = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes the SaleDataBase reader build a fresh element. The
                        // cast throws InvalidCastException if the body decodes to a SaleDataBase
                        // that is not a SaleCoinData.
                        __pbn__SaleCoin = (global::SytaVia.SaleCoinData)Read((global::SytaVia.SaleDataBase)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token__pbn__SaleCoin, reader);
                        oldVal__pbn__SaleCoin.Add(__pbn__SaleCoin);
                    } while (reader.TryReadFieldHeader(num__pbn__SaleCoin));
                    // Only a newly created list needs assigning. When the existing list was
                    // appended in place, the reference is unchanged and the property is left
                    // alone.
                    newVal__pbn__SaleCoin = ReferenceEquals(newVal__pbn__SaleCoin, oldVal__pbn__SaleCoin) ? null : oldVal__pbn__SaleCoin;
                    if (newVal__pbn__SaleCoin is not null) obj.SaleCoin = newVal__pbn__SaleCoin;
                    continue;
                default:
                    // As in the base reader, an unknown field still yields a non-null instance
                    // before its payload is skipped.
                    if (obj == null) { obj = new global::SytaVia.SaleCoinDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    continue;
            }
        }
        // A body with no fields yields a default SaleCoinDataSequence rather than null.
        if (obj == null) { obj = new global::SytaVia.SaleCoinDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes SaleCash in the same way as the SaleCoin writer. Each element goes through the
    /// SaleDataBase overload under its own field-1 header.
    /// </summary>
    private static void Write(global::SytaVia.SaleCashDataSequence value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::SytaVia.SaleCashDataSequence)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.SaleCashDataSequence), value.GetType());
        // Both a null list and an empty list leave field 1 out entirely.
        if (value.SaleCash is not null)
        {
            var __pbn__SaleCash = value.SaleCash;
            foreach (var item in __pbn__SaleCash)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token__pbn__SaleCash = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write((global::SytaVia.SaleDataBase)item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token__pbn__SaleCash, writer);
            }
        }
    }

    /// <summary>
    /// Reads a SaleCashDataSequence body with the same append-or-create handling of field 1 as the
    /// SaleCoin reader.
    /// </summary>
    private static global::SytaVia.SaleCashDataSequence Read(global::SytaVia.SaleCashDataSequence obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::SytaVia.SaleCashDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var oldVal__pbn__SaleCash = obj.SaleCash;
                    var newVal__pbn__SaleCash = oldVal__pbn__SaleCash;
                    // Elements are appended to an existing SaleCash list, or to a new list that is
                    // assigned after the loop.
                    if (oldVal__pbn__SaleCash is null) oldVal__pbn__SaleCash = new global::System.Collections.Generic.List<global::SytaVia.SaleCashData>();
                    int num__pbn__SaleCash = reader.FieldNumber;
                    do
                    {
                        global::SytaVia.SaleCashData __pbn__SaleCash;
                        var token__pbn__SaleCash = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The SaleDataBase reader builds each element, and the cast to
                        // SaleCashData throws if a different sale type arrives in this list.
                        __pbn__SaleCash = (global::SytaVia.SaleCashData)Read((global::SytaVia.SaleDataBase)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token__pbn__SaleCash, reader);
                        oldVal__pbn__SaleCash.Add(__pbn__SaleCash);
                    } while (reader.TryReadFieldHeader(num__pbn__SaleCash));
                    // The property is reassigned only when a new list was created.
                    newVal__pbn__SaleCash = ReferenceEquals(newVal__pbn__SaleCash, oldVal__pbn__SaleCash) ? null : oldVal__pbn__SaleCash;
                    if (newVal__pbn__SaleCash is not null) obj.SaleCash = newVal__pbn__SaleCash;
                    continue;
                default:
                    if (obj == null) { obj = new global::SytaVia.SaleCashDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    continue;
            }
        }
        if (obj == null) { obj = new global::SytaVia.SaleCashDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes SalePackage, routing every element through the SaleDataBase overload so that the
    /// reader's base-level decode matches it.
    /// </summary>
    private static void Write(global::SytaVia.SalePackageDataSequence value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::SytaVia.SalePackageDataSequence)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.SalePackageDataSequence), value.GetType());
        if (value.SalePackage is not null)
        {
            var __pbn__SalePackage = value.SalePackage;
            foreach (var item in __pbn__SalePackage)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token__pbn__SalePackage = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write((global::SytaVia.SaleDataBase)item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token__pbn__SalePackage, writer);
            }
        }
    }

    /// <summary>
    /// Reads a SalePackageDataSequence body. Repeated field-1 entries are gathered in one pass by
    /// the inner do-while loop.
    /// </summary>
    private static global::SytaVia.SalePackageDataSequence Read(global::SytaVia.SalePackageDataSequence obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::SytaVia.SalePackageDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var oldVal__pbn__SalePackage = obj.SalePackage;
                    var newVal__pbn__SalePackage = oldVal__pbn__SalePackage;
                    // An existing SalePackage list is extended in place; a null one is replaced by
                    // a new list only after all consecutive elements are read.
                    if (oldVal__pbn__SalePackage is null) oldVal__pbn__SalePackage = new global::System.Collections.Generic.List<global::SytaVia.SalePackageData>();
                    int num__pbn__SalePackage = reader.FieldNumber;
                    do
                    {
                        global::SytaVia.SalePackageData __pbn__SalePackage;
                        var token__pbn__SalePackage = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element must decode to a SalePackageData, or else the cast throws.
                        __pbn__SalePackage = (global::SytaVia.SalePackageData)Read((global::SytaVia.SaleDataBase)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token__pbn__SalePackage, reader);
                        oldVal__pbn__SalePackage.Add(__pbn__SalePackage);
                    } while (reader.TryReadFieldHeader(num__pbn__SalePackage));
                    newVal__pbn__SalePackage = ReferenceEquals(newVal__pbn__SalePackage, oldVal__pbn__SalePackage) ? null : oldVal__pbn__SalePackage;
                    if (newVal__pbn__SalePackage is not null) obj.SalePackage = newVal__pbn__SalePackage;
                    continue;
                default:
                    if (obj == null) { obj = new global::SytaVia.SalePackageDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    continue;
            }
        }
        if (obj == null) { obj = new global::SytaVia.SalePackageDataSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes OperationEvent. No cast is needed here, because the element's static type
    /// ICOperationEventInfo already selects its own Write overload.
    /// </summary>
    private static void Write(global::SytaVia.OperationEventSequence value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::SytaVia.OperationEventSequence)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.OperationEventSequence), value.GetType());
        if (value.OperationEvent is not null)
        {
            var __pbn__OperationEvent = value.OperationEvent;
            foreach (var item in __pbn__OperationEvent)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token__pbn__OperationEvent = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The matching reader decodes this element through the ICOperationEventInfo Read
                // overload, so the two overloads must stay in step.
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token__pbn__OperationEvent, writer);
            }
        }
    }

    /// <summary>
    /// Reads an OperationEventSequence body. Elements are stored exactly as the
    /// ICOperationEventInfo reader returns them, without any narrowing cast.
    /// </summary>
    private static global::SytaVia.OperationEventSequence Read(global::SytaVia.OperationEventSequence obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::SytaVia.OperationEventSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var oldVal__pbn__OperationEvent = obj.OperationEvent;
                    var newVal__pbn__OperationEvent = oldVal__pbn__OperationEvent;
                    // A null list is replaced with a new one, and an existing list is appended to
                    // in place.
                    if (oldVal__pbn__OperationEvent is null) oldVal__pbn__OperationEvent = new global::System.Collections.Generic.List<global::SytaVia.ICOperationEventInfo>();
                    int num__pbn__OperationEvent = reader.FieldNumber;
                    do
                    {
                        global::SytaVia.ICOperationEventInfo __pbn__OperationEvent;
                        var token__pbn__OperationEvent = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // A null start object lets the element reader create each instance itself,
                        // and any ICOperationEventInfo it returns is accepted into the list.
                        __pbn__OperationEvent = Read((global::SytaVia.ICOperationEventInfo)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token__pbn__OperationEvent, reader);
                        oldVal__pbn__OperationEvent.Add(__pbn__OperationEvent);
                    } while (reader.TryReadFieldHeader(num__pbn__OperationEvent));
                    newVal__pbn__OperationEvent = ReferenceEquals(newVal__pbn__OperationEvent, oldVal__pbn__OperationEvent) ? null : oldVal__pbn__OperationEvent;
                    if (newVal__pbn__OperationEvent is not null) obj.OperationEvent = newVal__pbn__OperationEvent;
                    continue;
                default:
                    if (obj == null) { obj = new global::SytaVia.OperationEventSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    continue;
            }
        }
        if (obj == null) { obj = new global::SytaVia.OperationEventSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes BingoEvent. The exact-type check comes first, then each ICBingoEventInfo element is
    /// written as a length-delimited field 1.
    /// </summary>
    private static void Write(global::SytaVia.BingoEventSequence value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::SytaVia.BingoEventSequence)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.BingoEventSequence), value.GetType());
        if (value.BingoEvent is not null)
        {
            var __pbn__BingoEvent = value.BingoEvent;
            foreach (var item in __pbn__BingoEvent)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token__pbn__BingoEvent = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token__pbn__BingoEvent, writer);
            }
        }
    }

    /// <summary>
    /// Reads a BingoEventSequence body. Consecutive field-1 entries are appended in a single inner
    /// loop.
    /// </summary>
    private static global::SytaVia.BingoEventSequence Read(global::SytaVia.BingoEventSequence obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::SytaVia.BingoEventSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var oldVal__pbn__BingoEvent = obj.BingoEvent;
                    var newVal__pbn__BingoEvent = oldVal__pbn__BingoEvent;
                    // Elements extend an existing BingoEvent list, or fill a new list that is
                    // assigned only after the loop.
                    if (oldVal__pbn__BingoEvent is null) oldVal__pbn__BingoEvent = new global::System.Collections.Generic.List<global::SytaVia.ICBingoEventInfo>();
                    int num__pbn__BingoEvent = reader.FieldNumber;
                    do
                    {
                        global::SytaVia.ICBingoEventInfo __pbn__BingoEvent;
                        var token__pbn__BingoEvent = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element is decoded through the ICBingoEventInfo overload from a
                        // null start and added as returned.
                        __pbn__BingoEvent = Read((global::SytaVia.ICBingoEventInfo)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token__pbn__BingoEvent, reader);
                        oldVal__pbn__BingoEvent.Add(__pbn__BingoEvent);
                    } while (reader.TryReadFieldHeader(num__pbn__BingoEvent));
                    newVal__pbn__BingoEvent = ReferenceEquals(newVal__pbn__BingoEvent, oldVal__pbn__BingoEvent) ? null : oldVal__pbn__BingoEvent;
                    if (newVal__pbn__BingoEvent is not null) obj.BingoEvent = newVal__pbn__BingoEvent;
                    continue;
                default:
                    if (obj == null) { obj = new global::SytaVia.BingoEventSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    continue;
            }
        }
        // A body with no fields yields a default BingoEventSequence.
        if (obj == null) { obj = new global::SytaVia.BingoEventSequence(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes PhoneNumberEvent after the same exact-type check. Each element is encoded by the
    /// Write overload that matches the list's static element type.
    /// </summary>
    private static void Write(global::SytaVia.PhoneNumberEventSequence value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::SytaVia.PhoneNumberEventSequence)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.PhoneNumberEventSequence), value.GetType());
        // A null list writes nothing, which leaves field 1 absent from the output.
        if (value.PhoneNumberEvent is not null)
        {
            var __pbn__PhoneNumberEvent = value.PhoneNumberEvent;
            foreach (var item in __pbn__PhoneNumberEvent)
            {
                // Each element is written as its own length-delimited field 1, and the token from
                // StartSubItem closes that element's length prefix.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token__pbn__PhoneNumberEvent = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token__pbn__PhoneNumberEvent, writer);
            }
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
