/*
 * Serializes and deserializes, with protobuf-net, the request and answer packets for soul-stone
 * composing, selling, item breaking, item composing and rarity changing. Each Write first checks
 * the exact runtime type. It then emits fields in ascending number order, leaving out scalars
 * equal to zero and writing repeated fields as one header per element. Each Read loops over field
 * headers and dispatches on the field number, skipping unknown numbers. It creates the packet
 * lazily on the first field, so an empty message still yields a fresh instance. Repeated id lists
 * are appended to the packet's existing list, and the Read methods for long lists accept both
 * packed and unpacked encodings.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : TypeModel
{
  /// <summary>
  /// Writes the soul-stone compose request: the compose type as a varint in field 1, then each list
  /// entry as its own length-delimited field 2.
  /// </summary>
  private static void Write(CGComposeSoulStoneAssetReqPacket packet, ProtoWriter writer)
  {
    // Only the exact runtime type passes; a derived packet is handed to ThrowUnexpectedSubtype
    // instead of being written with this layout.
    if (packet.GetType() != typeof(CGComposeSoulStoneAssetReqPacket))
    {
      ThrowUnexpectedSubtype(typeof(CGComposeSoulStoneAssetReqPacket), packet.GetType());
    }
    SytaVia.SoulstoneComposeType composeType = packet.ComposeType;
    // Zero is the declared default, so it is left out; the reader keeps the property at its
    // default when field 1 is absent, so the value still round-trips.
    if (composeType != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)composeType, writer);
    }
    List<KeyValuePair<int, byte>> items = packet.ItemTableIdAndCountList;
    // A null list and an empty list both write nothing, and a freshly read packet shows either as
    // an empty list.
    if (items != null)
    {
      foreach (KeyValuePair<int, byte> item in items)
      {
        // Repeated messages cannot be packed, so each pair gets its own field-2 header.
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        // The sub-item token brackets the pair as a length-delimited block; the pair's contents
        // come from the KeyValuePair<int, byte> overload of Write.
        SubItemToken token = ProtoWriter.StartSubItem(null, writer);
        Write(item, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
  }

  /// <summary>
  /// Fills the given packet, or a new one when it is null, and returns it; fields may arrive in any
  /// order, and unknown numbers are skipped so that extra fields from a newer sender still parse.
  /// </summary>
  private static CGComposeSoulStoneAssetReqPacket Read(CGComposeSoulStoneAssetReqPacket packet, ProtoReader reader)
  {
    int field;
    // ReadFieldHeader yields 0 at the end of the current message, which ends the loop.
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      // The packet is only created once a field has actually arrived, and it is registered with
      // the reader through NoteObject as soon as it exists.
      if (packet == null)
      {
        packet = new CGComposeSoulStoneAssetReqPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
          packet.ComposeType = (SytaVia.SoulstoneComposeType)reader.ReadInt32();
          break;
        case 2:
        {
          // Entries are appended to the packet's current list, so a field 2 that reappears after
          // other fields extends the same list; a new list is made only when the property was
          // null.
          List<KeyValuePair<int, byte>> original = packet.ItemTableIdAndCountList;
          List<KeyValuePair<int, byte>> list = original ?? new List<KeyValuePair<int, byte>>();
          // The do-while takes a run of adjacent field-2 entries in one pass: for example, three
          // adjacent pairs give three Add calls, then TryReadFieldHeader sees a different number
          // and leaves it for the outer loop.
          int fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // The pair is a struct, so the overload builds and returns a new value starting from
            // default instead of filling an existing object.
            KeyValuePair<int, byte> item = Read(default(KeyValuePair<int, byte>), reader);
            ProtoReader.EndSubItem(token, reader);
            list.Add(item);
          } while (reader.TryReadFieldHeader(fieldNumber));
          // Only a newly created list needs assigning back; an existing list was filled in place.
          if (!ReferenceEquals(original, list))
          {
            packet.ItemTableIdAndCountList = list;
          }
          break;
        }
        default:
          reader.SkipField();
          break;
      }
    }
    // An empty message never enters the loop, so the packet is created here; as a result this
    // method does not return null.
    if (packet == null)
    {
      packet = new CGComposeSoulStoneAssetReqPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Writes the compose answer: compose type (1), error code (2) and the storage id list (3),
  /// leaving out each zero scalar.
  /// </summary>
  private static void Write(GCComposeSoulStoneAssetAnsPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(GCComposeSoulStoneAssetAnsPacket))
    {
      ThrowUnexpectedSubtype(typeof(GCComposeSoulStoneAssetAnsPacket), packet.GetType());
    }
    SytaVia.SoulstoneComposeType composeType = packet.ComposeType;
    if (composeType != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)composeType, writer);
    }
    SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
    if (errorCode != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)errorCode, writer);
    }
    // Ids are written unpacked, one field-3 header each; a null or empty list writes nothing,
    // while an id of zero inside the list is still written.
    List<long> ids = packet.NpcStorageDbIdList;
    if (ids != null)
    {
      foreach (long id in ids)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt64(id, writer);
      }
    }
  }

  /// <summary>
  /// Mirrors the writer above. Field 3 accepts the unpacked form that the writer produces and also
  /// the packed form.
  /// </summary>
  private static GCComposeSoulStoneAssetAnsPacket Read(GCComposeSoulStoneAssetAnsPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new GCComposeSoulStoneAssetAnsPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
          packet.ComposeType = (SytaVia.SoulstoneComposeType)reader.ReadInt32();
          break;
        case 2:
          packet.ErrorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
          break;
        case 3:
        {
          List<long> original = packet.NpcStorageDbIdList;
          List<long> list = original ?? new List<long>();
          // A length-delimited wire type on a repeated varint field means packed encoding, with
          // all ids back to back in one block; any other wire type is the unpacked run of field-3
          // headers.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // HasSubValue reports whether the block still has bytes, so ids are read until the
            // block ends; for example, a block of two varints adds exactly two ids.
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
            {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          // A list that already existed was extended in place, so only a newly created list is
          // assigned to the property.
          if (!ReferenceEquals(original, list))
          {
            packet.NpcStorageDbIdList = list;
          }
          break;
        }
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new GCComposeSoulStoneAssetAnsPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Writes the sell request: table id (1) and sell count (2), both plain varints and both left out
  /// when zero.
  /// </summary>
  private static void Write(CGSellAssetReqPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(CGSellAssetReqPacket))
    {
      ThrowUnexpectedSubtype(typeof(CGSellAssetReqPacket), packet.GetType());
    }
    int itemTableId = packet.ItemTableId;
    if (itemTableId != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(itemTableId, writer);
    }
    int sellCount = packet.SellCount;
    if (sellCount != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(sellCount, writer);
    }
  }

  /// <summary>
  /// A request whose values are both zero arrives as an empty message and reads back with both
  /// properties at zero.
  /// </summary>
  private static CGSellAssetReqPacket Read(CGSellAssetReqPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new CGSellAssetReqPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
          packet.ItemTableId = reader.ReadInt32();
          break;
        case 2:
          packet.SellCount = reader.ReadInt32();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new CGSellAssetReqPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Only the error code is sent, so a zero code produces an empty message.
  /// </summary>
  private static void Write(GCSellAssetAnsPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(GCSellAssetAnsPacket))
    {
      ThrowUnexpectedSubtype(typeof(GCSellAssetAnsPacket), packet.GetType());
    }
    SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
    if (errorCode != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)errorCode, writer);
    }
  }

  /// <summary>
  /// Any field other than 1 is skipped, so this answer stays readable if the sender adds fields.
  /// </summary>
  private static GCSellAssetAnsPacket Read(GCSellAssetAnsPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new GCSellAssetAnsPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
          packet.ErrorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new GCSellAssetAnsPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Writes the break-limit request: feed ids unpacked in field 1, target id (2), then the count
  /// (3) and id (4) of the item used, leaving out zeros.
  /// </summary>
  private static void Write(CGItemBreakLimitReqPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(CGItemBreakLimitReqPacket))
    {
      ThrowUnexpectedSubtype(typeof(CGItemBreakLimitReqPacket), packet.GetType());
    }
    List<long> feedItems = packet.FeedItems;
    if (feedItems != null)
    {
      foreach (long feedItem in feedItems)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(feedItem, writer);
      }
    }
    // Zero marks no target and is left out; the reader then keeps TargetItemId at zero.
    long targetItemId = packet.TargetItemId;
    if (targetItemId != 0L)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt64(targetItemId, writer);
    }
    int itemCount = packet.UseEquipBreadkLimitItemCount;
    if (itemCount != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(itemCount, writer);
    }
    int itemId = packet.UseEquipBreadkLimitItemId;
    if (itemId != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(itemId, writer);
    }
  }

  /// <summary>
  /// Field 1 appends packed or unpacked ids to the existing FeedItems list, while fields 2 to 4
  /// overwrite their property, so a scalar field sent twice keeps its last value.
  /// </summary>
  private static CGItemBreakLimitReqPacket Read(CGItemBreakLimitReqPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new CGItemBreakLimitReqPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
        {
          List<long> original = packet.FeedItems;
          List<long> list = original ?? new List<long>();
          // A length-delimited wire type here means a packed block of ids; otherwise the ids come
          // as separate field-1 entries.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
            {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          if (!ReferenceEquals(original, list))
          {
            packet.FeedItems = list;
          }
          break;
        }
        case 2:
          packet.TargetItemId = reader.ReadInt64();
          break;
        case 3:
          packet.UseEquipBreadkLimitItemCount = reader.ReadInt32();
          break;
        case 4:
          packet.UseEquipBreadkLimitItemId = reader.ReadInt32();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new CGItemBreakLimitReqPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Writes the break-limit answer: error code (1) and item id (2), each left out when zero.
  /// </summary>
  private static void Write(GCItemBreakLimitAnsPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(GCItemBreakLimitAnsPacket))
    {
      ThrowUnexpectedSubtype(typeof(GCItemBreakLimitAnsPacket), packet.GetType());
    }
    SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
    if (errorCode != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)errorCode, writer);
    }
    long itemId = packet.ItemId;
    if (itemId != 0L)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt64(itemId, writer);
    }
  }

  /// <summary>
  /// A missing field leaves its property at zero, which is the same value the writer leaves out.
  /// </summary>
  private static GCItemBreakLimitAnsPacket Read(GCItemBreakLimitAnsPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new GCItemBreakLimitAnsPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
          packet.ErrorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
          break;
        case 2:
          packet.ItemId = reader.ReadInt64();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new GCItemBreakLimitAnsPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Uses the same layout as the first two fields of the break-limit request: feed ids unpacked in
  /// field 1, target id in field 2.
  /// </summary>
  private static void Write(CGItemComposeReqPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(CGItemComposeReqPacket))
    {
      ThrowUnexpectedSubtype(typeof(CGItemComposeReqPacket), packet.GetType());
    }
    List<long> feedItems = packet.FeedItems;
    if (feedItems != null)
    {
      foreach (long feedItem in feedItems)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(feedItem, writer);
      }
    }
    long targetItemId = packet.TargetItemId;
    if (targetItemId != 0L)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt64(targetItemId, writer);
    }
  }

  /// <summary>
  /// Like the break-limit reader, minus fields 3 and 4: those now fall to the default branch and
  /// are skipped.
  /// </summary>
  private static CGItemComposeReqPacket Read(CGItemComposeReqPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new CGItemComposeReqPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
        {
          List<long> original = packet.FeedItems;
          List<long> list = original ?? new List<long>();
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
            {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          if (!ReferenceEquals(original, list))
          {
            packet.FeedItems = list;
          }
          break;
        }
        case 2:
          packet.TargetItemId = reader.ReadInt64();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new CGItemComposeReqPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Writes the compose answer as error code (1) and item id (2), leaving out zeros.
  /// </summary>
  private static void Write(GCItemComposeAnsPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(GCItemComposeAnsPacket))
    {
      ThrowUnexpectedSubtype(typeof(GCItemComposeAnsPacket), packet.GetType());
    }
    SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
    if (errorCode != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)errorCode, writer);
    }
    long itemId = packet.ItemId;
    if (itemId != 0L)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt64(itemId, writer);
    }
  }

  /// <summary>
  /// Reads the compose answer; any unknown field is skipped rather than rejected.
  /// </summary>
  private static GCItemComposeAnsPacket Read(GCItemComposeAnsPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new GCItemComposeAnsPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
          packet.ErrorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
          break;
        case 2:
          packet.ItemId = reader.ReadInt64();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new GCItemComposeAnsPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }

  /// <summary>
  /// Writes the rarity request: the target id as a 64-bit varint (1) and the table id as a 32-bit
  /// varint (2), leaving out zeros.
  /// </summary>
  private static void Write(CGChangeRarityReqPacket packet, ProtoWriter writer)
  {
    if (packet.GetType() != typeof(CGChangeRarityReqPacket))
    {
      ThrowUnexpectedSubtype(typeof(CGChangeRarityReqPacket), packet.GetType());
    }
    long targetItemId = packet.TargetItemId;
    if (targetItemId != 0L)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt64(targetItemId, writer);
    }
    int useTableId = packet.UseTableId;
    if (useTableId != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(useTableId, writer);
    }
  }

  /// <summary>
  /// Reads the rarity request; both properties stay zero when their fields are absent.
  /// </summary>
  private static CGChangeRarityReqPacket Read(CGChangeRarityReqPacket packet, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      if (packet == null)
      {
        packet = new CGChangeRarityReqPacket();
        ProtoReader.NoteObject(packet, reader);
      }
      switch (field)
      {
        case 1:
          packet.TargetItemId = reader.ReadInt64();
          break;
        case 2:
          packet.UseTableId = reader.ReadInt32();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (packet == null)
    {
      packet = new CGChangeRarityReqPacket();
      ProtoReader.NoteObject(packet, reader);
    }
    return packet;
  }
}

#pragma warning restore 1591
