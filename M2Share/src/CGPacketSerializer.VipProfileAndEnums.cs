public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Decodes one GCUpdateVIPProfileAnsPacket by reading field headers until ReadFieldHeader
	/// returns zero or less, which marks the end of the current message or sub-item. Fields 1, 2
	/// and 3 are varints for ErrorCode, VIPFrameId and VIPProfileId. When the caller passes an
	/// existing obj, the fields are merged into it. When obj is null, one instance is created on
	/// first need, so the method never returns null.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket Read(global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// The header returned here is the field number, and the reader is left positioned at that
		// field's payload. Each case below must consume the payload, or the next header read will
		// be misaligned.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// These locals are only scratch slots for the value being read. The id slot is shared
			// by fields 2 and 3.
			SytaVia.ContentsErrorCode value;
			int id;
			switch (num)
			{
				case 1:
					// Every case repeats this lazy creation because the first field on the wire
					// may be any of them. After the first creation obj is non-null, so the later
					// blocks are skipped.
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket @object = new global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket();
						// NoteObject registers the new instance with the reader before its fields
						// are filled, which lets protobuf-net's reference tracking resolve this
						// object if it is referred to.
						global::ProtoBuf.ProtoReader.NoteObject(@object, reader);
						obj = @object;
					}
					// The cast is unchecked, so a number with no matching ContentsErrorCode member
					// is still stored as that raw number instead of causing a failure.
					value = (SytaVia.ContentsErrorCode)reader.ReadInt32();
					obj.ErrorCode = value;
					continue;
				case 2:
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket object2 = new global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(object2, reader);
						obj = object2;
					}
					// If field 2 appears more than once in the stream, the last value read wins,
					// because each occurrence overwrites VIPFrameId. The same holds for field 3.
					id = reader.ReadInt32();
					obj.VIPFrameId = id;
					continue;
				case 3:
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket object3 = new global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(object3, reader);
						obj = object3;
					}
					id = reader.ReadInt32();
					obj.VIPProfileId = id;
					continue;
			}
			// Field numbers other than 1 to 3 leave the switch without hitting continue and land
			// here. The object is still created, so a message made only of unknown fields yields
			// an empty packet rather than null.
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket object4 = new global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket();
				global::ProtoBuf.ProtoReader.NoteObject(object4, reader);
				obj = object4;
			}
			// SkipField consumes the unknown payload according to its wire type, which keeps the
			// loop aligned on the next header. Newer senders can therefore add fields without
			// breaking this reader.
			reader.SkipField();
		}
		// This covers a zero-length message, where the loop body never runs. A default-constructed
		// packet is returned, with its members left at whatever the type's constructor gives them.
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket object5 = new global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket();
			global::ProtoBuf.ProtoReader.NoteObject(object5, reader);
			obj = object5;
		}
		return obj;
	}

	/// <summary>
	/// Encodes the two dictionaries as protobuf map-style repeated fields: field 1 for
	/// VIPPackageBuyLimitGroupCountMap and field 2 for VIPPackageMap. Each entry becomes a separate
	/// length-delimited sub-message holding the key/value pair. A null dictionary and an empty
	/// dictionary both produce no bytes, so after a round trip the reader cannot tell them apart.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket obj, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact packet type is accepted. A derived instance makes ThrowUnexpectedSubtype
		// throw, so subclass data is never silently dropped by this schema.
		if (obj.GetType() != typeof(M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket), obj.GetType());
		}
		System.Collections.Generic.Dictionary<string, int> vIPPackageBuyLimitGroupCountMap = obj.VIPPackageBuyLimitGroupCountMap;
		if (vIPPackageBuyLimitGroupCountMap != null)
		{
			global::System.Collections.Generic.Dictionary<string, int> dictionary = vIPPackageBuyLimitGroupCountMap;
			// Entries go out in the dictionary's enumeration order. That order is not guaranteed,
			// so byte-for-byte output may differ between two dictionaries with the same contents.
			using (global::System.Collections.Generic.Dictionary<string, int>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::System.Collections.Generic.KeyValuePair<string, int> current = enumerator.Current;
					// WireType.String is protobuf's length-delimited type, which every nested
					// message uses. The header is written once per entry, so three entries produce
					// three field-1 records.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					// The null instance tells protobuf-net that this sub-item has no object
					// identity to track, which fits a value-type pair. The token must be handed to
					// EndSubItem so that the length prefix can be completed for exactly this
					// entry.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					// This dispatches to the KeyValuePair<string, int> overload of Write, which
					// decides the inner field numbers of the entry.
					Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// This field follows the same entry-per-record layout as field 1, with int keys and
		// VIPPackagePurchase values. Each pair is serialized through the matching KeyValuePair
		// overload.
		System.Collections.Generic.Dictionary<int, SytaVia.VIPPackagePurchase> vIPPackageMap = obj.VIPPackageMap;
		if (vIPPackageMap != null)
		{
			global::System.Collections.Generic.Dictionary<int, SytaVia.VIPPackagePurchase> dictionary2 = vIPPackageMap;
			using (global::System.Collections.Generic.Dictionary<int, SytaVia.VIPPackagePurchase>.Enumerator enumerator2 = dictionary2.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					global::System.Collections.Generic.KeyValuePair<int, SytaVia.VIPPackagePurchase> current2 = enumerator2.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					Write(current2, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
		}
	}

	/// <summary>
	/// Decodes GCVIPPackageMapNotifyPacket by gathering each run of field-1 or field-2 records into
	/// the matching dictionary. If obj already holds a dictionary, the new entries are added to it
	/// rather than replacing it, which follows protobuf merge semantics for repeated fields.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket Read(global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket @object = new global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket();
						global::ProtoBuf.ProtoReader.NoteObject(@object, reader);
						obj = @object;
					}
					// The original reference is kept in the second variable so that, after
					// reading, the code can tell whether a fresh dictionary was created and must
					// be assigned back.
					System.Collections.Generic.Dictionary<string, int> vIPPackageBuyLimitGroupCountMap = obj.VIPPackageBuyLimitGroupCountMap;
					global::System.Collections.Generic.Dictionary<string, int> dictionary = vIPPackageBuyLimitGroupCountMap;
					// A fresh dictionary is made only when the property is null. Otherwise the
					// existing instance is filled in place.
					if (vIPPackageBuyLimitGroupCountMap == null)
					{
						vIPPackageBuyLimitGroupCountMap = new global::System.Collections.Generic.Dictionary<string, int>();
					}
					// The current field number is captured so that TryReadFieldHeader keeps the
					// loop going only while the next header repeats that same field. A do-while is
					// used because the first entry's header has already been read by the outer
					// loop.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::System.Collections.Generic.Dictionary<string, int> dictionary2 = vIPPackageBuyLimitGroupCountMap;
						// The pair starts as default, so an entry whose key or value is absent on
						// the wire keeps a null string or 0.
						global::System.Collections.Generic.KeyValuePair<string, int> item2 = default(global::System.Collections.Generic.KeyValuePair<string, int>);
						global::System.Collections.Generic.KeyValuePair<string, int> keyValuePair = item2;
						// StartSubItem confines the nested Read to this entry's length prefix. The
						// nested loop then sees the end of the entry as field header 0 and stops
						// there. Once decoded, the pair is added through ICollection.Add, which on
						// a Dictionary throws ArgumentException for a key already present. That
						// can come from a repeated key in the stream or from a key already in a
						// merged dictionary.
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::System.Collections.Generic.KeyValuePair<string, int> item = Read(keyValuePair, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, int>>)dictionary2).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// If the property already held a dictionary, the two references are equal, the
					// result is null, and nothing is reassigned. Example: the property was null,
					// so the original reference is null and the local is a new dictionary. They
					// differ, so the new dictionary is assigned to the property.
					dictionary = ((dictionary == vIPPackageBuyLimitGroupCountMap) ? null : vIPPackageBuyLimitGroupCountMap);
					if (dictionary != null)
					{
						obj.VIPPackageBuyLimitGroupCountMap = dictionary;
					}
					// The run has ended at a header with a different field number. That header has
					// not been consumed, so the outer loop reads it next.
					continue;
				case 2:
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket object2 = new global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket();
						global::ProtoBuf.ProtoReader.NoteObject(object2, reader);
						obj = object2;
					}
					// Field 2 repeats the field-1 logic for VIPPackageMap, including in-place
					// merging into an existing dictionary.
					System.Collections.Generic.Dictionary<int, SytaVia.VIPPackagePurchase> vIPPackageMap = obj.VIPPackageMap;
					global::System.Collections.Generic.Dictionary<int, SytaVia.VIPPackagePurchase> dictionary3 = vIPPackageMap;
					if (vIPPackageMap == null)
					{
						vIPPackageMap = new global::System.Collections.Generic.Dictionary<int, SytaVia.VIPPackagePurchase>();
					}
					// The same local is reused. It now holds 2, so only consecutive field-2
					// headers continue this run.
					fieldNumber = reader.FieldNumber;
					do
					{
						global::System.Collections.Generic.Dictionary<int, SytaVia.VIPPackagePurchase> dictionary4 = vIPPackageMap;
						// The seed pair has key 0 and a null value, so an entry missing its value
						// field yields a null VIPPackagePurchase.
						global::System.Collections.Generic.KeyValuePair<int, SytaVia.VIPPackagePurchase> item4 = default(global::System.Collections.Generic.KeyValuePair<int, SytaVia.VIPPackagePurchase>);
						global::System.Collections.Generic.KeyValuePair<int, SytaVia.VIPPackagePurchase> keyValuePair2 = item4;
						global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// This calls the KeyValuePair<int, VIPPackagePurchase> overload of Read,
						// which decodes the inner key and value fields.
						global::System.Collections.Generic.KeyValuePair<int, SytaVia.VIPPackagePurchase> item3 = Read(keyValuePair2, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
						((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, SytaVia.VIPPackagePurchase>>)dictionary4).Add(item3);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// As with field 1, only a dictionary that did not exist before is written back
					// to the property.
					dictionary3 = ((dictionary3 == vIPPackageMap) ? null : vIPPackageMap);
					if (dictionary3 != null)
					{
						obj.VIPPackageMap = dictionary3;
					}
					continue;
			}
			// Unknown field numbers end up here. The object is still created so that the result is
			// non-null.
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket object3 = new global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket();
				global::ProtoBuf.ProtoReader.NoteObject(object3, reader);
				obj = object3;
			}
			reader.SkipField();
		}
		// An empty payload returns a new packet whose dictionaries are left as the constructor
		// sets them. This code never assigns them here.
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket object4 = new global::M2Share.Packet.CGPacket.GCVIPPackageMapNotifyPacket();
			global::ProtoBuf.ProtoReader.NoteObject(object4, reader);
			obj = object4;
		}
		return obj;
	}

	/// <summary>
	/// Writes the enum as a field-1 varint of its underlying integer value, with no default-value
	/// omission, so member 0 is still emitted.
	/// </summary>
	private static void Write(SytaVia.BattleResult obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		// A negative enum value goes through WriteInt32, which under protobuf int32 encoding is
		// sign-extended to a 10-byte varint.
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.BattleResult Read(SytaVia.BattleResult obj, global::ProtoBuf.ProtoReader reader)
	{
		// The matching Read takes only the varint value and expects its header to be already
		// consumed. The incoming obj is ignored, and the cast accepts any int, defined member or
		// not.
		return (SytaVia.BattleResult)reader.ReadInt32();
	}

	/// <summary>
	/// This uses the same single-varint layout as BattleResult. Renumbering AdminLevel members
	/// would change what existing serialized data decodes to.
	/// </summary>
	private static void Write(SytaVia.AdminLevel obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	/// <summary>
	/// An out-of-range number passes through unchecked, so callers that switch on the result should
	/// expect undefined values.
	/// </summary>
	private static SytaVia.AdminLevel Read(SytaVia.AdminLevel obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.AdminLevel)reader.ReadInt32();
	}

	private static void Write(SytaVia.Faction obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.Faction Read(SytaVia.Faction obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.Faction)reader.ReadInt32();
	}

	private static void Write(SytaVia.Gender obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.Gender Read(SytaVia.Gender obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.Gender)reader.ReadInt32();
	}

	/// <summary>
	/// Encodes a GreetingType-to-string entry. The key is always written as field 1, even when its
	/// value is 0. The string is written as field 2 only when it is non-null, so a null value is
	/// represented by the field's absence.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<SytaVia.GreetingType, string> obj, global::ProtoBuf.ProtoWriter writer)
	{
		SytaVia.GreetingType key = obj.Key;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)key, writer);
		string value = obj.Value;
		if (value != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value, writer);
		}
	}

	/// <summary>
	/// The key and value start from the incoming pair. A field missing from the stream therefore
	/// keeps the caller's value, which is default (0 and null) when the dictionary reader seeds
	/// with default.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<SytaVia.GreetingType, string> Read(global::System.Collections.Generic.KeyValuePair<SytaVia.GreetingType, string> obj, global::ProtoBuf.ProtoReader reader)
	{
		SytaVia.GreetingType key = obj.Key;
		string text = obj.Value;
		int num;
		// Fields repeated within one entry overwrite each other, so the last occurrence of each
		// wins.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					key = (SytaVia.GreetingType)reader.ReadInt32();
					break;
				case 2:
					// The null check keeps an earlier value in place if ReadString yields null. An
					// empty string is still stored as an empty string.
					string text2 = reader.ReadString();
					if (text2 == null)
					{
						break;
					}
					text = text2;
					break;
				default:
					reader.SkipField();
					break;
			}
		}
		// KeyValuePair is immutable, so the decoded key and value are packed into a new pair that
		// replaces the argument.
		obj = new global::System.Collections.Generic.KeyValuePair<SytaVia.GreetingType, string>(key, text);
		return obj;
	}

	private static void Write(SytaVia.GuildPosition obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.GuildPosition Read(SytaVia.GuildPosition obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.GuildPosition)reader.ReadInt32();
	}

	/// <summary>
	/// Both parts are value types, so both fields are always written. A false value becomes varint
	/// 0 under field 2.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<int, bool> obj, global::ProtoBuf.ProtoWriter writer)
	{
		int key = obj.Key;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
		bool value = obj.Value;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
	}

	/// <summary>
	/// Missing fields fall back to the seed pair, so an entry with no field 2 decodes with the
	/// seed's bool (false for a default seed).
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<int, bool> Read(global::System.Collections.Generic.KeyValuePair<int, bool> obj, global::ProtoBuf.ProtoReader reader)
	{
		int key = obj.Key;
		bool value = obj.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					key = reader.ReadInt32();
					break;
				case 2:
					// ReadBoolean reads field 2 as a varint, so a zero decodes as false.
					value = reader.ReadBoolean();
					break;
				default:
					reader.SkipField();
					break;
			}
		}
		obj = new global::System.Collections.Generic.KeyValuePair<int, bool>(key, value);
		return obj;
	}

	/// <summary>
	/// This writes the same field-1 varint layout used by the other enum writers in this class.
	/// </summary>
	private static void Write(SytaVia.ClassAttribute obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	/// <summary>
	/// The cast is unchecked. A value with no ClassAttribute member is returned as that raw number.
	/// </summary>
	private static SytaVia.ClassAttribute Read(SytaVia.ClassAttribute obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.ClassAttribute)reader.ReadInt32();
	}

	private static void Write(SytaVia.SkillTreeType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.SkillTreeType Read(SytaVia.SkillTreeType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.SkillTreeType)reader.ReadInt32();
	}

	private static void Write(SytaVia.ItemPeriodType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.ItemPeriodType Read(SytaVia.ItemPeriodType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.ItemPeriodType)reader.ReadInt32();
	}

	private static void Write(SytaVia.ItemRarity obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.ItemRarity Read(SytaVia.ItemRarity obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.ItemRarity)reader.ReadInt32();
	}

	private static void Write(SytaVia.BuildingCategory obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.BuildingCategory Read(SytaVia.BuildingCategory obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.BuildingCategory)reader.ReadInt32();
	}

	private static void Write(SytaVia.BuildingState obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.BuildingState Read(SytaVia.BuildingState obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.BuildingState)reader.ReadInt32();
	}

	/// <summary>
	/// Encodes a building entry. The key is always written as field 1. The BuildingDataBase value
	/// is nested as a length-delimited field 2 only when non-null.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<int, SytaVia.BuildingDataBase> obj, global::ProtoBuf.ProtoWriter writer)
	{
		int key = obj.Key;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
		SytaVia.BuildingDataBase value = obj.Value;
		if (value != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			// Unlike the map entries, this passes the value itself to StartSubItem, so
			// protobuf-net receives the object identity of the nested building data.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
			Write(value, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Decodes a building entry. The current value is handed to the nested Read so that it can
	/// merge into an existing instance rather than always allocating.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<int, SytaVia.BuildingDataBase> Read(global::System.Collections.Generic.KeyValuePair<int, SytaVia.BuildingDataBase> obj, global::ProtoBuf.ProtoReader reader)
	{
		int key = obj.Key;
		SytaVia.BuildingDataBase buildingDataBase = obj.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					key = reader.ReadInt32();
					break;
				case 2:
				{
					// Several field-2 records in one entry are merged in sequence into the same
					// evolving value, because each pass feeds back the previous result.
					SytaVia.BuildingDataBase buildingDataBase2 = buildingDataBase;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					SytaVia.BuildingDataBase buildingDataBase3 = Read(buildingDataBase2, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// If the nested Read returns null, the previously held value is kept instead
					// of being cleared.
					if (buildingDataBase3 == null)
					{
						break;
					}
					buildingDataBase = buildingDataBase3;
					break;
				}
				default:
					reader.SkipField();
					break;
			}
		}
		obj = new global::System.Collections.Generic.KeyValuePair<int, SytaVia.BuildingDataBase>(key, buildingDataBase);
		return obj;
	}

	private static void Write(SytaVia.TownBattleHistoryResultType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.TownBattleHistoryResultType Read(SytaVia.TownBattleHistoryResultType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.TownBattleHistoryResultType)reader.ReadInt32();
	}

	private static void Write(SytaVia.MailTabCategory obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.MailTabCategory Read(SytaVia.MailTabCategory obj, global::ProtoBuf.ProtoReader reader)
	{
		// MailTabCategory is read through a checked byte conversion. Any wire value outside 0 to
		// 255, such as 300 or -1, throws OverflowException instead of wrapping.
		return (SytaVia.MailTabCategory)checked((byte)reader.ReadInt32());
	}

	/// <summary>
	/// The writer widens the enum to int, so a short-backed MailPurpose value of -5 goes out as a
	/// 10-byte negative varint.
	/// </summary>
	private static void Write(SytaVia.MailPurpose obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.MailPurpose Read(SytaVia.MailPurpose obj, global::ProtoBuf.ProtoReader reader)
	{
		// The checked short conversion accepts -32768 to 32767. A wire value of 40000 throws
		// OverflowException, while -5 round-trips back to -5.
		return (SytaVia.MailPurpose)checked((short)reader.ReadInt32());
	}

	private static void Write(SytaVia.ItemCategory obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.ItemCategory Read(SytaVia.ItemCategory obj, global::ProtoBuf.ProtoReader reader)
	{
		// ItemCategory has no narrowing check, so the full int range is accepted.
		return (SytaVia.ItemCategory)reader.ReadInt32();
	}

	private static void Write(SytaVia.AssetUpdateReason obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.AssetUpdateReason Read(SytaVia.AssetUpdateReason obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.AssetUpdateReason)reader.ReadInt32();
	}

	private static void Write(SytaVia.RewardType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.RewardType Read(SytaVia.RewardType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.RewardType)reader.ReadInt32();
	}

	private static void Write(SytaVia.SpawnEventKind obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.SpawnEventKind Read(SytaVia.SpawnEventKind obj, global::ProtoBuf.ProtoReader reader)
	{
		// The raw integer becomes a SpawnEventKind without validation. SpawnEventType, further
		// down, has its own separate reader.
		return (SytaVia.SpawnEventKind)reader.ReadInt32();
	}

	private static void Write(SytaVia.UserLoginType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.UserLoginType Read(SytaVia.UserLoginType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.UserLoginType)reader.ReadInt32();
	}

	private static void Write(SytaVia.StageActionType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.StageActionType Read(SytaVia.StageActionType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.StageActionType)reader.ReadInt32();
	}

	private static void Write(SytaVia.AttackResult obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.AttackResult Read(SytaVia.AttackResult obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.AttackResult)reader.ReadInt32();
	}

	private static void Write(SytaVia.CombatType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.CombatType Read(SytaVia.CombatType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.CombatType)reader.ReadInt32();
	}

	private static void Write(SytaVia.StageEffectEventType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.StageEffectEventType Read(SytaVia.StageEffectEventType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.StageEffectEventType)reader.ReadInt32();
	}

	private static void Write(SytaVia.StageObjectKind obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.StageObjectKind Read(SytaVia.StageObjectKind obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.StageObjectKind)reader.ReadInt32();
	}

	private static void Write(SytaVia.LandEventStageType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.LandEventStageType Read(SytaVia.LandEventStageType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.LandEventStageType)reader.ReadInt32();
	}

	private static void Write(SytaVia.QuestObjectiveType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.QuestObjectiveType Read(SytaVia.QuestObjectiveType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.QuestObjectiveType)reader.ReadInt32();
	}

	private static void Write(SytaVia.QuestType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.QuestType Read(SytaVia.QuestType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.QuestType)reader.ReadInt32();
	}

	private static void Write(SytaVia.RandomQuestRankType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.RandomQuestRankType Read(SytaVia.RandomQuestRankType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.RandomQuestRankType)reader.ReadInt32();
	}

	private static void Write(SytaVia.QuestSubType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.QuestSubType Read(SytaVia.QuestSubType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.QuestSubType)reader.ReadInt32();
	}

	private static void Write(SytaVia.CheckValidSpaceType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.CheckValidSpaceType Read(SytaVia.CheckValidSpaceType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.CheckValidSpaceType)reader.ReadInt32();
	}

	/// <summary>
	/// Encodes a string-to-string entry. Each side is written only when it is non-null, so a pair
	/// with a null key produces no field 1 at all.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<string, string> obj, global::ProtoBuf.ProtoWriter writer)
	{
		string key = obj.Key;
		if (key != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		string value = obj.Value;
		if (value != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value, writer);
		}
	}

	/// <summary>
	/// A missing field keeps the seed pair's string. With a default seed, an entry lacking field 1
	/// therefore decodes with a null key, and adding it to a Dictionary would throw.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<string, string> Read(global::System.Collections.Generic.KeyValuePair<string, string> obj, global::ProtoBuf.ProtoReader reader)
	{
		string key = obj.Key;
		string text = obj.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					// The key is taken only when ReadString returns non-null. Otherwise the seed
					// key stays.
					string text2 = reader.ReadString();
					if (text2 == null)
					{
						break;
					}
					key = text2;
					break;
				case 2:
					// The value follows the same rule, and if field 2 repeats, the last non-null
					// read replaces earlier ones.
					string text3 = reader.ReadString();
					if (text3 == null)
					{
						break;
					}
					text = text3;
					break;
				default:
					reader.SkipField();
					break;
			}
		}
		// The key and value are rebuilt into a new immutable pair, which is returned in place of
		// the argument.
		obj = new global::System.Collections.Generic.KeyValuePair<string, string>(key, text);
		return obj;
	}

	private static void Write(SytaVia.AnnoucementMessageKind obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	/// <summary>
	/// The announcement kind is read as a plain int cast with no bounds check.
	/// </summary>
	private static SytaVia.AnnoucementMessageKind Read(SytaVia.AnnoucementMessageKind obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.AnnoucementMessageKind)reader.ReadInt32();
	}

	private static void Write(SytaVia.BroadCastObjectType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.BroadCastObjectType Read(SytaVia.BroadCastObjectType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.BroadCastObjectType)reader.ReadInt32();
	}

	private static void Write(SytaVia.RealtimeMatchType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	/// <summary>
	/// The match type is decoded the same unchecked way, and 0 is a legal wire value here.
	/// </summary>
	private static SytaVia.RealtimeMatchType Read(SytaVia.RealtimeMatchType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.RealtimeMatchType)reader.ReadInt32();
	}

	private static void Write(SytaVia.SpawnEventType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.SpawnEventType Read(SytaVia.SpawnEventType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.SpawnEventType)reader.ReadInt32();
	}

	/// <summary>
	/// The writer emits the count-type enum even when it is zero, so field 1 is always present.
	/// </summary>
	private static void Write(SytaVia.ShopPurchaseCountType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	private static SytaVia.ShopPurchaseCountType Read(SytaVia.ShopPurchaseCountType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.ShopPurchaseCountType)reader.ReadInt32();
	}

	private static void Write(SytaVia.PackageCondRewardType obj, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
	}

	/// <summary>
	/// The last enum reader again returns the raw int as PackageCondRewardType and ignores the obj
	/// argument.
	/// </summary>
	private static SytaVia.PackageCondRewardType Read(SytaVia.PackageCondRewardType obj, global::ProtoBuf.ProtoReader reader)
	{
		return (SytaVia.PackageCondRewardType)reader.ReadInt32();
	}
}
