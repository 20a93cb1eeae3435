/*
 * Converts a set of request and answer packet types to and from the protobuf wire format through
 * paired private static Write and Read methods in a partial TypeModel serializer. Each Write first
 * demands the exact packet type, then emits fields in field-number order, leaving out zero numbers
 * and null references, and hands nested objects and list elements to the Write overload for their
 * type inside StartSubItem/EndSubItem. Each Read loops over field headers, creates its instance on
 * demand and registers it with NoteObject, dispatches on field number and skips unknown ones. When
 * a Read receives an existing instance it fills that instance in place instead of replacing it.
 * The Write and Read for one type must agree on field numbers and wire types, or data lands in the
 * wrong property or is skipped.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using M2Share.Packet.CGPacket;

  public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel {

    /// <summary>
    /// Fills value, or a new instance when value is null, from the reader: field 1 is a repeated
    /// BingoData sub-message, field 2 the ContentsErrorCode as an int32 and field 3 the EventId. A
    /// scalar field seen twice keeps its last value, while list entries keep accumulating.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket Read(M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      // ReadFieldHeader returns the next field number, or zero once the end of this message or
      // sub-item is reached, which ends the loop.
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            // The instance is made only on demand so that an instance passed in by the caller is
            // updated instead; NoteObject registers the new object with the reader as soon as it
            // exists.
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // An existing list is appended to, not cleared, so entries already on value, or from a
            // second run of field 1 later in the same stream, end up in one list.
            var list = value.BinogDataList;
            var oldList = list;
            if (list == null) list = new global::System.Collections.Generic.List<global::SytaVia.BingoData>();
            // The field number is kept so the loop continues only while the next header is the
            // same field. For example, three entries written as three field-1 records are read in
            // one pass: the do body reads the first, two TryReadFieldHeader(1) calls succeed, and
            // the third call sees field 2, returns false and leaves that header for the outer
            // loop.
            int num = reader.FieldNumber;
            do {
              // Each entry is a length-delimited sub-message; the token must go back to EndSubItem
              // so the reader returns to the bounds of the outer message before the next header.
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              // Passing null makes the BingoData overload build a fresh object for each entry
              // rather than merging into a previous one.
              var val = Read((global::SytaVia.BingoData)null, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
              list.Add(val);
            } while (reader.TryReadFieldHeader(num));
            // The property is set only when the list was created here; an existing list was
            // already filled in place.
            if (!ReferenceEquals(oldList, list)) value.BinogDataList = list;
            break;
          }
          case 2: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // The int32 is cast straight to ContentsErrorCode, so a number with no named member is
            // stored as it is.
            var val = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
            value.ErrorCode = val;
            break;
          }
          case 3: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = reader.ReadInt32();
            value.EventId = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // Unknown field numbers are skipped according to their wire type, so a message
            // carrying extra fields still reads.
            reader.SkipField();
            break;
          }
        }
      }
      // A message with no fields yields no headers, so the instance is created here and the method
      // never returns null.
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes PhoneNumberUserData as field 1, a length-delimited sub-message; when it is null
    /// nothing is written and the packet body is empty.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket instance, global::ProtoBuf.ProtoWriter writer) {
      // Only the exact packet type is accepted; a subclass instance makes ThrowUnexpectedSubtype
      // throw instead of being written as the base type.
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket), instance.GetType());
      {
        var val = instance.PhoneNumberUserData;
        if (val != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          // StartSubItem and EndSubItem frame the nested object's bytes with their length, and the
          // Write overload for the property's type writes the body between them.
          var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
          Write(val, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Reads field 1 into PhoneNumberUserData and skips any other field.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket Read(M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // The current PhoneNumberUserData is passed to the nested Read, so a repeated field 1
            // merges into the object already read instead of starting over.
            var val = value.PhoneNumberUserData;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read(val, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            val = obj;
            // Assigned back so that a nested object created by the inner Read is stored on the
            // packet.
            if (val != null) value.PhoneNumberUserData = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes ErrorCode as field 1, each RewardInfoList entry as field 2 and UpdateTime as field 3.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket), instance.GetType());
      {
        var val = instance.ErrorCode;
        // A zero ErrorCode is left out, so the reader sees no field 1 and ErrorCode stays at the
        // new instance's starting value.
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)val, writer);
        }
      }
      {
        // Each element gets its own field-2 header and sub-message, which is the shape the
        // do/while loop in the Read below expects; a null or empty list writes nothing, so on
        // reading no entries are added.
        var list = instance.RewardInfoList;
        if (list != null) {
          foreach (var val in list) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
            Write(val, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
          }
        }
      }
      {
        // UpdateTime has no default check and is always written, as a length-delimited field 3
        // produced by BclHelpers.WriteDateTime and decoded by ReadDateTime on the read side.
        var val = instance.UpdateTime;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(val, writer);
      }
    }

    /// <summary>
    /// Reads field 1 into ErrorCode, appends field 2 entries to RewardInfoList and reads field 3
    /// into UpdateTime.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket Read(M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
            value.ErrorCode = val;
            break;
          }
          case 2: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // As with the bingo list, an existing RewardInfoList is extended and a new one is
            // created only when the property is null.
            var list = value.RewardInfoList;
            var oldList = list;
            if (list == null) list = new global::System.Collections.Generic.List<global::SytaVia.RewardItemData>();
            int num = reader.FieldNumber;
            do {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              // Each reward entry is read into a fresh RewardItemData because null is passed as
              // the target.
              var val = Read((global::SytaVia.RewardItemData)null, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
              list.Add(val);
            } while (reader.TryReadFieldHeader(num));
            if (!ReferenceEquals(oldList, list)) value.RewardInfoList = list;
            break;
          }
          case 3: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // ReadDateTime consumes the nested field-3 body that WriteDateTime produced.
            var val = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
            value.UpdateTime = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.GCPhoneNumberRewardAnsPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// This packet has no serialized fields, so writing checks the type and adds no bytes.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket), instance.GetType());
    }

    /// <summary>
    /// Every field is skipped; the loop only consumes whatever bytes the message holds, and the
    /// method still returns an instance.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket Read(M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        if (value == null)
        {
          value = new M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        reader.SkipField();
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes UpdateTime as field 1, always, with no default check.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket), instance.GetType());
      {
        var val = instance.UpdateTime;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(val, writer);
      }
    }

    private static M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket Read(M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // The value in field 1 replaces UpdateTime; a message without field 1 leaves it as the
            // instance had it.
            var val = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
            value.UpdateTime = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.GCPhoneNumberEventDataAnsPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes EventId as a varint field 1, left out when it is zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket), instance.GetType());
      {
        var val = instance.EventId;
        // A zero EventId is not written, so such a request reads back with EventId at the new
        // instance's starting value.
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
      }
    }

    /// <summary>
    /// Reads field 1 into EventId; all other fields are skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket Read(M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = reader.ReadInt32();
            value.EventId = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes EventId as field 1 and Progress as field 2, both varints, each left out when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket), instance.GetType());
      {
        var val = instance.EventId;
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
      }
      {
        var val = instance.Progress;
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
          // Progress is a byte and goes out as a varint with the same wire type as an int.
          global::ProtoBuf.ProtoWriter.WriteByte(val, writer);
        }
      }
    }

    /// <summary>
    /// Reads EventId from field 1 and Progress from field 2, skipping other fields.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket Read(M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = reader.ReadInt32();
            value.EventId = val;
            break;
          }
          case 2: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // ReadByte reads the field-2 varint back into the byte-typed Progress.
            var val = reader.ReadByte();
            value.Progress = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.GCEpicHeroEventDataAnsPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes EventId as a varint field 1, left out when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket), instance.GetType());
      {
        var val = instance.EventId;
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
      }
    }

    /// <summary>
    /// Reads field 1 into EventId; every other field is skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket Read(M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = reader.ReadInt32();
            value.EventId = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes ErrorCode as field 1, Progress as field 2 and RewardData as sub-message field 3; zero
    /// numbers and a null RewardData are left out.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket), instance.GetType());
      {
        var val = instance.ErrorCode;
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          // The enum goes out as its int value, the form that the Read below casts back.
          global::ProtoBuf.ProtoWriter.WriteInt32((int)val, writer);
        }
      }
      {
        var val = instance.Progress;
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteByte(val, writer);
        }
      }
      {
        var val = instance.RewardData;
        if (val != null)
        {
          // RewardData uses the length-delimited wire type because it is a nested message, framed
          // by StartSubItem and EndSubItem.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
          Write(val, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Reads ErrorCode, Progress and RewardData from fields 1 to 3, skipping other fields.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket Read(M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
            value.ErrorCode = val;
            break;
          }
          case 2: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = reader.ReadByte();
            value.Progress = val;
            break;
          }
          case 3: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // The current RewardData is handed to the nested Read, so a second field 3 merges into
            // the same object.
            var val = value.RewardData;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var obj = Read(val, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            val = obj;
            // Only a non-null result is stored, so an existing RewardData is never cleared by this
            // step.
            if (val != null) value.RewardData = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.GCEpicHeroRewardAnsPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes ClassId as a varint field 1, left out when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket), instance.GetType());
      {
        var val = instance.ClassId;
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
      }
    }

    /// <summary>
    /// Reads field 1 into ClassId and skips any other field.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket Read(M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = reader.ReadInt32();
            value.ClassId = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes ClassId as a varint field 1, left out when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket), instance.GetType());
      {
        var val = instance.ClassId;
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
      }
    }

    /// <summary>
    /// Reads field 1 into ClassId and skips any other field.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket Read(M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket value, global::ProtoBuf.ProtoReader reader) {
      int readFieldHeader;
      while ((readFieldHeader = reader.ReadFieldHeader()) > 0) {
        switch (readFieldHeader) {
          case 1: {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            var val = reader.ReadInt32();
            value.ClassId = val;
            break;
          }
          default:
          {
            if (value == null)
            {
              value = new M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket();
              global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
            break;
          }
        }
      }
      if (value == null)
      {
        value = new M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes RepresentClassId as field 1 and each entry of RepresentSubClassIdList as field 2.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGChangeRepresentClassReqPacket instance, global::ProtoBuf.ProtoWriter writer) {
      if ((object)instance.GetType() != typeof(M2Share.Packet.CGPacket.CGChangeRepresentClassReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGChangeRepresentClassReqPacket), instance.GetType());
      {
        var val = instance.RepresentClassId;
        // A zero RepresentClassId is left out, like the other scalar ids in this file.
        if (val != 0)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
      }
      {
        // Sub-class ids are written unpacked, each with its own field-2 varint header; a list [3,
        // 0, 7] writes three records, the zero included, because only the list itself is checked
        // for null. A null or empty list writes no field 2.
        var list = instance.RepresentSubClassIdList;
        if (list != null) {
          foreach (var val in list) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
          }
        }
      }
    }
  }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
