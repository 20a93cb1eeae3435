/*
 * Converts several event-info message types to and from the protocol buffer wire format through
 * protobuf-net's low-level ProtoReader and ProtoWriter, as part of a TypeModel. Each Write method
 * emits the fields of one exact type under fixed field numbers, and the Read method of the same
 * type takes those numbers back to the same properties. Within a type, the field numbers follow
 * the alphabetical order of the property names, so the numbers on both sides must stay in step.
 * Nested and repeated values are handed to other Read and Write overloads of this class, each
 * framed by a sub-item token.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Fills obj from the reader one field at a time and returns it. A null obj means a fresh
	/// instance is built on the first field seen, or at the end if there were no fields. A non-null
	/// obj is updated in place, so fields absent from the stream keep their current values.
	/// </summary>
	private static ICOperationEventInfo Read(ICOperationEventInfo obj, ProtoReader reader_)
	{
		int num;
		// ReadFieldHeader returns 0 when the current message or sub-item has no more fields, which
		// ends the loop.
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// Every case creates the instance lazily in the same way. NoteObject registers the
				// new object with the reader before any of its fields are set.
				if (obj == null)
				{
					ICOperationEventInfo o_ = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_, reader_);
					obj = o_;
				}
				// Plain ints arrive as varints. A value that the writer skipped for being zero
				// never reaches this case.
				int beginStageId = reader_.ReadInt32();
				obj.BeginStageId = beginStageId;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_2 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_2, reader_);
					obj = o_2;
				}
				string bgImage = reader_.ReadString();
				// A null string leaves any existing value in place instead of clearing it.
				if (bgImage != null)
				{
					obj.BgImage = bgImage;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_3 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_3, reader_);
					obj = o_3;
				}
				string contents = reader_.ReadString();
				if (contents != null)
				{
					obj.Contents = contents;
				}
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_4 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_4, reader_);
					obj = o_4;
				}
				int endStageId = reader_.ReadInt32();
				obj.EndStageId = endStageId;
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_5 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_5, reader_);
					obj = o_5;
				}
				// BclHelpers reads the DateTime as its own small sub-message, which matches the
				// WriteDateTime calls used by the writers below.
				DateTime endTime = BclHelpers.ReadDateTime(reader_);
				obj.EndTime = endTime;
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_6 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_6, reader_);
					obj = o_6;
				}
				// obj2 keeps the list the object already had, so the code can tell afterwards
				// whether a new list was built.
				List<OperationEventInfo> list = obj.EventInfoList;
				List<OperationEventInfo> obj2 = list;
				if (list == null)
				{
					list = new List<OperationEventInfo>();
				}
				// The field number is captured so the loop takes only elements that sit back to
				// back under the same number. For example, three consecutive field-6 headers give
				// three passes, and a following field-7 header stops TryReadFieldHeader and is
				// left for the outer loop.
				int fieldNumber = reader_.FieldNumber;
				do
				{
					List<OperationEventInfo> list2 = list;
					// Each element is length-delimited. StartSubItem and EndSubItem confine the
					// nested Read to that element's bytes and must always come in pairs.
					SubItemToken token = ProtoReader.StartSubItem(reader_);
					// The null argument makes the nested reader build a new element rather than
					// merge into one.
					OperationEventInfo item = (OperationEventInfo)CGPacketSerializer.Read((IEquatable<OperationEventInfo>)null, reader_);
					ProtoReader.EndSubItem(token, reader_);
					list2.Add(item);
				}
				while (reader_.TryReadFieldHeader(fieldNumber));
				// If the object already had a list, the items were appended to it in place and
				// nothing is reassigned. Only a newly built list is stored on the property.
				obj2 = ((obj2 == list) ? null : list);
				List<OperationEventInfo> list3;
				List<OperationEventInfo> list4 = list3 = obj2;
				if (list3 != null)
				{
					obj.EventInfoList = list4;
				}
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_7 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_7, reader_);
					obj = o_7;
				}
				// The enum arrives as an int and is cast without any range check, so a number with
				// no named member is kept as that number.
				OperationEventMenuType eventMenuType = (OperationEventMenuType)reader_.ReadInt32();
				obj.EventMenuType = eventMenuType;
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_8 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_8, reader_);
					obj = o_8;
				}
				int num2 = reader_.ReadInt32();
				obj.Id = num2;
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_9 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_9, reader_);
					obj = o_9;
				}
				int imageHeight = reader_.ReadInt32();
				obj.ImageHeight = imageHeight;
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_10 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_10, reader_);
					obj = o_10;
				}
				OperationEventLabelType label = (OperationEventLabelType)reader_.ReadInt32();
				obj.Label = label;
				break;
			}
			case 11:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_11 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_11, reader_);
					obj = o_11;
				}
				string linkUrl = reader_.ReadString();
				if (linkUrl != null)
				{
					obj.LinkUrl = linkUrl;
				}
				break;
			}
			case 12:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_12 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_12, reader_);
					obj = o_12;
				}
				// SortIndex is a byte, so the reader narrows the wire value to that type.
				byte sortIndex = reader_.ReadByte();
				obj.SortIndex = sortIndex;
				break;
			}
			case 13:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_13 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_13, reader_);
					obj = o_13;
				}
				DateTime startTime = BclHelpers.ReadDateTime(reader_);
				obj.StartTime = startTime;
				break;
			}
			case 14:
			{
				if (obj == null)
				{
					ICOperationEventInfo o_14 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_14, reader_);
					obj = o_14;
				}
				string title = reader_.ReadString();
				if (title != null)
				{
					obj.Title = title;
				}
				break;
			}
			// Unknown field numbers are skipped rather than rejected, but they still cause the
			// instance to be created.
			default:
				if (obj == null)
				{
					ICOperationEventInfo o_15 = new ICOperationEventInfo();
					ProtoReader.NoteObject(o_15, reader_);
					obj = o_15;
				}
				reader_.SkipField();
				break;
			}
		}
		// A message with no fields still yields a new, default-valued object, so this method never
		// returns null.
		if (obj == null)
		{
			ICOperationEventInfo o_16 = new ICOperationEventInfo();
			ProtoReader.NoteObject(o_16, reader_);
			obj = o_16;
		}
		return obj;
	}

	/// <summary>
	/// Writes the fields in ascending field-number order. Each field number must match the reading
	/// method below, or values will land in the wrong properties.
	/// </summary>
	private static void Write(ICBingoEventInfo obj, ProtoWriter writer_)
	{
		// Only the exact type is accepted. A derived type would have fields this writer does not
		// know, so it throws instead of writing part of the object.
		if (obj.GetType() != typeof(ICBingoEventInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ICBingoEventInfo), obj.GetType());
		}
		List<BingoRewardInfo> bingoRewardItem = obj.BingoRewardItem;
		if (bingoRewardItem != null)
		{
			// A repeated field is written as one header plus one sub-message per item, all under
			// the same number. This is the layout that the reader's do/while loop gathers back
			// into a list. An empty list writes nothing.
			foreach (BingoRewardInfo item in bingoRewardItem)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer_);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer_);
				CGPacketSerializer.Write(item, writer_);
				ProtoWriter.EndSubItem(token, writer_);
			}
		}
		RewardItemData calculateRewardItem = obj.CalculateRewardItem;
		if (calculateRewardItem != null)
		{
			// A null nested object is left out entirely. When it is present, its fields are
			// written between StartSubItem and EndSubItem, which set the length prefix.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer_);
			SubItemToken token2 = ProtoWriter.StartSubItem(calculateRewardItem, writer_);
			CGPacketSerializer.Write(calculateRewardItem, writer_);
			ProtoWriter.EndSubItem(token2, writer_);
		}
		DateTime endTime = obj.EndTime;
		// DateTimes are written on every call, even at their default value, unlike the ints and
		// strings around them.
		ProtoWriter.WriteFieldHeader(3, WireType.String, writer_);
		BclHelpers.WriteDateTime(endTime, writer_);
		int num = obj.Id;
		// A zero is not written. On reading, the property keeps whatever value the object was
		// created with.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(num, writer_);
		}
		string imageURL = obj.ImageURL;
		if (imageURL != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer_);
			ProtoWriter.WriteString(imageURL, writer_);
		}
		List<BingoRewardInfo> lineRewardItem = obj.LineRewardItem;
		if (lineRewardItem != null)
		{
			foreach (BingoRewardInfo item2 in lineRewardItem)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer_);
				SubItemToken token3 = ProtoWriter.StartSubItem(item2, writer_);
				CGPacketSerializer.Write(item2, writer_);
				ProtoWriter.EndSubItem(token3, writer_);
			}
		}
		string mainRewardKey = obj.MainRewardKey;
		if (mainRewardKey != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer_);
			ProtoWriter.WriteString(mainRewardKey, writer_);
		}
		DateTime startTime = obj.StartTime;
		ProtoWriter.WriteFieldHeader(8, WireType.String, writer_);
		BclHelpers.WriteDateTime(startTime, writer_);
		int num2 = obj.TicketCount;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(num2, writer_);
		}
		string title = obj.Title;
		if (title != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer_);
			ProtoWriter.WriteString(title, writer_);
		}
	}

	/// <summary>
	/// Mirrors the bingo writer above: fields 1 and 6 are repeated BingoRewardInfo items, and field
	/// 2 is a single nested RewardItemData.
	/// </summary>
	private static ICBingoEventInfo Read(ICBingoEventInfo obj, ProtoReader reader_)
	{
		int num;
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_ = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_, reader_);
					obj = o_;
				}
				List<BingoRewardInfo> list = obj.BingoRewardItem;
				List<BingoRewardInfo> list2 = list;
				if (list == null)
				{
					list = new List<BingoRewardInfo>();
				}
				int fieldNumber = reader_.FieldNumber;
				do
				{
					List<BingoRewardInfo> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(reader_);
					BingoRewardInfo item = CGPacketSerializer.Read((BingoRewardInfo)null, reader_);
					ProtoReader.EndSubItem(token, reader_);
					list3.Add(item);
				}
				while (reader_.TryReadFieldHeader(fieldNumber));
				// As in the operation reader, an existing list is appended to in place, and only a
				// new list is assigned.
				list2 = ((list2 == list) ? null : list);
				List<BingoRewardInfo> list4;
				List<BingoRewardInfo> list5 = list4 = list2;
				if (list4 != null)
				{
					obj.BingoRewardItem = list5;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_2 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_2, reader_);
					obj = o_2;
				}
				// The current nested object is passed into Read, so a second field-2 sub-message
				// merges into it instead of replacing it.
				RewardItemData calculateRewardItem = obj.CalculateRewardItem;
				SubItemToken token2 = ProtoReader.StartSubItem(reader_);
				RewardItemData rewardItemData = CGPacketSerializer.Read(calculateRewardItem, reader_);
				ProtoReader.EndSubItem(token2, reader_);
				// If the nested Read returns null, the existing value is kept.
				if (rewardItemData != null)
				{
					obj.CalculateRewardItem = rewardItemData;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_3 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_3, reader_);
					obj = o_3;
				}
				DateTime endTime = BclHelpers.ReadDateTime(reader_);
				obj.EndTime = endTime;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_4 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_4, reader_);
					obj = o_4;
				}
				int num2 = reader_.ReadInt32();
				obj.Id = num2;
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_5 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_5, reader_);
					obj = o_5;
				}
				string imageURL = reader_.ReadString();
				if (imageURL != null)
				{
					obj.ImageURL = imageURL;
				}
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_6 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_6, reader_);
					obj = o_6;
				}
				List<BingoRewardInfo> list6 = obj.LineRewardItem;
				List<BingoRewardInfo> list7 = list6;
				if (list6 == null)
				{
					list6 = new List<BingoRewardInfo>();
				}
				int fieldNumber2 = reader_.FieldNumber;
				do
				{
					List<BingoRewardInfo> list8 = list6;
					SubItemToken token3 = ProtoReader.StartSubItem(reader_);
					BingoRewardInfo item2 = CGPacketSerializer.Read((BingoRewardInfo)null, reader_);
					ProtoReader.EndSubItem(token3, reader_);
					list8.Add(item2);
				}
				while (reader_.TryReadFieldHeader(fieldNumber2));
				// The same list rule applies to LineRewardItem as to BingoRewardItem above.
				list7 = ((list7 == list6) ? null : list6);
				List<BingoRewardInfo> list9;
				List<BingoRewardInfo> list10 = list9 = list7;
				if (list9 != null)
				{
					obj.LineRewardItem = list10;
				}
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_7 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_7, reader_);
					obj = o_7;
				}
				string mainRewardKey = reader_.ReadString();
				if (mainRewardKey != null)
				{
					obj.MainRewardKey = mainRewardKey;
				}
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_8 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_8, reader_);
					obj = o_8;
				}
				DateTime startTime = BclHelpers.ReadDateTime(reader_);
				obj.StartTime = startTime;
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_9 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_9, reader_);
					obj = o_9;
				}
				int ticketCount = reader_.ReadInt32();
				obj.TicketCount = ticketCount;
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					ICBingoEventInfo o_10 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_10, reader_);
					obj = o_10;
				}
				string title = reader_.ReadString();
				if (title != null)
				{
					obj.Title = title;
				}
				break;
			}
			default:
				if (obj == null)
				{
					ICBingoEventInfo o_11 = new ICBingoEventInfo();
					ProtoReader.NoteObject(o_11, reader_);
					obj = o_11;
				}
				// Skipped unknown fields do not change any property.
				reader_.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ICBingoEventInfo o_12 = new ICBingoEventInfo();
			ProtoReader.NoteObject(o_12, reader_);
			obj = o_12;
		}
		return obj;
	}

	/// <summary>
	/// Same pattern as the bingo writer: null references and zero ints are omitted, and both
	/// DateTimes are always written.
	/// </summary>
	private static void Write(ICPhoneNumberEventInfo obj, ProtoWriter writer_)
	{
		if (obj.GetType() != typeof(ICPhoneNumberEventInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ICPhoneNumberEventInfo), obj.GetType());
		}
		string contents = obj.Contents;
		if (contents != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer_);
			ProtoWriter.WriteString(contents, writer_);
		}
		DateTime endTime = obj.EndTime;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer_);
		BclHelpers.WriteDateTime(endTime, writer_);
		int num = obj.Id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(num, writer_);
		}
		bool flag = obj.IsAutoReset;
		// A boolean is written only when true. False is the missing-field case, so the reader
		// leaves the property unchanged.
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer_);
			ProtoWriter.WriteBoolean(flag, writer_);
		}
		List<RewardItemData> rewardInfoList = obj.RewardInfoList;
		if (rewardInfoList != null)
		{
			// Each RewardItemData gets its own field-5 header and sub-message. The list is not
			// sent as a single block.
			foreach (RewardItemData item in rewardInfoList)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer_);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer_);
				CGPacketSerializer.Write(item, writer_);
				ProtoWriter.EndSubItem(token, writer_);
			}
		}
		DateTime startTime = obj.StartTime;
		ProtoWriter.WriteFieldHeader(6, WireType.String, writer_);
		BclHelpers.WriteDateTime(startTime, writer_);
		string title = obj.Title;
		if (title != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer_);
			ProtoWriter.WriteString(title, writer_);
		}
	}

	/// <summary>
	/// Reads the phone-number event in the same field order that its writer produced.
	/// </summary>
	private static ICPhoneNumberEventInfo Read(ICPhoneNumberEventInfo obj, ProtoReader reader_)
	{
		int num;
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_ = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_, reader_);
					obj = o_;
				}
				string contents = reader_.ReadString();
				if (contents != null)
				{
					obj.Contents = contents;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_2 = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_2, reader_);
					obj = o_2;
				}
				DateTime endTime = BclHelpers.ReadDateTime(reader_);
				obj.EndTime = endTime;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_3 = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_3, reader_);
					obj = o_3;
				}
				int num2 = reader_.ReadInt32();
				obj.Id = num2;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_4 = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_4, reader_);
					obj = o_4;
				}
				// Field 4 appears on the wire only when the writer's value was true. Reading it
				// here sets the property to whatever the stream holds.
				bool isAutoReset = reader_.ReadBoolean();
				obj.IsAutoReset = isAutoReset;
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_5 = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_5, reader_);
					obj = o_5;
				}
				List<RewardItemData> list = obj.RewardInfoList;
				List<RewardItemData> obj2 = list;
				if (list == null)
				{
					list = new List<RewardItemData>();
				}
				int fieldNumber = reader_.FieldNumber;
				do
				{
					List<RewardItemData> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(reader_);
					RewardItemData item = CGPacketSerializer.Read((RewardItemData)null, reader_);
					ProtoReader.EndSubItem(token, reader_);
					list2.Add(item);
				}
				while (reader_.TryReadFieldHeader(fieldNumber));
				// The existing list is reused if there was one. Otherwise the new list is
				// assigned.
				obj2 = ((obj2 == list) ? null : list);
				List<RewardItemData> list3;
				List<RewardItemData> list4 = list3 = obj2;
				if (list3 != null)
				{
					obj.RewardInfoList = list4;
				}
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_6 = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_6, reader_);
					obj = o_6;
				}
				DateTime startTime = BclHelpers.ReadDateTime(reader_);
				obj.StartTime = startTime;
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_7 = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_7, reader_);
					obj = o_7;
				}
				string title = reader_.ReadString();
				if (title != null)
				{
					obj.Title = title;
				}
				break;
			}
			default:
				if (obj == null)
				{
					ICPhoneNumberEventInfo o_8 = new ICPhoneNumberEventInfo();
					ProtoReader.NoteObject(o_8, reader_);
					obj = o_8;
				}
				reader_.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ICPhoneNumberEventInfo o_9 = new ICPhoneNumberEventInfo();
			ProtoReader.NoteObject(o_9, reader_);
			obj = o_9;
		}
		return obj;
	}

	/// <summary>
	/// Writes a world-boss event. CloseDate and OpenDate are always written, while zero ints and
	/// null strings are left out.
	/// </summary>
	private static void Write(ICWorldBossEventInfo obj, ProtoWriter writer_)
	{
		if (obj.GetType() != typeof(ICWorldBossEventInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ICWorldBossEventInfo), obj.GetType());
		}
		DateTime closeDate = obj.CloseDate;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer_);
		BclHelpers.WriteDateTime(closeDate, writer_);
		int endRandomTime = obj.EndRandomTime;
		// EndRandomTime uses the same zero-skip rule as Id and WorldBossId.
		if (endRandomTime != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(endRandomTime, writer_);
		}
		int num = obj.Id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(num, writer_);
		}
		string name = obj.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer_);
			ProtoWriter.WriteString(name, writer_);
		}
		DateTime openDate = obj.OpenDate;
		ProtoWriter.WriteFieldHeader(5, WireType.String, writer_);
		BclHelpers.WriteDateTime(openDate, writer_);
		string rewardType = obj.RewardType;
		if (rewardType != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer_);
			ProtoWriter.WriteString(rewardType, writer_);
		}
		int worldBossId = obj.WorldBossId;
		if (worldBossId != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(worldBossId, writer_);
		}
		string worldBossName = obj.WorldBossName;
		if (worldBossName != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer_);
			ProtoWriter.WriteString(worldBossName, writer_);
		}
	}

	/// <summary>
	/// Reads back the eight world-boss fields. It has no nested or repeated fields, so every case
	/// is a direct property assignment.
	/// </summary>
	private static ICWorldBossEventInfo Read(ICWorldBossEventInfo obj, ProtoReader reader_)
	{
		int num;
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_ = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_, reader_);
					obj = o_;
				}
				// CloseDate is overwritten on every field-1 occurrence, so a repeated field keeps
				// its last value.
				DateTime closeDate = BclHelpers.ReadDateTime(reader_);
				obj.CloseDate = closeDate;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_2 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_2, reader_);
					obj = o_2;
				}
				int endRandomTime = reader_.ReadInt32();
				obj.EndRandomTime = endRandomTime;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_3 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_3, reader_);
					obj = o_3;
				}
				int num2 = reader_.ReadInt32();
				obj.Id = num2;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_4 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_4, reader_);
					obj = o_4;
				}
				string name = reader_.ReadString();
				if (name != null)
				{
					obj.Name = name;
				}
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_5 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_5, reader_);
					obj = o_5;
				}
				DateTime openDate = BclHelpers.ReadDateTime(reader_);
				obj.OpenDate = openDate;
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_6 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_6, reader_);
					obj = o_6;
				}
				string rewardType = reader_.ReadString();
				if (rewardType != null)
				{
					obj.RewardType = rewardType;
				}
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_7 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_7, reader_);
					obj = o_7;
				}
				int worldBossId = reader_.ReadInt32();
				obj.WorldBossId = worldBossId;
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					ICWorldBossEventInfo o_8 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_8, reader_);
					obj = o_8;
				}
				string worldBossName = reader_.ReadString();
				if (worldBossName != null)
				{
					obj.WorldBossName = worldBossName;
				}
				break;
			}
			default:
				if (obj == null)
				{
					ICWorldBossEventInfo o_9 = new ICWorldBossEventInfo();
					ProtoReader.NoteObject(o_9, reader_);
					obj = o_9;
				}
				// Unknown fields are skipped, and the object still comes back non-null.
				reader_.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ICWorldBossEventInfo o_10 = new ICWorldBossEventInfo();
			ProtoReader.NoteObject(o_10, reader_);
			obj = o_10;
		}
		return obj;
	}

	/// <summary>
	/// Writes an epic-hero event. CalculateItem and the RewardList elements both go through the
	/// same EpicHeroRewardItemData writer.
	/// </summary>
	private static void Write(ICEpicHeroEventInfo obj, ProtoWriter writer_)
	{
		if (obj.GetType() != typeof(ICEpicHeroEventInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ICEpicHeroEventInfo), obj.GetType());
		}
		EpicHeroRewardItemData calculateItem = obj.CalculateItem;
		if (calculateItem != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer_);
			SubItemToken token = ProtoWriter.StartSubItem(calculateItem, writer_);
			CGPacketSerializer.Write(calculateItem, writer_);
			ProtoWriter.EndSubItem(token, writer_);
		}
		DateTime endTime = obj.EndTime;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer_);
		BclHelpers.WriteDateTime(endTime, writer_);
		int num = obj.Id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(num, writer_);
		}
		string imgUrl = obj.ImgUrl;
		if (imgUrl != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer_);
			ProtoWriter.WriteString(imgUrl, writer_);
		}
		EpicHeroRewardItemData[] rewardList = obj.RewardList;
		if (rewardList != null)
		{
			// RewardList is an array, not a list. Each element is written under field 5, one
			// sub-message per element.
			foreach (EpicHeroRewardItemData epicHeroRewardItemData in rewardList)
			{
				// Null elements are dropped silently. An array of {a, null, b} goes out as two
				// field-5 entries, so a reader sees two items, not three.
				if (epicHeroRewardItemData != null)
				{
					ProtoWriter.WriteFieldHeader(5, WireType.String, writer_);
					SubItemToken token2 = ProtoWriter.StartSubItem(epicHeroRewardItemData, writer_);
					CGPacketSerializer.Write(epicHeroRewardItemData, writer_);
					ProtoWriter.EndSubItem(token2, writer_);
				}
			}
		}
		// SpotId is left out when zero, like Id.
		int spotId = obj.SpotId;
		if (spotId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer_);
			ProtoWriter.WriteInt32(spotId, writer_);
		}
		// StartTime comes last, as field 7, and is written even when it holds the default
		// DateTime.
		DateTime startTime = obj.StartTime;
		ProtoWriter.WriteFieldHeader(7, WireType.String, writer_);
		BclHelpers.WriteDateTime(startTime, writer_);
	}
}
