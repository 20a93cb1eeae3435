/*
 * Serializes guild war stage request and answer packets with protobuf-net's low-level ProtoReader
 * and ProtoWriter, using Read and Write overloads chosen by the packet type of their first
 * parameter. The Write methods reject subtypes, then emit fields in ascending field number and
 * leave out any field holding its default (false, zero, null or ContentsErrorCode.SUCCESS), so
 * defaults cost no bytes on the wire. The Read methods loop over field headers until the current
 * message ends, create the target on the first header and register it with NoteObject, and skip
 * field numbers they do not recognise. Nested decks, places and the emblem go through further
 * overloads of this partial class, each bracketed by StartSubItem and EndSubItem. A field absent
 * from the input leaves the target's existing value untouched, so reading into a populated object
 * merges rather than resets.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share;

public sealed partial class CGPacketSerializer : TypeModel
{
  /// <summary>
  /// Reads a GCGuildWarGetStageInfoAnsPacket from the current message, merging into target when one
  /// is given or building a new instance when target is null. Even an empty message produces an
  /// instance, through the check after the loop.
  /// </summary>
  private static GCGuildWarGetStageInfoAnsPacket Read(GCGuildWarGetStageInfoAnsPacket target, ProtoReader reader)
  {
    int fieldNumber;
    // ReadFieldHeader yields 0 once the message or enclosing sub-item is exhausted, which ends the
    // loop; any positive value is the protobuf field number.
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          // The target must exist before DeckList is read from it. NoteObject registers the new
          // instance with the reader before any nested deck is read.
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          // An existing list is reused and appended to, so merging into a target that already has
          // decks adds the new ones after them instead of replacing them.
          var forDeckList = target.DeckList ?? new List<GuildWarDeck>();
          var listFieldNumber = reader.FieldNumber;
          // Decks arrive as repeated length-delimited entries sharing one field number. The
          // do-while consumes the header already read, then TryReadFieldHeader takes further
          // headers only while they match; for example three consecutive field 1 entries give
          // three passes, and a following field 2 header is left for the outer loop.
          do
          {
            // StartSubItem confines the reader to this deck's bytes, and null makes Read create a
            // fresh deck for every element; EndSubItem must follow to return to the outer message.
            var instance = ProtoReader.StartSubItem(reader);
            var deck = Read((GuildWarDeck)null, reader);
            ProtoReader.EndSubItem(instance, reader);
            forDeckList.Add(deck);
          } while (reader.TryReadFieldHeader(listFieldNumber));
          // Assignment is needed only when a new list was created here; a list taken from the
          // target has already been filled in place.
          var guildWarDeckList = forDeckList != target.DeckList ? forDeckList : null;
          if (guildWarDeckList != null)
            target.DeckList = guildWarDeckList;
          continue;
        }
        case 2:
        {
          // The value is read before the target is created; creating the target consumes no input,
          // so the order of these two steps does not matter.
          var flag = reader.ReadBoolean();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.EnterParty = flag;
          continue;
        }
        case 3:
        {
          // The raw integer is cast to the enum without checking that it names a defined member,
          // so unrecognised codes are kept as plain numbers.
          var enumValue = (ContentsErrorCode) reader.ReadInt32();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.ErrorCode = enumValue;
          continue;
        }
        case 4:
        {
          var enumValue = (RealtimeMatchType) reader.ReadInt32();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.MatchType = enumValue;
          continue;
        }
        case 5:
        {
          var placeId = reader.ReadByte();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.PlaceId = placeId;
          continue;
        }
        case 6:
        {
          var stageId = reader.ReadInt32();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.StageId = stageId;
          continue;
        }
        // Unknown field numbers still force creation of the target, so the result is never null,
        // and SkipField discards the value according to its wire type, letting messages with extra
        // fields be read.
        default:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          reader.SkipField();
          continue;
        }
      }
    }
    // Reached when the message contained no fields at all and no target was supplied, so callers
    // always receive an instance.
    if (target == null)
    {
      var instanceOfType = new GCGuildWarGetStageInfoAnsPacket();
      ProtoReader.NoteObject((object) instanceOfType, reader);
      return instanceOfType;
    }
    return target;
  }

  /// <summary>
  /// Writes a CGGuildWarSelectStageReqPacket. The exact-type check throws for subclasses, whose
  /// extra members this writer would otherwise drop silently.
  /// </summary>
  private static void Write(CGGuildWarSelectStageReqPacket instance, ProtoWriter writer)
  {
    if (((object) instance).GetType() != typeof (CGGuildWarSelectStageReqPacket))
      TypeModel.ThrowUnexpectedSubtype(typeof (CGGuildWarSelectStageReqPacket), ((object) instance).GetType());
    var isCancel = instance.IsCancel;
    // False is the protobuf default, so nothing is written; a reader then leaves IsCancel as the
    // target already had it.
    if (isCancel)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(isCancel, writer);
    }
    var npcIdList = instance.NpcIdList;
    if (npcIdList != null)
    {
      // Each id goes out as its own field 2 varint entry (unpacked). For [5, 7] the bytes are
      // header, 5, header, 7; an empty list and a null list both write nothing and read back
      // identically.
      foreach (var num in npcIdList)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(num, writer);
      }
    }
    var classIdList = instance.PcClassIdList;
    if (classIdList != null)
    {
      foreach (var num in classIdList)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt64(num, writer);
      }
    }
    var placeId = instance.PlaceId;
    // Returning early for 0 works only because PlaceId is the last field; a field written after it
    // would need this turned into an if block.
    if (placeId == (byte) 0)
      return;
    // Field 4 with varint wire type encodes as tag byte 0x20, so PlaceId 3 becomes 0x20 0x03.
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteByte(placeId, writer);
  }

  /// <summary>
  /// Reads a CGGuildWarSelectStageReqPacket, merging into target when given; field numbers match
  /// the Write overload above.
  /// </summary>
  private static CGGuildWarSelectStageReqPacket Read(CGGuildWarSelectStageReqPacket target, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          var flag = reader.ReadBoolean();
          if (target == null)
          {
            var instanceOfType = new CGGuildWarSelectStageReqPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.IsCancel = flag;
          continue;
        }
        case 2:
        {
          if (target == null)
          {
            var instanceOfType = new CGGuildWarSelectStageReqPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          var forNpcIdList = target.NpcIdList ?? new List<long>();
          // Both encodings of a repeated int64 are accepted: unpacked entries arrive with wire
          // type Variant, one id per header, while a packed field arrives as a single String-typed
          // block. The Write overload above produces only the unpacked form.
          if (reader.WireType != WireType.String)
          {
            var listFieldNumber = reader.FieldNumber;
            do
            {
              forNpcIdList.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(listFieldNumber));
          }
          else
          {
            // In the packed form one length-delimited block holds all values; HasSubValue stays
            // true while bytes remain, so a block containing 05 07 adds ids 5 and 7.
            var instance = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              forNpcIdList.Add(reader.ReadInt64());
            ProtoReader.EndSubItem(instance, reader);
          }
          // As with the other lists, only a newly created list needs assigning back to the target.
          var npcIdList = forNpcIdList != target.NpcIdList ? forNpcIdList : null;
          if (npcIdList != null)
            target.NpcIdList = npcIdList;
          continue;
        }
        case 3:
        {
          if (target == null)
          {
            var instanceOfType = new CGGuildWarSelectStageReqPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          // PcClassIdList, field 3, is handled exactly like NpcIdList, including both packed and
          // unpacked input.
          var forPcClassIdList = target.PcClassIdList ?? new List<long>();
          if (reader.WireType != WireType.String)
          {
            var listFieldNumber = reader.FieldNumber;
            do
            {
              forPcClassIdList.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(listFieldNumber));
          }
          else
          {
            var instance = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
              forPcClassIdList.Add(reader.ReadInt64());
            ProtoReader.EndSubItem(instance, reader);
          }
          var pcClassIdList = forPcClassIdList != target.PcClassIdList ? forPcClassIdList : null;
          if (pcClassIdList != null)
            target.PcClassIdList = pcClassIdList;
          continue;
        }
        case 4:
        {
          // PlaceId is stored as a byte; value 0 is never written, so its absence reads as the
          // target's existing value.
          var placeId = reader.ReadByte();
          if (target == null)
          {
            var instanceOfType = new CGGuildWarSelectStageReqPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.PlaceId = placeId;
          continue;
        }
        default:
        {
          if (target == null)
          {
            var instanceOfType = new CGGuildWarSelectStageReqPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          reader.SkipField();
          continue;
        }
      }
    }
    if (target == null)
    {
      var instanceOfType = new CGGuildWarSelectStageReqPacket();
      ProtoReader.NoteObject((object) instanceOfType, reader);
      return instanceOfType;
    }
    return target;
  }

  /// <summary>
  /// Writes a GCGuildWarSelectStageAnsPacket. ErrorCode SUCCESS is treated as the default and
  /// omitted, so a success answer carries no field 1 at all.
  /// </summary>
  private static void Write(GCGuildWarSelectStageAnsPacket instance, ProtoWriter writer)
  {
    if (((object) instance).GetType() != typeof (GCGuildWarSelectStageAnsPacket))
      TypeModel.ThrowUnexpectedSubtype(typeof (GCGuildWarSelectStageAnsPacket), ((object) instance).GetType());
    var errorCode = instance.ErrorCode;
    if (errorCode != ContentsErrorCode.SUCCESS)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int) errorCode, writer);
    }
    var isCancel = instance.IsCancel;
    if (isCancel)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(isCancel, writer);
    }
    var placeId = instance.PlaceId;
    // Same early-return pattern as the request writer; PlaceId must stay the final field for this
    // to hold.
    if (placeId == (byte) 0)
      return;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteByte(placeId, writer);
  }

  /// <summary>
  /// Reads a GCGuildWarSelectStageAnsPacket. Its numbering differs from the request: ErrorCode is
  /// 1, IsCancel 2 and PlaceId 3.
  /// </summary>
  private static GCGuildWarSelectStageAnsPacket Read(GCGuildWarSelectStageAnsPacket target, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          var enumValue = (ContentsErrorCode) reader.ReadInt32();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarSelectStageAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.ErrorCode = enumValue;
          continue;
        }
        case 2:
        {
          var flag = reader.ReadBoolean();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarSelectStageAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.IsCancel = flag;
          continue;
        }
        case 3:
        {
          var placeId = reader.ReadByte();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarSelectStageAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.PlaceId = placeId;
          continue;
        }
        default:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarSelectStageAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          reader.SkipField();
          continue;
        }
      }
    }
    if (target == null)
    {
      var instanceOfType = new GCGuildWarSelectStageAnsPacket();
      ProtoReader.NoteObject((object) instanceOfType, reader);
      return instanceOfType;
    }
    return target;
  }

  /// <summary>
  /// CGGuildWarGetStageBoardReqPacket has no serialized members, so after the type check the
  /// message body is empty.
  /// </summary>
  private static void Write(CGGuildWarGetStageBoardReqPacket instance, ProtoWriter writer)
  {
    if (((object) instance).GetType() != typeof (CGGuildWarGetStageBoardReqPacket))
      TypeModel.ThrowUnexpectedSubtype(typeof (CGGuildWarGetStageBoardReqPacket), ((object) instance).GetType());
  }

  private static CGGuildWarGetStageBoardReqPacket Read(
    CGGuildWarGetStageBoardReqPacket target,
    ProtoReader reader)
  {
    int fieldNumber;
    // Every field found here is unknown and skipped; the loop exists so input carrying extra
    // fields is still accepted.
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      if (target == null)
      {
        var instanceOfType = new CGGuildWarGetStageBoardReqPacket();
        ProtoReader.NoteObject((object) instanceOfType, reader);
        target = instanceOfType;
      }
      reader.SkipField();
    }
    if (target == null)
    {
      var instanceOfType = new CGGuildWarGetStageBoardReqPacket();
      ProtoReader.NoteObject((object) instanceOfType, reader);
      return instanceOfType;
    }
    return target;
  }

  /// <summary>
  /// Writes a GCGuildWarGetStageBoardAnsPacket: error code, the places as nested messages, then the
  /// selected place id.
  /// </summary>
  private static void Write(GCGuildWarGetStageBoardAnsPacket instance, ProtoWriter writer)
  {
    if (((object) instance).GetType() != typeof (GCGuildWarGetStageBoardAnsPacket))
      TypeModel.ThrowUnexpectedSubtype(typeof (GCGuildWarGetStageBoardAnsPacket), ((object) instance).GetType());
    var errorCode = instance.ErrorCode;
    if (errorCode != ContentsErrorCode.SUCCESS)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int) errorCode, writer);
    }
    var placeList = instance.PlaceList;
    if (placeList != null)
    {
      foreach (var guildWarPlace in placeList)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        // StartSubItem begins a length-delimited body for this place and EndSubItem closes it with
        // its length, so the place's fields stay separate from the outer message.
        var token = ProtoWriter.StartSubItem((object) guildWarPlace, writer);
        Write(guildWarPlace, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    var selectedPlaceId = instance.SelectedPlaceId;
    // SelectedPlaceId is last, so returning on 0 skips nothing else.
    if (selectedPlaceId == (byte) 0)
      return;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteByte(selectedPlaceId, writer);
  }

  /// <summary>
  /// Reads a GCGuildWarGetStageBoardAnsPacket, merging into target when given.
  /// </summary>
  private static GCGuildWarGetStageBoardAnsPacket Read(
    GCGuildWarGetStageBoardAnsPacket target,
    ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          var enumValue = (ContentsErrorCode) reader.ReadInt32();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageBoardAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.ErrorCode = enumValue;
          continue;
        }
        case 2:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageBoardAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          // Places are appended to any list already on the target, each read into a fresh
          // GuildWarPlace through its own sub-item.
          var forPlaceList = target.PlaceList ?? new List<GuildWarPlace>();
          var listFieldNumber = reader.FieldNumber;
          do
          {
            var instance = ProtoReader.StartSubItem(reader);
            var place = Read((GuildWarPlace)null, reader);
            ProtoReader.EndSubItem(instance, reader);
            forPlaceList.Add(place);
          } while (reader.TryReadFieldHeader(listFieldNumber));
          var guildWarPlaceList = forPlaceList != target.PlaceList ? forPlaceList : null;
          if (guildWarPlaceList != null)
            target.PlaceList = guildWarPlaceList;
          continue;
        }
        case 3:
        {
          var selectedPlaceId = reader.ReadByte();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageBoardAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.SelectedPlaceId = selectedPlaceId;
          continue;
        }
        default:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetStageBoardAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          reader.SkipField();
          continue;
        }
      }
    }
    if (target == null)
    {
      var instanceOfType = new GCGuildWarGetStageBoardAnsPacket();
      ProtoReader.NoteObject((object) instanceOfType, reader);
      return instanceOfType;
    }
    return target;
  }

  /// <summary>
  /// CGGuildWarGetTargetReqPacket also has no serialized members and writes an empty body.
  /// </summary>
  private static void Write(CGGuildWarGetTargetReqPacket instance, ProtoWriter writer)
  {
    if (((object) instance).GetType() != typeof (CGGuildWarGetTargetReqPacket))
      TypeModel.ThrowUnexpectedSubtype(typeof (CGGuildWarGetTargetReqPacket), ((object) instance).GetType());
  }

  /// <summary>
  /// Reads an empty request, skipping any fields present and always returning an instance.
  /// </summary>
  private static CGGuildWarGetTargetReqPacket Read(CGGuildWarGetTargetReqPacket target, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      if (target == null)
      {
        var instanceOfType = new CGGuildWarGetTargetReqPacket();
        ProtoReader.NoteObject((object) instanceOfType, reader);
        target = instanceOfType;
      }
      reader.SkipField();
    }
    if (target == null)
    {
      var instanceOfType = new CGGuildWarGetTargetReqPacket();
      ProtoReader.NoteObject((object) instanceOfType, reader);
      return instanceOfType;
    }
    return target;
  }

  /// <summary>
  /// Writes a GCGuildWarGetTargetAnsPacket: nine fields covering the error code, both guilds'
  /// combat power, the place list, the selected place and the target guild's emblem, id, name and
  /// war point.
  /// </summary>
  private static void Write(GCGuildWarGetTargetAnsPacket instance, ProtoWriter writer)
  {
    if (((object) instance).GetType() != typeof (GCGuildWarGetTargetAnsPacket))
      TypeModel.ThrowUnexpectedSubtype(typeof (GCGuildWarGetTargetAnsPacket), ((object) instance).GetType());
    var errorCode = instance.ErrorCode;
    if (errorCode != ContentsErrorCode.SUCCESS)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int) errorCode, writer);
    }
    var combatPower1 = instance.MyGuildCombatPower;
    // A combat power of 0 is not written, so it cannot be told apart from an absent value when
    // read back.
    if (combatPower1 != 0L)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt64(combatPower1, writer);
    }
    var placeList = instance.PlaceList;
    if (placeList != null)
    {
      foreach (var guildWarPlace in placeList)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var token = ProtoWriter.StartSubItem((object) guildWarPlace, writer);
        Write(guildWarPlace, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    var selectedPlaceId = instance.SelectedPlaceId;
    if (selectedPlaceId != (byte) 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteByte(selectedPlaceId, writer);
    }
    var combatPower2 = instance.TargetGuildCombatPower;
    if (combatPower2 != 0L)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt64(combatPower2, writer);
    }
    // The emblem is written as a nested length-delimited message only when present; a null emblem
    // leaves field 6 out.
    var guildEmblem = instance.TargetGuildEmblem;
    if (guildEmblem != null)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      var token = ProtoWriter.StartSubItem((object) guildEmblem, writer);
      Write(guildEmblem, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    var targetGuildId = instance.TargetGuildId;
    if (targetGuildId != 0L)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt64(targetGuildId, writer);
    }
    var targetGuildName = instance.TargetGuildName;
    // Only null is skipped; an empty string is still written as field 8 with length 0 and reads
    // back as an empty string.
    if (targetGuildName != null)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
      ProtoWriter.WriteString(targetGuildName, writer);
    }
    var warPoint = instance.TargetGuildWarPoint;
    // War point is the final field, so the early return on 0 leaves nothing unwritten.
    if (warPoint == 0L)
      return;
    ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
    ProtoWriter.WriteInt64(warPoint, writer);
  }

  /// <summary>
  /// Reads a GCGuildWarGetTargetAnsPacket, merging into target when given; each of the nine known
  /// fields is handled by its number.
  /// </summary>
  private static GCGuildWarGetTargetAnsPacket Read(GCGuildWarGetTargetAnsPacket target, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
        {
          var enumValue = (ContentsErrorCode) reader.ReadInt32();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.ErrorCode = enumValue;
          continue;
        }
        case 2:
        {
          var combatPower = reader.ReadInt64();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.MyGuildCombatPower = combatPower;
          continue;
        }
        case 3:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          var forPlaceList = target.PlaceList ?? new List<GuildWarPlace>();
          var listFieldNumber = reader.FieldNumber;
          do
          {
            var instance = ProtoReader.StartSubItem(reader);
            var place = Read((GuildWarPlace)null, reader);
            ProtoReader.EndSubItem(instance, reader);
            forPlaceList.Add(place);
          } while (reader.TryReadFieldHeader(listFieldNumber));
          var guildWarPlaceList = forPlaceList != target.PlaceList ? forPlaceList : null;
          if (guildWarPlaceList != null)
            target.PlaceList = guildWarPlaceList;
          continue;
        }
        case 4:
        {
          var selectedPlaceId = reader.ReadByte();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.SelectedPlaceId = selectedPlaceId;
          continue;
        }
        case 5:
        {
          var combatPower = reader.ReadInt64();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.TargetGuildCombatPower = combatPower;
          continue;
        }
        case 6:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          // The current emblem is handed to Read rather than null, and the result is stored only
          // when non-null, so a null result never clears an emblem already on the target.
          var currentEmblem = target.TargetGuildEmblem;
          var instance = ProtoReader.StartSubItem(reader);
          var guildEmblem = Read(currentEmblem, reader);
          ProtoReader.EndSubItem(instance, reader);
          if (guildEmblem != null)
            target.TargetGuildEmblem = guildEmblem;
          continue;
        }
        case 7:
        {
          var guildId = reader.ReadInt64();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.TargetGuildId = guildId;
          continue;
        }
        case 8:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          // The name is assigned only when ReadString returns a non-null string; an empty string
          // is still assigned.
          var str = reader.ReadString();
          if (str != null)
            target.TargetGuildName = str;
          continue;
        }
        case 9:
        {
          var warPoint = reader.ReadInt64();
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          target.TargetGuildWarPoint = warPoint;
          continue;
        }
        default:
        {
          if (target == null)
          {
            var instanceOfType = new GCGuildWarGetTargetAnsPacket();
            ProtoReader.NoteObject((object) instanceOfType, reader);
            target = instanceOfType;
          }
          reader.SkipField();
          continue;
        }
      }
    }
    // With no fields read and no target supplied, an empty packet is still returned instead of
    // null.
    if (target == null)
    {
      var instanceOfType = new GCGuildWarGetTargetAnsPacket();
      ProtoReader.NoteObject((object) instanceOfType, reader);
      return instanceOfType;
    }
    return target;
  }
}
