/*
 * Serializes a set of broadcast messages (voice, shared item, guild promotion, match invite, proud
 * rank, land event) and a combat stat snapshot to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader. Each Write first insists on the exact runtime type,
 * then emits fields in ascending field-number order and skips any field holding zero, false, null
 * or an enum's zero value. Each Read loops over field headers until the reader reports the end of
 * the message, creates the target only when it first needs one, and registers it with the reader
 * through NoteObject. Unknown field numbers are skipped, and every Read returns a non-null
 * instance. Nested messages are bracketed by StartSubItem and EndSubItem and handled by other
 * Write and Read overloads of this partial class, so those pairs must stay matched.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Writes a BroadCastVoice as field 1 (RecordTime, unsigned varint), field 2 (message) and field
  /// 3 (url). The parameter must not be null, because calling GetType on null throws
  /// NullReferenceException before any bytes are written.
  /// </summary>
  private static void Write(SytaVia.BroadCastVoice a, global::ProtoBuf.ProtoWriter b)
  {
    Type type = a.GetType();
    // Only the exact type is accepted. A derived instance would carry members this method never
    // writes, so ThrowUnexpectedSubtype rejects it instead of silently dropping data.
    if (type != typeof (SytaVia.BroadCastVoice))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (SytaVia.BroadCastVoice), type);
    uint num1 = a.RecordTime;
    // Zero is left out of the stream, so a reader that sees no field 1 keeps whatever RecordTime
    // its object already had. For example, RecordTime 5 writes header byte 0x08 and then 0x05,
    // while RecordTime 0 writes nothing.
    if (num1 != 0U)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteUInt32(num1, b);
    }
    string message = a.message;
    // Only null is skipped. An empty string is still written as header 0x12 followed by a zero
    // length, so a reader can tell an empty message from an absent one.
    if (message != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.ProtoWriter.WriteString(message, b);
    }
    string url = a.url;
    // Returning early on a null url has the same effect as skipping the last field, because
    // nothing else follows it.
    if (url == null)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
    global::ProtoBuf.ProtoWriter.WriteString(url, b);
  }
  /// <summary>
  /// Reads a BroadCastVoice, either filling the instance passed in or creating one when it is null.
  /// Each field found in the stream overwrites the matching member, and a field that is absent
  /// leaves that member untouched.
  /// </summary>
  private static SytaVia.BroadCastVoice Read(SytaVia.BroadCastVoice a, global::ProtoBuf.ProtoReader b)
  {
    int num1;
    // ReadFieldHeader returns zero or less once the current message or sub-item is exhausted, and
    // that ends the loop. A repeated field number is simply read again, so the last value wins.
    while ((num1 = b.ReadFieldHeader()) > 0)
    {
      switch (num1)
      {
        case 1:
          // The instance is created lazily inside each case, so one is produced whichever field
          // arrives first. NoteObject registers the new object with the reader before its members
          // are set.
          if (a == null)
          {
            SytaVia.BroadCastVoice broadCastVoice = new SytaVia.BroadCastVoice();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastVoice, b);
            a = broadCastVoice;
          }
          // The value is read as an unsigned 32-bit varint to match the WriteUInt32 in Write. The
          // numbers for field and type must agree on both sides.
          uint num2 = b.ReadUInt32();
          a.RecordTime = num2;
          continue;
        case 2:
          if (a == null)
          {
            SytaVia.BroadCastVoice broadCastVoice = new SytaVia.BroadCastVoice();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastVoice, b);
            a = broadCastVoice;
          }
          string str1 = b.ReadString();
          // A null result leaves the existing message unchanged rather than clearing it.
          if (str1 != null)
          {
            a.message = str1;
            continue;
          }
          continue;
        case 3:
          if (a == null)
          {
            SytaVia.BroadCastVoice broadCastVoice = new SytaVia.BroadCastVoice();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastVoice, b);
            a = broadCastVoice;
          }
          string str2 = b.ReadString();
          // Same rule as field 2: url is assigned only when the reader returns a non-null string.
          if (str2 != null)
          {
            a.url = str2;
            continue;
          }
          continue;
        default:
          // Field numbers other than 1 to 3 are skipped, so data from a sender that knows more
          // fields still parses. The instance is still created, so a message made only of unknown
          // fields does not return null.
          if (a == null)
          {
            SytaVia.BroadCastVoice broadCastVoice = new SytaVia.BroadCastVoice();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastVoice, b);
            a = broadCastVoice;
          }
          b.SkipField();
          continue;
      }
    }
    // Covers an empty message read into a null target. The caller then gets a fresh, registered
    // instance instead of null.
    if (a == null)
    {
      SytaVia.BroadCastVoice broadCastVoice = new SytaVia.BroadCastVoice();
      global::ProtoBuf.ProtoReader.NoteObject((object) broadCastVoice, b);
      a = broadCastVoice;
    }
    return a;
  }
  /// <summary>
  /// Writes a BroadCastShareItem: field 1 is ItemData as a nested message, and field 2 is Message.
  /// The nested item goes through the SimpleEquipItem overload of Write.
  /// </summary>
  private static void Write(SytaVia.BroadCastShareItem a, global::ProtoBuf.ProtoWriter b)
  {
    Type type = a.GetType();
    if (type != typeof (SytaVia.BroadCastShareItem))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (SytaVia.BroadCastShareItem), type);
    SytaVia.EquipItem soloData1 = a.ItemData;
    if (soloData1 != null)
    {
      // The nested message uses the length-delimited String wire type. StartSubItem returns a
      // token that EndSubItem needs to close the same item and settle its length prefix, so the
      // two calls must pair with no other EndSubItem in between.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.SubItemToken soloToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) soloData1, b);
      CGPacketSerializer.Write((SytaVia.SimpleEquipItem) soloData1, b);
      global::ProtoBuf.ProtoWriter.EndSubItem(soloToken, b);
    }
    string soloData2 = a.Message;
    // A null Message ends the write. An empty string is still written as a zero-length field.
    if (soloData2 == null)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
    global::ProtoBuf.ProtoWriter.WriteString(soloData2, b);
  }
  /// <summary>
  /// Reads a BroadCastShareItem into the given instance, or into a new one when the argument is
  /// null. A nested ItemData is merged into the item already present instead of replacing it
  /// outright.
  /// </summary>
  private static SytaVia.BroadCastShareItem Read(SytaVia.BroadCastShareItem a, global::ProtoBuf.ProtoReader b)
  {
    int num1;
    while ((num1 = b.ReadFieldHeader()) > 0)
    {
      switch (num1)
      {
        case 1:
          if (a == null)
          {
            SytaVia.BroadCastShareItem broadCastShareItem = new SytaVia.BroadCastShareItem();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastShareItem, b);
            a = broadCastShareItem;
          }
          // The current ItemData, which may be null, is passed to the nested Read so that fields
          // in the stream are merged onto it. The result goes through the SimpleEquipItem overload
          // and is cast back to EquipItem.
          SytaVia.BroadCastShareItem broadCastShareItem1 = a;
          SytaVia.EquipItem obj1 = broadCastShareItem1.ItemData;
          // StartSubItem reads the length prefix and limits the reader to that many bytes. The
          // nested read loop therefore stops at the end of the item instead of consuming the outer
          // message's fields.
          global::ProtoBuf.SubItemToken soloToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
          SytaVia.EquipItem obj2 = (SytaVia.EquipItem) CGPacketSerializer.Read((SytaVia.SimpleEquipItem) obj1, b);
          global::ProtoBuf.ProtoReader.EndSubItem(soloToken, b);
          SytaVia.EquipItem equipItem = obj2;
          // ItemData is replaced only when the nested read returns an object, so a null result
          // keeps the previous value.
          if (equipItem != null)
          {
            broadCastShareItem1.ItemData = equipItem;
            continue;
          }
          continue;
        case 2:
          if (a == null)
          {
            SytaVia.BroadCastShareItem broadCastShareItem2 = new SytaVia.BroadCastShareItem();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastShareItem2, b);
            a = broadCastShareItem2;
          }
          string str = b.ReadString();
          // A null string leaves Message as it was, and any non-null string, including an empty
          // one, overwrites it.
          if (str != null)
          {
            a.Message = str;
            continue;
          }
          continue;
        default:
          // Unknown fields are skipped with SkipField, which uses the header's wire type to work
          // out how many bytes to pass over.
          if (a == null)
          {
            SytaVia.BroadCastShareItem broadCastShareItem2 = new SytaVia.BroadCastShareItem();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastShareItem2, b);
            a = broadCastShareItem2;
          }
          b.SkipField();
          continue;
      }
    }
    if (a == null)
    {
      SytaVia.BroadCastShareItem broadCastShareItem = new SytaVia.BroadCastShareItem();
      global::ProtoBuf.ProtoReader.NoteObject((object) broadCastShareItem, b);
      a = broadCastShareItem;
    }
    return a;
  }
  /// <summary>
  /// Writes a BroadCastGuildPromotion: GuildId as field 1 and GuildName as field 2.
  /// </summary>
  private static void Write(SytaVia.BroadCastGuildPromotion a, global::ProtoBuf.ProtoWriter b)
  {
    Type type = a.GetType();
    if (type != typeof (SytaVia.BroadCastGuildPromotion))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (SytaVia.BroadCastGuildPromotion), type);
    long guildId = a.GuildId;
    // GuildId is written as a plain Int64 varint, not zigzag. Under the protobuf standard a
    // negative id such as -1 therefore takes ten bytes, while 300 takes two (0xAC 0x02).
    if (guildId != 0L)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt64(guildId, b);
    }
    string guildName = a.GuildName;
    if (guildName == null)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
    global::ProtoBuf.ProtoWriter.WriteString(guildName, b);
  }
  /// <summary>
  /// Reads a BroadCastGuildPromotion with the same lazy-create and merge rules as the other Read
  /// methods. A zero GuildId in the stream is still assigned when it is present.
  /// </summary>
  private static SytaVia.BroadCastGuildPromotion Read(SytaVia.BroadCastGuildPromotion a, global::ProtoBuf.ProtoReader b)
  {
    int num1;
    while ((num1 = b.ReadFieldHeader()) > 0)
    {
      switch (num1)
      {
        case 1:
          if (a == null)
          {
            SytaVia.BroadCastGuildPromotion guildPromotion = new SytaVia.BroadCastGuildPromotion();
            global::ProtoBuf.ProtoReader.NoteObject((object) guildPromotion, b);
            a = guildPromotion;
          }
          // Read as Int64 to mirror WriteInt64. Reading this field with a different width would
          // misinterpret large ids.
          long num2 = b.ReadInt64();
          a.GuildId = num2;
          continue;
        case 2:
          if (a == null)
          {
            SytaVia.BroadCastGuildPromotion guildPromotion = new SytaVia.BroadCastGuildPromotion();
            global::ProtoBuf.ProtoReader.NoteObject((object) guildPromotion, b);
            a = guildPromotion;
          }
          string str = b.ReadString();
          if (str != null)
          {
            a.GuildName = str;
            continue;
          }
          continue;
        default:
          if (a == null)
          {
            SytaVia.BroadCastGuildPromotion guildPromotion = new SytaVia.BroadCastGuildPromotion();
            global::ProtoBuf.ProtoReader.NoteObject((object) guildPromotion, b);
            a = guildPromotion;
          }
          b.SkipField();
          continue;
      }
    }
    if (a == null)
    {
      SytaVia.BroadCastGuildPromotion guildPromotion = new SytaVia.BroadCastGuildPromotion();
      global::ProtoBuf.ProtoReader.NoteObject((object) guildPromotion, b);
      a = guildPromotion;
    }
    return a;
  }
  /// <summary>
  /// Writes a BroadCastMatchInvite: field 1 is RealtimeMatchType as an int32 varint, field 2 is
  /// RequestorPcId and field 3 is StageId.
  /// </summary>
  private static void Write(SytaVia.BroadCastMatchInvite a, global::ProtoBuf.ProtoWriter b)
  {
    Type type = a.GetType();
    if (type != typeof (SytaVia.BroadCastMatchInvite))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (SytaVia.BroadCastMatchInvite), type);
    SytaVia.RealtimeMatchType realtimeMatchType = a.RealtimeMatchType;
    // The enum is compared against default, which is numeric zero, so the member whose value is 0
    // is never transmitted. A reader then keeps its own current value for it.
    if (realtimeMatchType != default (SytaVia.RealtimeMatchType))
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      // The enum is sent by its integer value, so renumbering the enum changes the wire meaning
      // for existing senders and readers.
      global::ProtoBuf.ProtoWriter.WriteInt32((int) realtimeMatchType, b);
    }
    long requestorPcId = a.RequestorPcId;
    if (requestorPcId != 0L)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt64(requestorPcId, b);
    }
    int stageId = a.StageId;
    // A StageId of 0 is omitted. Negative stage ids are written as ten-byte varints because
    // WriteInt32 sign-extends under the protobuf standard.
    if (stageId == 0)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
    global::ProtoBuf.ProtoWriter.WriteInt32(stageId, b);
  }
  /// <summary>
  /// Reads a BroadCastMatchInvite. Each of the three known fields is assigned whenever it appears,
  /// and anything else is skipped.
  /// </summary>
  private static SytaVia.BroadCastMatchInvite Read(SytaVia.BroadCastMatchInvite a, global::ProtoBuf.ProtoReader b)
  {
    int num1;
    while ((num1 = b.ReadFieldHeader()) > 0)
    {
      switch (num1)
      {
        case 1:
          if (a == null)
          {
            SytaVia.BroadCastMatchInvite broadCastMatchInvite = new SytaVia.BroadCastMatchInvite();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastMatchInvite, b);
            a = broadCastMatchInvite;
          }
          // The integer is cast straight to the enum. Any value in the stream becomes a
          // RealtimeMatchType, whether or not the enum defines a member with that number.
          SytaVia.RealtimeMatchType realtimeMatchType = (SytaVia.RealtimeMatchType) b.ReadInt32();
          a.RealtimeMatchType = realtimeMatchType;
          continue;
        case 2:
          if (a == null)
          {
            SytaVia.BroadCastMatchInvite broadCastMatchInvite = new SytaVia.BroadCastMatchInvite();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastMatchInvite, b);
            a = broadCastMatchInvite;
          }
          long num2 = b.ReadInt64();
          a.RequestorPcId = num2;
          continue;
        case 3:
          if (a == null)
          {
            SytaVia.BroadCastMatchInvite broadCastMatchInvite = new SytaVia.BroadCastMatchInvite();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastMatchInvite, b);
            a = broadCastMatchInvite;
          }
          int num3 = b.ReadInt32();
          a.StageId = num3;
          continue;
        default:
          if (a == null)
          {
            SytaVia.BroadCastMatchInvite broadCastMatchInvite = new SytaVia.BroadCastMatchInvite();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastMatchInvite, b);
            a = broadCastMatchInvite;
          }
          b.SkipField();
          continue;
      }
    }
    if (a == null)
    {
      SytaVia.BroadCastMatchInvite broadCastMatchInvite = new SytaVia.BroadCastMatchInvite();
      global::ProtoBuf.ProtoReader.NoteObject((object) broadCastMatchInvite, b);
      a = broadCastMatchInvite;
    }
    return a;
  }
  /// <summary>
  /// Writes a BroadCastProudRank: GuildName as field 1, Rank as a nested message in field 2, and
  /// RequestorPcId as field 3.
  /// </summary>
  private static void Write(SytaVia.BroadCastProudRank a, global::ProtoBuf.ProtoWriter b)
  {
    Type type = a.GetType();
    if (type != typeof (SytaVia.BroadCastProudRank))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (SytaVia.BroadCastProudRank), type);
    string soloData1 = a.GuildName;
    if (soloData1 != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.ProtoWriter.WriteString(soloData1, b);
    }
    SytaVia.ProudRank soloData2 = a.Rank;
    if (soloData2 != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
      // Rank is written through the ProudRank overload inside a sub-item bracket. The header must
      // use the String wire type so readers treat it as length-delimited.
      global::ProtoBuf.SubItemToken soloToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) soloData2, b);
      CGPacketSerializer.Write(soloData2, b);
      global::ProtoBuf.ProtoWriter.EndSubItem(soloToken, b);
    }
    long requestorPcId = a.RequestorPcId;
    if (requestorPcId == 0L)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
    global::ProtoBuf.ProtoWriter.WriteInt64(requestorPcId, b);
  }
  /// <summary>
  /// Reads a BroadCastProudRank, merging a nested Rank into any Rank already present on the target.
  /// </summary>
  private static SytaVia.BroadCastProudRank Read(SytaVia.BroadCastProudRank a, global::ProtoBuf.ProtoReader b)
  {
    int num1;
    while ((num1 = b.ReadFieldHeader()) > 0)
    {
      switch (num1)
      {
        case 1:
          if (a == null)
          {
            SytaVia.BroadCastProudRank broadCastProudRank = new SytaVia.BroadCastProudRank();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastProudRank, b);
            a = broadCastProudRank;
          }
          string str = b.ReadString();
          if (str != null)
          {
            a.GuildName = str;
            continue;
          }
          continue;
        case 2:
          if (a == null)
          {
            SytaVia.BroadCastProudRank broadCastProudRank1 = new SytaVia.BroadCastProudRank();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastProudRank1, b);
            a = broadCastProudRank1;
          }
          // The target is captured before the nested read and the existing Rank is passed in.
          // Fields found inside the sub-item update that object, and it is stored back only when
          // the read returns a non-null result.
          SytaVia.BroadCastProudRank broadCastProudRank2 = a;
          SytaVia.ProudRank obj1 = broadCastProudRank2.Rank;
          // StartSubItem must come before the nested Read and EndSubItem after it. Without that
          // pairing the reader would not know where the nested Rank ends.
          global::ProtoBuf.SubItemToken soloToken = global::ProtoBuf.ProtoReader.StartSubItem(b);
          SytaVia.ProudRank obj2 = CGPacketSerializer.Read(obj1, b);
          global::ProtoBuf.ProtoReader.EndSubItem(soloToken, b);
          SytaVia.ProudRank proudRank = obj2;
          if (proudRank != null)
          {
            broadCastProudRank2.Rank = proudRank;
            continue;
          }
          continue;
        case 3:
          if (a == null)
          {
            SytaVia.BroadCastProudRank broadCastProudRank1 = new SytaVia.BroadCastProudRank();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastProudRank1, b);
            a = broadCastProudRank1;
          }
          // RequestorPcId is read as a plain Int64 varint, matching the writer.
          long num2 = b.ReadInt64();
          a.RequestorPcId = num2;
          continue;
        default:
          if (a == null)
          {
            SytaVia.BroadCastProudRank broadCastProudRank1 = new SytaVia.BroadCastProudRank();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastProudRank1, b);
            a = broadCastProudRank1;
          }
          b.SkipField();
          continue;
      }
    }
    if (a == null)
    {
      SytaVia.BroadCastProudRank broadCastProudRank = new SytaVia.BroadCastProudRank();
      global::ProtoBuf.ProtoReader.NoteObject((object) broadCastProudRank, b);
      a = broadCastProudRank;
    }
    return a;
  }
  /// <summary>
  /// Writes a BroadCastLandEvent as five varint fields: LandEventLevel, LandTableId, OwnerId,
  /// Sequence and SpawnEventType, numbered 1 to 5.
  /// </summary>
  private static void Write(SytaVia.BroadCastLandEvent a, global::ProtoBuf.ProtoWriter b)
  {
    Type type = a.GetType();
    if (type != typeof (SytaVia.BroadCastLandEvent))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (SytaVia.BroadCastLandEvent), type);
    int landEventLevel = a.LandEventLevel;
    if (landEventLevel != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(landEventLevel, b);
    }
    int landTableId = a.LandTableId;
    if (landTableId != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(landTableId, b);
    }
    long ownerId = a.OwnerId;
    if (ownerId != 0L)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt64(ownerId, b);
    }
    long sequence = a.Sequence;
    // Sequence uses the same zero-skipping rule as the other numeric fields, so a Sequence of 0
    // cannot be told apart from an absent one on the wire.
    if (sequence != 0L)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt64(sequence, b);
    }
    SytaVia.SpawnEventType spawnEventType = a.SpawnEventType;
    // The default SpawnEventType, which is numeric zero, ends the write without a field 5.
    if (spawnEventType == default (SytaVia.SpawnEventType))
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
    global::ProtoBuf.ProtoWriter.WriteInt32((int) spawnEventType, b);
  }
  /// <summary>
  /// Reads a BroadCastLandEvent. Each of fields 1 to 5 overwrites its member whenever present, and
  /// other field numbers are skipped.
  /// </summary>
  private static SytaVia.BroadCastLandEvent Read(SytaVia.BroadCastLandEvent a, global::ProtoBuf.ProtoReader b)
  {
    int num1;
    while ((num1 = b.ReadFieldHeader()) > 0)
    {
      switch (num1)
      {
        case 1:
          if (a == null)
          {
            SytaVia.BroadCastLandEvent broadCastLandEvent = new SytaVia.BroadCastLandEvent();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastLandEvent, b);
            a = broadCastLandEvent;
          }
          int num2 = b.ReadInt32();
          a.LandEventLevel = num2;
          continue;
        case 2:
          if (a == null)
          {
            SytaVia.BroadCastLandEvent broadCastLandEvent = new SytaVia.BroadCastLandEvent();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastLandEvent, b);
            a = broadCastLandEvent;
          }
          int num3 = b.ReadInt32();
          a.LandTableId = num3;
          continue;
        case 3:
          if (a == null)
          {
            SytaVia.BroadCastLandEvent broadCastLandEvent = new SytaVia.BroadCastLandEvent();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastLandEvent, b);
            a = broadCastLandEvent;
          }
          long num4 = b.ReadInt64();
          a.OwnerId = num4;
          continue;
        case 4:
          if (a == null)
          {
            SytaVia.BroadCastLandEvent broadCastLandEvent = new SytaVia.BroadCastLandEvent();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastLandEvent, b);
            a = broadCastLandEvent;
          }
          long num5 = b.ReadInt64();
          a.Sequence = num5;
          continue;
        case 5:
          if (a == null)
          {
            SytaVia.BroadCastLandEvent broadCastLandEvent = new SytaVia.BroadCastLandEvent();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastLandEvent, b);
            a = broadCastLandEvent;
          }
          // As with the match type, the integer is cast without checking, so undefined
          // SpawnEventType values pass through unchanged.
          SytaVia.SpawnEventType spawnEventType = (SytaVia.SpawnEventType) b.ReadInt32();
          a.SpawnEventType = spawnEventType;
          continue;
        default:
          if (a == null)
          {
            SytaVia.BroadCastLandEvent broadCastLandEvent = new SytaVia.BroadCastLandEvent();
            global::ProtoBuf.ProtoReader.NoteObject((object) broadCastLandEvent, b);
            a = broadCastLandEvent;
          }
          b.SkipField();
          continue;
      }
    }
    if (a == null)
    {
      SytaVia.BroadCastLandEvent broadCastLandEvent = new SytaVia.BroadCastLandEvent();
      global::ProtoBuf.ProtoReader.NoteObject((object) broadCastLandEvent, b);
      a = broadCastLandEvent;
    }
    return a;
  }
  /// <summary>
  /// Writes a StateSnapshot as 26 fields numbered 1 to 26. Field 14 is a bool and all the others
  /// are int32 varints, and each is omitted when zero or false.
  /// </summary>
  private static void Write(SytaVia.StateSnapshot a, global::ProtoBuf.ProtoWriter b)
  {
    Type type = a.GetType();
    if (type != typeof (SytaVia.StateSnapshot))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (SytaVia.StateSnapshot), type);
    int aCc = a.ACC;
    if (aCc != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      // For example, ACC 150 produces header 0x08 followed by varint 0x96 0x01, three bytes in
      // all.
      global::ProtoBuf.ProtoWriter.WriteInt32(aCc, b);
    }
    int atk = a.ATK;
    if (atk != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(atk, b);
    }
    int atkRnd = a.ATK_RND;
    if (atkRnd != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(atkRnd, b);
    }
    int atkSpeed = a.ATK_SPEED;
    if (atkSpeed != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(atkSpeed, b);
    }
    int blk = a.BLK;
    if (blk != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(blk, b);
    }
    int cri = a.CRI;
    if (cri != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(cri, b);
    }
    int criDmgRate = a.CRI_DMG_RATE;
    if (criDmgRate != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(criDmgRate, b);
    }
    int criResistance = a.CRI_RESISTANCE;
    if (criResistance != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(criResistance, b);
    }
    int def = a.DEF;
    if (def != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(def, b);
    }
    int defPenetration = a.DEF_PENETRATION;
    if (defPenetration != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(defPenetration, b);
    }
    int eva = a.EVA;
    if (eva != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(eva, b);
    }
    int healBonusRate = a.HEAL_BONUS_RATE;
    if (healBonusRate != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(healBonusRate, b);
    }
    int hpRegen = a.HP_REGEN;
    if (hpRegen != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(hpRegen, b);
    }
    // The bool is written only when true. A false flag adds no bytes, so the reader keeps its
    // existing value.
    bool shiledEquipped = a.IsShiledEquipped;
    if (shiledEquipped)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, b);
      // WriteBoolean emits the value as a one-byte varint, so a true flag costs two bytes: header
      // 0x70 and then 0x01.
      global::ProtoBuf.ProtoWriter.WriteBoolean(shiledEquipped, b);
    }
    int maxHp = a.MAX_HP;
    if (maxHp != 0)
    {
      // From field 16 onward the tag value (field number shifted left by three) is at least 128,
      // so each header needs two varint bytes instead of one.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxHp, b);
    }
    int noDefRate = a.NO_DEF_RATE;
    if (noDefRate != 0)
    {
      // NO_DEF_RATE is field 16, the first with a two-byte header: 16 shifted left by three gives
      // 128, which encodes as 0x80 0x01.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(noDefRate, b);
    }
    int noDefRateResistance = a.NO_DEF_RATE_RESISTANCE;
    if (noDefRateResistance != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(noDefRateResistance, b);
    }
    int parry = a.PARRY;
    if (parry != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(parry, b);
    }
    int pvpAtk = a.PVP_ATK;
    if (pvpAtk != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(pvpAtk, b);
    }
    int pvpDef = a.PVP_DEF;
    if (pvpDef != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(pvpDef, b);
    }
    int receiveHealBonusRate = a.RECEIVE_HEAL_BONUS_RATE;
    if (receiveHealBonusRate != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(receiveHealBonusRate, b);
    }
    int resistance = a.RESISTANCE;
    if (resistance != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(resistance, b);
    }
    int skillAcc = a.SKILL_ACC;
    if (skillAcc != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(skillAcc, b);
    }
    int skillDmgRate = a.SKILL_DMG_RATE;
    if (skillDmgRate != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(skillDmgRate, b);
    }
    int townbattleAtk = a.TOWNBATTLE_ATK;
    if (townbattleAtk != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(townbattleAtk, b);
    }
    int townbattleDef = a.TOWNBATTLE_DEF;
    // TOWNBATTLE_DEF is the last field, so a zero value returns early without writing field 26.
    if (townbattleDef == 0)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, b);
    global::ProtoBuf.ProtoWriter.WriteInt32(townbattleDef, b);
  }
}
