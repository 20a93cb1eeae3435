/*
 * Converts eight battle-result and shop-goods message types between objects and the protocol
 * buffer wire format, as branches of a protobuf-net TypeModel partial class; seven have both a
 * Write and a Read overload here, and EndPvpBattleResultData has only Read. Each Write rejects
 * subclasses, then emits the non-default members in ascending field-number order as varints or
 * length-delimited values. Each Read loops over field headers until the reader reports zero, fills
 * the matching member, skips unknown fields, and creates its target lazily, so it can either merge
 * into an existing object or build a new one. WeeklyGoods and RandomGoods nest a RewardObject,
 * which that type's own Write and Read overloads handle between paired StartSubItem and EndSubItem
 * calls. Zeroes, false and null are never written and never cleared on read, so merging into an
 * existing object leaves such members as they were.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{

  #region [Serializer v2.5.3.0 for 'SytaVia.EndPvpBattleResultData']

  /// <summary>
  /// Decodes an EndPvpBattleResultData, merging into value when it is non-null. Field numbers map
  /// as 1 CurrTier, 2 GainGloryPoint, 3 GainPvpPoint, 4 GloryPoint, 5 OneVsOne, 6 PvpPoint and 7
  /// TierChangeType. The result is never null, even for an empty message.
  /// </summary>
  private static SytaVia.EndPvpBattleResultData Read(SytaVia.EndPvpBattleResultData value, ProtoReader reader)
  {
    // ReadFieldHeader returns the next field number, or zero at the end of the message or of the
    // enclosing sub-item, and zero ends the loop.
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      // The nested inequality chain is a dispatch on field number. Fields may arrive in any order,
      // and a field that appears twice simply overwrites the earlier value, so the last one wins.
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (fieldNumber != 3)
          {
            if (fieldNumber != 4)
            {
              if (fieldNumber != 5)
              {
                if (fieldNumber != 6)
                {
                  if (fieldNumber != 7)
                  {
                    // An unknown field number still forces the object to exist, so a message made
                    // only of unrecognised fields yields a fresh default instance rather than
                    // null.
                    if (value == null)
                    {
                      value = new SytaVia.EndPvpBattleResultData();
                      // Registers the new instance with the reader right after construction,
                      // before any member is filled in; every creation site in this file keeps
                      // that order.
                      ProtoReader.NoteObject(value, reader);
                    }
                    // SkipField consumes the unknown field's payload according to its wire type,
                    // so the next ReadFieldHeader starts at a real header instead of inside the
                    // skipped payload.
                    reader.SkipField();
                  }
                  else
                  {
                    if (value == null)
                    {
                      value = new SytaVia.EndPvpBattleResultData();
                      ProtoReader.NoteObject(value, reader);
                    }
                    // TierChangeType, like CurrTier in field 1, is a byte member carried as a
                    // varint on the wire.
                    byte tierChangeType = reader.ReadByte();
                    value.TierChangeType = tierChangeType;
                  }
                }
                else
                {
                  if (value == null)
                  {
                    value = new SytaVia.EndPvpBattleResultData();
                    ProtoReader.NoteObject(value, reader);
                  }
                  // PvpPoint (field 6) and GainPvpPoint (field 3) are separate fields, and these
                  // branches differ only in the member they fill.
                  int pvpPoint = reader.ReadInt32();
                  value.PvpPoint = pvpPoint;
                }
              }
              else
              {
                if (value == null)
                {
                  value = new SytaVia.EndPvpBattleResultData();
                  ProtoReader.NoteObject(value, reader);
                }
                bool oneVsOne = reader.ReadBoolean();
                value.OneVsOne = oneVsOne;
              }
            }
            else
            {
              if (value == null)
              {
                value = new SytaVia.EndPvpBattleResultData();
                ProtoReader.NoteObject(value, reader);
              }
              int gloryPoint = reader.ReadInt32();
              value.GloryPoint = gloryPoint;
            }
          }
          else
          {
            if (value == null)
            {
              value = new SytaVia.EndPvpBattleResultData();
              ProtoReader.NoteObject(value, reader);
            }
            int gainPvpPoint = reader.ReadInt32();
            value.GainPvpPoint = gainPvpPoint;
          }
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.EndPvpBattleResultData();
            ProtoReader.NoteObject(value, reader);
          }
          int gainGloryPoint = reader.ReadInt32();
          value.GainGloryPoint = gainGloryPoint;
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.EndPvpBattleResultData();
          ProtoReader.NoteObject(value, reader);
        }
        byte currTier = reader.ReadByte();
        value.CurrTier = currTier;
      }
      // The next header is fetched only after the branch above has fully consumed the current
      // field's payload.
      fieldNumber = reader.ReadFieldHeader();
    }
    // Reached only when the message had no fields at all and no existing value was passed in, so a
    // zero-length message decodes to a default instance.
    if (value == null)
    {
      value = new SytaVia.EndPvpBattleResultData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.EndPvpBattleResultData']

  #region [Serializer v2.5.3.0 for 'SytaVia.EndPveBattleResultData']

  /// <summary>
  /// Encodes an EndPveBattleResultData as 1 ConsumePlayCost, 2 ResultStar, 3 SameGuild and 4
  /// StageId, the same numbers its Read overload dispatches on; changing a number on one side needs
  /// the same change on the other.
  /// </summary>
  private static void Write(SytaVia.EndPveBattleResultData println, ProtoWriter writer)
  {
    // Only the exact type is accepted. A derived instance throws through ThrowUnexpectedSubtype
    // instead of being written as the base type.
    if (println.GetType() != typeof(SytaVia.EndPveBattleResultData))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.EndPveBattleResultData), println.GetType());
    }
    bool consumePlayCost = println.ConsumePlayCost;
    // False is the default and is omitted. A reader that sees no field 1 keeps whatever
    // ConsumePlayCost it already had, which is false on a new instance.
    if (consumePlayCost)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(consumePlayCost, writer);
    }
    int resultStar = println.ResultStar;
    // Zero is omitted, but a negative ResultStar is still written, taking ten bytes under standard
    // protobuf int32 varint encoding.
    if (resultStar != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(resultStar, writer);
    }
    bool sameGuild = println.SameGuild;
    if (sameGuild)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(sameGuild, writer);
    }
    int stageId = println.StageId;
    if (stageId != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(stageId, writer);
    }
  }

  /// <summary>
  /// Decodes the four fields written above. For example, a body with field 2 = 3 and field 4 = 101
  /// sets ResultStar to 3 and StageId to 101, while ConsumePlayCost and SameGuild keep their prior
  /// or default values.
  /// </summary>
  private static SytaVia.EndPveBattleResultData Read(SytaVia.EndPveBattleResultData value, ProtoReader reader)
  {
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      // Any field number other than 1 to 4 falls through this chain to SkipField.
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (fieldNumber != 3)
          {
            if (fieldNumber != 4)
            {
              if (value == null)
              {
                value = new SytaVia.EndPveBattleResultData();
                ProtoReader.NoteObject(value, reader);
              }
              reader.SkipField();
            }
            else
            {
              if (value == null)
              {
                value = new SytaVia.EndPveBattleResultData();
                ProtoReader.NoteObject(value, reader);
              }
              int stageId = reader.ReadInt32();
              value.StageId = stageId;
            }
          }
          else
          {
            if (value == null)
            {
              value = new SytaVia.EndPveBattleResultData();
              ProtoReader.NoteObject(value, reader);
            }
            bool sameGuild = reader.ReadBoolean();
            value.SameGuild = sameGuild;
          }
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.EndPveBattleResultData();
            ProtoReader.NoteObject(value, reader);
          }
          int resultStar = reader.ReadInt32();
          value.ResultStar = resultStar;
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.EndPveBattleResultData();
          ProtoReader.NoteObject(value, reader);
        }
        bool consumePlayCost = reader.ReadBoolean();
        value.ConsumePlayCost = consumePlayCost;
      }
      fieldNumber = reader.ReadFieldHeader();
    }
    if (value == null)
    {
      value = new SytaVia.EndPveBattleResultData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.EndPveBattleResultData']

  #region [Serializer v2.5.3.0 for 'SytaVia.EndGuildWarResultData']

  /// <summary>
  /// Encodes an EndGuildWarResultData with varint fields 1 GainGloryPoint, 2 GloryPoint, 4 PlaceId
  /// and 6 RewardCount, and length-delimited string fields 3 MailString and 5 Reward.
  /// </summary>
  private static void Write(SytaVia.EndGuildWarResultData println, ProtoWriter writer)
  {
    if (println.GetType() != typeof(SytaVia.EndGuildWarResultData))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.EndGuildWarResultData), println.GetType());
    }
    int gainGloryPoint = println.GainGloryPoint;
    if (gainGloryPoint != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gainGloryPoint, writer);
    }
    int gloryPoint = println.GloryPoint;
    if (gloryPoint != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gloryPoint, writer);
    }
    string mailString = println.MailString;
    // Only a null string is omitted. An empty MailString is still written as field 3 with zero
    // length, so reading it back assigns the empty string rather than leaving the member
    // untouched.
    if (mailString != null)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
      ProtoWriter.WriteString(mailString, writer);
    }
    int placeId = println.PlaceId;
    if (placeId != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(placeId, writer);
    }
    string reward = println.Reward;
    if (reward != null)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
      ProtoWriter.WriteString(reward, writer);
    }
    int rewardCount = println.RewardCount;
    if (rewardCount != 0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(rewardCount, writer);
    }
  }

  /// <summary>
  /// Decodes an EndGuildWarResultData, merging into value when given. Its string members are
  /// assigned only when ReadString returns a non-null string.
  /// </summary>
  private static SytaVia.EndGuildWarResultData Read(SytaVia.EndGuildWarResultData value, ProtoReader reader)
  {
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (fieldNumber != 3)
          {
            if (fieldNumber != 4)
            {
              if (fieldNumber != 5)
              {
                if (fieldNumber != 6)
                {
                  if (value == null)
                  {
                    value = new SytaVia.EndGuildWarResultData();
                    ProtoReader.NoteObject(value, reader);
                  }
                  reader.SkipField();
                }
                else
                {
                  if (value == null)
                  {
                    value = new SytaVia.EndGuildWarResultData();
                    ProtoReader.NoteObject(value, reader);
                  }
                  int rewardCount = reader.ReadInt32();
                  value.RewardCount = rewardCount;
                }
              }
              else
              {
                if (value == null)
                {
                  value = new SytaVia.EndGuildWarResultData();
                  ProtoReader.NoteObject(value, reader);
                }
                // Reward here is a plain string, unlike the RewardObject sub-message that the
                // goods types below use for their reward members.
                string reward = reader.ReadString();
                // Reward is overwritten only with a non-null string, so a null result would leave
                // any merged-in value unchanged.
                if (reward != null)
                {
                  value.Reward = reward;
                }
              }
            }
            else
            {
              if (value == null)
              {
                value = new SytaVia.EndGuildWarResultData();
                ProtoReader.NoteObject(value, reader);
              }
              int placeId = reader.ReadInt32();
              value.PlaceId = placeId;
            }
          }
          else
          {
            if (value == null)
            {
              value = new SytaVia.EndGuildWarResultData();
              ProtoReader.NoteObject(value, reader);
            }
            string mailString = reader.ReadString();
            // Same non-null rule as Reward: MailString is assigned only when ReadString gives a
            // string.
            if (mailString != null)
            {
              value.MailString = mailString;
            }
          }
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.EndGuildWarResultData();
            ProtoReader.NoteObject(value, reader);
          }
          int gloryPoint = reader.ReadInt32();
          value.GloryPoint = gloryPoint;
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.EndGuildWarResultData();
          ProtoReader.NoteObject(value, reader);
        }
        int gainGloryPoint = reader.ReadInt32();
        value.GainGloryPoint = gainGloryPoint;
      }
      fieldNumber = reader.ReadFieldHeader();
    }
    if (value == null)
    {
      value = new SytaVia.EndGuildWarResultData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.EndGuildWarResultData']

  #region [Serializer v2.5.3.0 for 'SytaVia.WeeklyGoods']

  /// <summary>
  /// Encodes a WeeklyGoods as 1 CostItemName, 2 EndUtcTime, 3 Id, 4 SaleItem as a nested
  /// RewardObject message, and 5 SaleItemCount.
  /// </summary>
  private static void Write(SytaVia.WeeklyGoods println, ProtoWriter writer)
  {
    if (println.GetType() != typeof(SytaVia.WeeklyGoods))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.WeeklyGoods), println.GetType());
    }
    string costItemName = println.CostItemName;
    if (costItemName != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(costItemName, writer);
    }
    // EndUtcTime is the only member in this file with no default check, so field 2 is always
    // written, even for DateTime.MinValue. Its length-delimited body comes from
    // BclHelpers.WriteDateTime.
    System.DateTime endUtcTime = println.EndUtcTime;
    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
    BclHelpers.WriteDateTime(endUtcTime, writer);
    int id = println.Id;
    if (id != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(id, writer);
    }
    SytaVia.RewardObject saleItem = println.SaleItem;
    if (saleItem != null)
    {
      // WireType.String marks a length-delimited payload. StartSubItem and EndSubItem bracket the
      // nested message so its length prefix can be produced, and the token from StartSubItem must
      // reach the matching EndSubItem before the next field is written.
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(saleItem, writer);
      // Resolves by overload to the RewardObject Write of this class, which writes the nested
      // body.
      Write(saleItem, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    int saleItemCount = println.SaleItemCount;
    if (saleItemCount != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(saleItemCount, writer);
    }
  }

  /// <summary>
  /// Decodes a WeeklyGoods, merging into value when given. A SaleItem sub-message is merged into
  /// the existing SaleItem rather than replacing it.
  /// </summary>
  private static SytaVia.WeeklyGoods Read(SytaVia.WeeklyGoods value, ProtoReader reader)
  {
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (fieldNumber != 3)
          {
            if (fieldNumber != 4)
            {
              if (fieldNumber != 5)
              {
                if (value == null)
                {
                  value = new SytaVia.WeeklyGoods();
                  ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
              }
              else
              {
                if (value == null)
                {
                  value = new SytaVia.WeeklyGoods();
                  ProtoReader.NoteObject(value, reader);
                }
                int saleItemCount = reader.ReadInt32();
                value.SaleItemCount = saleItemCount;
              }
            }
            else
            {
              if (value == null)
              {
                value = new SytaVia.WeeklyGoods();
                ProtoReader.NoteObject(value, reader);
              }
              // The current SaleItem, possibly null, is handed to the RewardObject Read so that a
              // nested message can merge into the object already held.
              SytaVia.RewardObject saleItemsubItemHead = value.SaleItem;
              // StartSubItem narrows reading to the nested message, so the inner Read's header
              // loop stops at its end. EndSubItem then returns to the outer message, so the two
              // calls must stay paired around the inner Read.
              SubItemToken saleItemToken = ProtoReader.StartSubItem(reader);
              SytaVia.RewardObject saleItemsubItemTail = Read(saleItemsubItemHead, reader);
              ProtoReader.EndSubItem(saleItemToken, reader);
              SytaVia.RewardObject saleItem = saleItemsubItemTail;
              // Assigned only when non-null, so this branch never clears an existing SaleItem.
              if (saleItem != null)
              {
                value.SaleItem = saleItem;
              }
            }
          }
          else
          {
            if (value == null)
            {
              value = new SytaVia.WeeklyGoods();
              ProtoReader.NoteObject(value, reader);
            }
            int id = reader.ReadInt32();
            value.Id = id;
          }
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.WeeklyGoods();
            ProtoReader.NoteObject(value, reader);
          }
          // BclHelpers.ReadDateTime is the counterpart of WriteDateTime in the Write overload, and
          // the two must use the same encoding for field 2 to decode correctly.
          System.DateTime endUtcTime = BclHelpers.ReadDateTime(reader);
          value.EndUtcTime = endUtcTime;
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.WeeklyGoods();
          ProtoReader.NoteObject(value, reader);
        }
        string costItemName = reader.ReadString();
        if (costItemName != null)
        {
          value.CostItemName = costItemName;
        }
      }
      fieldNumber = reader.ReadFieldHeader();
    }
    if (value == null)
    {
      value = new SytaVia.WeeklyGoods();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.WeeklyGoods']

  #region [Serializer v2.5.3.0 for 'SytaVia.RandomGoods']

  /// <summary>
  /// Encodes a RandomGoods over fields 1 to 8. Category is an enum sent as its int32 value, and
  /// Reward is a nested RewardObject message.
  /// </summary>
  private static void Write(SytaVia.RandomGoods println, ProtoWriter writer)
  {
    if (println.GetType() != typeof(SytaVia.RandomGoods))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RandomGoods), println.GetType());
    }
    SytaVia.RandomShopCategory category = println.Category;
    // The enum member whose numeric value is zero counts as the default and is omitted, the same
    // rule as for the int members.
    if (category != (SytaVia.RandomShopCategory)0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)category, writer);
    }
    string costItemName = println.CostItemName;
    if (costItemName != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(costItemName, writer);
    }
    int id = println.Id;
    if (id != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(id, writer);
    }
    int originalCostCount = println.OriginalCostCount;
    if (originalCostCount != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(originalCostCount, writer);
    }
    int requireLevel = println.RequireLevel;
    if (requireLevel != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(requireLevel, writer);
    }
    // This Reward is a RewardObject, unlike EndGuildWarResultData.Reward, which is a string, so it
    // goes through the sub-item path rather than WriteString.
    SytaVia.RewardObject reward = println.Reward;
    if (reward != null)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      // Same bracketing as WeeklyGoods.SaleItem: the RewardObject Write must run between
      // StartSubItem and the EndSubItem that receives its token.
      SubItemToken token = ProtoWriter.StartSubItem(reward, writer);
      Write(reward, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    int rewardCount = println.RewardCount;
    if (rewardCount != 0)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt32(rewardCount, writer);
    }
    int slotNumber = println.SlotNumber;
    if (slotNumber != 0)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(slotNumber, writer);
    }
  }

  /// <summary>
  /// Decodes a RandomGoods, with eight known fields before the SkipField fallback; the nesting
  /// depth follows the field count.
  /// </summary>
  private static SytaVia.RandomGoods Read(SytaVia.RandomGoods value, ProtoReader reader)
  {
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (fieldNumber != 3)
          {
            if (fieldNumber != 4)
            {
              if (fieldNumber != 5)
              {
                if (fieldNumber != 6)
                {
                  if (fieldNumber != 7)
                  {
                    if (fieldNumber != 8)
                    {
                      if (value == null)
                      {
                        value = new SytaVia.RandomGoods();
                        ProtoReader.NoteObject(value, reader);
                      }
                      reader.SkipField();
                    }
                    else
                    {
                      if (value == null)
                      {
                        value = new SytaVia.RandomGoods();
                        ProtoReader.NoteObject(value, reader);
                      }
                      int slotNumber = reader.ReadInt32();
                      value.SlotNumber = slotNumber;
                    }
                  }
                  else
                  {
                    if (value == null)
                    {
                      value = new SytaVia.RandomGoods();
                      ProtoReader.NoteObject(value, reader);
                    }
                    int rewardCount = reader.ReadInt32();
                    value.RewardCount = rewardCount;
                  }
                }
                else
                {
                  if (value == null)
                  {
                    value = new SytaVia.RandomGoods();
                    ProtoReader.NoteObject(value, reader);
                  }
                  // As with WeeklyGoods.SaleItem, the current Reward is passed to the RewardObject
                  // Read for merging, and the sub-item tokens bracket that call.
                  SytaVia.RewardObject rewardsubItemHead = value.Reward;
                  SubItemToken rewardToken = ProtoReader.StartSubItem(reader);
                  SytaVia.RewardObject rewardsubItemTail = Read(rewardsubItemHead, reader);
                  ProtoReader.EndSubItem(rewardToken, reader);
                  SytaVia.RewardObject reward = rewardsubItemTail;
                  if (reward != null)
                  {
                    value.Reward = reward;
                  }
                }
              }
              else
              {
                if (value == null)
                {
                  value = new SytaVia.RandomGoods();
                  ProtoReader.NoteObject(value, reader);
                }
                int requireLevel = reader.ReadInt32();
                value.RequireLevel = requireLevel;
              }
            }
            else
            {
              if (value == null)
              {
                value = new SytaVia.RandomGoods();
                ProtoReader.NoteObject(value, reader);
              }
              int originalCostCount = reader.ReadInt32();
              value.OriginalCostCount = originalCostCount;
            }
          }
          else
          {
            if (value == null)
            {
              value = new SytaVia.RandomGoods();
              ProtoReader.NoteObject(value, reader);
            }
            int id = reader.ReadInt32();
            value.Id = id;
          }
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.RandomGoods();
            ProtoReader.NoteObject(value, reader);
          }
          string costItemName = reader.ReadString();
          if (costItemName != null)
          {
            value.CostItemName = costItemName;
          }
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.RandomGoods();
          ProtoReader.NoteObject(value, reader);
        }
        // The int32 is cast to RandomShopCategory without a range check, so a value such as 99 is
        // stored as (RandomShopCategory)99 rather than rejected.
        SytaVia.RandomShopCategory category = (SytaVia.RandomShopCategory)reader.ReadInt32();
        value.Category = category;
      }
      fieldNumber = reader.ReadFieldHeader();
    }
    if (value == null)
    {
      value = new SytaVia.RandomGoods();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.RandomGoods']

  #region [Serializer v2.5.3.0 for 'SytaVia.BattleAbuseInfoCln']

  /// <summary>
  /// Encodes a BattleAbuseInfoCln as field 1 AbuseStr, a string, and field 2 AbuseType, a byte
  /// written as a varint.
  /// </summary>
  private static void Write(SytaVia.BattleAbuseInfoCln println, ProtoWriter writer)
  {
    if (println.GetType() != typeof(SytaVia.BattleAbuseInfoCln))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BattleAbuseInfoCln), println.GetType());
    }
    string abuseStr = println.AbuseStr;
    if (abuseStr != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(abuseStr, writer);
    }
    byte abuseType = println.AbuseType;
    // A zero AbuseType is omitted, so on a new instance zero and absent read back the same.
    if (abuseType != (byte)0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteByte(abuseType, writer);
    }
  }

  /// <summary>
  /// Decodes a BattleAbuseInfoCln with two known fields; any other field number is skipped.
  /// </summary>
  private static SytaVia.BattleAbuseInfoCln Read(SytaVia.BattleAbuseInfoCln value, ProtoReader reader)
  {
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (value == null)
          {
            value = new SytaVia.BattleAbuseInfoCln();
            ProtoReader.NoteObject(value, reader);
          }
          reader.SkipField();
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.BattleAbuseInfoCln();
            ProtoReader.NoteObject(value, reader);
          }
          byte abuseType = reader.ReadByte();
          value.AbuseType = abuseType;
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.BattleAbuseInfoCln();
          ProtoReader.NoteObject(value, reader);
        }
        string abuseStr = reader.ReadString();
        if (abuseStr != null)
        {
          value.AbuseStr = abuseStr;
        }
      }
      fieldNumber = reader.ReadFieldHeader();
    }
    if (value == null)
    {
      value = new SytaVia.BattleAbuseInfoCln();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.BattleAbuseInfoCln']

  #region [Serializer v2.5.3.0 for 'SytaVia.RemainBattleObjectInfoData']

  /// <summary>
  /// Encodes a RemainBattleObjectInfoData as 1 BattleObjectId, 2 IsActivate and 3 RemainHp. An
  /// object whose members are all 0 or false produces an empty body.
  /// </summary>
  private static void Write(SytaVia.RemainBattleObjectInfoData println, ProtoWriter writer)
  {
    if (println.GetType() != typeof(SytaVia.RemainBattleObjectInfoData))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RemainBattleObjectInfoData), println.GetType());
    }
    byte battleObjectId = println.BattleObjectId;
    if (battleObjectId != (byte)0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteByte(battleObjectId, writer);
    }
    bool isActivate = println.IsActivate;
    if (isActivate)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(isActivate, writer);
    }
    int remainHp = println.RemainHp;
    if (remainHp != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(remainHp, writer);
    }
  }

  /// <summary>
  /// Decodes the three fields. A RemainHp of 0 is never written, so when merging into an object
  /// whose RemainHp is 40, a sender's zero leaves it at 40.
  /// </summary>
  private static SytaVia.RemainBattleObjectInfoData Read(SytaVia.RemainBattleObjectInfoData value, ProtoReader reader)
  {
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (fieldNumber != 3)
          {
            if (value == null)
            {
              value = new SytaVia.RemainBattleObjectInfoData();
              ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
          }
          else
          {
            if (value == null)
            {
              value = new SytaVia.RemainBattleObjectInfoData();
              ProtoReader.NoteObject(value, reader);
            }
            int remainHp = reader.ReadInt32();
            value.RemainHp = remainHp;
          }
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.RemainBattleObjectInfoData();
            ProtoReader.NoteObject(value, reader);
          }
          bool isActivate = reader.ReadBoolean();
          value.IsActivate = isActivate;
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.RemainBattleObjectInfoData();
          ProtoReader.NoteObject(value, reader);
        }
        byte battleObjectId = reader.ReadByte();
        value.BattleObjectId = battleObjectId;
      }
      fieldNumber = reader.ReadFieldHeader();
    }
    if (value == null)
    {
      value = new SytaVia.RemainBattleObjectInfoData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.RemainBattleObjectInfoData']

  #region [Serializer v2.5.3.0 for 'SytaVia.PaymentCountItem']

  /// <summary>
  /// Encodes a PaymentCountItem as 1 Count, 2 Id and 3 Type, the int32 value of PaymentCountType,
  /// each omitted when zero.
  /// </summary>
  private static void Write(SytaVia.PaymentCountItem println, ProtoWriter writer)
  {
    if (println.GetType() != typeof(SytaVia.PaymentCountItem))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PaymentCountItem), println.GetType());
    }
    int count = println.Count;
    if (count != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(count, writer);
    }
    int id = println.Id;
    if (id != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(id, writer);
    }
    SytaVia.PaymentCountType type = println.Type;
    if (type != (SytaVia.PaymentCountType)0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)type, writer);
    }
  }

  /// <summary>
  /// Decodes a PaymentCountItem. For example, a body holding only field 1 = 2 gives a new instance
  /// Count 2, Id 0 and Type (PaymentCountType)0.
  /// </summary>
  private static SytaVia.PaymentCountItem Read(SytaVia.PaymentCountItem value, ProtoReader reader)
  {
    int fieldNumber = reader.ReadFieldHeader();
    while (fieldNumber > 0)
    {
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          if (fieldNumber != 3)
          {
            if (value == null)
            {
              value = new SytaVia.PaymentCountItem();
              ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
          }
          else
          {
            if (value == null)
            {
              value = new SytaVia.PaymentCountItem();
              ProtoReader.NoteObject(value, reader);
            }
            // Cast without validation, as with RandomShopCategory, so any int32 is stored.
            SytaVia.PaymentCountType type = (SytaVia.PaymentCountType)reader.ReadInt32();
            value.Type = type;
          }
        }
        else
        {
          if (value == null)
          {
            value = new SytaVia.PaymentCountItem();
            ProtoReader.NoteObject(value, reader);
          }
          int id = reader.ReadInt32();
          value.Id = id;
        }
      }
      else
      {
        if (value == null)
        {
          value = new SytaVia.PaymentCountItem();
          ProtoReader.NoteObject(value, reader);
        }
        int count = reader.ReadInt32();
        value.Count = count;
      }
      fieldNumber = reader.ReadFieldHeader();
    }
    if (value == null)
    {
      value = new SytaVia.PaymentCountItem();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  #endregion [Serializer v2.5.3.0 for 'SytaVia.PaymentCountItem']
}
