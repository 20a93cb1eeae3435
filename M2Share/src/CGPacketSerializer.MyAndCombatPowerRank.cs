/*
 * Converts ranking request and answer packets to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader. Each packet type has a pair of static overloads.
 * Write first rejects subclasses. It then emits only fields holding non-default values: nonzero
 * ints and enums, true bools, and non-null nested objects or lists. Nested messages are framed by
 * sub-item tokens and handed to the Write or Read overload for their own type. Read loops over
 * field headers, creates the target on the first field when none was passed in, casts raw ints to
 * enum types, and skips unknown field numbers. Field numbers are per type: Type is field 1 in
 * CGMyRankReqPacket but field 2 in GCMyRankAnsPacket.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel {
  /// <summary>
  /// Decodes CGMyRankReqPacket with fields 1 = Type, 2 = Value1 and 3 = Value2. A non-null obj is
  /// filled in place, so fields absent from the stream keep their current values. The loop ends
  /// when ReadFieldHeader returns 0, which marks the end of the message or of the enclosing
  /// sub-item.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.CGMyRankReqPacket Read(global::M2Share.Packet.CGPacket.CGMyRankReqPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        // The instance is created only when the first field arrives, and NoteObject registers it
        // with the reader before any property is set. The same lazy block repeats in every case
        // because any field number may come first.
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGMyRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        // The raw int is cast straight to the enum with no range check, so a number outside the
        // named members is stored as is.
        obj.Type = (global::SytaVia.UserRankType)reader.ReadInt32();
        break;
      case 2:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGMyRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Value1 = reader.ReadInt32();
        break;
      case 3:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGMyRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Value2 = reader.ReadInt32();
        break;
      // Unknown field numbers are consumed and discarded, so extra fields from a sender with a
      // wider schema do not stop decoding of the known ones.
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGMyRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    // An empty message never enters a case, so this creates the default instance. As a result, the
    // method never returns null.
    if(obj==null) {
      global::M2Share.Packet.CGPacket.CGMyRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyRankReqPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// Encodes GCMyRankAnsPacket as 1 = MyRank (nested), 2 = Type, 3 = Value1, 4 = Value2. Answer
  /// field numbers sit one above the request's because MyRank takes field 1. The exact-type check
  /// throws for subclasses, since their extra members would not be written.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.GCMyRankAnsPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.GCMyRankAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCMyRankAnsPacket), obj.GetType());
    // A null MyRank is left out entirely. When present, it is written length-delimited
    // (WireType.String), and StartSubItem and EndSubItem must bracket the nested Write so the
    // writer can frame its length.
    if(obj.MyRank!=null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(obj.MyRank, writer);
      Write(obj.MyRank, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    {
      // Each scalar is written only when nonzero. For example, Value1 = 0 emits nothing, while
      // Value1 = 7 emits a field-3 varint header followed by 7. A reader then leaves an omitted
      // field at whatever the target already holds.
      global::SytaVia.UserRankType val = obj.Type;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
    {
      int val = obj.Value1;
      if(val!=0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(val, writer); }
    }
    {
      int val = obj.Value2;
      if(val!=0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(val, writer); }
    }
  }
  /// <summary>
  /// Decodes GCMyRankAnsPacket using the same field numbers Write emits, with MyRank read as a
  /// nested RankUser message.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.GCMyRankAnsPacket Read(global::M2Share.Packet.CGPacket.GCMyRankAnsPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        global::SytaVia.RankUser myRank;
        // The token confines the nested Read loop to MyRank's bytes, so its ReadFieldHeader
        // returns 0 at the sub-message's end rather than consuming this packet's later fields.
        SubItemToken token = ProtoReader.StartSubItem(reader);
        // The current obj.MyRank is passed in, so a repeated field 1 merges into the existing
        // RankUser instead of replacing it.
        global::SytaVia.RankUser readMyRank = Read(obj.MyRank, reader);
        ProtoReader.EndSubItem(token, reader);
        myRank = readMyRank;
        // The property is assigned only when the nested Read produced an object.
        if(myRank != null) {
          obj.MyRank = myRank;
        }
        break;
      case 2:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Type = (global::SytaVia.UserRankType)reader.ReadInt32();
        break;
      case 3:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Value1 = reader.ReadInt32();
        break;
      case 4:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Value2 = reader.ReadInt32();
        break;
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    if(obj==null) {
      global::M2Share.Packet.CGPacket.GCMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCMyRankAnsPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// CGRankRobMyRankReqPacket has no serialized fields. After the subtype check, it writes nothing
  /// and produces an empty message.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket), obj.GetType());
  }
  /// <summary>
  /// With only a default case, every incoming field is skipped. The caller gets back the passed-in
  /// object or a fresh instance, whatever the stream holds.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket Read(global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    if(obj==null) {
      global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// Encodes GCRankRobMyRankAnsPacket as 1 = ErrorCode and 2 = MyRank, a nested RankRobTarget.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket), obj.GetType());
    {
      // An ErrorCode whose int value is 0 is not written. Reading such a message into a fresh
      // object yields the enum's 0 value through default initialization.
      global::SytaVia.ContentsErrorCode val = obj.ErrorCode;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
    if(obj.MyRank!=null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(obj.MyRank, writer);
      Write(obj.MyRank, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
  /// <summary>
  /// Decodes GCRankRobMyRankAnsPacket. ErrorCode is cast from a raw int, and MyRank is merged
  /// through the RankRobTarget overload.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket Read(global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.ErrorCode = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
        break;
      case 2:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        global::SytaVia.RankRobTarget myRank;
        // Bounds the nested read to the RankRobTarget's bytes. The existing MyRank is passed so
        // repeated occurrences merge into one object.
        SubItemToken token = ProtoReader.StartSubItem(reader);
        global::SytaVia.RankRobTarget readMyRank = Read(obj.MyRank, reader);
        ProtoReader.EndSubItem(token, reader);
        myRank = readMyRank;
        if(myRank != null) {
          obj.MyRank = myRank;
        }
        break;
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    if(obj==null) {
      global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCRankRobMyRankAnsPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// Encodes CGCombatPowerRankReqPacket as 1 = Kind, 2 = Page, 3 = Type. Page 0 and zero-valued
  /// enums are omitted, so a request for page 0 with default Kind and Type is an empty message.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket), obj.GetType());
    {
      global::SytaVia.CombatPowerRankKind val = obj.Kind;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
    {
      int val = obj.Page;
      if(val!=0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(val, writer); }
    }
    {
      global::SytaVia.CombatPowerRankType val = obj.Type;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
  }
  /// <summary>
  /// Decodes CGCombatPowerRankReqPacket. Page is taken as sent, with no lower or upper bound
  /// applied here.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket Read(global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Kind = (global::SytaVia.CombatPowerRankKind)reader.ReadInt32();
        break;
      case 2:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Page = reader.ReadInt32();
        break;
      case 3:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Type = (global::SytaVia.CombatPowerRankType)reader.ReadInt32();
        break;
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    if(obj==null) {
      global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// Encodes GCCombatPowerRankAnsPacket as 1 = CombatPowerRankList (repeated), 2 = Kind, 3 =
  /// MyCombatRank (nested), 4 = Type.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket), obj.GetType());
    {
      // Each list element gets its own field-1 header and length-delimited sub-message, written in
      // list order. Both a null list and an empty list write nothing, so a reader cannot tell the
      // two apart.
      List<global::SytaVia.CombatRankData> lst = obj.CombatPowerRankList;
      if(lst!=null) {
        List<global::SytaVia.CombatRankData>.Enumerator en = lst.GetEnumerator();
        while (en.MoveNext()) {
          global::SytaVia.CombatRankData item = en.Current;
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken token = ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::SytaVia.CombatPowerRankKind val = obj.Kind;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
    // MyCombatRank uses the same CombatRankData encoding as the list items but sits under field 3.
    if(obj.MyCombatRank!=null) {
      ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(obj.MyCombatRank, writer);
      Write(obj.MyCombatRank, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    {
      global::SytaVia.CombatPowerRankType val = obj.Type;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
  }
  /// <summary>
  /// Decodes GCCombatPowerRankAnsPacket. Repeated field 1 entries are appended to
  /// CombatPowerRankList, and field 3 is merged into MyCombatRank.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket Read(global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        // list holds the property's current list, and newList remembers that original reference. A
        // new list is allocated only when the property was null.
        List<global::SytaVia.CombatRankData> list = obj.CombatPowerRankList, newList = list;
        if (list == null) {
          list = new List<global::SytaVia.CombatRankData>();
        }
        // The current field number is saved so TryReadFieldHeader can consume a run of consecutive
        // headers with that same number in one pass. For example, three back-to-back field-1 items
        // are all read here. If another field comes between them, case 1 is entered again and
        // appends to the same list.
        int num = reader.FieldNumber;
        do {
          List<global::SytaVia.CombatRankData> target = list;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // Each item is read starting from null, so every element is a new CombatRankData rather
          // than a merge into an earlier one.
          global::SytaVia.CombatRankData readItem = Read((global::SytaVia.CombatRankData)null, reader);
          ProtoReader.EndSubItem(token, reader);
          target.Add(readItem);
        } while (reader.TryReadFieldHeader(num));
        // newList ends up null when the items went into the property's existing list, because
        // nothing needs assigning. Otherwise it is the freshly allocated list. For example, a null
        // property gives newList null and list new; they differ, so the new list is assigned
        // below.
        newList = ((object)newList == (object)list) ? null : list;
        if(newList != null) {
          obj.CombatPowerRankList = newList;
        }
        break;
      case 2:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Kind = (global::SytaVia.CombatPowerRankKind)reader.ReadInt32();
        break;
      case 3:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        global::SytaVia.CombatRankData myCombatRank;
        // Named rankToken rather than token because all switch sections share one declaration
        // space, and case 1 already declares token.
        SubItemToken rankToken = ProtoReader.StartSubItem(reader);
        // The existing MyCombatRank is passed so a repeated field 3 merges into it. The property
        // is replaced only by a non-null result.
        global::SytaVia.CombatRankData readMyCombatRank = Read(obj.MyCombatRank, reader);
        ProtoReader.EndSubItem(rankToken, reader);
        myCombatRank = readMyCombatRank;
        if(myCombatRank != null) {
          obj.MyCombatRank = myCombatRank;
        }
        break;
      case 4:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Type = (global::SytaVia.CombatPowerRankType)reader.ReadInt32();
        break;
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    if(obj==null) {
      global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCCombatPowerRankAnsPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// Encodes CGGuildRankReqPacket as 1 = BeforeSeason, 2 = Page, 3 = Type, 4 = Value1. BeforeSeason
  /// is written only when true, so false and absent look the same on the wire.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.CGGuildRankReqPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.CGGuildRankReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildRankReqPacket), obj.GetType());
    {
      bool val = obj.BeforeSeason;
      if(val) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteBoolean(val, writer); }
    }
    {
      int val = obj.Page;
      if(val!=0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(val, writer); }
    }
    {
      global::SytaVia.GuildRankType val = obj.Type;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
    {
      int val = obj.Value1;
      if(val!=0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(val, writer); }
    }
  }
  /// <summary>
  /// Decodes CGGuildRankReqPacket using the field numbers its Write emits.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.CGGuildRankReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildRankReqPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGGuildRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        // A varint is read as a bool, and any nonzero value counts as true.
        obj.BeforeSeason = reader.ReadBoolean();
        break;
      case 2:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGGuildRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Page = reader.ReadInt32();
        break;
      case 3:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGGuildRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Type = (global::SytaVia.GuildRankType)reader.ReadInt32();
        break;
      case 4:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGGuildRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Value1 = reader.ReadInt32();
        break;
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGGuildRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    if(obj==null) {
      global::M2Share.Packet.CGPacket.CGGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGGuildRankReqPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// Encodes GCGuildRankAnsPacket as 1 = BeforeSeason, 2 = GuildRankList (repeated), 3 = Type. List
  /// entries are framed one sub-message per item, as in the combat-power answer.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket), obj.GetType());
    {
      bool val = obj.BeforeSeason;
      if(val) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteBoolean(val, writer); }
    }
    {
      // Entries are written under field 2, one header each, in list order. A null or empty list
      // emits nothing.
      List<global::SytaVia.BaseGuildRankData> lst = obj.GuildRankList;
      if(lst!=null) {
        List<global::SytaVia.BaseGuildRankData>.Enumerator en = lst.GetEnumerator();
        while (en.MoveNext()) {
          global::SytaVia.BaseGuildRankData item = en.Current;
          ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
          SubItemToken token = ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      global::SytaVia.GuildRankType val = obj.Type;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
  }
  /// <summary>
  /// Decodes GCGuildRankAnsPacket. It uses the same append-and-assign list handling as the
  /// combat-power answer, with field 2 carrying the list.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.BeforeSeason = reader.ReadBoolean();
        break;
      case 2:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        // Appends to the property's existing list when there is one. A new list is created and
        // later assigned only when the property was null.
        List<global::SytaVia.BaseGuildRankData> list = obj.GuildRankList, newList = list;
        if (list == null) {
          list = new List<global::SytaVia.BaseGuildRankData>();
        }
        // Saves field number 2 so the do/while consumes consecutive field-2 entries without
        // returning to the outer switch.
        int num = reader.FieldNumber;
        do {
          List<global::SytaVia.BaseGuildRankData> target = list;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // Each guild entry is decoded fresh from null through the BaseGuildRankData overload and
          // appended in stream order.
          global::SytaVia.BaseGuildRankData readItem = Read((global::SytaVia.BaseGuildRankData)null, reader);
          ProtoReader.EndSubItem(token, reader);
          target.Add(readItem);
        } while (reader.TryReadFieldHeader(num));
        // Null here means the items already went into the list the property holds, so the
        // assignment is skipped.
        newList = ((object)newList == (object)list) ? null : list;
        if(newList != null) {
          obj.GuildRankList = newList;
        }
        break;
      case 3:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Type = (global::SytaVia.GuildRankType)reader.ReadInt32();
        break;
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    if(obj==null) {
      global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket newObj = new global::M2Share.Packet.CGPacket.GCGuildRankAnsPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
  /// <summary>
  /// Encodes CGMyGuildRankReqPacket, whose only field is 1 = Type. When Type's int value is 0, the
  /// message is empty.
  /// </summary>
  private static void Write(global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket obj, ProtoWriter writer) {
    if(obj.GetType()!=typeof(global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket), obj.GetType());
    {
      global::SytaVia.GuildRankType val = obj.Type;
      if((int)val!=0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32((int) val, writer); }
    }
  }
  /// <summary>
  /// Decodes CGMyGuildRankReqPacket, reading field 1 into Type and skipping every other field
  /// number.
  /// </summary>
  private static global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket Read(global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket obj, ProtoReader reader) {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
      case 1:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        obj.Type = (global::SytaVia.GuildRankType)reader.ReadInt32();
        break;
      default:
        if(obj==null) {
          global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket();
          ProtoReader.NoteObject(newObj, reader);
          obj = newObj;
        }
        reader.SkipField();
        break;
    }}
    // A message with no fields still returns a new CGMyGuildRankReqPacket, whose Type is the
    // enum's default value.
    if(obj==null) {
      global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket newObj = new global::M2Share.Packet.CGPacket.CGMyGuildRankReqPacket();
      ProtoReader.NoteObject(newObj, reader);
      obj = newObj;
    }
    return obj;
  }
}
