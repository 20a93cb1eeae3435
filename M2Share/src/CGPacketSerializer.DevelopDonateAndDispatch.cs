public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
		/// <summary>
		/// Serializes a GCDevelopDonateAnsPacket as a protobuf message with Category as field 1 and
		/// ErrorCode as field 2, both varints; it writes no message header of its own, so the
		/// caller must already have opened the enclosing item.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket obj, ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted: a derived instance throws instead of being written,
			// because this writer knows only the declared fields and would silently drop any extra
			// state a subtype carries.
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket), obj.GetType()); }
			global::SytaVia.ItemCategory val1 = obj.Category;
			// A field equal to its default (enum value 0) is omitted entirely. Readers then leave
			// the property untouched, so a fresh object reads back as 0, but a pre-filled object
			// passed to Read keeps its old value.
			if(val1 != default(global::SytaVia.ItemCategory))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				// The enum goes on the wire as its underlying int. Under protobuf varint rules a
				// negative int32 takes ten bytes, while small non-negative values take one or two.
				ProtoBuf.ProtoWriter.WriteInt32((int) val1, dest);
			}
			global::SytaVia.ContentsErrorCode val2 = obj.ErrorCode;
			if(val2 != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val2, dest);
			}
		}
		/// <summary>
		/// Decodes fields into obj, or into a new instance if obj is null, until the reader reports
		/// no further header (end of stream or of the enclosing sub-item), then returns the
		/// populated object.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket Read(global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket obj, ProtoBuf.ProtoReader source)
		{
			// ReadFieldHeader yields 0 at the end of the current message, which ends the loop.
			// Fields may arrive in any order and may repeat; a repeated scalar field simply
			// overwrites the earlier value.
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				// The instance is created lazily on the first field and registered with
				// NoteObject, so the reader's object tracking refers to this same instance.
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket()), source); }
				// The raw int is cast straight to the enum without range checking, so numbers the
				// enum does not name are kept as-is.
				global::SytaVia.ItemCategory val0 = (global::SytaVia.ItemCategory)source.ReadInt32();
				obj.Category = val0;
				break;
			case 2:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket()), source); }
				global::SytaVia.ContentsErrorCode val1 = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				obj.ErrorCode = val1;
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket()), source); }
				// Unrecognised field numbers are skipped rather than rejected, so a peer sending
				// extra fields can still be read; their content is lost.
				source.SkipField();
				break;
			}
			// With zero fields in the input the loop never runs. This guarantees a non-null
			// result: an empty message decodes to a default-constructed packet.
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateAnsPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Writes the reset request, whose only field is Category (field 1), omitted when it is the
		/// default enum value.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket), obj.GetType()); }
			global::SytaVia.ItemCategory val1 = obj.Category;
			if(val1 != default(global::SytaVia.ItemCategory))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val1, dest);
			}
		}
		/// <summary>
		/// Same lazy-create, skip-unknown, never-null pattern as the other readers, with a single
		/// known field.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket Read(global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket()), source); }
				global::SytaVia.ItemCategory val0 = (global::SytaVia.ItemCategory)source.ReadInt32();
				obj.Category = val0;
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Wire layout is identical to GCDevelopDonateAnsPacket: Category as field 1, ErrorCode as
		/// field 2. Bytes produced for one would decode into the other without error.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket), obj.GetType()); }
			global::SytaVia.ItemCategory val1 = obj.Category;
			if(val1 != default(global::SytaVia.ItemCategory))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val1, dest);
			}
			global::SytaVia.ContentsErrorCode val2 = obj.ErrorCode;
			if(val2 != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val2, dest);
			}
		}
		/// <summary>
		/// Mirrors the writer above. A missing field leaves the property at whatever obj already
		/// held.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket Read(global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket()), source); }
				global::SytaVia.ItemCategory val0 = (global::SytaVia.ItemCategory)source.ReadInt32();
				obj.Category = val0;
				break;
			case 2:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket()), source); }
				global::SytaVia.ContentsErrorCode val1 = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				obj.ErrorCode = val1;
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopDonateResetAnsPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Writes Category as field 1 and DonateCount as field 2, each only when non-default.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket), obj.GetType()); }
			global::SytaVia.ItemCategory val1 = obj.Category;
			if(val1 != default(global::SytaVia.ItemCategory))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val1, dest);
			}
			// A DonateCount of 0 produces no bytes. For example, Category set and DonateCount 0
			// yields only the field 1 entry, and reading it back into a new object gives
			// DonateCount 0 again.
			int val2 = obj.DonateCount;
			if (val2 != default(int))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
			}
		}
		/// <summary>
		/// Field 2 is read as a plain int32 varint, matching WriteInt32 in the writer.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket Read(global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket()), source); }
				global::SytaVia.ItemCategory val0 = (global::SytaVia.ItemCategory)source.ReadInt32();
				obj.Category = val0;
				break;
			case 2:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket()), source); }
				int val1 = source.ReadInt32();
				obj.DonateCount = val1;
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Three varint fields in order: Category (1), DonateCount (2), ErrorCode (3). Each is
		/// skipped when it equals its default.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket), obj.GetType()); }
			global::SytaVia.ItemCategory val1 = obj.Category;
			if(val1 != default(global::SytaVia.ItemCategory))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val1, dest);
			}
			int val2 = obj.DonateCount;
			if (val2 != default(int))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
			}
			global::SytaVia.ContentsErrorCode val3 = obj.ErrorCode;
			if(val3 != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val3, dest);
			}
		}
		/// <summary>
		/// Any combination of the three fields may be absent; the property for an absent field
		/// keeps its prior value.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket Read(global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket()), source); }
				global::SytaVia.ItemCategory val0 = (global::SytaVia.ItemCategory)source.ReadInt32();
				obj.Category = val0;
				break;
			case 2:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket()), source); }
				int val1 = source.ReadInt32();
				obj.DonateCount = val1;
				break;
			case 3:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket()), source); }
				global::SytaVia.ContentsErrorCode val2 = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				obj.ErrorCode = val2;
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopGetRewardAnsPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Writes RewardRecvList as repeated field 1. Each pair becomes its own length-prefixed
		/// sub-message, encoded by the KeyValuePair overload of Write.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket), obj.GetType()); }
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int>> list = obj.RewardRecvList;
			// A null list and an empty list both produce no bytes. Reading either back into a new
			// object leaves RewardRecvList null, because case 1 never runs.
			if (list != null)
			{
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int>> coll1 = list;
				foreach (System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int> val2 in coll1)
				{
					// Each element carries its own header (unpacked repeated form). Sub-messages
					// cannot use packed encoding, since packing applies only to scalar values.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					// Null is passed as the object because the element is a value type, so there
					// is no reference for the writer to track. EndSubItem closes the item and
					// fills in its length.
					ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(val2, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
				}
			}
		}
		/// <summary>
		/// Reads RewardRecvList entries; consecutive field-1 items are gathered in one pass of case
		/// 1.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket Read(global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket()), source); }
				// An existing list is kept and appended to, not replaced, so decoding into a
				// pre-filled packet merges old and new entries.
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int>> list0 = obj.RewardRecvList;
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int>> lstVal0 = list0;
				if (list0 == null)
				{
					list0 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int>>();
				}
				// The current field number is remembered so the loop below keeps consuming entries
				// only while the next header repeats it.
				int num0 = source.FieldNumber;
				do
				{
					ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
					// Each element starts from default and is built by the KeyValuePair overload
					// of Read, bounded by StartSubItem and EndSubItem so it stops at the
					// sub-message's length.
					System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int> item0 = Read(default(System.Collections.Generic.KeyValuePair<global::SytaVia.ItemCategory, int>), source);
					ProtoBuf.ProtoReader.EndSubItem(token0, source);
					list0.Add(item0);
				} while (source.TryReadFieldHeader(num0));
				// The property is assigned only when a new list was created, because an existing
				// list was already filled in place.
				if (!object.ReferenceEquals(lstVal0, list0))
				{
					obj.RewardRecvList = list0;
				}
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCDevelopRewardRecvNotifyPacket()), source); }
			return obj;
		}
		/// <summary>
		/// The dispatch load request has no fields, so its encoded form is empty once the subtype
		/// check passes.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGLoadDispatchReqPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.CGLoadDispatchReqPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoadDispatchReqPacket), obj.GetType()); }
		}
		/// <summary>
		/// Every incoming field is skipped; the result is always a default instance, or the
		/// passed-in obj unchanged apart from registration.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGLoadDispatchReqPacket Read(global::M2Share.Packet.CGPacket.CGLoadDispatchReqPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGLoadDispatchReqPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGLoadDispatchReqPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Writes PlayerDispatchData as sub-message field 1 when present; a null value writes
		/// nothing.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket), obj.GetType()); }
			global::SytaVia.PlayerDispatchData obj1 = obj.PlayerDispatchData;
			if (obj1!= null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				// The object itself is passed to StartSubItem, unlike the value-type case above,
				// so the writer can track it as a reference.
				ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoWriter.StartSubItem(obj1, dest);
				Write(obj1, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
			}
		}
		/// <summary>
		/// Decodes field 1 into PlayerDispatchData, merging into any instance already present on
		/// obj.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket Read(global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket()), source); }
				// The current value is handed to the nested Read, so fields absent from the input
				// keep their previous values.
				global::SytaVia.PlayerDispatchData obj0 = obj.PlayerDispatchData;
				ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
				obj0 = Read(obj0, source);
				ProtoBuf.ProtoReader.EndSubItem(token0, source);
				// The result is assigned back only when non-null, so an existing value is never
				// cleared by this step.
				if (obj0 != null)
				{
					obj.PlayerDispatchData = obj0;
				}
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.GCLoadDispatchAnsPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Writes DispatchId (1), GuildMemberDbIdList (2), Index (3) and NpcDbIdList (4). Scalars
		/// are skipped at their defaults; lists are skipped only when null.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket), obj.GetType()); }
			int val1 = obj.DispatchId;
			if (val1 != default(int))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
			}
			System.Collections.Generic.List<long> list2 = obj.GuildMemberDbIdList;
			// Both lists are written unpacked: one header per element. For example, [7, 9] becomes
			// two field-2 varint entries.
			if (list2 != null)
			{
				System.Collections.Generic.List<long> coll1 = list2;
				foreach (long val3 in coll1)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt64(val3, dest);
				}
			}
			byte val4 = obj.Index;
			// Index is a byte, so it ranges 0 to 255; 0 is omitted like the other defaults.
			if (val4 != default(byte))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteByte(val4, dest);
			}
			System.Collections.Generic.List<long> list5 = obj.NpcDbIdList;
			if (list5 != null)
			{
				System.Collections.Generic.List<long> coll1 = list5;
				foreach (long val6 in coll1)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt64(val6, dest);
				}
			}
		}
		/// <summary>
		/// Reads all four fields. The list fields accept packed and unpacked encodings, so input
		/// from a writer that packs them still decodes.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket Read(global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket obj, ProtoBuf.ProtoReader source)
		{
			int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
			case 1:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket()), source); }
				int val0 = source.ReadInt32();
				obj.DispatchId = val0;
				break;
			case 2:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket()), source); }
				// As with the other lists, an existing GuildMemberDbIdList is appended to, and a
				// new one is created only when none exists.
				System.Collections.Generic.List<long> list1 = obj.GuildMemberDbIdList;
				System.Collections.Generic.List<long> lstVal1 = list1;
				if (list1 == null)
				{
					list1 = new System.Collections.Generic.List<long>();
				}
				// A length-delimited header here means a packed block. Otherwise each varint has
				// its own header, which is the form this file's writer produces.
				if (source.WireType != ProtoBuf.WireType.String)
				{
					int num1 = source.FieldNumber;
					// Unpacked form: for example, two field-2 entries holding 7 and 9 add 7, match
					// the repeated header, add 9, then stop at the next different field.
					do
					{
						list1.Add(source.ReadInt64());
					} while (source.TryReadFieldHeader(num1));
				} else
				{
					// Packed form: varints are read until the sub-item's declared length is used
					// up, and EndSubItem then checks that the reader sits exactly at that
					// boundary.
					ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
					{
						list1.Add(source.ReadInt64());
					}
					ProtoBuf.ProtoReader.EndSubItem(token1, source);
				}
				// Assigns the list only when it was newly created. An existing list was already
				// extended in place.
				if (!object.ReferenceEquals(lstVal1, list1))
				{
					obj.GuildMemberDbIdList = list1;
				}
				break;
			case 3:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket()), source); }
				// The varint is narrowed to a byte by ReadByte, matching the byte the writer
				// emits.
				byte val2 = source.ReadByte();
				obj.Index = val2;
				break;
			case 4:
				if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket()), source); }
				// NpcDbIdList (field 4) follows the same append, packed-or-unpacked and
				// assign-if-new steps as field 2.
				System.Collections.Generic.List<long> list3 = obj.NpcDbIdList;
				System.Collections.Generic.List<long> lstVal3 = list3;
				if (list3 == null)
				{
					list3 = new System.Collections.Generic.List<long>();
				}
				if (source.WireType != ProtoBuf.WireType.String)
				{
					int num3 = source.FieldNumber;
					do
					{
						list3.Add(source.ReadInt64());
					} while (source.TryReadFieldHeader(num3));
				} else
				{
					ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
					{
						list3.Add(source.ReadInt64());
					}
					ProtoBuf.ProtoReader.EndSubItem(token3, source);
				}
				if (!object.ReferenceEquals(lstVal3, list3))
				{
					obj.NpcDbIdList = list3;
				}
				break;
			default:
				if(obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket()), source); }
				source.SkipField();
				break;
			}
			if (obj == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj= new global::M2Share.Packet.CGPacket.CGStartDispatchReqPacket()), source); }
			return obj;
		}
		/// <summary>
		/// Writes DispatchProgressInfo as sub-message 1, ErrorCode as varint 2, and
		/// ReuseTimeUpdateList as repeated sub-message 3.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCStartDispatchAnsPacket obj, ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType()!= typeof(global::M2Share.Packet.CGPacket.GCStartDispatchAnsPacket)){ ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCStartDispatchAnsPacket), obj.GetType()); }
			global::SytaVia.DispatchProgressInfo obj1 = obj.DispatchProgressInfo;
			// A null DispatchProgressInfo is omitted, so a receiver decoding into a new object
			// gets null for that property.
			if (obj1!= null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoWriter.StartSubItem(obj1, dest);
				Write(obj1, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
			}
			global::SytaVia.ContentsErrorCode val2 = obj.ErrorCode;
			if(val2 != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int) val2, dest);
			}
			System.Collections.Generic.List<global::SytaVia.GuildShareNpcReuseTimeUpdateData> list3 = obj.ReuseTimeUpdateList;
			// Each list entry is written as its own length-prefixed field-3 item, passed to
			// StartSubItem as the tracked object. A null list writes nothing.
			if (list3 != null)
			{
				System.Collections.Generic.List<global::SytaVia.GuildShareNpcReuseTimeUpdateData> coll1 = list3;
				foreach (global::SytaVia.GuildShareNpcReuseTimeUpdateData val4 in coll1)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem(val4, dest);
					Write(val4, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
				}
			}
		}
}
