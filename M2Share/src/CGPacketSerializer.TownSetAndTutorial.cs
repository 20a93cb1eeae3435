/*
 * Converts a set of town-set and tutorial packet objects to and from the protobuf wire format,
 * using protobuf-net's ProtoWriter and ProtoReader inside this TypeModel. Each packet type has a
 * matching Write and Read pair, and the pair must agree on field numbers and wire types. Write
 * checks that the object is exactly the expected type, then emits each property under a fixed
 * field number and usually omits zero, false, null or default values. Read loops over incoming
 * field headers in any order, creates the object when the first field arrives, and skips unknown
 * fields. Reward lists are handed to the TutorialRewardResultInfo overloads as nested
 * length-delimited items.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : TypeModel {
	private static void Write(GCNewTownSetNotifyPacket @object, ProtoWriter writer) {
		// The check compares exact types, so an instance of a derived class throws instead of
		// being written as if it were the base packet.
		if (@object.GetType() != typeof(GCNewTownSetNotifyPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GCNewTownSetNotifyPacket), @object.GetType());
		}
		// ExpireTime is the only field written with no default check, so field 1 is always
		// present. BclHelpers encodes the DateTime as a nested length-delimited item, which is why
		// the header uses WireType.String.
		DateTime val = @object.ExpireTime;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		BclHelpers.WriteDateTime(val, writer);
		SytaVia.ItemPeriodType val3 = @object.PeriodType;
		// A PeriodType equal to the enum's zero value is left off the wire. On read, the property
		// then keeps whatever value the new object was constructed with.
		if (val3 != default(SytaVia.ItemPeriodType)) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)val3, writer);
		}
		int val4 = @object.TownSetId;
		if (val4 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val4, writer);
		}
	}

	private static GCNewTownSetNotifyPacket Read(GCNewTownSetNotifyPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
			// Unknown field numbers are skipped rather than rejected. The object is still created
			// and registered first, so a message that holds only unknown fields still yields an
			// instance.
			default:
			      	if (@object == null) {
				GCNewTownSetNotifyPacket objectGCNewTownSetNotifyPacket = new GCNewTownSetNotifyPacket();
			      	// NoteObject registers the new instance with the reader as the object under
			      	// construction, before any property is assigned.
			      	ProtoReader.NoteObject(objectGCNewTownSetNotifyPacket, reader);
			      	@object = objectGCNewTownSetNotifyPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				GCNewTownSetNotifyPacket objectGCNewTownSetNotifyPacket=  new GCNewTownSetNotifyPacket();
			       ProtoReader.NoteObject(objectGCNewTownSetNotifyPacket, reader);
			       @object = objectGCNewTownSetNotifyPacket;
			       }
			       // Reads the nested DateTime item in the same layout that
			       // BclHelpers.WriteDateTime produced on the write side.
			       DateTime fVal = BclHelpers.ReadDateTime(reader);
			       @object.ExpireTime = fVal;
			       break;
			case 2:
			       if (@object == null) {
				GCNewTownSetNotifyPacket objectGCNewTownSetNotifyPacket=  new GCNewTownSetNotifyPacket();
			       ProtoReader.NoteObject(objectGCNewTownSetNotifyPacket, reader);
			       @object = objectGCNewTownSetNotifyPacket;
			       }
			       // The raw int is cast to the enum without a range check, so an unfamiliar
			       // number becomes an unnamed enum value instead of causing an error.
			       SytaVia.ItemPeriodType iVal = (SytaVia.ItemPeriodType)reader.ReadInt32();
			       @object.PeriodType = iVal;
			       break;
			case 3:
			       if (@object == null) {
				GCNewTownSetNotifyPacket objectGCNewTownSetNotifyPacket=  new GCNewTownSetNotifyPacket();
			       ProtoReader.NoteObject(objectGCNewTownSetNotifyPacket, reader);
			       @object = objectGCNewTownSetNotifyPacket;
			       }
			       int iVal2 = reader.ReadInt32();
			       @object.TownSetId = iVal2;
			       break;
			}
		}
		// When the message is empty, the loop never runs. This block makes sure the caller still
		// gets a non-null instance whose properties hold their constructor values.
		if (@object == null) {
			GCNewTownSetNotifyPacket objectGCNewTownSetNotifyPacket =  new GCNewTownSetNotifyPacket();
			ProtoReader.NoteObject(objectGCNewTownSetNotifyPacket, reader);
			@object = objectGCNewTownSetNotifyPacket;
		}
		return @object;
	}

	private static void Write(GCTownLevelInfoNotifyPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(GCTownLevelInfoNotifyPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GCTownLevelInfoNotifyPacket), @object.GetType());
		}
		int val = @object.Exp;
		// Exp and Level are sent only when non-zero. A level of 0 and a missing level look the
		// same on the wire.
		if (val != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val, writer);
		}
		short val2 = @object.Level;
		if (val2 != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt16(val2, writer);
		}
		bool val3 = @object.LevelUp;
		// LevelUp is emitted only when true. A false value is absent from the stream, and the
		// reader leaves the property untouched.
		if (val3) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(val3, writer);
		}
	}

	private static GCTownLevelInfoNotifyPacket Read(GCTownLevelInfoNotifyPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
			default:
			      	if (@object == null) {
				GCTownLevelInfoNotifyPacket objectGCTownLevelInfoNotifyPacket = new GCTownLevelInfoNotifyPacket();
			      	ProtoReader.NoteObject(objectGCTownLevelInfoNotifyPacket, reader);
			      	@object = objectGCTownLevelInfoNotifyPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				GCTownLevelInfoNotifyPacket objectGCTownLevelInfoNotifyPacket=  new GCTownLevelInfoNotifyPacket();
			       ProtoReader.NoteObject(objectGCTownLevelInfoNotifyPacket, reader);
			       @object = objectGCTownLevelInfoNotifyPacket;
			       }
			       int fVal = reader.ReadInt32();
			       @object.Exp = fVal;
			       break;
			case 2:
			       if (@object == null) {
				GCTownLevelInfoNotifyPacket objectGCTownLevelInfoNotifyPacket=  new GCTownLevelInfoNotifyPacket();
			       ProtoReader.NoteObject(objectGCTownLevelInfoNotifyPacket, reader);
			       @object = objectGCTownLevelInfoNotifyPacket;
			       }
			       // Level is carried as a varint and read back through ReadInt16, to match the
			       // short property that WriteInt16 wrote.
			       short iVal = reader.ReadInt16();
			       @object.Level = iVal;
			       break;
			case 3:
			       if (@object == null) {
				GCTownLevelInfoNotifyPacket objectGCTownLevelInfoNotifyPacket=  new GCTownLevelInfoNotifyPacket();
			       ProtoReader.NoteObject(objectGCTownLevelInfoNotifyPacket, reader);
			       @object = objectGCTownLevelInfoNotifyPacket;
			       }
			       bool iVal2 = reader.ReadBoolean();
			       @object.LevelUp = iVal2;
			       break;
			}
		}
		if (@object == null) {
			GCTownLevelInfoNotifyPacket objectGCTownLevelInfoNotifyPacket =  new GCTownLevelInfoNotifyPacket();
			ProtoReader.NoteObject(objectGCTownLevelInfoNotifyPacket, reader);
			@object = objectGCTownLevelInfoNotifyPacket;
		}
		return @object;
	}

	private static void Write(GCExpiredTownSetNotiPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(GCExpiredTownSetNotiPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GCExpiredTownSetNotiPacket), @object.GetType());
		}
		// CurrTownSetId is written first, and then every list element follows as its own field-2
		// entry, one header per value. For a list [4, 9] the output is header 2, varint 4, header
		// 2, varint 9.
		int val = @object.CurrTownSetId;
		if (val != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val, writer);
		}
		System.Collections.Generic.List<int> list = @object.TownSetIdList;
		// A null list ends the write. An empty list also produces no bytes, so the receiver cannot
		// tell the two apart.
		if (list == null) {
			return;
		}
		using (System.Collections.Generic.List<int>.Enumerator enumerator = list.GetEnumerator()) {
			while (enumerator.MoveNext()) {
				int eVal = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(eVal, writer);
			}
		}
	}

	/// <summary>
	/// CurrTownSetId arrives as field 1. TownSetIdList entries from field 2 are added to the
	/// object's list, so several separate runs of field 2 all accumulate in the same list.
	/// </summary>
	private static GCExpiredTownSetNotiPacket Read(GCExpiredTownSetNotiPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
			default:
			      	if (@object == null) {
				GCExpiredTownSetNotiPacket objectGCExpiredTownSetNotiPacket = new GCExpiredTownSetNotiPacket();
			      	ProtoReader.NoteObject(objectGCExpiredTownSetNotiPacket, reader);
			      	@object = objectGCExpiredTownSetNotiPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				GCExpiredTownSetNotiPacket objectGCExpiredTownSetNotiPacket=  new GCExpiredTownSetNotiPacket();
			       ProtoReader.NoteObject(objectGCExpiredTownSetNotiPacket, reader);
			       @object = objectGCExpiredTownSetNotiPacket;
			       }
			       int fVal = reader.ReadInt32();
			       @object.CurrTownSetId = fVal;
			       break;
			case 2:
			       if (@object == null) {
				GCExpiredTownSetNotiPacket objectGCExpiredTownSetNotiPacket=  new GCExpiredTownSetNotiPacket();
			       ProtoReader.NoteObject(objectGCExpiredTownSetNotiPacket, reader);
			       @object = objectGCExpiredTownSetNotiPacket;
			       }
			       // If the object already holds a list, elements are appended to it. A new list
			       // is created only when the property is null.
			       System.Collections.Generic.List<int> list = @object.TownSetIdList;
			       System.Collections.Generic.List<int> list2 = list;
			       if (list == null) {
				list = new System.Collections.Generic.List<int>();
			       }
			       // Both encodings are accepted. The unpacked form has one header per element,
			       // which is what Write produces. The packed form is a single length-delimited
			       // block of varints.
			       if (reader.WireType != WireType.String) {
				int num2 = reader.FieldNumber;
				// TryReadFieldHeader consumes the next header only when it carries the same field
				// number, so one pass reads a whole run of consecutive entries. For [4, 9], the
				// loop reads 4, sees another field-2 header and reads 9, then stops at the next
				// different header and leaves it for the outer loop.
				do {
				    list.Add(reader.ReadInt32());
				} while (reader.TryReadFieldHeader(num2));
			       } else {
				// For the packed form, StartSubItem limits the reader to the block's length, and
				// HasSubValue stays true while varint bytes remain inside that limit.
				SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
				while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
				    list.Add(reader.ReadInt32());
				}
				ProtoReader.EndSubItem(subItemToken, reader);
			       }
			       // The list is stored back only when it was newly created. An existing list was
			       // already filled in place, so reassigning it is unnecessary.
			       list2 = ((@object.TownSetIdList == list) ? null : list);
			       if (list2 != null) {
				@object.TownSetIdList = list2;
			       }
			       break;
			}
		}
		if (@object == null) {
			GCExpiredTownSetNotiPacket objectGCExpiredTownSetNotiPacket =  new GCExpiredTownSetNotiPacket();
			ProtoReader.NoteObject(objectGCExpiredTownSetNotiPacket, reader);
			@object = objectGCExpiredTownSetNotiPacket;
		}
		return @object;
	}

	/// <summary>
	/// The request carries no fields. After the type check nothing is written, so the encoded body
	/// is empty.
	/// </summary>
	private static void Write(CGCheckExpiredTownSetReqPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(CGCheckExpiredTownSetReqPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CGCheckExpiredTownSetReqPacket), @object.GetType());
		}
	}

	/// <summary>
	/// Every incoming field is skipped, because the type has no fields to fill. A non-null instance
	/// is still returned, even for an empty body.
	/// </summary>
	private static CGCheckExpiredTownSetReqPacket Read(CGCheckExpiredTownSetReqPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (@object == null) {
			CGCheckExpiredTownSetReqPacket objectCGCheckExpiredTownSetReqPacket =  new CGCheckExpiredTownSetReqPacket();
			ProtoReader.NoteObject(objectCGCheckExpiredTownSetReqPacket, reader);
			@object = objectCGCheckExpiredTownSetReqPacket;
			}
			reader.SkipField();
		}
		if (@object == null) {
			CGCheckExpiredTownSetReqPacket objectCGCheckExpiredTownSetReqPacket =  new CGCheckExpiredTownSetReqPacket();
			ProtoReader.NoteObject(objectCGCheckExpiredTownSetReqPacket, reader);
			@object = objectCGCheckExpiredTownSetReqPacket;
		}
		return @object;
	}

	private static void Write(GCCheckExpiredTownSetAnsPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(GCCheckExpiredTownSetAnsPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GCCheckExpiredTownSetAnsPacket), @object.GetType());
		}
		SytaVia.ContentsErrorCode val = @object.ErrorCode;
		// The error code is omitted when it equals the enum's zero value. The reader then keeps
		// the constructor's value for ErrorCode.
		if (val != default(SytaVia.ContentsErrorCode)) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)val, writer);
		}
	}

	private static GCCheckExpiredTownSetAnsPacket Read(GCCheckExpiredTownSetAnsPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
			default:
			      	if (@object == null) {
				GCCheckExpiredTownSetAnsPacket objectGCCheckExpiredTownSetAnsPacket = new GCCheckExpiredTownSetAnsPacket();
			      	ProtoReader.NoteObject(objectGCCheckExpiredTownSetAnsPacket, reader);
			      	@object = objectGCCheckExpiredTownSetAnsPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				GCCheckExpiredTownSetAnsPacket objectGCCheckExpiredTownSetAnsPacket=  new GCCheckExpiredTownSetAnsPacket();
			       ProtoReader.NoteObject(objectGCCheckExpiredTownSetAnsPacket, reader);
			       @object = objectGCCheckExpiredTownSetAnsPacket;
			       }
			       SytaVia.ContentsErrorCode iVal = (SytaVia.ContentsErrorCode)reader.ReadInt32();
			       @object.ErrorCode = iVal;
			       break;
			}
		}
		if (@object == null) {
			GCCheckExpiredTownSetAnsPacket objectGCCheckExpiredTownSetAnsPacket =  new GCCheckExpiredTownSetAnsPacket();
			ProtoReader.NoteObject(objectGCCheckExpiredTownSetAnsPacket, reader);
			@object = objectGCCheckExpiredTownSetAnsPacket;
		}
		return @object;
	}

	private static void Write(CGStartTutorialReqPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(CGStartTutorialReqPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CGStartTutorialReqPacket), @object.GetType());
		}
		int val = @object.TutorialId;
		// A TutorialId of 0 is not written, so after a round trip the property holds whatever the
		// constructor set.
		if (val != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val, writer);
		}
	}

	private static CGStartTutorialReqPacket Read(CGStartTutorialReqPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
			default:
			      	if (@object == null) {
				CGStartTutorialReqPacket objectCGStartTutorialReqPacket = new CGStartTutorialReqPacket();
			      	ProtoReader.NoteObject(objectCGStartTutorialReqPacket, reader);
			      	@object = objectCGStartTutorialReqPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				CGStartTutorialReqPacket objectCGStartTutorialReqPacket=  new CGStartTutorialReqPacket();
			       ProtoReader.NoteObject(objectCGStartTutorialReqPacket, reader);
			       @object = objectCGStartTutorialReqPacket;
			       }
			       int iVal = reader.ReadInt32();
			       @object.TutorialId = iVal;
			       break;
			}
		}
		if (@object == null) {
			CGStartTutorialReqPacket objectCGStartTutorialReqPacket =  new CGStartTutorialReqPacket();
			ProtoReader.NoteObject(objectCGStartTutorialReqPacket, reader);
			@object = objectCGStartTutorialReqPacket;
		}
		return @object;
	}

	private static void Write(GCStartTutorialAnsPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(GCStartTutorialAnsPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GCStartTutorialAnsPacket), @object.GetType());
		}
		// The fields are written in the order error code, rewards, tutorial id. Read relies on
		// field numbers rather than this order.
		SytaVia.ContentsErrorCode val = @object.ErrorCode;
		if (val != default(SytaVia.ContentsErrorCode)) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)val, writer);
		}
		System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> val2 = @object.RewardList;
		if (val2 != null) {
			using (System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo>.Enumerator enumerator = val2.GetEnumerator()) {
				while (enumerator.MoveNext()) {
					SytaVia.TutorialRewardResultInfo val4 = enumerator.Current;
					// Each reward is its own field-2 entry. StartSubItem and EndSubItem frame the
					// bytes written by the nested Write as one length-delimited item, so the two
					// calls must stay paired around every element.
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken val7 = ProtoWriter.StartSubItem(val4, writer);
					Write(val4, writer);
					ProtoWriter.EndSubItem(val7, writer);
				}
			}
		}
		int val3 = @object.TutorialId;
		if (val3 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val3, writer);
		}
	}

	/// <summary>
	/// Field 1 sets ErrorCode, field 2 appends reward entries and field 3 sets TutorialId. Reward
	/// entries are nested messages, so unlike the int list there is no packed form to handle.
	/// </summary>
	private static GCStartTutorialAnsPacket Read(GCStartTutorialAnsPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			SytaVia.ContentsErrorCode fVal;
			switch (num) {
			default:
			      	if (@object == null) {
				GCStartTutorialAnsPacket objectGCStartTutorialAnsPacket = new GCStartTutorialAnsPacket();
			      	ProtoReader.NoteObject(objectGCStartTutorialAnsPacket, reader);
			      	@object = objectGCStartTutorialAnsPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				GCStartTutorialAnsPacket objectGCStartTutorialAnsPacket=  new GCStartTutorialAnsPacket();
			       ProtoReader.NoteObject(objectGCStartTutorialAnsPacket, reader);
			       @object = objectGCStartTutorialAnsPacket;
			       }
			       fVal = (SytaVia.ContentsErrorCode)reader.ReadInt32();
			       @object.ErrorCode = fVal;
			       break;
			case 2:
			       if (@object == null) {
				GCStartTutorialAnsPacket objectGCStartTutorialAnsPacket=  new GCStartTutorialAnsPacket();
			       ProtoReader.NoteObject(objectGCStartTutorialAnsPacket, reader);
			       @object = objectGCStartTutorialAnsPacket;
			       }
			       System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> list = @object.RewardList;
			       System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> list2 = list;
			       if (list == null) {
				list = new System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo>();
			       }
			       // The field number is captured so that the do-while can keep consuming
			       // back-to-back field-2 entries. A run that other fields interrupt re-enters
			       // this case and appends to the same list.
			       int num2 = reader.FieldNumber;
			       do {
				 System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> list3 = list;
				 // StartSubItem bounds the reader to one entry's length, so the nested Read's own
				 // header loop ends at that entry's boundary. EndSubItem then restores the outer
				 // limit.
				 SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
				 // Passing null makes the nested Read build a fresh TutorialRewardResultInfo for
				 // each element, rather than merging into an existing one.
				 SytaVia.TutorialRewardResultInfo tutorialRewardResultInfoR = Read((SytaVia.TutorialRewardResultInfo) null, reader);
				 ProtoReader.EndSubItem(subItemToken, reader);
				 list3.Add(tutorialRewardResultInfoR);
			       } while (reader.TryReadFieldHeader(num2));
			       // As with the int list, the property is assigned only when a new list was
			       // created here.
			       list2 = ((@object.RewardList == list) ? null : list);
			       if (list2 != null) {
				@object.RewardList = list2;
			       }
			       break;
			case 3:
			       if (@object == null) {
				GCStartTutorialAnsPacket objectGCStartTutorialAnsPacket=  new GCStartTutorialAnsPacket();
			       ProtoReader.NoteObject(objectGCStartTutorialAnsPacket, reader);
			       @object = objectGCStartTutorialAnsPacket;
			       }
			       int iVal = reader.ReadInt32();
			       @object.TutorialId = iVal;
			       break;
			}
		}
		if (@object == null) {
			GCStartTutorialAnsPacket objectGCStartTutorialAnsPacket =  new GCStartTutorialAnsPacket();
			ProtoReader.NoteObject(objectGCStartTutorialAnsPacket, reader);
			@object = objectGCStartTutorialAnsPacket;
		}
		return @object;
	}

	private static void Write(CGFinishTutorialReqPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(CGFinishTutorialReqPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CGFinishTutorialReqPacket), @object.GetType());
		}
		// IsComplete goes out only when true, and TutorialId only when non-zero. A request to
		// finish tutorial 0 without completion therefore encodes to an empty body.
		bool val = @object.IsComplete;
		if (val) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(val, writer);
		}
		int val2 = @object.TutorialId;
		if (val2 != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val2, writer);
		}
	}

	/// <summary>
	/// Reads IsComplete from field 1 and TutorialId from field 2. These are the reverse of the
	/// numbering used in the start and answer packets, so the two must not be confused when
	/// editing.
	/// </summary>
	private static CGFinishTutorialReqPacket Read(CGFinishTutorialReqPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
			default:
			      	if (@object == null) {
				CGFinishTutorialReqPacket objectCGFinishTutorialReqPacket = new CGFinishTutorialReqPacket();
			      	ProtoReader.NoteObject(objectCGFinishTutorialReqPacket, reader);
			      	@object = objectCGFinishTutorialReqPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				CGFinishTutorialReqPacket objectCGFinishTutorialReqPacket=  new CGFinishTutorialReqPacket();
			       ProtoReader.NoteObject(objectCGFinishTutorialReqPacket, reader);
			       @object = objectCGFinishTutorialReqPacket;
			       }
			       bool fVal = reader.ReadBoolean();
			       @object.IsComplete = fVal;
			       break;
			case 2:
			       if (@object == null) {
				CGFinishTutorialReqPacket objectCGFinishTutorialReqPacket=  new CGFinishTutorialReqPacket();
			       ProtoReader.NoteObject(objectCGFinishTutorialReqPacket, reader);
			       @object = objectCGFinishTutorialReqPacket;
			       }
			       int iVal = reader.ReadInt32();
			       @object.TutorialId = iVal;
			       break;
			}
		}
		if (@object == null) {
			CGFinishTutorialReqPacket objectCGFinishTutorialReqPacket =  new CGFinishTutorialReqPacket();
			ProtoReader.NoteObject(objectCGFinishTutorialReqPacket, reader);
			@object = objectCGFinishTutorialReqPacket;
		}
		return @object;
	}

	private static void Write(GCFinishTutorialAnsPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(GCFinishTutorialAnsPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GCFinishTutorialAnsPacket), @object.GetType());
		}
		// Uses the same three-field layout as the start-tutorial answer: error code as field 1,
		// rewards as field 2, tutorial id as field 3.
		SytaVia.ContentsErrorCode val = @object.ErrorCode;
		if (val != default(SytaVia.ContentsErrorCode)) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)val, writer);
		}
		System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> val2 = @object.RewardList;
		if (val2 != null) {
			using (System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo>.Enumerator enumerator = val2.GetEnumerator()) {
				while (enumerator.MoveNext()) {
					SytaVia.TutorialRewardResultInfo val4 = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken val7 = ProtoWriter.StartSubItem(val4, writer);
					Write(val4, writer);
					ProtoWriter.EndSubItem(val7, writer);
				}
			}
		}
		int val3 = @object.TutorialId;
		if (val3 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val3, writer);
		}
	}

	/// <summary>
	/// Mirrors the start-answer Read. Reward entries from field 2 are appended to an existing
	/// RewardList, or to a list created here when the property is null.
	/// </summary>
	private static GCFinishTutorialAnsPacket Read(GCFinishTutorialAnsPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			SytaVia.ContentsErrorCode fVal;
			switch (num) {
			default:
			      	if (@object == null) {
				GCFinishTutorialAnsPacket objectGCFinishTutorialAnsPacket = new GCFinishTutorialAnsPacket();
			      	ProtoReader.NoteObject(objectGCFinishTutorialAnsPacket, reader);
			      	@object = objectGCFinishTutorialAnsPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				GCFinishTutorialAnsPacket objectGCFinishTutorialAnsPacket=  new GCFinishTutorialAnsPacket();
			       ProtoReader.NoteObject(objectGCFinishTutorialAnsPacket, reader);
			       @object = objectGCFinishTutorialAnsPacket;
			       }
			       fVal = (SytaVia.ContentsErrorCode)reader.ReadInt32();
			       @object.ErrorCode = fVal;
			       break;
			case 2:
			       if (@object == null) {
				GCFinishTutorialAnsPacket objectGCFinishTutorialAnsPacket=  new GCFinishTutorialAnsPacket();
			       ProtoReader.NoteObject(objectGCFinishTutorialAnsPacket, reader);
			       @object = objectGCFinishTutorialAnsPacket;
			       }
			       System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> list = @object.RewardList;
			       System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> list2 = list;
			       if (list == null) {
				list = new System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo>();
			       }
			       // Consecutive reward entries are consumed in one pass through
			       // TryReadFieldHeader. Each entry is decoded inside its own sub-item bounds.
			       int num2 = reader.FieldNumber;
			       do {
				 System.Collections.Generic.List<SytaVia.TutorialRewardResultInfo> list3 = list;
				 SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
				 SytaVia.TutorialRewardResultInfo tutorialRewardResultInfoR = Read((SytaVia.TutorialRewardResultInfo) null, reader);
				 ProtoReader.EndSubItem(subItemToken, reader);
				 list3.Add(tutorialRewardResultInfoR);
			       } while (reader.TryReadFieldHeader(num2));
			       // The reward list is written back to the object only if this case created it.
			       list2 = ((@object.RewardList == list) ? null : list);
			       if (list2 != null) {
				@object.RewardList = list2;
			       }
			       break;
			case 3:
			       if (@object == null) {
				GCFinishTutorialAnsPacket objectGCFinishTutorialAnsPacket=  new GCFinishTutorialAnsPacket();
			       ProtoReader.NoteObject(objectGCFinishTutorialAnsPacket, reader);
			       @object = objectGCFinishTutorialAnsPacket;
			       }
			       int iVal = reader.ReadInt32();
			       @object.TutorialId = iVal;
			       break;
			}
		}
		if (@object == null) {
			GCFinishTutorialAnsPacket objectGCFinishTutorialAnsPacket =  new GCFinishTutorialAnsPacket();
			ProtoReader.NoteObject(objectGCFinishTutorialAnsPacket, reader);
			@object = objectGCFinishTutorialAnsPacket;
		}
		return @object;
	}

	private static void Write(CGSaveTutorialStepReqPacket @object, ProtoWriter writer) {
		if (@object.GetType() != typeof(CGSaveTutorialStepReqPacket)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CGSaveTutorialStepReqPacket), @object.GetType());
		}
		int val = @object.TutorialId;
		if (val != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val, writer);
		}
		// A null TutorialStep ends the write after field 1. An empty string is not null, so it is
		// still written as a zero-length field 2.
		string val2 = @object.TutorialStep;
		if (val2 == null) {
			return;
		}
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		ProtoWriter.WriteString(val2, writer);
	}

	/// <summary>
	/// Reads TutorialId from field 1 and TutorialStep from field 2. If field 2 never arrives,
	/// TutorialStep keeps its constructor value.
	/// </summary>
	private static CGSaveTutorialStepReqPacket Read(CGSaveTutorialStepReqPacket @object, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			switch (num) {
			default:
			      	if (@object == null) {
				CGSaveTutorialStepReqPacket objectCGSaveTutorialStepReqPacket = new CGSaveTutorialStepReqPacket();
			      	ProtoReader.NoteObject(objectCGSaveTutorialStepReqPacket, reader);
			      	@object = objectCGSaveTutorialStepReqPacket;
			      	}
			       reader.SkipField();
			       break;
			case 1:
			       if (@object == null) {
				CGSaveTutorialStepReqPacket objectCGSaveTutorialStepReqPacket=  new CGSaveTutorialStepReqPacket();
			       ProtoReader.NoteObject(objectCGSaveTutorialStepReqPacket, reader);
			       @object = objectCGSaveTutorialStepReqPacket;
			       }
			       int iVal = reader.ReadInt32();
			       @object.TutorialId = iVal;
			       break;
			case 2:
			       if (@object == null) {
				CGSaveTutorialStepReqPacket objectCGSaveTutorialStepReqPacket=  new CGSaveTutorialStepReqPacket();
			       ProtoReader.NoteObject(objectCGSaveTutorialStepReqPacket, reader);
			       @object = objectCGSaveTutorialStepReqPacket;
			       }
			       string sVal = reader.ReadString();
			       // The property is updated only when ReadString returns a non-null value, so an
			       // existing TutorialStep on a merged object is otherwise left as it was.
			       if (sVal != null) {
				@object.TutorialStep = sVal;
			       }
			       break;
			}
		}
		if (@object == null) {
			CGSaveTutorialStepReqPacket objectCGSaveTutorialStepReqPacket =  new CGSaveTutorialStepReqPacket();
			ProtoReader.NoteObject(objectCGSaveTutorialStepReqPacket, reader);
			@object = objectCGSaveTutorialStepReqPacket;
		}
		return @object;
	}
}
