/*
 * Encodes chat user records and sale data as protobuf messages through protobuf-net's ProtoWriter
 * and ProtoReader. Each Write that handles a hierarchy first checks the runtime subtype and nests
 * that subtype's own fields in a sub-message under a large field number (1062–1064 for chats, 705,
 * 709 and 1300 for sales). It then writes the base fields 1–7 or 1–20, leaving out values equal to
 * their defaults. The Read methods loop over field headers, create the object on demand and
 * register it with the reader through NoteObject, and upgrade a base instance to a subtype when a
 * subtype field appears. Nested values call the overload for their static type, so the methods
 * call one another recursively.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
{
  /// <summary>
  /// The order of the type tests matters only if one listed subtype derives from another. A value
  /// whose exact type is ChatUser writes no subtype header. Any other unlisted subclass is rejected
  /// by ThrowUnexpectedSubtype before any base field is written.
  /// </summary>
  static void Write(global::SytaVia.ChatUser value, ProtoWriter dest)
  {
    global::SytaVia.ChatInfo runTimeChatInfo = value as global::SytaVia.ChatInfo;
    if (value is global::SytaVia.ChatInfo)
    {
        ProtoWriter.WriteFieldHeader(1062, WireType.String, dest);
        // Passes null instead of the value because the sub-message holds this same object's
        // subtype fields, not a separate child object.
        SubItemToken token_ = ProtoWriter.StartSubItem(null, dest);
        // Resolves to the Write(ChatInfo) overload because of the static type. That overload
        // writes only ChatInfo's own fields 1–5, and the ChatUser base fields follow at this outer
        // level.
        Write(runTimeChatInfo, dest);
        ProtoWriter.EndSubItem(token_, dest);
    }
    else
    {
        global::SytaVia.PrevChatPacketMessage runTimePrevChatPacketMessage = value as global::SytaVia.PrevChatPacketMessage;
        if (value is global::SytaVia.PrevChatPacketMessage)
        {
            ProtoWriter.WriteFieldHeader(1063, WireType.String, dest);
            SubItemToken token_0 = ProtoWriter.StartSubItem(null, dest);
            Write(runTimePrevChatPacketMessage, dest);
            ProtoWriter.EndSubItem(token_0, dest);
        }
        else
        {
            global::SytaVia.WhisperChatUserInfo runTimeWhisperChatUserInfo = value as global::SytaVia.WhisperChatUserInfo;
            if (value is global::SytaVia.WhisperChatUserInfo)
            {
                ProtoWriter.WriteFieldHeader(1064, WireType.String, dest);
                SubItemToken token_1 = ProtoWriter.StartSubItem(null, dest);
                Write(runTimeWhisperChatUserInfo, dest);
                ProtoWriter.EndSubItem(token_1, dest);
            }
            else
            {
              // Exact type comparison, so a plain ChatUser passes silently while a derived type
              // not listed above is refused.
              if(value.GetType() != typeof(global::SytaVia.ChatUser)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ChatUser), value.GetType());
            }
        }
    }

    global::SytaVia.AdminLevel local = value.AdminInfo;
    // Fields equal to their default are never emitted. On read, an absent field leaves the
    // property at whatever value the newly built object starts with, so the reader's defaults must
    // match these comparisons for round trips to hold.
    if (local != global::SytaVia.AdminLevel.USER)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local, dest);
    }

    int num = value.ClassId;
    if (num != 0)
    {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
    }

    global::SytaVia.Faction local_0 = value.Faction;
    if (local_0 != global::SytaVia.Faction.NEUTRAL)
    {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local_0, dest);
    }

    short num_0 = value.Level;
    if (num_0 != 0)
    {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt16(num_0, dest);
    }

    // A null Sender is omitted, but an empty string is still written as a zero-length field.
    string text = value.Sender;
    if (text != null)
    {
        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        ProtoWriter.WriteString(text, dest);
    }

    long num_1 = value.SenderPcId;
    if (num_1 != 0)
    {
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt64(num_1, dest);
    }

    // Level and VipLevel are shorts written as varints. A zero value of either is dropped like the
    // other defaults.
    short num_2 = value.VipLevel;
    if (num_2 != 0)
    {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
        ProtoWriter.WriteInt16(num_2, dest);
    }

  }

  /// <summary>
  /// value may be null or an existing instance to merge into. The loop ends when ReadFieldHeader
  /// returns zero or less, which marks the end of this message or sub-item.
  /// </summary>
  static global::SytaVia.ChatUser Read(global::SytaVia.ChatUser value, ProtoReader source)
  {
    int field_;
    while ((field_ = source.ReadFieldHeader()) > 0)
    { 
      switch(field_)
      {
        case 1:
        {
          // Every base field case creates the object lazily, so the instance exists before the
          // property is set, whatever order the fields arrive in.
          if(value == null)
          {
            value = new global::SytaVia.ChatUser();
            ProtoReader.NoteObject(value, source);
          }

          // The enum is cast straight from the wire integer with no range check, so unknown
          // numbers are kept as they are.
          global::SytaVia.AdminLevel num = (global::SytaVia.AdminLevel)source.ReadInt32();
          value.AdminInfo = num;
          continue;
        }  
        case 2:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatUser();
            ProtoReader.NoteObject(value, source);
          }

          int num = source.ReadInt32();
          value.ClassId = num;
          continue;
        }  
        case 3:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatUser();
            ProtoReader.NoteObject(value, source);
          }

          global::SytaVia.Faction num = (global::SytaVia.Faction)source.ReadInt32();
          value.Faction = num;
          continue;
        }  
        case 4:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatUser();
            ProtoReader.NoteObject(value, source);
          }

          short num = source.ReadInt16();
          value.Level = num;
          continue;
        }  
        case 5:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatUser();
            ProtoReader.NoteObject(value, source);
          }

          // A null result leaves Sender untouched rather than clearing it.
          string text = source.ReadString();
          if (text != null)
          {
            value.Sender = text;
          }
          continue;
        }  
        case 6:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatUser();
            ProtoReader.NoteObject(value, source);
          }

          long num = source.ReadInt64();
          value.SenderPcId = num;
          continue;
        }  
        case 7:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatUser();
            ProtoReader.NoteObject(value, source);
          }

          short num = source.ReadInt16();
          value.VipLevel = num;
          continue;
        }  
        case 1062:
        {
          // Reached when base fields were read before the subtype field, or when the caller passed
          // a base instance. Merge carries the state already read into a new ChatInfo, which then
          // replaces value. If value is still null, nothing is created here.
          if(value != null && !(value is global::SytaVia.ChatInfo))
          {
            global::SytaVia.ChatUser eventArg__ = value;
            ProtoReader eventSource__ = source;
            var runTimeValue__0 = new global::SytaVia.ChatInfo();
            ProtoReader.NoteObject(runTimeValue__0, source);
            value = (global::SytaVia.ChatUser)ProtoReader.Merge(eventSource__, eventArg__, runTimeValue__0);
          }

          // At this point value is either null or already a ChatInfo, so the cast cannot fail.
          // With null, the nested Read builds the instance. For example, if 1062 arrives first,
          // Read(ChatInfo, null) creates a ChatInfo, and later field 1 sets AdminInfo on that same
          // object.
          global::SytaVia.ChatInfo runTimeValue__ = (global::SytaVia.ChatInfo)value;
          SubItemToken reader_0 = ProtoReader.StartSubItem(source);
          global::SytaVia.ChatInfo result = Read(runTimeValue__, source);
          ProtoReader.EndSubItem(reader_0, source);
          // The returned subtype becomes the result for the rest of the loop, so base fields that
          // follow land on it.
          value = (result);
          continue;
        }  
        case 1063:
        {
          // Same upgrade-by-merge step as for ChatInfo, targeting PrevChatPacketMessage.
          if(value != null && !(value is global::SytaVia.PrevChatPacketMessage))
          {
            global::SytaVia.ChatUser eventArg__0 = value;
            ProtoReader eventSource__0 = source;
            var runTimeValue__2 = new global::SytaVia.PrevChatPacketMessage();
            ProtoReader.NoteObject(runTimeValue__2, source);
            value = (global::SytaVia.ChatUser)ProtoReader.Merge(eventSource__0, eventArg__0, runTimeValue__2);
          }

          global::SytaVia.PrevChatPacketMessage runTimeValue__0 = (global::SytaVia.PrevChatPacketMessage)value;
          SubItemToken reader_1 = ProtoReader.StartSubItem(source);
          global::SytaVia.PrevChatPacketMessage result = Read(runTimeValue__0, source);
          ProtoReader.EndSubItem(reader_1, source);
          value = (result);
          continue;
        }  
        case 1064:
        {
          // Same upgrade-by-merge step, targeting WhisperChatUserInfo.
          if(value != null && !(value is global::SytaVia.WhisperChatUserInfo))
          {
            global::SytaVia.ChatUser eventArg__1 = value;
            ProtoReader eventSource__1 = source;
            var runTimeValue__4 = new global::SytaVia.WhisperChatUserInfo();
            ProtoReader.NoteObject(runTimeValue__4, source);
            value = (global::SytaVia.ChatUser)ProtoReader.Merge(eventSource__1, eventArg__1, runTimeValue__4);
          }

          global::SytaVia.WhisperChatUserInfo runTimeValue__1 = (global::SytaVia.WhisperChatUserInfo)value;
          SubItemToken reader_2 = ProtoReader.StartSubItem(source);
          global::SytaVia.WhisperChatUserInfo result = Read(runTimeValue__1, source);
          ProtoReader.EndSubItem(reader_2, source);
          value = (result);
          continue;
        }  
        default:
          break;
      }
      // An unknown field still forces an instance to exist. SkipField then discards its payload so
      // the reader stays aligned with the next header.
      if(value == null)
      {
        value = new global::SytaVia.ChatUser();
        ProtoReader.NoteObject(value, source);
      }
      source.SkipField();
    }

    // An empty message still yields a fresh ChatUser, so this method does not return null.
    if(value == null)
    {
      value = new global::SytaVia.ChatUser();
      ProtoReader.NoteObject(value, source);
    }

    return value;
  }

  static void Write(global::SytaVia.ChatInfo value, ProtoWriter dest)
  {
    // No subtype headers exist for ChatInfo, so any class derived from it is rejected here.
    if(value.GetType() != typeof(global::SytaVia.ChatInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ChatInfo), value.GetType());


    global::SytaVia.BroadCastObject local = value.BroadCastObject;
    if (local != null)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        // Unlike the subtype headers, the nested object itself is handed to StartSubItem.
        SubItemToken token_ = ProtoWriter.StartSubItem(local, dest);
        Write(local, dest);
        ProtoWriter.EndSubItem(token_, dest);
    }

    global::SytaVia.ChatChannelType local_0 = value.ChatType;
    if (local_0 != global::SytaVia.ChatChannelType.PUBLIC)
    {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local_0, dest);
    }

    // LastChatUtcTime has no default check and is always emitted as a nested BclHelpers DateTime,
    // even when it holds DateTime.MinValue.
    DateTime local_1 = value.LastChatUtcTime;
    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
    BclHelpers.WriteDateTime(local_1, dest);
    string text = value.Message;
    if (text != null)
    {
        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        ProtoWriter.WriteString(text, dest);
    }

    global::SytaVia.ChattingType local_2 = value.Type;
    if (local_2 != global::SytaVia.ChattingType.NORMAL)
    {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local_2, dest);
    }

  }

  static global::SytaVia.ChatInfo Read(global::SytaVia.ChatInfo value, ProtoReader source)
  {
    int field_;
    while ((field_ = source.ReadFieldHeader()) > 0)
    { 
      switch(field_)
      {
        case 1:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatInfo();
            ProtoReader.NoteObject(value, source);
          }

          // Passes the current BroadCastObject so the nested Read can fill it in place. The result
          // is assigned back only when it is non-null.
          global::SytaVia.BroadCastObject local__1 = value.BroadCastObject;
          SubItemToken token__0 = ProtoReader.StartSubItem(source);
          global::SytaVia.BroadCastObject result_ = Read(local__1, source);
          ProtoReader.EndSubItem(token__0, source);
          global::SytaVia.BroadCastObject local_ = (result_);
          if (local_ != null)
          {
            value.BroadCastObject = local_;
          }

          continue;
        }  
        case 2:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatInfo();
            ProtoReader.NoteObject(value, source);
          }

          global::SytaVia.ChatChannelType num = (global::SytaVia.ChatChannelType)source.ReadInt32();
          value.ChatType = num;
          continue;
        }  
        case 3:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatInfo();
            ProtoReader.NoteObject(value, source);
          }

          // Decodes the nested DateTime message that BclHelpers.WriteDateTime produced for field
          // 3.
          DateTime time = BclHelpers.ReadDateTime(source);
          value.LastChatUtcTime = time;
          continue;
        }  
        case 4:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatInfo();
            ProtoReader.NoteObject(value, source);
          }

          // As with Sender, a null read does not overwrite Message.
          string text = source.ReadString();
          if (text != null)
          {
            value.Message = text;
          }
          continue;
        }  
        case 5:
        {
          if(value == null)
          {
            value = new global::SytaVia.ChatInfo();
            ProtoReader.NoteObject(value, source);
          }

          global::SytaVia.ChattingType num = (global::SytaVia.ChattingType)source.ReadInt32();
          value.Type = num;
          continue;
        }  
        default:
          break;
      }
      if(value == null)
      {
        value = new global::SytaVia.ChatInfo();
        ProtoReader.NoteObject(value, source);
      }
      // Unrecognised ChatInfo fields are skipped, not stored.
      source.SkipField();
    }

    if(value == null)
    {
      value = new global::SytaVia.ChatInfo();
      ProtoReader.NoteObject(value, source);
    }

    return value;
  }

  static void Write(global::SytaVia.SaleDataBase value, ProtoWriter dest)
  {
    // Three subtypes are checked in this order: SaleCoinData, SaleCashData, then
    // SalePackageDataBase. An exact SaleDataBase writes only base fields, and any other subclass
    // is rejected.
    global::SytaVia.SaleCoinData runTimeSaleCoinData = value as global::SytaVia.SaleCoinData;
    if (value is global::SytaVia.SaleCoinData)
    {
        ProtoWriter.WriteFieldHeader(705, WireType.String, dest);
        SubItemToken token_ = ProtoWriter.StartSubItem(null, dest);
        Write(runTimeSaleCoinData, dest);
        ProtoWriter.EndSubItem(token_, dest);
    }
    else
    {
        global::SytaVia.SaleCashData runTimeSaleCashData = value as global::SytaVia.SaleCashData;
        if (value is global::SytaVia.SaleCashData)
        {
            ProtoWriter.WriteFieldHeader(709, WireType.String, dest);
            SubItemToken token_0 = ProtoWriter.StartSubItem(null, dest);
            Write(runTimeSaleCashData, dest);
            ProtoWriter.EndSubItem(token_0, dest);
        }
        else
        {
            global::SytaVia.SalePackageDataBase runTimeSalePackageDataBase = value as global::SytaVia.SalePackageDataBase;
            if (value is global::SytaVia.SalePackageDataBase)
            {
                ProtoWriter.WriteFieldHeader(1300, WireType.String, dest);
                SubItemToken token_1 = ProtoWriter.StartSubItem(null, dest);
                // Calls the SalePackageDataBase overload, which writes that type's fields inside
                // this sub-message.
                Write(runTimeSalePackageDataBase, dest);
                ProtoWriter.EndSubItem(token_1, dest);
            }
            else
            {
              if(value.GetType() != typeof(global::SytaVia.SaleDataBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SaleDataBase), value.GetType());
            }
        }
    }

    global::SytaVia.UI_EffectType local = value.EffectType;
    if (local != global::SytaVia.UI_EffectType.NONE)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local, dest);
    }

    // EndDate, like StartDate below, is written unconditionally as a nested DateTime.
    DateTime local_0 = value.EndDate;
    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
    BclHelpers.WriteDateTime(local_0, dest);
    // A null list writes nothing, and so does an empty one, so a reader cannot tell the two apart.
    List<global::SytaVia.ShopFunctionData> local_1 = value.Function;
    if (local_1 != null)
    {
        List<global::SytaVia.ShopFunctionData> recursionCheck = local_1;
        using (List<global::SytaVia.ShopFunctionData>.Enumerator enumerator = recursionCheck.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::SytaVia.ShopFunctionData item = enumerator.Current;
                // Each list element repeats field 3 as its own length-delimited sub-message, in
                // list order.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token_ = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token_, dest);
            }
        }
    }

    string text = value.Icon;
    if (text != null)
    {
        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        ProtoWriter.WriteString(text, dest);
    }

    int num = value.Id;
    if (num != 0)
    {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
    }

    string text_0 = value.InfoString;
    if (text_0 != null)
    {
        ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
        ProtoWriter.WriteString(text_0, dest);
    }

    int num_0 = value.Mileage;
    if (num_0 != 0)
    {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num_0, dest);
    }

    string text_1 = value.Name;
    if (text_1 != null)
    {
        ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
        ProtoWriter.WriteString(text_1, dest);
    }

    int num_1 = value.ProductKey;
    if (num_1 != 0)
    {
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num_1, dest);
    }

    string text_2 = value.ProvideMailString;
    if (text_2 != null)
    {
        ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
        ProtoWriter.WriteString(text_2, dest);
    }

    // ProvideMethod is a byte written as a varint. A value of zero is omitted.
    byte num_2 = value.ProvideMethod;
    if (num_2 != 0)
    {
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
        ProtoWriter.WriteByte(num_2, dest);
    }

    // Not packed: each element gets its own field 12 header. For example, [3, 7] is written as
    // header 12 with 3, then header 12 with 7, and a reader appends them in that order.
    int[] local_2 = value.ServiceMarketType;
    if (local_2 != null)
    {
        int[] array = local_2;
        int i = 0;
        while (i < array.Length)
        {
            int item = array[i];
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(item, dest);
            i += 1;
        }
    }

    global::SytaVia.ShopType local_3 = value.ShopType;
    if (local_3 != global::SytaVia.ShopType.None)
    {
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local_3, dest);
    }

    int num_3 = value.SortIndex;
    if (num_3 != 0)
    {
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num_3, dest);
    }

    DateTime local_4 = value.StartDate;
    ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
    BclHelpers.WriteDateTime(local_4, dest);
    string text_3 = value.String;
    if (text_3 != null)
    {
        ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
        ProtoWriter.WriteString(text_3, dest);
    }

    string text_4 = value.StringDesc;
    if (text_4 != null)
    {
        ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
        ProtoWriter.WriteString(text_4, dest);
    }

    // TodayNoMore is an enum, so only values other than FALSE are written.
    global::SytaVia.TodayNoMore local_5 = value.TodayNoMore;
    if (local_5 != global::SytaVia.TodayNoMore.FALSE)
    {
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local_5, dest);
    }

    global::SytaVia.ShopCategoryType local_6 = value.UICategory;
    if (local_6 != global::SytaVia.ShopCategoryType.DEFAULT)
    {
        ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)local_6, dest);
    }

    // VipLevelLimit is the last field, and a limit of zero is omitted like the other integer
    // defaults.
    int num_4 = value.VipLevelLimit;
    if (num_4 != 0)
    {
        ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num_4, dest);
    }

  }
}
