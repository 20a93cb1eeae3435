/*
 * Reads and writes protobuf wire data for a group of packet classes, with a static Write and Read
 * overload per packet type inside a partial class derived from TypeModel. Each Write first rejects
 * any runtime type other than the exact packet class. It then emits fields in ascending
 * field-number order, skipping zero or null values, and frames nested objects with
 * StartSubItem/EndSubItem around another overload. Each Read loops over field headers until the
 * reader returns zero, creating and registering the target object when it is first needed,
 * assigning known fields and skipping unknown ones, and it returns an object even for an empty
 * message.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills the packet from the reader and returns it. When instance is non-null the decoded
	/// values are merged into that same object, so a field absent from the data keeps whatever
	/// value the object already held.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket Read(global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket instance, ProtoReader source)
	{
		int num2;
		// ReadFieldHeader yields the next field number, or zero at the end of the current message
		// or sub-item, which ends the loop. A field number that repeats overwrites the earlier
		// value, so the last occurrence wins.
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				// The object is created only when the first field arrives, in whichever branch
				// that field takes, which is why every branch repeats this check.
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket val = (instance = new global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket());
					// NoteObject hands the freshly created object to the reader before any of its
					// fields are read.
					ProtoReader.NoteObject(val, source);
				}
				// The varint is read as a 32-bit integer and cast to the enum without a range
				// check, so a number with no matching JobType member is stored as it is.
				global::SytaVia.JobType jobType = (global::SytaVia.JobType)source.ReadInt32();
				instance.JobType = jobType;
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket val = (instance = new global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket());
					ProtoReader.NoteObject(val, source);
				}
				// Any field number other than 1 is discarded by SkipField, which consumes it
				// according to its wire type and keeps the reader aligned on the next header.
				source.SkipField();
			}
		}
		// Reached when the message had no fields at all, as happens when every field held zero on
		// the sending side; a fresh object is still created so the caller never receives null.
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket val = (instance = new global::M2Share.Packet.CGPacket.GCStartRankCalcNotifyPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes JobType as field 1 only when it is non-zero. A zero enum value produces no bytes, and
	/// Read then leaves the property at its existing value, which for a new object is the default.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket instance, ProtoWriter dest)
	{
		object obj;
		// Only the exact packet type is accepted; an instance of a derived class throws through
		// ThrowUnexpectedSubtype instead of being written without its extra members.
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket), ((object)instance).GetType());
		}
		global::SytaVia.JobType value = instance.JobType;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// The enum is written as its 32-bit integer value in varint form, where a negative
			// value takes the full ten-byte encoding.
			ProtoWriter.WriteInt32((int)value, dest);
		}
	}

	/// <summary>
	/// Mirrors the writer above: field 1 becomes JobType and every other field is skipped.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket Read(global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket val = (instance = new global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket());
					ProtoReader.NoteObject(val, source);
				}
				global::SytaVia.JobType jobType = (global::SytaVia.JobType)source.ReadInt32();
				instance.JobType = jobType;
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket val = (instance = new global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket val = (instance = new global::M2Share.Packet.CGPacket.GCEndRankCalcNotifyPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// GuildChannel is the only field and is written as a 64-bit varint under field 1 when
	/// non-zero.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket), ((object)instance).GetType());
		}
		long value = instance.GuildChannel;
		if (value != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(value, dest);
		}
	}

	private static global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket Read(global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket val = (instance = new global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket());
					ProtoReader.NoteObject(val, source);
				}
				// ReadInt64 accepts the full signed 64-bit range, so the value written by
				// WriteInt64 comes back unchanged.
				long guildChannel = source.ReadInt64();
				instance.GuildChannel = guildChannel;
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket val = (instance = new global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket val = (instance = new global::M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Channel is written as field 1 only when non-zero, so a request for channel 0 serializes to
	/// an empty message.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket), ((object)instance).GetType());
		}
		int value = instance.Channel;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(value, dest);
		}
	}

	private static global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket Read(global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket());
					ProtoReader.NoteObject(val, source);
				}
				// Because zero is never written, the reading side sees Channel 0 both when 0 was
				// sent and when the field was simply absent.
				int channel = source.ReadInt32();
				instance.Channel = channel;
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGOutpostLoginReqPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes fields 1 to 5 in ascending order. The three scalars are omitted when zero, Position
	/// is always written, and each ProudRankList entry becomes its own field-5 record.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket), ((object)instance).GetType());
		}
		global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)value, dest);
		}
		int value2 = instance.MaxChannel;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(value2, dest);
		}
		long value3 = instance.OutpostChannel;
		if (value3 != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(value3, dest);
		}
		// Position has no default check, so even an all-zero vector produces a field-4 header and
		// a length-prefixed sub-message.
		global::SytaVia.SharedVector3 position = instance.Position;
		ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
		// StartSubItem reserves the length prefix and EndSubItem fills it in after the nested
		// Write, so the pair must bracket exactly one nested object. Here null is passed instead
		// of the value, unlike the rank entries below.
		SubItemToken token = ProtoWriter.StartSubItem(null, dest);
		Write(position, dest);
		ProtoWriter.EndSubItem(token, dest);
		System.Collections.Generic.List<global::SytaVia.ProudRank> proudRankList = instance.ProudRankList;
		// A null list writes nothing for field 5, and returning early here is possible only
		// because ProudRankList is the last field written. An empty list also writes nothing, so
		// Read cannot tell an empty list from a null one.
		if (proudRankList == null)
		{
			return;
		}
		global::System.Collections.Generic.List<global::SytaVia.ProudRank>.Enumerator enumerator;
		// Entries are not packed: a list of three ranks produces three separate field-5 headers,
		// each followed by its own length-prefixed ProudRank message, in list order.
		using (enumerator = proudRankList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				global::SytaVia.ProudRank current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				// Here the element itself is passed to StartSubItem, so the writer receives the
				// object being nested.
				token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Decodes field numbers 1 to 5 into the packet; each matched branch ends with continue so the
	/// next header is read, and anything else is skipped.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket Read(global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket instance, ProtoReader source)
	{
		int num4;
		while ((num4 = source.ReadFieldHeader()) > 0)
		{
			if (num4 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				// ErrorCode, MaxChannel and OutpostChannel are plain scalar assignments; only the
				// Position and ProudRankList branches below need nested reads.
				global::SytaVia.ContentsErrorCode errorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = errorCode;
				continue;
			}
			if (num4 == 2)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				int maxChannel = source.ReadInt32();
				instance.MaxChannel = maxChannel;
				continue;
			}
			if (num4 == 3)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				long outpostChannel = source.ReadInt64();
				instance.OutpostChannel = outpostChannel;
				continue;
			}
			if (num4 == 4)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				// The current Position is passed in so the nested Read can fill it. The returned
				// value is always stored back, which covers both an updated existing value and a
				// newly created one.
				global::SytaVia.SharedVector3 position = instance.Position;
				SubItemToken token = ProtoReader.StartSubItem(source);
				global::SytaVia.SharedVector3 read = Read(position, source);
				ProtoReader.EndSubItem(token, source);
				global::SytaVia.SharedVector3 val2 = read;
				instance.Position = val2;
				continue;
			}
			if (num4 == 5)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				// An existing list is reused so that decoded ranks are appended rather than
				// replacing earlier entries. The variable list keeps the original reference so the
				// code can tell afterwards whether a new list had to be made.
				System.Collections.Generic.List<global::SytaVia.ProudRank> proudRankList = instance.ProudRankList;
				System.Collections.Generic.List<global::SytaVia.ProudRank> list = proudRankList;
				if (proudRankList == null)
				{
					proudRankList = new global::System.Collections.Generic.List<global::SytaVia.ProudRank>();
				}
				// FieldNumber is captured so the loop keeps consuming consecutive field-5 records;
				// TryReadFieldHeader advances only when the next header has this number and leaves
				// any other field for the outer loop. A later, separate run of field 5 re-enters
				// this branch and appends to the same list.
				int fieldNumber = source.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<global::SytaVia.ProudRank> obj = proudRankList;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each entry is read with a null target, so every rank is a new object rather
					// than a merge into an existing element.
					global::SytaVia.ProudRank item = Read((global::SytaVia.ProudRank)null, source);
					ProtoReader.EndSubItem(token, source);
					obj.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// If the packet already had a list, list equals proudRankList and becomes null, so
				// no assignment is needed because the entries were added in place. If the packet's
				// list was null, the newly created list differs from it and is assigned. Example:
				// an existing list of 2 plus 3 incoming ranks leaves the same list object holding
				// 5.
				list = ((list == proudRankList) ? null : proudRankList);
				if (list != null)
				{
					instance.ProudRankList = list;
				}
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCOutpostLoginAnsPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// The logout request has no fields, so after the subtype check nothing is written and the
	/// serialized message is empty.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket), ((object)instance).GetType());
		}
	}

	/// <summary>
	/// Every field present in the data is skipped because this packet defines none; the result is
	/// the passed-in packet or a new one.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket Read(global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket instance, ProtoReader source)
	{
		while (source.ReadFieldHeader() > 0)
		{
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket());
				ProtoReader.NoteObject(val, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGOutpostLogoutReqPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes five numeric fields, each only when non-zero. The four short properties use
	/// WriteInt16, which on the wire is an ordinary varint under field numbers 2 to 5.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket), ((object)instance).GetType());
		}
		int value = instance.BlockSec;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(value, dest);
		}
		// For example, BlockSec 30 with all four shorts zero produces only a field-1 header
		// followed by the varint 30.
		short value2 = instance.Count;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt16(value2, dest);
		}
		short value3 = instance.Interval;
		if (value3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt16(value3, dest);
		}
		short playerLevel = instance.PlayerLevel;
		if (playerLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt16(playerLevel, dest);
		}
		short townLevel = instance.TownLevel;
		if (townLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt16(townLevel, dest);
		}
	}

	/// <summary>
	/// Reads fields 1 to 5 back into BlockSec, Count, Interval, PlayerLevel and TownLevel. The
	/// field-5 branch has no continue because it sits directly before the skip case and reaches the
	/// loop test anyway.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket Read(global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket val2 = (instance = new global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket());
					ProtoReader.NoteObject(val2, source);
				}
				int blockSec = source.ReadInt32();
				instance.BlockSec = blockSec;
				continue;
			}
			if (num2 == 2)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket val2 = (instance = new global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket());
					ProtoReader.NoteObject(val2, source);
				}
				short count = source.ReadInt16();
				instance.Count = count;
				continue;
			}
			if (num2 == 3)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket val2 = (instance = new global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket());
					ProtoReader.NoteObject(val2, source);
				}
				short interval = source.ReadInt16();
				instance.Interval = interval;
				continue;
			}
			if (num2 == 4)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket val2 = (instance = new global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket());
					ProtoReader.NoteObject(val2, source);
				}
				short playerLevel = source.ReadInt16();
				instance.PlayerLevel = playerLevel;
				continue;
			}
			if (num2 == 5)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket val2 = (instance = new global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket());
					ProtoReader.NoteObject(val2, source);
				}
				short townLevel = source.ReadInt16();
				instance.TownLevel = townLevel;
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket val2 = (instance = new global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket());
					ProtoReader.NoteObject(val2, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket val2 = (instance = new global::M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket());
			ProtoReader.NoteObject(val2, source);
		}
		return instance;
	}

	/// <summary>
	/// Only a null Name is omitted; an empty string is non-null and is written as field 1 with
	/// length zero.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket), ((object)instance).GetType());
		}
		string value = instance.Name;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(value, dest);
		}
	}

	private static global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket Read(global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket());
					ProtoReader.NoteObject(val, source);
				}
				// The null check keeps Name from being overwritten with null, while an empty
				// string from the wire is still assigned.
				string text = source.ReadString();
				if (text != null)
				{
					instance.Name = text;
				}
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Field 2 is serialized through the ChatUser overload by casting the WhisperChatUserInfo to
	/// ChatUser, and it is omitted entirely when null.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket), ((object)instance).GetType());
		}
		global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)value, dest);
		}
		global::SytaVia.WhisperChatUserInfo whisperChatUserInfo = instance.WhisperChatUserInfo;
		if (whisperChatUserInfo != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			// The object itself is handed to StartSubItem, and the nested Write runs between the
			// token calls that frame its length.
			SubItemToken token = ProtoWriter.StartSubItem(whisperChatUserInfo, dest);
			Write((global::SytaVia.ChatUser)whisperChatUserInfo, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}

	private static global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket Read(global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				global::SytaVia.ContentsErrorCode errorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = errorCode;
			}
			else
			{
				if (num2 == 2)
				{
					if (instance == null)
					{
						global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket());
						ProtoReader.NoteObject(val, source);
					}
					// The existing WhisperChatUserInfo, possibly null, is passed down as a
					// ChatUser so the nested Read can merge into it.
					global::SytaVia.WhisperChatUserInfo val2 = instance.WhisperChatUserInfo;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The result is cast back through object to WhisperChatUserInfo, so the nested
					// Read has to return that type; any other ChatUser object would throw
					// InvalidCastException here.
					val2 = (global::SytaVia.WhisperChatUserInfo)(object)Read((global::SytaVia.ChatUser)val2, source);
					ProtoReader.EndSubItem(token, source);
					// The property is replaced only when the nested Read returned an object, so a
					// null result keeps the previous value.
					if (val2 != null)
					{
						instance.WhisperChatUserInfo = val2;
					}
					continue;
				}
				// Field numbers other than 1 and 2 reach this point and are skipped.
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Like the logout request, this packet has no fields and writes no bytes after the type check.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket), ((object)instance).GetType());
		}
	}

	/// <summary>
	/// Skips whatever fields arrive and returns the given or a newly created packet.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket Read(global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket instance, ProtoReader source)
	{
		while (source.ReadFieldHeader() > 0)
		{
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket());
				ProtoReader.NoteObject(val, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Only ErrorCode is sent, as field 1, and a zero error code is omitted, so that value travels
	/// as an empty message.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket), ((object)instance).GetType());
		}
		global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)value, dest);
		}
	}

	/// <summary>
	/// Field 1 is cast to ContentsErrorCode; every other field is skipped.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket Read(global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				global::SytaVia.ContentsErrorCode errorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = errorCode;
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket val = (instance = new global::M2Share.Packet.CGPacket.GCReconnectChatServerInfoAnsPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}

	/// <summary>
	/// Category is written as field 1 when non-zero, so a zero ItemCategory value yields an empty
	/// message and reads back as the default of a new packet.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket instance, ProtoWriter dest)
	{
		object obj;
		if ((obj = (object)instance) != null && obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket), ((object)instance).GetType());
		}
		global::SytaVia.ItemCategory value = instance.Category;
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)value, dest);
		}
	}

	private static global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket Read(global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket instance, ProtoReader source)
	{
		int num2;
		while ((num2 = source.ReadFieldHeader()) > 0)
		{
			if (num2 == 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket());
					ProtoReader.NoteObject(val, source);
				}
				// As with the other enum fields, the integer is cast without validation.
				global::SytaVia.ItemCategory category = (global::SytaVia.ItemCategory)source.ReadInt32();
				instance.Category = category;
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket());
					ProtoReader.NoteObject(val, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket val = (instance = new global::M2Share.Packet.CGPacket.CGDevelopDonateReqPacket());
			ProtoReader.NoteObject(val, source);
		}
		return instance;
	}
}
