/*
 * Converts NPC page, NPC storage and illustrated NPC vote, access-info and comment packets to and
 * from the protobuf wire format, as static Write and Read pairs on a protobuf-net TypeModel. Each
 * Write first checks the exact runtime type. It then emits scalar fields only when they are
 * non-zero or non-null, and writes each list element as its own length-delimited sub-message. Each
 * Read loops over field headers until the reader reports the end, creates the packet lazily and
 * registers it with NoteObject, skips unknown fields and appends repeated entries to one list.
 * Lists hand each element to the Read or Write overload for its element type.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Fills the passed instance, or creates one the first time any field arrives. Each branch
  /// registers the new object with the reader through NoteObject before touching it.
  /// </summary>
  private static M2Share.Packet.CGPacket.GCLoadNpcDataByPageIndexAnsPacket Read(M2Share.Packet.CGPacket.GCLoadNpcDataByPageIndexAnsPacket value, ProtoBuf.ProtoReader source) {
    int field;
    // ReadFieldHeader returns the next field number, or 0 at the end of the current message or
    // sub-item, which ends the loop. Fields may come in any order, and a scalar field seen twice
    // keeps the last value.
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcDataByPageIndexAnsPacket(), source);
          }
          // Unknown field numbers are skipped whole, so a message with extra fields still decodes.
          // The object is still created, so the result is never null.
          source.SkipField();
          break;
        case 1:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcDataByPageIndexAnsPacket(), source);
          }
          // ErrorCode travels as an int32 varint and is cast to the enum without a range check, so
          // an unlisted number is kept as is.
          value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
          break;
        case 2:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcDataByPageIndexAnsPacket(), source);
          }
          // The current list is held twice. __ptvalue is the list that gets filled, and
          // __pt__ptvalue keeps the original reference so the check after the loop can tell
          // whether a new list must be stored.
          List<SytaVia.NpcClassData> __ptvalue = value.NpcClassDataList;
          List<SytaVia.NpcClassData> __pt__ptvalue = __ptvalue;
          if (__ptvalue == null) __ptvalue = new List<SytaVia.NpcClassData>();
          // The number of the header just read is saved so the loop below consumes only
          // consecutive entries with that same number.
          int __fieldNumber = source.FieldNumber;
          do {
            List<SytaVia.NpcClassData> __tmp0;
            ProtoBuf.SubItemToken __st_token;
            SytaVia.NpcClassData __tmp2;
            __tmp0 = __ptvalue;
            // StartSubItem limits reading to this element's length-prefixed bytes. Its token must
            // go back to EndSubItem, which moves the reader past the element.
            __st_token = ProtoBuf.ProtoReader.StartSubItem(source);
            // Each element is decoded by the BaseClassData reader with a null seed, then cast to
            // NpcClassData. An object of another runtime type would make the cast throw
            // InvalidCastException.
            __tmp2 = (SytaVia.NpcClassData)(object)Read((SytaVia.BaseClassData)null, source);
            ProtoBuf.ProtoReader.EndSubItem(__st_token, source);
            __tmp0.Add(__tmp2);
          } while (source.TryReadFieldHeader(__fieldNumber));
          // If the packet already had a list, elements were appended to it in place and nothing is
          // reassigned. Only a list created here is stored back. Because the existing list is
          // reused, runs of field 2 split by other fields end up in one list.
          __pt__ptvalue = (object)__pt__ptvalue == (object)__ptvalue ? null : __ptvalue;
          if (__pt__ptvalue != null) value.NpcClassDataList = __pt__ptvalue;
          break;
      }
    // An empty message still yields a fresh instance, so callers never receive null.
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcDataByPageIndexAnsPacket(), source);
    }
    return value;
  }
  private static void Write(M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket value, ProtoBuf.ProtoWriter dest) {
      // Any subclass instance throws, since this writer encodes exactly this type's members.
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket), value.GetType());
      ushort __fld_ReqPageIndex = value.ReqPageIndex;
      // A zero page index is omitted entirely, and the reader then leaves the property as the new
      // instance holds it. Example: index 3 is written as header byte 0x08 (field 1, varint)
      // followed by 0x03.
      if (__fld_ReqPageIndex != (ushort)0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt16(__fld_ReqPageIndex, dest);
      }
  }
  /// <summary>
  /// Reads back the single ReqPageIndex field and skips any other field number.
  /// </summary>
  private static M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket Read(M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket(), source);
          }
          source.SkipField();
          break;
        case 1:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket(), source);
          }
          value.ReqPageIndex = source.ReadUInt16();
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket(), source);
    }
    return value;
  }
  /// <summary>
  /// Writes ErrorCode as field 1 and each storage item as a repeated field 2.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket value, ProtoBuf.ProtoWriter dest) {
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket), value.GetType());
      SytaVia.ContentsErrorCode __fld_ErrorCode = value.ErrorCode;
      // ErrorCode 0 is not sent; the reader leaves the property as constructed when field 1 is
      // absent.
      if (__fld_ErrorCode != (SytaVia.ContentsErrorCode)0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        // The enum is widened to int. Under protobuf varint rules a negative int32 takes ten
        // bytes.
        ProtoBuf.ProtoWriter.WriteInt32((int)__fld_ErrorCode, dest);
      }
      List<SytaVia.NpcStorageData> __fld_NpcStorageDataItemList = value.NpcStorageDataItemList;
      // A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
      if (__fld_NpcStorageDataItemList != null)
      {
        List<SytaVia.NpcStorageData> collection = __fld_NpcStorageDataItemList;
        foreach (SytaVia.NpcStorageData item in collection) {
          // Every element gets its own field 2 header with the length-delimited wire type:
          // (2<<3)|2 gives header byte 0x12.
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
          // StartSubItem opens the length prefix, and EndSubItem completes it after the element's
          // own Write has run, so these three calls must stay in this order.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
          Write(item, dest);
          ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
  }
  /// <summary>
  /// Has the same shape as the NPC data reader: a scalar ErrorCode on field 1 and a list of
  /// sub-messages on field 2, appended to in place when the list already exists.
  /// </summary>
  private static M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket Read(M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket(), source);
          }
          source.SkipField();
          break;
        case 1:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket(), source);
          }
          value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
          break;
        case 2:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket(), source);
          }
          List<SytaVia.NpcStorageData> __ptvalue = value.NpcStorageDataItemList;
          List<SytaVia.NpcStorageData> __pt__ptvalue = __ptvalue;
          if (__ptvalue == null) __ptvalue = new List<SytaVia.NpcStorageData>();
          int __fieldNumber = source.FieldNumber;
          do {
            List<SytaVia.NpcStorageData> __tmp0;
            ProtoBuf.SubItemToken __st_token;
            SytaVia.NpcStorageData __tmp2;
            __tmp0 = __ptvalue;
            __st_token = ProtoBuf.ProtoReader.StartSubItem(source);
            // Elements here go through the NpcStorageData reader directly, so no cast is involved.
            __tmp2 = Read((SytaVia.NpcStorageData)null, source);
            ProtoBuf.ProtoReader.EndSubItem(__st_token, source);
            __tmp0.Add(__tmp2);
          } while (source.TryReadFieldHeader(__fieldNumber));
          // Only a list created during this call is stored on the packet.
          __pt__ptvalue = (object)__pt__ptvalue == (object)__ptvalue ? null : __ptvalue;
          if (__pt__ptvalue != null) value.NpcStorageDataItemList = __pt__ptvalue;
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadNpcStorageByPageIndexAnsPacket(), source);
    }
    return value;
  }
  /// <summary>
  /// Writes the NPC table id and the star score as fields 1 and 2, each dropped when zero.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket value, ProtoBuf.ProtoWriter dest) {
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket), value.GetType());
      int __fld_NpcTableId = value.NpcTableId;
      if (__fld_NpcTableId != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__fld_NpcTableId, dest);
      }
      // StarScore is a byte from 0 to 255, and zero is not sent. Example: score 5 gives header
      // 0x10 (field 2, varint) followed by 0x05.
      byte __fld_StarScore = value.StarScore;
      if (__fld_StarScore != (byte)0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteByte(__fld_StarScore, dest);
      }
  }
  /// <summary>
  /// Rebuilds the vote request from fields 1 and 2. If neither field is present, both properties
  /// stay as the new instance holds them.
  /// </summary>
  private static M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket Read(M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket(), source);
          }
          source.SkipField();
          break;
        case 1:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket(), source);
          }
          value.NpcTableId = source.ReadInt32();
          break;
        case 2:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket(), source);
          }
          value.StarScore = source.ReadByte();
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket(), source);
    }
    return value;
  }
  /// <summary>
  /// The answer puts ErrorCode on field 1, so NpcTableId moves to field 2 and StarScore to field 3,
  /// one higher than in the request.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket value, ProtoBuf.ProtoWriter dest) {
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket), value.GetType());
      SytaVia.ContentsErrorCode __fld_ErrorCode = value.ErrorCode;
      if (__fld_ErrorCode != (SytaVia.ContentsErrorCode)0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)__fld_ErrorCode, dest);
      }
      int __fld_NpcTableId = value.NpcTableId;
      if (__fld_NpcTableId != 0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__fld_NpcTableId, dest);
      }
      byte __fld_StarScore = value.StarScore;
      if (__fld_StarScore != (byte)0) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteByte(__fld_StarScore, dest);
      }
  }
  /// <summary>
  /// The field numbers must match the answer writer (1 error, 2 id, 3 score), not the request
  /// reader.
  /// </summary>
  private static M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket Read(M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket(), source);
          }
          source.SkipField();
          break;
        case 1:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket(), source);
          }
          value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
          break;
        case 2:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket(), source);
          }
          value.NpcTableId = source.ReadInt32();
          break;
        case 3:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket(), source);
          }
          value.StarScore = source.ReadByte();
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCVoteIllustratedNpcAnsPacket(), source);
    }
    return value;
  }

  /// <summary>
  /// The request carries no data: after the type check nothing is written, giving a zero-length
  /// body.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket value, ProtoBuf.ProtoWriter dest) {
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket), value.GetType());
  }
  /// <summary>
  /// With no known fields, every field that arrives is skipped and only the instance is produced.
  /// </summary>
  private static M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket Read(M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket(), source);
          }
          source.SkipField();
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket(), source);
    }
    return value;
  }
  /// <summary>
  /// Writes each access-info entry as a repeated field 1 sub-message. This answer has no error code
  /// field.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket value, ProtoBuf.ProtoWriter dest) {
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket), value.GetType());
      List<SytaVia.IllustratedNpcAccessInfo> __fld_IllustratedNpcAccessInfoList = value.IllustratedNpcAccessInfoList;
      if (__fld_IllustratedNpcAccessInfoList != null)
      {
        List<SytaVia.IllustratedNpcAccessInfo> collection = __fld_IllustratedNpcAccessInfoList;
        foreach (SytaVia.IllustratedNpcAccessInfo item in collection) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
          Write(item, dest);
          ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
  }
  /// <summary>
  /// The list sits on field 1, so the switch has no scalar cases. Separate runs of field 1 are
  /// gathered into one list.
  /// </summary>
  private static M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket Read(M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket(), source);
          }
          source.SkipField();
          break;
        case 1:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket(), source);
          }
          List<SytaVia.IllustratedNpcAccessInfo> __ptvalue = value.IllustratedNpcAccessInfoList;
          List<SytaVia.IllustratedNpcAccessInfo> __pt__ptvalue = __ptvalue;
          if (__ptvalue == null) __ptvalue = new List<SytaVia.IllustratedNpcAccessInfo>();
          int __fieldNumber = source.FieldNumber;
          do {
            List<SytaVia.IllustratedNpcAccessInfo> __tmp0;
            ProtoBuf.SubItemToken __st_token;
            SytaVia.IllustratedNpcAccessInfo __tmp2;
            __tmp0 = __ptvalue;
            __st_token = ProtoBuf.ProtoReader.StartSubItem(source);
            __tmp2 = Read((SytaVia.IllustratedNpcAccessInfo)null, source);
            ProtoBuf.ProtoReader.EndSubItem(__st_token, source);
            __tmp0.Add(__tmp2);
          } while (source.TryReadFieldHeader(__fieldNumber));
          // Only a list created during this call is assigned, as in the other list readers.
          __pt__ptvalue = (object)__pt__ptvalue == (object)__ptvalue ? null : __ptvalue;
          if (__pt__ptvalue != null) value.IllustratedNpcAccessInfoList = __pt__ptvalue;
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcAccessInfoAnsPacket(), source);
    }
    return value;
  }
  /// <summary>
  /// An empty request like the access-info one; only the type check runs.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket value, ProtoBuf.ProtoWriter dest) {
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket), value.GetType());
  }
  private static M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket Read(M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket(), source);
          }
          source.SkipField();
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket(), source);
    }
    return value;
  }
  /// <summary>
  /// Writes each voted-info entry as a repeated field 1 sub-message, the same layout as the
  /// access-info answer.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket value, ProtoBuf.ProtoWriter dest) {
      if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket), value.GetType());
      List<SytaVia.IllustratedNpcVotedInfo> __fld_IllustratedNpcVotedInfoList = value.IllustratedNpcVotedInfoList;
      if (__fld_IllustratedNpcVotedInfoList != null)
      {
        List<SytaVia.IllustratedNpcVotedInfo> collection = __fld_IllustratedNpcVotedInfoList;
        foreach (SytaVia.IllustratedNpcVotedInfo item in collection) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
          Write(item, dest);
          ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
  }
  /// <summary>
  /// Elements are decoded with the IllustratedNpcVotedInfo reader and appended in the order they
  /// arrive.
  /// </summary>
  private static M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket Read(M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket value, ProtoBuf.ProtoReader source) {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field) {
        default:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket(), source);
          }
          source.SkipField();
          break;
        case 1:
          if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket(), source);
          }
          List<SytaVia.IllustratedNpcVotedInfo> __ptvalue = value.IllustratedNpcVotedInfoList;
          List<SytaVia.IllustratedNpcVotedInfo> __pt__ptvalue = __ptvalue;
          if (__ptvalue == null) __ptvalue = new List<SytaVia.IllustratedNpcVotedInfo>();
          int __fieldNumber = source.FieldNumber;
          do {
            List<SytaVia.IllustratedNpcVotedInfo> __tmp0;
            ProtoBuf.SubItemToken __st_token;
            SytaVia.IllustratedNpcVotedInfo __tmp2;
            __tmp0 = __ptvalue;
            __st_token = ProtoBuf.ProtoReader.StartSubItem(source);
            __tmp2 = Read((SytaVia.IllustratedNpcVotedInfo)null, source);
            ProtoBuf.ProtoReader.EndSubItem(__st_token, source);
            __tmp0.Add(__tmp2);
          } while (source.TryReadFieldHeader(__fieldNumber));
          __pt__ptvalue = (object)__pt__ptvalue == (object)__ptvalue ? null : __ptvalue;
          if (__pt__ptvalue != null) value.IllustratedNpcVotedInfoList = __pt__ptvalue;
          break;
      }
    if (value == null) {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.GCLoadAllIllustratedNpcVotedDataAnsPacket(), source);
    }
    return value;
  }

  /// <summary>
  /// Writes the NPC table id on field 1 and the comment text on field 2.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket value, ProtoBuf.ProtoWriter dest)
  {
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket), value.GetType());
    int __fld_NpcTableId = value.NpcTableId;
    if (__fld_NpcTableId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(__fld_NpcTableId, dest);
    }
    // Only a null comment is omitted. An empty string is still sent as header 0x12 followed by
    // length 0.
    string __fld_commnet = value.commnet;
    if (__fld_commnet != null)
    {
      // Under protobuf rules the text goes out as UTF-8 bytes behind a length prefix.
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(__fld_commnet, dest);
    }
  }
  /// <summary>
  /// Reads the comment request; field 2 goes into the member named commnet.
  /// </summary>
  private static M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket Read(M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket value, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field)
      {
        default:
          if (value == null)
          {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket(), source);
          }
          source.SkipField();
          break;
        case 1:
          if (value == null)
          {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket(), source);
          }
          value.NpcTableId = source.ReadInt32();
          break;
        case 2:
          if (value == null)
          {
            ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket(), source);
          }
          // The comment is assigned only when ReadString returns non-null, so an existing value is
          // never replaced with null.
          string __tmp3 = source.ReadString();
          if (__tmp3 != null)
          {
            value.commnet = __tmp3;
          }
          break;
      }
    if (value == null)
    {
      ProtoBuf.ProtoReader.NoteObject(value = new M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket(), source);
    }
    return value;
  }
  /// <summary>
  /// Answers the comment request with ErrorCode on field 1 and NpcTableId on field 2; the comment
  /// text is not sent back.
  /// </summary>
  private static void Write(M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket value, ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket))
      TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket), value.GetType());
    SytaVia.ContentsErrorCode __fld_ErrorCode = value.ErrorCode;
    if (__fld_ErrorCode != (SytaVia.ContentsErrorCode)0) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32((int)__fld_ErrorCode, dest);
    }
    // A zero table id is left off the wire like the other zero scalars.
    int __fld_NpcTableId = value.NpcTableId;
    if (__fld_NpcTableId != 0) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(__fld_NpcTableId, dest);
    }
  }
}
