/*
 * Serializes and deserializes ServerListInfo and VendorUserInfo, and serializes GroupData, as
 * protobuf messages through protobuf-net's ProtoWriter and ProtoReader. Each Write rejects
 * subclasses, then emits its fields in ascending field-number order and leaves out any value that
 * equals its default. Each Read loops over field headers and dispatches on the field number. It
 * creates the instance on the first field it meets and registers it with NoteObject. String-keyed
 * dictionaries travel as repeated length-delimited entries, and each pair goes through the
 * KeyValuePair overloads of Write and Read.
 */
using ProtoBuf.Meta;
using ProtoBuf;
using System;
using System.Collections.Generic;

using SytaVia;
	public sealed partial class CGPacketSerializer : TypeModel
	{
		/// <summary>
		/// Emits fields 1 to 19 in order. A value that is left out because it equals its default is
		/// simply absent from the stream, so on reading the property keeps whatever the target
		/// instance already held.
		/// </summary>
		private static void Write(ServerListInfo value, ProtoWriter dest)
		{
			// Only the exact type is accepted; a subclass instance makes ThrowUnexpectedSubtype
			// throw instead of being written as a plain ServerListInfo.
			if (value.GetType() != typeof(ServerListInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(ServerListInfo), value.GetType());
			}
			ServerCondition condition = value.Condition;
			// Condition is written only when it is not BASIC; the enum goes out as its underlying
			// int in varint form.
			if (condition != ServerCondition.BASIC)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)condition, dest);
			}
			string displayGroupName = value.DisplayGroupName;
			// Only null is tested, so an empty string is still written as a zero-length field 2.
			if (displayGroupName != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(displayGroupName, dest);
			}
			string displayName = value.DisplayName;
			if (displayName != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(displayName, dest);
			}
			string domain = value.Domain;
			if (domain != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(domain, dest);
			}
			string endTime = value.EndTime;
			if (endTime != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(endTime, dest);
			}
			Dictionary<string, string> expandConfig = value.ExpandConfig;
			// Each dictionary entry becomes its own field 6 record: a length-delimited header,
			// then a sub-item holding the pair written by the KeyValuePair overload. For example,
			// two entries produce two field 6 records. An empty dictionary writes nothing, so on
			// reading it cannot be told apart from null.
			if (expandConfig != null)
			{
				Dictionary<string, string>.Enumerator enumerator = expandConfig.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, string> current = enumerator.Current;
						ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(null, dest);
						Write(current, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
				finally
				{
					// The struct enumerator is disposed in finally, the same cleanup a foreach
					// performs.
					enumerator.Dispose();
				}
			}
			bool flag = value.Flag;
			// A false Flag is omitted; only true is written, as a varint boolean.
			if (flag)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(flag, dest);
			}
			string groupName = value.GroupName;
			if (groupName != null)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				ProtoWriter.WriteString(groupName, dest);
			}
			string ip = value.Ip;
			if (ip != null)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(ip, dest);
			}
			bool isWhiteIpUser = value.IsWhiteIpUser;
			if (isWhiteIpUser)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(isWhiteIpUser, dest);
			}
			Dictionary<string, string> l4Config = value.L4Config;
			// Same per-entry layout as ExpandConfig, under field 11.
			if (l4Config != null)
			{
				Dictionary<string, string>.Enumerator enumerator2 = l4Config.GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						KeyValuePair<string, string> current2 = enumerator2.Current;
						ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(null, dest);
						Write(current2, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
				finally
				{
					enumerator2.Dispose();
				}
			}
			string maintenanceMessage = value.MaintenanceMessage;
			if (maintenanceMessage != null)
			{
				ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
				ProtoWriter.WriteString(maintenanceMessage, dest);
			}
			List<int> marketList = value.MarketList;
			// Written unpacked: every element gets its own field 13 header, so [3, 5] becomes two
			// varint records. The Read side accepts this form and the packed form.
			if (marketList != null)
			{
				using (List<int>.Enumerator enumerator3 = marketList.GetEnumerator())
				{
					while (enumerator3.MoveNext())
					{
						int current3 = enumerator3.Current;
						ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
						ProtoWriter.WriteInt32(current3, dest);
					}
				}
			}
			int port = value.Port;
			// A zero Port is omitted, like ServerId below.
			if (port != 0)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
				ProtoWriter.WriteInt32(port, dest);
			}
			string serverCode = value.ServerCode;
			if (serverCode != null)
			{
				ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
				ProtoWriter.WriteString(serverCode, dest);
			}
			int serverId = value.ServerId;
			if (serverId != 0)
			{
				ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
				ProtoWriter.WriteInt32(serverId, dest);
			}
			ServerTag tag = value.Tag;
			// Tag is skipped when it equals NONE, and Visible below is skipped when it equals
			// HIDDEN.
			if (tag != ServerTag.NONE)
			{
				ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)tag, dest);
			}
			VisibleType visible = value.Visible;
			if (visible != VisibleType.HIDDEN)
			{
				ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)visible, dest);
			}
			List<string> whiteIpList = value.WhiteIpList;
			// Each address is a separate field 19 string record, in list order.
			if (whiteIpList != null)
			{
				using (List<string>.Enumerator enumerator4 = whiteIpList.GetEnumerator())
				{
					while (enumerator4.MoveNext())
					{
						string current4 = enumerator4.Current;
						ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
						ProtoWriter.WriteString(current4, dest);
					}
				}
			}
		}
		/// <summary>
		/// Reads headers until ReadFieldHeader returns zero or less, which marks the end of the
		/// current message or sub-item. A non-null instance is filled in place. Scalars overwrite,
		/// and collections are appended to.
		/// </summary>
		private static ServerListInfo Read(ServerListInfo instance, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					// Every branch creates the instance lazily and calls NoteObject before it
					// reads the value. This way the object is registered with the reader before
					// any nested content is processed.
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					ServerCondition condition = (ServerCondition)source.ReadInt32();
					instance.Condition = condition;
				}
				else if (fieldNumber == 2)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					// The null check means a string read never clears a value the instance already
					// holds.
					if (text != null)
					{
						instance.DisplayGroupName = text;
					}
				}
				else if (fieldNumber == 3)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.DisplayName = text;
					}
				}
				else if (fieldNumber == 4)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.Domain = text;
					}
				}
				else if (fieldNumber == 5)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.EndTime = text;
					}
				}
				else if (fieldNumber == 6)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					// The original dictionary reference is kept so the code can tell afterwards
					// whether a new dictionary had to be created. The property setter runs only in
					// that case.
					Dictionary<string, string> expandConfig = instance.ExpandConfig;
					Dictionary<string, string> dictionary = expandConfig;
					if (expandConfig == null)
					{
						expandConfig = new Dictionary<string, string>();
					}
					// The current field number is captured so the do-while keeps reading only
					// while the next header is also field 6. TryReadFieldHeader leaves any other
					// header for the outer loop.
					int num = source.FieldNumber;
					do
					{
						ICollection<KeyValuePair<string, string>> collection = expandConfig;
						KeyValuePair<string, string> item = default(KeyValuePair<string, string>);
						SubItemToken token = ProtoReader.StartSubItem(source);
						KeyValuePair<string, string> entry = Read(item, source);
						ProtoReader.EndSubItem(token, source);
						// The pair is added through ICollection.Add, which on a Dictionary throws
						// on a duplicate key. A repeated key in the stream, or a key already
						// present when merging into an existing dictionary, raises an exception.
						collection.Add(entry);
					}
					while (source.TryReadFieldHeader(num));
					// When the instance already had a dictionary, the entries went straight into
					// it and no reassignment is needed. For example, an existing one-entry
					// ExpandConfig plus two incoming records ends with three entries in the same
					// object.
					dictionary = ((dictionary == expandConfig) ? null : expandConfig);
					if (dictionary != null)
					{
						instance.ExpandConfig = dictionary;
					}
				}
				else if (fieldNumber == 7)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					bool flag = source.ReadBoolean();
					instance.Flag = flag;
				}
				else if (fieldNumber == 8)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.GroupName = text;
					}
				}
				else if (fieldNumber == 9)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.Ip = text;
					}
				}
				else if (fieldNumber == 10)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					bool flag = source.ReadBoolean();
					instance.IsWhiteIpUser = flag;
				}
				else if (fieldNumber == 11)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					// Same merge pattern as ExpandConfig, applied to field 11.
					Dictionary<string, string> l4Config = instance.L4Config;
					Dictionary<string, string> dictionary2 = l4Config;
					if (l4Config == null)
					{
						l4Config = new Dictionary<string, string>();
					}
					int num = source.FieldNumber;
					do
					{
						ICollection<KeyValuePair<string, string>> collection = l4Config;
						KeyValuePair<string, string> item = default(KeyValuePair<string, string>);
						SubItemToken token2 = ProtoReader.StartSubItem(source);
						KeyValuePair<string, string> entry = Read(item, source);
						ProtoReader.EndSubItem(token2, source);
						collection.Add(entry);
					}
					while (source.TryReadFieldHeader(num));
					dictionary2 = ((dictionary2 == l4Config) ? null : l4Config);
					if (dictionary2 != null)
					{
						instance.L4Config = dictionary2;
					}
				}
				else if (fieldNumber == 12)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.MaintenanceMessage = text;
					}
				}
				else if (fieldNumber == 13)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					List<int> marketList = instance.MarketList;
					List<int> originalMarketList = marketList;
					if (marketList == null)
					{
						marketList = new List<int>();
					}
					// Both protobuf encodings of a repeated int are accepted. A non-String wire
					// type means unpacked varints, each with its own header. A String wire type
					// means one packed, length-delimited block.
					if (source.WireType != WireType.String)
					{
						int num = source.FieldNumber;
						do
						{
							// Unpacked example: three consecutive field 13 varints 1, 2 and 3
							// append [1, 2, 3], and the loop stops at the first header with a
							// different field number.
							marketList.Add(source.ReadInt32());
						}
						while (source.TryReadFieldHeader(num));
					}
					else
					{
						SubItemToken token3 = ProtoReader.StartSubItem(source);
						// Packed form: varints are read from the block until HasSubValue reports
						// that the sub-item is exhausted, then EndSubItem closes it.
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							marketList.Add(source.ReadInt32());
						}
						ProtoReader.EndSubItem(token3, source);
					}
					// The list is reassigned only if it was newly created; otherwise the values
					// were appended to the existing list.
					originalMarketList = ((originalMarketList == marketList) ? null : marketList);
					if (originalMarketList != null)
					{
						instance.MarketList = originalMarketList;
					}
				}
				else if (fieldNumber == 14)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					int port = source.ReadInt32();
					instance.Port = port;
				}
				else if (fieldNumber == 15)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.ServerCode = text;
					}
				}
				else if (fieldNumber == 16)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					int serverId = source.ReadInt32();
					instance.ServerId = serverId;
				}
				else if (fieldNumber == 17)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					// The raw int is cast without a range check, so a number not defined in
					// ServerTag is stored as is. The same applies to Condition and Visible.
					ServerTag tag = (ServerTag)source.ReadInt32();
					instance.Tag = tag;
				}
				else if (fieldNumber == 18)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					VisibleType visible = (VisibleType)source.ReadInt32();
					instance.Visible = visible;
				}
				else if (fieldNumber == 19)
				{
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					List<string> whiteIpList = instance.WhiteIpList;
					List<string> originalWhiteIpList = whiteIpList;
					if (whiteIpList == null)
					{
						whiteIpList = new List<string>();
					}
					// Each field 19 record appends one string, and the loop continues while the
					// next header is still field 19.
					int num = source.FieldNumber;
					do
					{
						whiteIpList.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(num));
					originalWhiteIpList = ((originalWhiteIpList == whiteIpList) ? null : whiteIpList);
					if (originalWhiteIpList != null)
					{
						instance.WhiteIpList = originalWhiteIpList;
					}
				}
				else
				{
					// Unknown field numbers are skipped with SkipField, which lets newer senders
					// add fields without breaking this reader; the instance is still created.
					if (instance == null)
					{
						instance = new ServerListInfo();
						ProtoReader.NoteObject(instance, source);
					}
					source.SkipField();
				}
			}
			// An empty message, with no fields at all, still yields a fresh registered instance,
			// so the method never returns null.
			if (instance == null)
			{
				instance = new ServerListInfo();
				ProtoReader.NoteObject(instance, source);
			}
			return instance;
		}
		/// <summary>
		/// Writes fields 1 to 6 with the same rules: exact-type check, and null strings or zero
		/// numbers left out.
		/// </summary>
		private static void Write(VendorUserInfo value, ProtoWriter dest)
		{
			if (value.GetType() != typeof(VendorUserInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(VendorUserInfo), value.GetType());
			}
			string className = value.ClassName;
			if (className != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(className, dest);
			}
			string groupName = value.GroupName;
			if (groupName != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(groupName, dest);
			}
			// Level is a short written as a varint; zero is omitted.
			short level = value.Level;
			if (level != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt16(level, dest);
			}
			string name = value.Name;
			if (name != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(name, dest);
			}
			ServerData serverData = value.ServerData;
			if (serverData != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				// ServerData is nested as a length-delimited sub-message. Unlike the dictionary
				// entries, the object itself is passed to StartSubItem, and its content comes from
				// the ServerData overload of Write.
				SubItemToken token = ProtoWriter.StartSubItem(serverData, dest);
				Write(serverData, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			long userId = value.UserId;
			// A zero UserId is omitted; non-zero values go out as a 64-bit varint.
			if (userId != 0L)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt64(userId, dest);
			}
		}
		/// <summary>
		/// Same loop-and-dispatch structure as the ServerListInfo reader, covering fields 1 to 6.
		/// </summary>
		private static VendorUserInfo Read(VendorUserInfo instance, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (instance == null)
					{
						instance = new VendorUserInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.ClassName = text;
					}
				}
				else if (fieldNumber == 2)
				{
					if (instance == null)
					{
						instance = new VendorUserInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.GroupName = text;
					}
				}
				else if (fieldNumber == 3)
				{
					if (instance == null)
					{
						instance = new VendorUserInfo();
						ProtoReader.NoteObject(instance, source);
					}
					short level = source.ReadInt16();
					instance.Level = level;
				}
				else if (fieldNumber == 4)
				{
					if (instance == null)
					{
						instance = new VendorUserInfo();
						ProtoReader.NoteObject(instance, source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						instance.Name = text;
					}
				}
				else if (fieldNumber == 5)
				{
					if (instance == null)
					{
						instance = new VendorUserInfo();
						ProtoReader.NoteObject(instance, source);
					}
					// The existing ServerData is handed to its Read overload as the target. The
					// property is then assigned only if that call returns a non-null object.
					ServerData serverData = instance.ServerData;
					SubItemToken token = ProtoReader.StartSubItem(source);
					ServerData serverData2 = Read(serverData, source);
					ProtoReader.EndSubItem(token, source);
					ServerData serverData3 = serverData2;
					if (serverData3 != null)
					{
						instance.ServerData = serverData3;
					}
				}
				else if (fieldNumber == 6)
				{
					if (instance == null)
					{
						instance = new VendorUserInfo();
						ProtoReader.NoteObject(instance, source);
					}
					// Read as a 64-bit value to match the WriteInt64 on the writing side.
					long userId = source.ReadInt64();
					instance.UserId = userId;
				}
				else
				{
					if (instance == null)
					{
						instance = new VendorUserInfo();
						ProtoReader.NoteObject(instance, source);
					}
					source.SkipField();
				}
			}
			if (instance == null)
			{
				instance = new VendorUserInfo();
				ProtoReader.NoteObject(instance, source);
			}
			return instance;
		}
		/// <summary>
		/// Writes GroupData fields 1 to 14. Several members share their shape with ServerListInfo
		/// but not their numbers: ExpandConfig is field 4 here, while it is field 6 there.
		/// </summary>
		private static void Write(GroupData value, ProtoWriter dest)
		{
			if (value.GetType() != typeof(GroupData))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GroupData), value.GetType());
			}
			ServerCondition condition = value.Condition;
			if (condition != ServerCondition.BASIC)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)condition, dest);
			}
			string displayGroupName = value.DisplayGroupName;
			if (displayGroupName != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(displayGroupName, dest);
			}
			string displayName = value.DisplayName;
			if (displayName != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(displayName, dest);
			}
			Dictionary<string, string> expandConfig = value.ExpandConfig;
			// Each map entry is its own field 4 length-delimited record; an empty dictionary
			// writes nothing.
			if (expandConfig != null)
			{
				Dictionary<string, string>.Enumerator enumerator = expandConfig.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, string> current = enumerator.Current;
						ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(null, dest);
						Write(current, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
			string groupName = value.GroupName;
			if (groupName != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(groupName, dest);
			}
			Dictionary<string, string> l4Config = value.L4Config;
			if (l4Config != null)
			{
				Dictionary<string, string>.Enumerator enumerator2 = l4Config.GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						KeyValuePair<string, string> current2 = enumerator2.Current;
						ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(null, dest);
						Write(current2, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
				finally
				{
					enumerator2.Dispose();
				}
			}
			List<int> marketList = value.MarketList;
			// Unpacked like ServerListInfo's list, one field 7 varint per element.
			if (marketList != null)
			{
				using (List<int>.Enumerator enumerator3 = marketList.GetEnumerator())
				{
					while (enumerator3.MoveNext())
					{
						int current3 = enumerator3.Current;
						ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
						ProtoWriter.WriteInt32(current3, dest);
					}
				}
			}
			int serverId = value.ServerId;
			if (serverId != 0)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(serverId, dest);
			}
			ServerStateType state = value.State;
			// State is written only when it is not MAINTENANCE.
			if (state != ServerStateType.MAINTENANCE)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)state, dest);
			}
			Dictionary<string, string> storageData = value.StorageData;
			// StorageData uses the per-entry map layout under field 10, and VersionControlData
			// below uses it under field 12.
			if (storageData != null)
			{
				Dictionary<string, string>.Enumerator enumerator4 = storageData.GetEnumerator();
				try
				{
					while (enumerator4.MoveNext())
					{
						KeyValuePair<string, string> current4 = enumerator4.Current;
						ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(null, dest);
						Write(current4, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
				finally
				{
					enumerator4.Dispose();
				}
			}
			ServerTag tag = value.Tag;
			if (tag != ServerTag.NONE)
			{
				ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)tag, dest);
			}
			Dictionary<string, string> versionControlData = value.VersionControlData;
			if (versionControlData != null)
			{
				Dictionary<string, string>.Enumerator enumerator5 = versionControlData.GetEnumerator();
				try
				{
					while (enumerator5.MoveNext())
					{
						KeyValuePair<string, string> current5 = enumerator5.Current;
						ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(null, dest);
						Write(current5, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
				finally
				{
					enumerator5.Dispose();
				}
			}
			VisibleType visible = value.Visible;
			// Visible is skipped when HIDDEN and otherwise written as its int value under field
			// 13.
			if (visible != VisibleType.HIDDEN)
			{
				ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)visible, dest);
			}
			List<string> whiteIpList = value.WhiteIpList;
			// The last field, 14, writes one string record per address in list order.
			if (whiteIpList != null)
			{
				using (List<string>.Enumerator enumerator6 = whiteIpList.GetEnumerator())
				{
					while (enumerator6.MoveNext())
					{
						string current6 = enumerator6.Current;
						ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
						ProtoWriter.WriteString(current6, dest);
					}
				}
			}
		}
	}
