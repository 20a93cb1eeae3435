/*
 * Converts several login, server-lookup and character-select packet types to and from the protobuf
 * wire format, using protobuf-net's low-level ProtoWriter and ProtoReader. Each Write method
 * checks the object's exact type, then emits its non-default members in ascending field-number
 * order. Each Read method loops over field headers and dispatches on the field number. Nested
 * messages, repeated lists and SDK maps are written as length-delimited sub-items bracketed by
 * StartSubItem and EndSubItem tokens, and are read back through the sibling Read and Write
 * overloads of this class. Zero numbers and null strings or collections are never written, so on
 * read those members keep whatever value the target object already holds.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CLPacketSerializer : TypeModel {
    
    /// <summary>
    /// Merges a FinishStageReqBase message from the reader into obj and returns it. This method
    /// cannot construct the type itself: wherever obj is still null it calls
    /// ThrowCannotCreateInstance, including after the loop when the message has no fields. Callers
    /// must therefore pass an existing instance. Field 1 holds a nested BattleVerifyInfo, and every
    /// other field number is skipped.
    /// </summary>
    private static global::SytaVia.FinishStageReqBase Read(global::SytaVia.FinishStageReqBase obj, ProtoReader reader) {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Any positive value is the next field number, and its wire type is consumed along
        // with it.
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                global::SytaVia.BattleVerifyInfo value4;
                // This type is never created here, so a null target at this point stops the read
                // with an exception instead of producing an object.
                if (obj == null) {
                    TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageReqBase));
                    obj = null;
                }
                // The existing BattleVerifyInfo is passed to the nested Read so incoming fields
                // are merged into it rather than replacing it. StartSubItem limits the reader to
                // the sub-message's length prefix, and EndSubItem must be called with the same
                // token to restore the outer message.
                value4 = obj.BattleVerifyInfo;
                SubItemToken token3 = ProtoReader.StartSubItem(reader);
                global::SytaVia.BattleVerifyInfo cur = CLPacketSerializer.Read(value4, reader);
                ProtoReader.EndSubItem(token3, reader);
                global::SytaVia.BattleVerifyInfo key = cur;
                // The nested result is only assigned when non-null, so a null result cannot erase
                // the current BattleVerifyInfo.
                if (key == null) {
                } else {
                    obj.BattleVerifyInfo = key;
                }
                continue;
            }
            if (obj == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageReqBase));
                obj = null;
            }
            // Unknown field numbers are skipped by wire type rather than rejected, so messages
            // carrying extra fields still parse.
            reader.SkipField();
        }
        // Reached when the message has no fields at all. With a null obj the same exception is
        // thrown as inside the loop.
        if (obj == null) {
            TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageReqBase));
            obj = null;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a PartyPlayAnsBase as a single optional field. Only the exact type is accepted: an
    /// instance of a derived class makes ThrowUnexpectedSubtype throw before anything is written.
    /// </summary>
    private static void Write(global::SytaVia.PartyPlayAnsBase obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::SytaVia.PartyPlayAnsBase)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.PartyPlayAnsBase), obj.GetType());
        }
        long value1 = obj.PcId;
        // Protobuf omits default values, so a PcId of 0 produces no bytes at all. The reader then
        // leaves the target's PcId untouched. A PcId of 42, by contrast, is written as header (1,
        // Variant) followed by the varint 42.
        if (value1 != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(value1, writer);
        } else {
        }
    }
    
    /// <summary>
    /// Reads a PartyPlayAnsBase into a caller-supplied instance, field 1 being the 64-bit PcId.
    /// Like the FinishStageReqBase reader, it throws through ThrowCannotCreateInstance instead of
    /// allocating when obj is null.
    /// </summary>
    private static global::SytaVia.PartyPlayAnsBase Read(global::SytaVia.PartyPlayAnsBase obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                long num2;
                if (obj == null) {
                    TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.PartyPlayAnsBase));
                    obj = null;
                }
                // The varint is decoded as a signed 64-bit value, matching the WriteInt64 call
                // used by the corresponding Write.
                num2 = reader.ReadInt64();
                obj.PcId = num2;
                continue;
            }
            if (obj == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.PartyPlayAnsBase));
                obj = null;
            }
            reader.SkipField();
        }
        if (obj == null) {
            TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.PartyPlayAnsBase));
            obj = null;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes the retrieve-game-server request: Key as varint field 1 and MachineId as string field
    /// 2. Each is omitted when it holds its default value.
    /// </summary>
    private static void Write(global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket), obj.GetType());
        }
        int value1 = obj.Key;
        if (value1 != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        } else {
        }
        string key1 = obj.MachineId;
        // Only null is treated as absent here; an empty MachineId is still written with a
        // zero-length payload.
        if (key1 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(key1, writer);
        }
    }
    
    /// <summary>
    /// Reads a CLRetrieveGameServerReqPacket, creating one if obj is null. Key and MachineId are
    /// filled from fields 1 and 2, and other fields are skipped.
    /// </summary>
    private static global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket Read(global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                int num2;
                // The instance is created lazily on the first field and registered with the reader
                // through NoteObject, so the reader's reference tracking knows about it. Each
                // later branch repeats this check because any field number may arrive first.
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket value = new global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket();
                    ProtoReader.NoteObject(value, reader);
                    obj = value;
                }
                num2 = reader.ReadInt32();
                obj.Key = num2;
                continue;
            }
            if (num != 2) {
            } else {
                string str;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket value2 = new global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket();
                    ProtoReader.NoteObject(value2, reader);
                    obj = value2;
                }
                str = reader.ReadString();
                // A null string never overwrites the current MachineId; only a value actually read
                // is stored.
                if (str != null) {
                    obj.MachineId = str;
                }
                continue;
            }
            if (obj == null) {
                global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket value3 = new global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket();
                ProtoReader.NoteObject(value3, reader);
                obj = value3;
            }
            reader.SkipField();
        }
        // An empty message still returns a freshly created, registered instance with default
        // members, so the caller never receives null from this reader.
        if (obj == null) {
            global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket value4 = new global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket();
            ProtoReader.NoteObject(value4, reader);
            obj = value4;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes the game-server answer. The fields are ErrorCode (1), GameServerDomain (2),
    /// GameServerIp (3) and GameServerPort (4), each omitted when default.
    /// </summary>
    private static void Write(global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket), obj.GetType());
        }
        global::SytaVia.ContentsErrorCode value1 = obj.ErrorCode;
        // The enum is compared against 0 and sent as its underlying int. An ErrorCode whose
        // numeric value is 0 is therefore indistinguishable on the wire from a missing field.
        if (value1 != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)(value1), writer);
        } else {
        }
        string key1 = obj.GameServerDomain;
        if (key1 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(key1, writer);
        }
        string key2 = obj.GameServerIp;
        if (key2 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(key2, writer);
        }
        // The port travels as a plain int32 varint. For example, 7777 is written as header (4,
        // Variant) plus its varint, while 0 writes nothing and the reader keeps its default.
        int value2 = obj.GameServerPort;
        if (value2 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value2, writer);
        } else {
        }
    }
    
    /// <summary>
    /// Reads an LCRetrieveGameServerAnsPacket, creating the instance on demand. The four known
    /// fields are mapped back to their members, and others are skipped.
    /// </summary>
    private static global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket Read(global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                global::SytaVia.ContentsErrorCode num2;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket value = new global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                    obj = value;
                }
                // Any int read here is cast straight to ContentsErrorCode. A C# enum cast does not
                // check that the number is a defined member, so unexpected codes pass through
                // unchanged.
                num2 = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
                obj.ErrorCode = num2;
                continue;
            }
            if (num != 2) {
            } else {
                string str2;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket value2 = new global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket();
                    ProtoReader.NoteObject(value2, reader);
                    obj = value2;
                }
                str2 = reader.ReadString();
                if (str2 != null) {
                    obj.GameServerDomain = str2;
                }
                continue;
            }
            if (num != 3) {
            } else {
                string str;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket value4 = new global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket();
                    ProtoReader.NoteObject(value4, reader);
                    obj = value4;
                }
                // The server IP follows the same rule as the domain: it is assigned only when a
                // string was actually read.
                str = reader.ReadString();
                if (str != null) {
                    obj.GameServerIp = str;
                }
                continue;
            }
            if (num != 4) {
            } else {
                int num3;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket value6 = new global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket();
                    ProtoReader.NoteObject(value6, reader);
                    obj = value6;
                }
                num3 = reader.ReadInt32();
                obj.GameServerPort = num3;
                continue;
            }
            // Unknown fields still cause the instance to be created before skipping, so a message
            // made only of unknown fields yields an empty object rather than null.
            if (obj == null) {
                global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket value8 = new global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket();
                ProtoReader.NoteObject(value8, reader);
                obj = value8;
            }
            reader.SkipField();
        }
        if (obj == null) {
            global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket value10 = new global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket();
            ProtoReader.NoteObject(value10, reader);
            obj = value10;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes the representative-PC server-group request. It sends MachineIdOrAccessToken (1), each
    /// SDKMap entry as a repeated sub-message (2), ServiceMarketType (3) and VendorType (4).
    /// </summary>
    private static void Write(global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket), obj.GetType());
        }
        string key1 = obj.MachineIdOrAccessToken;
        if (key1 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key1, writer);
        }
        // A map is encoded as one length-delimited entry per key/value pair, all under field 2. A
        // map with three entries writes three separate field-2 records, and an empty map writes
        // none.
        Dictionary<global::SytaVia.SDKType, string> key2 = obj.SDKMap;
        if (key2 == null) {
        } else {
            using (Dictionary<global::SytaVia.SDKType, string>.Enumerator enumerator1 = key2.GetEnumerator()) {
                while (enumerator1.MoveNext()) {
                    KeyValuePair<global::SytaVia.SDKType, string> keyValue1 = enumerator1.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // The entry is passed as null to StartSubItem because a KeyValuePair is a
                    // value type with no object identity to track. The KeyValuePair overload of
                    // Write then emits the key and value inside the sub-item.
                    SubItemToken token1 = ProtoWriter.StartSubItem(null, writer);
                    CLPacketSerializer.Write(keyValue1, writer);
                    ProtoWriter.EndSubItem(token1, writer);
                }
            }
        }
        string key3 = obj.ServiceMarketType;
        if (key3 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(key3, writer);
        }
        string key4 = obj.VendorType;
        if (key4 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(key4, writer);
        }
    }
    
    /// <summary>
    /// Reads a CLGetRepresentPcServerGroupReqPacket, creating it when obj is null. Strings are
    /// assigned from fields 1, 3 and 4, and every field-2 record is collected into SDKMap.
    /// </summary>
    private static global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket Read(global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                string str2;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket value = new global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket();
                    ProtoReader.NoteObject(value, reader);
                    obj = value;
                }
                str2 = reader.ReadString();
                if (str2 != null) {
                    obj.MachineIdOrAccessToken = str2;
                }
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket value2 = new global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket();
                    ProtoReader.NoteObject(value2, reader);
                    obj = value2;
                }
                // New entries are added to the existing SDKMap when there is one, otherwise to a
                // new dictionary. Entries arriving across separate runs of field 2 therefore
                // accumulate instead of replacing each other.
                Dictionary<global::SytaVia.SDKType, string> result = obj.SDKMap;
                Dictionary<global::SytaVia.SDKType, string> now3 = result;
                if (result == null) {
                    result = new Dictionary<global::SytaVia.SDKType, string>();
                }
                // The current field number is remembered so that TryReadFieldHeader consumes only
                // immediately following headers with that same number. Adjacent repeated entries
                // are read in one pass without returning to the outer loop.
                int field = reader.FieldNumber;
                do {
                    SubItemToken token3 = ProtoReader.StartSubItem(reader);
                    // Each entry is read as a fresh KeyValuePair through the sibling overload and
                    // added through ICollection.Add. On a Dictionary this throws if the same
                    // SDKType key appears twice in the stream or is already present.
                    KeyValuePair<global::SytaVia.SDKType, string> key6 = CLPacketSerializer.Read(new KeyValuePair<global::SytaVia.SDKType, string>(), reader);
                    ProtoReader.EndSubItem(token3, reader);
                    ((ICollection<KeyValuePair<global::SytaVia.SDKType, string>>)result).Add(key6);
                } while (reader.TryReadFieldHeader(field));
                // The property is assigned only when a new dictionary was created. When entries
                // went into the existing one, now3 and result are the same reference, now3 becomes
                // null, and no reassignment happens. For example, if SDKMap was null and two
                // entries arrive, SDKMap is set to a new two-entry dictionary.
                now3 = ((object)now3 == (object)result) ? null : result;
                if (now3 != null) {
                    obj.SDKMap = now3;
                }
                continue;
            }
            if (num != 3) {
            } else {
                string str3;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket value4 = new global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket();
                    ProtoReader.NoteObject(value4, reader);
                    obj = value4;
                }
                str3 = reader.ReadString();
                if (str3 != null) {
                    obj.ServiceMarketType = str3;
                }
                continue;
            }
            if (num != 4) {
            } else {
                string str;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket value6 = new global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket();
                    ProtoReader.NoteObject(value6, reader);
                    obj = value6;
                }
                str = reader.ReadString();
                if (str != null) {
                    obj.VendorType = str;
                }
                continue;
            }
            if (obj == null) {
                global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket value8 = new global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket();
                ProtoReader.NoteObject(value8, reader);
                obj = value8;
            }
            reader.SkipField();
        }
        if (obj == null) {
            global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket value10 = new global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket();
            ProtoReader.NoteObject(value10, reader);
            obj = value10;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes the representative-PC answer: ErrorCode as varint field 1, then each RoleList element
    /// as a nested sub-message under field 2.
    /// </summary>
    private static void Write(global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket), obj.GetType());
        }
        global::SytaVia.ContentsErrorCode value1 = obj.ErrorCode;
        if (value1 != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)(value1), writer);
        } else {
        }
        List<global::SytaVia.UserRoleListInfo> key1 = obj.RoleList;
        if (key1 == null) {
        } else {
            using (List<global::SytaVia.UserRoleListInfo>.Enumerator enumerator1 = key1.GetEnumerator()) {
                while (enumerator1.MoveNext()) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // Unlike the map entries, the element itself is handed to StartSubItem,
                    // because UserRoleListInfo is passed as an object reference rather than a
                    // value pair. The element's own Write then fills the sub-item.
                    SubItemToken token3 = ProtoWriter.StartSubItem(enumerator1.Current, writer);
                    CLPacketSerializer.Write(enumerator1.Current, writer);
                    ProtoWriter.EndSubItem(token3, writer);
                }
            }
        }
    }
    
    /// <summary>
    /// Reads an LCGetRepresentPcServerGroupAnsPacket, creating it when obj is null. ErrorCode comes
    /// from field 1, and every field-2 record is appended to RoleList.
    /// </summary>
    private static global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket Read(global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                global::SytaVia.ContentsErrorCode num2;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket value = new global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                    obj = value;
                }
                num2 = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
                obj.ErrorCode = num2;
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket value2 = new global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket();
                    ProtoReader.NoteObject(value2, reader);
                    obj = value2;
                }
                // Elements are appended to any RoleList already on the object; existing entries
                // are kept, not cleared. A target holding one role that reads two more ends with
                // three roles.
                List<global::SytaVia.UserRoleListInfo> result = obj.RoleList;
                List<global::SytaVia.UserRoleListInfo> now3 = result;
                if (result == null) {
                    result = new List<global::SytaVia.UserRoleListInfo>();
                }
                int field = reader.FieldNumber;
                do {
                    SubItemToken token3 = ProtoReader.StartSubItem(reader);
                    // Null is passed instead of an existing element, so nothing already in the
                    // list is merged into. Each decoded element is simply appended in stream
                    // order.
                    global::SytaVia.UserRoleListInfo com = CLPacketSerializer.Read((global::SytaVia.UserRoleListInfo)null, reader);
                    ProtoReader.EndSubItem(token3, reader);
                    result.Add(com);
                } while (reader.TryReadFieldHeader(field));
                // As with the maps, RoleList is reassigned only when a new list had to be created
                // because the property was null.
                now3 = ((object)now3 == (object)result) ? null : result;
                if (now3 != null) {
                    obj.RoleList = now3;
                }
                continue;
            }
            if (obj == null) {
                global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket value4 = new global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket();
                ProtoReader.NoteObject(value4, reader);
                obj = value4;
            }
            reader.SkipField();
        }
        if (obj == null) {
            global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket value6 = new global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket();
            ProtoReader.NoteObject(value6, reader);
            obj = value6;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes the character-select request with six optional fields. These are
    /// MachineIdOrAccessToken (1), PcId (2), SDKMap entries (3), ServiceMarketType (4), VendorType
    /// (5) and VipLevel (6). The map uses the same per-entry sub-message encoding as the
    /// server-group request, but here under field 3.
    /// </summary>
    private static void Write(global::M2Share.Packet.CLPacket.CLSelectPcReqPacket obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::M2Share.Packet.CLPacket.CLSelectPcReqPacket)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CLPacket.CLSelectPcReqPacket), obj.GetType());
        }
        string key1 = obj.MachineIdOrAccessToken;
        if (key1 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key1, writer);
        }
        // A PcId of 0 is not written, so a reader cannot tell a zero id from an absent one.
        long value1 = obj.PcId;
        if (value1 != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(value1, writer);
        } else {
        }
        Dictionary<global::SytaVia.SDKType, string> key2 = obj.SDKMap;
        if (key2 == null) {
        } else {
            using (Dictionary<global::SytaVia.SDKType, string>.Enumerator enumerator1 = key2.GetEnumerator()) {
                while (enumerator1.MoveNext()) {
                    KeyValuePair<global::SytaVia.SDKType, string> keyValue1 = enumerator1.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
                    CLPacketSerializer.Write(keyValue1, writer);
                    ProtoWriter.EndSubItem(token3, writer);
                }
            }
        }
        string key3 = obj.ServiceMarketType;
        if (key3 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(key3, writer);
        }
        string key4 = obj.VendorType;
        if (key4 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(key4, writer);
        }
        // VipLevel is a short, written with WriteInt16 as a varint, and it is omitted when 0.
        short value2 = obj.VipLevel;
        if (value2 != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt16(value2, writer);
        } else {
        }
    }
    
    /// <summary>
    /// Reads a CLSelectPcReqPacket, creating it when obj is null. It handles the same six fields
    /// the Write method emits and skips any other field number.
    /// </summary>
    private static global::M2Share.Packet.CLPacket.CLSelectPcReqPacket Read(global::M2Share.Packet.CLPacket.CLSelectPcReqPacket obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                string str3;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
                    ProtoReader.NoteObject(value, reader);
                    obj = value;
                }
                str3 = reader.ReadString();
                if (str3 != null) {
                    obj.MachineIdOrAccessToken = str3;
                }
                continue;
            }
            if (num != 2) {
            } else {
                long num2;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value2 = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
                    ProtoReader.NoteObject(value2, reader);
                    obj = value2;
                }
                num2 = reader.ReadInt64();
                obj.PcId = num2;
                continue;
            }
            if (num != 3) {
            } else {
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value4 = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
                    ProtoReader.NoteObject(value4, reader);
                    obj = value4;
                }
                Dictionary<global::SytaVia.SDKType, string> result = obj.SDKMap;
                Dictionary<global::SytaVia.SDKType, string> now3 = result;
                if (result == null) {
                    result = new Dictionary<global::SytaVia.SDKType, string>();
                }
                // Repeated field-3 headers are consumed here in a single run. Entries merge into
                // an existing SDKMap, and duplicate keys throw through the dictionary's Add.
                int field = reader.FieldNumber;
                do {
                    SubItemToken token3 = ProtoReader.StartSubItem(reader);
                    KeyValuePair<global::SytaVia.SDKType, string> key6 = CLPacketSerializer.Read(new KeyValuePair<global::SytaVia.SDKType, string>(), reader);
                    ProtoReader.EndSubItem(token3, reader);
                    ((ICollection<KeyValuePair<global::SytaVia.SDKType, string>>)result).Add(key6);
                } while (reader.TryReadFieldHeader(field));
                // SDKMap is only reassigned when this read had to create the dictionary itself.
                now3 = ((object)now3 == (object)result) ? null : result;
                if (now3 != null) {
                    obj.SDKMap = now3;
                }
                continue;
            }
            if (num != 4) {
            } else {
                string str3;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value6 = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
                    ProtoReader.NoteObject(value6, reader);
                    obj = value6;
                }
                str3 = reader.ReadString();
                if (str3 != null) {
                    obj.ServiceMarketType = str3;
                }
                continue;
            }
            if (num != 5) {
            } else {
                string str;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value8 = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
                    ProtoReader.NoteObject(value8, reader);
                    obj = value8;
                }
                str = reader.ReadString();
                if (str != null) {
                    obj.VendorType = str;
                }
                continue;
            }
            if (num != 6) {
            } else {
                short num3;
                if (obj == null) {
                    global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value10 = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
                    ProtoReader.NoteObject(value10, reader);
                    obj = value10;
                }
                // ReadInt16 decodes the varint into a short, the counterpart of WriteInt16 in the
                // Write method.
                num3 = reader.ReadInt16();
                obj.VipLevel = num3;
                continue;
            }
            if (obj == null) {
                global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value12 = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
                ProtoReader.NoteObject(value12, reader);
                obj = value12;
            }
            reader.SkipField();
        }
        if (obj == null) {
            global::M2Share.Packet.CLPacket.CLSelectPcReqPacket value14 = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket();
            ProtoReader.NoteObject(value14, reader);
            obj = value14;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes the select-PC answer. It sends DeleteUserList entries as repeated sub-messages (1),
    /// then ErrorCode (2), LaytencyLoginRank (3), Uuid (4), VipWaitPoolRank (5) and WaitPoolRank
    /// (6), each skipped when null or 0.
    /// </summary>
    private static void Write(global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket), obj.GetType());
        }
        List<global::SytaVia.DeleteUserInfo> key1 = obj.DeleteUserList;
        if (key1 == null) {
        } else {
            using (List<global::SytaVia.DeleteUserInfo>.Enumerator enumerator1 = key1.GetEnumerator()) {
                while (enumerator1.MoveNext()) {
                    // Every DeleteUserInfo is written under field 1 as a length-delimited
                    // sub-message, filled in by that type's own Write. A null list writes nothing
                    // for this field.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token3 = ProtoWriter.StartSubItem(enumerator1.Current, writer);
                    CLPacketSerializer.Write(enumerator1.Current, writer);
                    ProtoWriter.EndSubItem(token3, writer);
                }
            }
        }
        global::SytaVia.ContentsErrorCode value1 = obj.ErrorCode;
        if (value1 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)(value1), writer);
        } else {
        }
        // The rank values are 64-bit varints. A rank of 0 is left out, so a reader sees the same
        // result as if the field were never sent.
        long value2 = obj.LaytencyLoginRank;
        if (value2 != 0L) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(value2, writer);
        } else {
        }
        // Uuid is a length-delimited string, skipped only when null; an empty Uuid still produces
        // a zero-length field 4.
        string key2 = obj.Uuid;
        if (key2 == null) {
        } else {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(key2, writer);
        }
        long value3 = obj.VipWaitPoolRank;
        if (value3 != 0L) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(value3, writer);
        } else {
        }
        // WaitPoolRank is the last field, keeping the output in ascending field-number order from
        // 1 to 6.
        long value4 = obj.WaitPoolRank;
        if (value4 != 0L) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt64(value4, writer);
        } else {
        }
    }
}
