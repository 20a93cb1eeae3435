/*
 * Converts a set of sequence wrapper objects to and from the protobuf wire format by hand. Each
 * wrapper holds one list, one nested object or two string-to-bool dictionaries. Every Write
 * overload rejects derived types, then emits each element as a length-delimited field 1 (or 2)
 * entry, wrapping the element's own Write call in StartSubItem and EndSubItem. Every Read overload
 * loops over field headers, creates the wrapper lazily and registers it with NoteObject, gathers
 * back-to-back repeats of a field with TryReadFieldHeader, skips unknown fields and calls the
 * element-level Read overloads of this same partial class. The Read overloads never return null,
 * even for empty input.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Merges the incoming message into value, or into a new instance when value is null, and
	/// returns it. Field 1 carries the repeated event entries, and any other field is skipped.
	/// </summary>
	private static PhoneNumberEventSequence Read(PhoneNumberEventSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 once the data the reader is currently limited to runs out,
		// which ends the loop. For a nested wrapper that limit is set by the caller's
		// StartSubItem.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				// The wrapper is created only when a field is actually seen. NoteObject registers
				// it with the reader before any child is read, and every later field of the
				// message then goes into this same instance.
				if (value == null)
				{
					PhoneNumberEventSequence phoneNumberEventSequence = new PhoneNumberEventSequence();
					global::ProtoBuf.ProtoReader.NoteObject(phoneNumberEventSequence, reader);
					value = phoneNumberEventSequence;
				}
				// If the wrapper already holds a list, new items are appended to it in place.
				// Otherwise a fresh list is built here and assigned to the wrapper only after the
				// loop.
				List<ICPhoneNumberEventInfo> phoneNumberEvent = value.PhoneNumberEvent;
				List<ICPhoneNumberEventInfo> original = phoneNumberEvent;
				if (phoneNumberEvent == null)
				{
					phoneNumberEvent = (new List<ICPhoneNumberEventInfo>());
				}
				// Keeping the field number lets the do-while consume back-to-back entries with the
				// same number. For three consecutive field-1 entries followed by field 4, the loop
				// adds three items, and TryReadFieldHeader leaves field 4 unread for the outer
				// loop to pick up.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<ICPhoneNumberEventInfo> list = phoneNumberEvent;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each element is read from a null seed, so every entry becomes a new
					// ICPhoneNumberEventInfo rather than a merge into an existing item.
					ICPhoneNumberEventInfo item = CGPacketSerializer.Read((ICPhoneNumberEventInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// original ends up non-null only when the list was created in this pass. If an
				// existing list was filled in place, or a later run of field 1 arrives after the
				// list was already assigned, no setter call is made.
				original = ((original == phoneNumberEvent) ? null : phoneNumberEvent);
				if (original != null)
				{
					value.PhoneNumberEvent = original;
				}
			}
			else
			{
				// Unknown field numbers still force the wrapper into existence, so a message
				// holding only unknown fields yields an empty object, not null.
				if (value == null)
				{
					PhoneNumberEventSequence phoneNumberEventSequence = new PhoneNumberEventSequence();
					global::ProtoBuf.ProtoReader.NoteObject(phoneNumberEventSequence, reader);
					value = phoneNumberEventSequence;
				}
				// SkipField consumes the whole value of the unknown field, nested data included,
				// so the next header read starts at the following field.
				reader.SkipField();
			}
		}
		// Reached on empty input, where no header was read at all: the caller still gets a
		// registered, newly built wrapper.
		if (value == null)
		{
			PhoneNumberEventSequence phoneNumberEventSequence = new PhoneNumberEventSequence();
			global::ProtoBuf.ProtoReader.NoteObject(phoneNumberEventSequence, reader);
			value = phoneNumberEventSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes the single nested event as field 1. The exact-type check throws for any subclass, so
	/// a derived object is never written with only this type's layout.
	/// </summary>
	private static void Write(WorldBossEventSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(WorldBossEventSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossEventSequence), value.GetType());
		}
		ICWorldBossEventInfo worldBossEvent = value.WorldBossEvent;
		// A null event writes nothing, so the wrapper's output is an empty message rather than an
		// empty field.
		if (worldBossEvent == null)
		{
			return;
		}
		// WireType.String marks a length-delimited entry. StartSubItem and EndSubItem must bracket
		// the nested Write so the writer can record that entry's length; dropping either call
		// would corrupt the output.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
		SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(worldBossEvent, writer);
		CGPacketSerializer.Write(worldBossEvent, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// Reads a wrapper whose field 1 is one nested event. Repeated field-1 entries are merged into
	/// the event held so far instead of replacing it.
	/// </summary>
	private static WorldBossEventSequence Read(WorldBossEventSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// Any field other than 1 is skipped, but the wrapper is still created first so the
			// method never returns null after reading a header.
			if (field != 1)
			{
				if (value == null)
				{
					WorldBossEventSequence worldBossEventSequence = new WorldBossEventSequence();
					global::ProtoBuf.ProtoReader.NoteObject(worldBossEventSequence, reader);
					value = worldBossEventSequence;
				}
				reader.SkipField();
			}
			else
			{
				if (value == null)
				{
					WorldBossEventSequence worldBossEventSequence = new WorldBossEventSequence();
					global::ProtoBuf.ProtoReader.NoteObject(worldBossEventSequence, reader);
					value = worldBossEventSequence;
				}
				// The current event is passed as the seed, so a second field-1 entry updates the
				// same instance. The result is stored only when it is non-null, and otherwise the
				// property is left as it was.
				ICWorldBossEventInfo worldBossEvent = value.WorldBossEvent;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				ICWorldBossEventInfo worldBossEvent2 = CGPacketSerializer.Read(worldBossEvent, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				ICWorldBossEventInfo worldBossEventInfo = worldBossEvent2;
				if (worldBossEventInfo != null)
				{
					value.WorldBossEvent = worldBossEventInfo;
				}
			}
		}
		// Empty input ends here with a fresh, registered wrapper whose WorldBossEvent was never
		// touched.
		if (value == null)
		{
			WorldBossEventSequence worldBossEventSequence = new WorldBossEventSequence();
			global::ProtoBuf.ProtoReader.NoteObject(worldBossEventSequence, reader);
			value = worldBossEventSequence;
		}
		return value;
	}

	/// <summary>
	/// Follows the same steps as the world-boss writer: exact-type check, nothing written for a
	/// null event, and otherwise one length-delimited field 1.
	/// </summary>
	private static void Write(EpicHeroEventSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(EpicHeroEventSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EpicHeroEventSequence), value.GetType());
		}
		ICEpicHeroEventInfo epicHeroEvent = value.EpicHeroEvent;
		if (epicHeroEvent == null)
		{
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
		SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(epicHeroEvent, writer);
		CGPacketSerializer.Write(epicHeroEvent, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// Mirrors the world-boss reader, merging each field-1 entry into the EpicHeroEvent already on
	/// the wrapper.
	/// </summary>
	private static EpicHeroEventSequence Read(EpicHeroEventSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (value == null)
				{
					EpicHeroEventSequence epicHeroEventSequence = new EpicHeroEventSequence();
					global::ProtoBuf.ProtoReader.NoteObject(epicHeroEventSequence, reader);
					value = epicHeroEventSequence;
				}
				reader.SkipField();
			}
			else
			{
				if (value == null)
				{
					EpicHeroEventSequence epicHeroEventSequence = new EpicHeroEventSequence();
					global::ProtoBuf.ProtoReader.NoteObject(epicHeroEventSequence, reader);
					value = epicHeroEventSequence;
				}
				// Seeding Read with the existing event means two field-1 entries for the same
				// wrapper end up combined in one ICEpicHeroEventInfo.
				ICEpicHeroEventInfo epicHeroEvent = value.EpicHeroEvent;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				ICEpicHeroEventInfo epicHeroEvent2 = CGPacketSerializer.Read(epicHeroEvent, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				ICEpicHeroEventInfo icepicHeroEventInfo = epicHeroEvent2;
				if (icepicHeroEventInfo != null)
				{
					value.EpicHeroEvent = icepicHeroEventInfo;
				}
			}
		}
		if (value == null)
		{
			EpicHeroEventSequence epicHeroEventSequence = new EpicHeroEventSequence();
			global::ProtoBuf.ProtoReader.NoteObject(epicHeroEventSequence, reader);
			value = epicHeroEventSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes two string-to-bool dictionaries as repeated pair entries: field 1 for
	/// ProhibitedWordMessageList and field 2 for ProhibitedWordNameList. A null dictionary
	/// contributes no entries, and entries follow the dictionary's enumeration order.
	/// </summary>
	private static void Write(ProhibitedWordSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(ProhibitedWordSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProhibitedWordSequence), value.GetType());
		}
		Dictionary<string, bool> prohibitedWordMessageList = value.ProhibitedWordMessageList;
		if (prohibitedWordMessageList != null)
		{
			Dictionary<string, bool> dictionary = prohibitedWordMessageList;
			using (Dictionary<string, bool>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, bool> current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					// Null is passed instead of the pair because a KeyValuePair is a struct with
					// no object reference to hand over. The KeyValuePair overload of Write encodes
					// the pair inside the sub-item.
					SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					CGPacketSerializer.Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// The name list is written after the message list, so every field-1 entry comes before
		// every field-2 entry in the output.
		Dictionary<string, bool> prohibitedWordNameList = value.ProhibitedWordNameList;
		if (prohibitedWordNameList != null)
		{
			Dictionary<string, bool> dictionary = prohibitedWordNameList;
			using (Dictionary<string, bool>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, bool> current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					CGPacketSerializer.Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds both dictionaries from runs of field-1 and field-2 pair entries, adding to any
	/// dictionary the wrapper already holds.
	/// </summary>
	private static ProhibitedWordSequence Read(ProhibitedWordSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					ProhibitedWordSequence prohibitedWordSequence = new ProhibitedWordSequence();
					global::ProtoBuf.ProtoReader.NoteObject(prohibitedWordSequence, reader);
					value = prohibitedWordSequence;
				}
				Dictionary<string, bool> prohibitedWordMessageList = value.ProhibitedWordMessageList;
				Dictionary<string, bool> dictionary = prohibitedWordMessageList;
				if (prohibitedWordMessageList == null)
				{
					prohibitedWordMessageList = (new Dictionary<string, bool>());
				}
				// A run of consecutive field-1 entries is handled in one do-while pass; a field-1
				// entry that appears again after a field-2 entry comes back through the outer loop
				// and is added to the same dictionary.
				int fieldNumber = reader.FieldNumber;
				do
				{
					Dictionary<string, bool> dictionary2 = prohibitedWordMessageList;
					// Each pair is read from a default seed and then added through
					// ICollection<KeyValuePair>.Add, which goes through Dictionary's Add. A key
					// that is already present, whether from earlier in the stream or from a
					// prefilled dictionary, throws ArgumentException instead of overwriting the
					// entry.
					KeyValuePair<string, bool> item = default(KeyValuePair<string, bool>);
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					KeyValuePair<string, bool> keyValuePair = CGPacketSerializer.Read(item, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					((ICollection<KeyValuePair<string, bool>>)dictionary2).Add(keyValuePair);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// A dictionary created here is stored on the wrapper; one that already existed was
				// filled in place and needs no setter call.
				dictionary = ((dictionary == prohibitedWordMessageList) ? null : prohibitedWordMessageList);
				if (dictionary != null)
				{
					value.ProhibitedWordMessageList = dictionary;
				}
			}
			else
			{
				// Fields other than 1 and 2 are skipped once the wrapper exists.
				if (field != 2)
				{
					if (value == null)
					{
						ProhibitedWordSequence prohibitedWordSequence = new ProhibitedWordSequence();
						global::ProtoBuf.ProtoReader.NoteObject(prohibitedWordSequence, reader);
						value = prohibitedWordSequence;
					}
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						ProhibitedWordSequence prohibitedWordSequence = new ProhibitedWordSequence();
						global::ProtoBuf.ProtoReader.NoteObject(prohibitedWordSequence, reader);
						value = prohibitedWordSequence;
					}
					// Field 2 repeats the field-1 steps against ProhibitedWordNameList, including
					// the duplicate-key behaviour.
					Dictionary<string, bool> prohibitedWordNameList = value.ProhibitedWordNameList;
					Dictionary<string, bool> dictionary2 = prohibitedWordNameList;
					if (prohibitedWordNameList == null)
					{
						prohibitedWordNameList = (new Dictionary<string, bool>());
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						Dictionary<string, bool> dictionary3 = prohibitedWordNameList;
						KeyValuePair<string, bool> item = default(KeyValuePair<string, bool>);
						SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						KeyValuePair<string, bool> keyValuePair = CGPacketSerializer.Read(item, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, bool>>)dictionary3).Add(keyValuePair);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// Only a dictionary created in this pass is assigned back to the wrapper.
					dictionary2 = ((dictionary2 == prohibitedWordNameList) ? null : prohibitedWordNameList);
					if (dictionary2 != null)
					{
						value.ProhibitedWordNameList = dictionary2;
					}
				}
			}
		}
		// With no fields read, both dictionaries stay as the new wrapper's constructor leaves
		// them.
		if (value == null)
		{
			ProhibitedWordSequence prohibitedWordSequence = new ProhibitedWordSequence();
			global::ProtoBuf.ProtoReader.NoteObject(prohibitedWordSequence, reader);
			value = prohibitedWordSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes each SalePackage element as a field-1 sub-message in list order. A null list writes
	/// nothing, and so does an empty list, so the two cannot be told apart when the output is read
	/// back.
	/// </summary>
	private static void Write(LobbyIconDataSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(LobbyIconDataSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LobbyIconDataSequence), value.GetType());
		}
		List<LobbyIconData> salePackage = value.SalePackage;
		if (salePackage == null)
		{
			return;
		}
		List<LobbyIconData> list = salePackage;
		using (List<LobbyIconData>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				LobbyIconData current = enumerator.Current;
				// Every element gets its own header: a list of N items produces N field-1 entries,
				// not one packed block.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				CGPacketSerializer.Write(current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Appends each field-1 entry to SalePackage as a new LobbyIconData, creating the list when the
	/// wrapper has none.
	/// </summary>
	private static LobbyIconDataSequence Read(LobbyIconDataSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					LobbyIconDataSequence lobbyIconDataSequence = new LobbyIconDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(lobbyIconDataSequence, reader);
					value = lobbyIconDataSequence;
				}
				List<LobbyIconData> salePackage = value.SalePackage;
				List<LobbyIconData> original = salePackage;
				if (salePackage == null)
				{
					salePackage = (new List<LobbyIconData>());
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<LobbyIconData> list = salePackage;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// A null seed makes each entry a separate new object, never a merge into an
					// earlier element.
					LobbyIconData item = CGPacketSerializer.Read((LobbyIconData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// A list created here is stored on the wrapper; an existing list was appended to
				// in place.
				original = ((original == salePackage) ? null : salePackage);
				if (original != null)
				{
					value.SalePackage = original;
				}
			}
			else
			{
				if (value == null)
				{
					LobbyIconDataSequence lobbyIconDataSequence = new LobbyIconDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(lobbyIconDataSequence, reader);
					value = lobbyIconDataSequence;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			LobbyIconDataSequence lobbyIconDataSequence = new LobbyIconDataSequence();
			global::ProtoBuf.ProtoReader.NoteObject(lobbyIconDataSequence, reader);
			value = lobbyIconDataSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes LoginBonusData as repeated field-1 sub-messages, one per LoginBonusWeekInfo, and
	/// returns early for a null list like the other list writers.
	/// </summary>
	private static void Write(LoginBonusDataSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(LoginBonusDataSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LoginBonusDataSequence), value.GetType());
		}
		List<LoginBonusWeekInfo> loginBonusData = value.LoginBonusData;
		if (loginBonusData == null)
		{
			return;
		}
		List<LoginBonusWeekInfo> list = loginBonusData;
		using (List<LoginBonusWeekInfo>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				LoginBonusWeekInfo current = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				CGPacketSerializer.Write(current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Appends each field-1 entry to LoginBonusData, creating the list if needed and storing it
	/// only when it is new.
	/// </summary>
	private static LoginBonusDataSequence Read(LoginBonusDataSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					LoginBonusDataSequence loginBonusDataSequence = new LoginBonusDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(loginBonusDataSequence, reader);
					value = loginBonusDataSequence;
				}
				List<LoginBonusWeekInfo> loginBonusData = value.LoginBonusData;
				List<LoginBonusWeekInfo> original = loginBonusData;
				if (loginBonusData == null)
				{
					loginBonusData = (new List<LoginBonusWeekInfo>());
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<LoginBonusWeekInfo> list = loginBonusData;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each week entry is decoded into a new object inside its own length-bounded
					// sub-item.
					LoginBonusWeekInfo item = CGPacketSerializer.Read((LoginBonusWeekInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				original = ((original == loginBonusData) ? null : loginBonusData);
				if (original != null)
				{
					value.LoginBonusData = original;
				}
			}
			else
			{
				if (value == null)
				{
					LoginBonusDataSequence loginBonusDataSequence = new LoginBonusDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(loginBonusDataSequence, reader);
					value = loginBonusDataSequence;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			LoginBonusDataSequence loginBonusDataSequence = new LoginBonusDataSequence();
			global::ProtoBuf.ProtoReader.NoteObject(loginBonusDataSequence, reader);
			value = loginBonusDataSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes ConnectionTimeData as repeated field-1 sub-messages, one per ConnectionTimeBonusInfo
	/// in list order.
	/// </summary>
	private static void Write(ConnecitonTimeDataSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(ConnecitonTimeDataSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ConnecitonTimeDataSequence), value.GetType());
		}
		List<ConnectionTimeBonusInfo> connectionTimeData = value.ConnectionTimeData;
		if (connectionTimeData == null)
		{
			return;
		}
		List<ConnectionTimeBonusInfo> list = connectionTimeData;
		using (List<ConnectionTimeBonusInfo>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ConnectionTimeBonusInfo current = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				CGPacketSerializer.Write(current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Appends each field-1 entry to ConnectionTimeData, skips other fields, and returns a new
	/// wrapper for empty input.
	/// </summary>
	private static ConnecitonTimeDataSequence Read(ConnecitonTimeDataSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					ConnecitonTimeDataSequence connecitonTimeDataSequence = new ConnecitonTimeDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(connecitonTimeDataSequence, reader);
					value = connecitonTimeDataSequence;
				}
				List<ConnectionTimeBonusInfo> connectionTimeData = value.ConnectionTimeData;
				List<ConnectionTimeBonusInfo> original = connectionTimeData;
				if (connectionTimeData == null)
				{
					connectionTimeData = (new List<ConnectionTimeBonusInfo>());
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<ConnectionTimeBonusInfo> list = connectionTimeData;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					ConnectionTimeBonusInfo item = CGPacketSerializer.Read((ConnectionTimeBonusInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// A freshly built list replaces the wrapper's null property; an existing list is
				// kept, because it already holds the new items.
				original = ((original == connectionTimeData) ? null : connectionTimeData);
				if (original != null)
				{
					value.ConnectionTimeData = original;
				}
			}
			else
			{
				if (value == null)
				{
					ConnecitonTimeDataSequence connecitonTimeDataSequence = new ConnecitonTimeDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(connecitonTimeDataSequence, reader);
					value = connecitonTimeDataSequence;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			ConnecitonTimeDataSequence connecitonTimeDataSequence = new ConnecitonTimeDataSequence();
			global::ProtoBuf.ProtoReader.NoteObject(connecitonTimeDataSequence, reader);
			value = connecitonTimeDataSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes SaleVipPackage as repeated field-1 sub-messages, in list order.
	/// </summary>
	private static void Write(SaleCoinPackageDataSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SaleCoinPackageDataSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SaleCoinPackageDataSequence), value.GetType());
		}
		List<SaleCoinPackageData> saleVipPackage = value.SaleVipPackage;
		if (saleVipPackage == null)
		{
			return;
		}
		List<SaleCoinPackageData> list = saleVipPackage;
		using (List<SaleCoinPackageData>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SaleCoinPackageData current = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				// The cast picks the SaleDataBase overload of Write, so elements are encoded by
				// the base-type serializer rather than a SaleCoinPackageData-specific one.
				CGPacketSerializer.Write((SaleDataBase)current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Appends each field-1 entry to SaleVipPackage, decoding it through the SaleDataBase reader.
	/// </summary>
	private static SaleCoinPackageDataSequence Read(SaleCoinPackageDataSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					SaleCoinPackageDataSequence saleCoinPackageDataSequence = new SaleCoinPackageDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(saleCoinPackageDataSequence, reader);
					value = saleCoinPackageDataSequence;
				}
				List<SaleCoinPackageData> saleVipPackage = value.SaleVipPackage;
				List<SaleCoinPackageData> original = saleVipPackage;
				if (saleVipPackage == null)
				{
					saleVipPackage = (new List<SaleCoinPackageData>());
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<SaleCoinPackageData> list = saleVipPackage;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The base-type Read returns a SaleDataBase. The cast throws
					// InvalidCastException if an entry decodes to any type other than
					// SaleCoinPackageData or one of its subclasses.
					SaleCoinPackageData item = (SaleCoinPackageData)CGPacketSerializer.Read((SaleDataBase)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				original = ((original == saleVipPackage) ? null : saleVipPackage);
				if (original != null)
				{
					value.SaleVipPackage = original;
				}
			}
			else
			{
				if (value == null)
				{
					SaleCoinPackageDataSequence saleCoinPackageDataSequence = new SaleCoinPackageDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(saleCoinPackageDataSequence, reader);
					value = saleCoinPackageDataSequence;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			SaleCoinPackageDataSequence saleCoinPackageDataSequence = new SaleCoinPackageDataSequence();
			global::ProtoBuf.ProtoReader.NoteObject(saleCoinPackageDataSequence, reader);
			value = saleCoinPackageDataSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes PVP1TimeList entries as field 1. PVP3TimeDataSequence below uses the same PVPTimeData
	/// element writer and differs only in the wrapper type and its list property.
	/// </summary>
	private static void Write(PVP1TimeDataSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(PVP1TimeDataSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PVP1TimeDataSequence), value.GetType());
		}
		List<PVPTimeData> pVP1TimeList = value.PVP1TimeList;
		if (pVP1TimeList == null)
		{
			return;
		}
		List<PVPTimeData> list = pVP1TimeList;
		using (List<PVPTimeData>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PVPTimeData current = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				CGPacketSerializer.Write(current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Appends each field-1 PVPTimeData entry to PVP1TimeList, creating the list if needed and
	/// storing it only when it is new.
	/// </summary>
	private static PVP1TimeDataSequence Read(PVP1TimeDataSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					PVP1TimeDataSequence pVP1TimeDataSequence = new PVP1TimeDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(pVP1TimeDataSequence, reader);
					value = pVP1TimeDataSequence;
				}
				List<PVPTimeData> pVP1TimeList = value.PVP1TimeList;
				List<PVPTimeData> original = pVP1TimeList;
				if (pVP1TimeList == null)
				{
					pVP1TimeList = (new List<PVPTimeData>());
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<PVPTimeData> list = pVP1TimeList;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					PVPTimeData item = CGPacketSerializer.Read((PVPTimeData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// This check covers both a non-adjacent second run of field 1 and a list the
				// caller prefilled, and in both cases no setter call is made.
				original = ((original == pVP1TimeList) ? null : pVP1TimeList);
				if (original != null)
				{
					value.PVP1TimeList = original;
				}
			}
			else
			{
				if (value == null)
				{
					PVP1TimeDataSequence pVP1TimeDataSequence = new PVP1TimeDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(pVP1TimeDataSequence, reader);
					value = pVP1TimeDataSequence;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			PVP1TimeDataSequence pVP1TimeDataSequence = new PVP1TimeDataSequence();
			global::ProtoBuf.ProtoReader.NoteObject(pVP1TimeDataSequence, reader);
			value = pVP1TimeDataSequence;
		}
		return value;
	}

	/// <summary>
	/// Same layout as the PVP1 writer: exact-type check, early return on a null list, and one
	/// field-1 sub-message per PVPTimeData.
	/// </summary>
	private static void Write(PVP3TimeDataSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(PVP3TimeDataSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PVP3TimeDataSequence), value.GetType());
		}
		List<PVPTimeData> pVP3TimeList = value.PVP3TimeList;
		if (pVP3TimeList == null)
		{
			return;
		}
		List<PVPTimeData> list = pVP3TimeList;
		using (List<PVPTimeData>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PVPTimeData current = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				CGPacketSerializer.Write(current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads PVP3TimeList the same way the PVP1 reader fills PVP1TimeList. Unknown fields are
	/// skipped, and empty input still yields a registered wrapper.
	/// </summary>
	private static PVP3TimeDataSequence Read(PVP3TimeDataSequence value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					PVP3TimeDataSequence pVP3TimeDataSequence = new PVP3TimeDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(pVP3TimeDataSequence, reader);
					value = pVP3TimeDataSequence;
				}
				List<PVPTimeData> pVP3TimeList = value.PVP3TimeList;
				List<PVPTimeData> original = pVP3TimeList;
				if (pVP3TimeList == null)
				{
					pVP3TimeList = (new List<PVPTimeData>());
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<PVPTimeData> list = pVP3TimeList;
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each entry is a new PVPTimeData decoded inside its own length-bounded
					// sub-item.
					PVPTimeData item = CGPacketSerializer.Read((PVPTimeData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				original = ((original == pVP3TimeList) ? null : pVP3TimeList);
				if (original != null)
				{
					value.PVP3TimeList = original;
				}
			}
			else
			{
				if (value == null)
				{
					PVP3TimeDataSequence pVP3TimeDataSequence = new PVP3TimeDataSequence();
					global::ProtoBuf.ProtoReader.NoteObject(pVP3TimeDataSequence, reader);
					value = pVP3TimeDataSequence;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			PVP3TimeDataSequence pVP3TimeDataSequence = new PVP3TimeDataSequence();
			global::ProtoBuf.ProtoReader.NoteObject(pVP3TimeDataSequence, reader);
			value = pVP3TimeDataSequence;
		}
		return value;
	}

	/// <summary>
	/// Writes RaidTimeList as repeated field-1 RaidTimeData sub-messages, returning early when the
	/// list is null and rejecting subclasses of the wrapper.
	/// </summary>
	private static void Write(RaidTimeDataSequence value, global::ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(RaidTimeDataSequence))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidTimeDataSequence), value.GetType());
		}
		List<RaidTimeData> raidTimeList = value.RaidTimeList;
		if (raidTimeList == null)
		{
			return;
		}
		List<RaidTimeData> list = raidTimeList;
		using (List<RaidTimeData>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				RaidTimeData current = enumerator.Current;
				// The length-delimited header, StartSubItem, element Write and EndSubItem must
				// stay in this order for each entry, as in every list writer above.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				CGPacketSerializer.Write(current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
}
