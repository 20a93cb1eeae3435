/*
 * Converts game values to and from the protobuf wire format, as static Write/Read pairs inside the
 * CGPacketSerializer type model. The pairs cover three shapes: many enums, each carried as a
 * message with a single field 1 varint; a three-float vector; and KeyValuePair entries, laid out
 * as protobuf map entries with key in field 1 and value in field 2. Every Read takes the current
 * value, loops over field headers until ReadFieldHeader returns 0, overwrites or merges what it
 * finds, skips unknown fields, and returns the result. Nested objects are handed to other
 * CGPacketSerializer Write/Read overloads between matching StartSubItem and EndSubItem calls.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;
    public  sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
			 /// <summary>
			 /// Writes one entry with the byte key as field 1 and the object value as
			 /// length-delimited field 2. The key is always written, so key 0 still produces a
			 /// header. A null value writes no field 2, and the reader then keeps whatever value it
			 /// was given.
			 /// </summary>
			 static void  Write(KeyValuePair<System.Byte, SytaVia.SimpleBattleObjItemInfo> value, global::ProtoBuf.ProtoWriter writer)
            {
				byte field_0 = value.Key;
				// The byte is widened to a varint, so keys 0 to 127 take one byte on the wire and
				// 128 to 255 take two.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteByte(field_0, writer);
				SytaVia.SimpleBattleObjItemInfo field_1 = value.Value;
				if (field_1 != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					// StartSubItem must come before the nested Write, and EndSubItem must come
					// after it with the same token. The length prefix of field 2 is only settled
					// when the sub-item is closed, so leaving out EndSubItem leaves the writer
					// inside an unfinished item.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(field_1, writer);
					CGPacketSerializer.Write(field_1, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			 /// <summary>
			 /// Starts from the key and value passed in, so any field missing from the stream keeps
			 /// its incoming value. If field 1 repeats, the last occurrence wins.
			 /// </summary>
			 static KeyValuePair<System.Byte, SytaVia.SimpleBattleObjItemInfo> Read(KeyValuePair<System.Byte, SytaVia.SimpleBattleObjItemInfo> value, global::ProtoBuf.ProtoReader reader)
            {
				byte field_key = value.Key;
				SytaVia.SimpleBattleObjItemInfo field_value = value.Value;

				int num;
				// ReadFieldHeader returns 0 at the end of the current message or sub-item, which
				// ends the loop; each Read below stops the same way.
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								field_key = reader.ReadByte();
								break;
							}
						case 2:
							{
								// The existing value goes into the nested Read, so a second field
								// 2 merges into the object built from the first one rather than
								// replacing it.
								global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								SytaVia.SimpleBattleObjItemInfo newvalue = field_value;
								SytaVia.SimpleBattleObjItemInfo newreturn = CGPacketSerializer.Read(newvalue, reader);
								global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
								// A null result from the nested Read leaves the earlier value in
								// place instead of clearing it.
								if (newreturn != null)
								{
									field_value = newreturn;
								}
								break;
							}
						default:
							{
								// Field numbers other than 1 and 2 are consumed and discarded, so
								// extra fields from a sender do not break this reader.
								reader.SkipField();
								break;
							}
					}
				}

				// KeyValuePair is immutable, so a new pair is built from the locals once the loop
				// ends; the argument only supplies the defaults.
				value = new KeyValuePair<System.Byte, SytaVia.SimpleBattleObjItemInfo>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Writes the vector as fields 1, 2 and 3, each a four-byte Fixed32 float. Components
			 /// equal to 0 are left out, so the zero vector writes nothing at all. Because -0.0f
			 /// compares equal to 0, it is dropped as well.
			 /// </summary>
			 static void  Write(global::SytaVia.SharedVector3 value, global::ProtoBuf.ProtoWriter writer)
            {
				float field_0 = value.x;
				if (field_0 != default(float))
				{
					// Fixed32 suits floats, because a float's bit pattern has no small-integer
					// form that a varint could shorten; each present component costs one header
					// byte plus four data bytes.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
					global::ProtoBuf.ProtoWriter.WriteSingle(field_0, writer);
				}
				float field_1 = value.y;
				if (field_1 != default(float))
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
					global::ProtoBuf.ProtoWriter.WriteSingle(field_1, writer);
				}
				float field_2 = value.z;
				if (field_2 != default(float))
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
					global::ProtoBuf.ProtoWriter.WriteSingle(field_2, writer);
				}
			}
			 /// <summary>
			 /// Assigns each component found in the stream into value and returns it. A component
			 /// left out because it was 0 is not reset here, so the caller gets 0 only if the value
			 /// passed in already held 0 there. For example, passing in (1,2,3) and reading a
			 /// stream that holds only field 2 = 5 returns (1,5,3).
			 /// </summary>
			 static global::SytaVia.SharedVector3 Read(global::SytaVia.SharedVector3 value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								float newvalue = reader.ReadSingle();
								value.x = newvalue;
								break;
							}
						case 2:
							{
								float newvalue = reader.ReadSingle();
								value.y = newvalue;
								break;
							}
						case 3:
							{
								float newvalue = reader.ReadSingle();
								value.z = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Writes the enum as a single-field message, with its numeric value as an Int32
			 /// varint in field 1. Unlike the vector components, the field is written even when the
			 /// value is 0. Negative values take ten bytes under protobuf's int32 encoding.
			 /// </summary>
			 static void  Write(SytaVia.TownBattleObjectType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Reads field 1 as an Int32 and casts it to the enum. A C# enum cast does not check
			 /// that the number names a defined member, so unknown numbers pass through unchanged.
			 /// If field 1 is absent, the value passed in is returned.
			 /// </summary>
			 static SytaVia.TownBattleObjectType Read(SytaVia.TownBattleObjectType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.TownBattleObjectType newvalue = (SytaVia.TownBattleObjectType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the same single-field layout as the enum writer above. For example, value 2
			 /// goes out as header byte 8 (field 1, varint) followed by one byte holding 2.
			 /// </summary>
			 static void  Write(SytaVia.ServerCondition value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// If the stream carries field 1 twice, each assignment overwrites the last, so the
			 /// later one wins.
			 /// </summary>
			 static SytaVia.ServerCondition Read(SytaVia.ServerCondition value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ServerCondition newvalue = (SytaVia.ServerCondition)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Always emits field 1, so a reader can tell "present with value 0" apart from an
			 /// empty message.
			 /// </summary>
			 static void  Write(SytaVia.ServerTag value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// An empty sub-message (ReadFieldHeader returns 0 at once) returns the argument
			 /// unchanged, so the caller's default is what it gets.
			 /// </summary>
			 static SytaVia.ServerTag Read(SytaVia.ServerTag value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ServerTag newvalue = (SytaVia.ServerTag)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Values from 0 to 127 fit in a single varint byte after the one-byte header.
			 /// </summary>
			 static void  Write(SytaVia.VisibleType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Any other field number goes to SkipField, which consumes that field's payload
			 /// according to its wire type before the loop reads the next header.
			 /// </summary>
			 static SytaVia.VisibleType Read(SytaVia.VisibleType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.VisibleType newvalue = (SytaVia.VisibleType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Written like the other single-field enums; the (int) conversion determines the
			 /// varint that goes on the wire.
			 /// </summary>
			 static void  Write(SytaVia.ServerStateType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// The cast from Int32 performs no range check, so a number from a peer with more
			 /// members than this build knows is kept as a raw value.
			 /// </summary>
			 static SytaVia.ServerStateType Read(SytaVia.ServerStateType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ServerStateType newvalue = (SytaVia.ServerStateType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Writes field 1 unconditionally.
			 /// </summary>
			 static void  Write(SytaVia.ServerType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Returns the argument if no field 1 arrives, otherwise the last field 1 read.
			 /// </summary>
			 static SytaVia.ServerType Read(SytaVia.ServerType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ServerType newvalue = (SytaVia.ServerType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Converts to int before writing, the same way as the other enum writers, so the
			 /// encoding is identical even though the reader below narrows the value.
			 /// </summary>
			 static void  Write(SytaVia.GameConfigType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 static SytaVia.GameConfigType Read(SytaVia.GameConfigType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								// Unlike the other enum readers, the Int32 passes through a
								// checked conversion to short before the enum cast. A value
								// outside -32768 to 32767 therefore throws OverflowException
								// instead of being truncated. For example, 40000 throws, while
								// 1200 becomes GameConfigType 1200.
								SytaVia.GameConfigType newvalue = (SytaVia.GameConfigType)checked((short)reader.ReadInt32());
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the single-field layout; value 300 takes two varint bytes after the header,
			 /// because it is at least 128 but below 16384.
			 /// </summary>
			 static void  Write(SytaVia.OperationEventCategory value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Reads field 1 with no range check on the cast, as the other enum readers do.
			 /// </summary>
			 static SytaVia.OperationEventCategory Read(SytaVia.OperationEventCategory value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.OperationEventCategory newvalue = (SytaVia.OperationEventCategory)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is written even for 0.
			 /// </summary>
			 static void  Write(SytaVia.OperationEventType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Extra fields are skipped, and the last field 1 wins.
			 /// </summary>
			 static SytaVia.OperationEventType Read(SytaVia.OperationEventType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.OperationEventType newvalue = (SytaVia.OperationEventType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the same layout: header byte, then the varint of the int value.
			 /// </summary>
			 static void  Write(SytaVia.OperationEventRecycleType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Absent field 1 means the passed-in value comes back unchanged.
			 /// </summary>
			 static SytaVia.OperationEventRecycleType Read(SytaVia.OperationEventRecycleType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.OperationEventRecycleType newvalue = (SytaVia.OperationEventRecycleType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Always writes field 1.
			 /// </summary>
			 static void  Write(SytaVia.OperationEventReqType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Casts without validation, so undefined numbers survive the round trip.
			 /// </summary>
			 static SytaVia.OperationEventReqType Read(SytaVia.OperationEventReqType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.OperationEventReqType newvalue = (SytaVia.OperationEventReqType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the same single-field varint layout as the other enums.
			 /// </summary>
			 static void  Write(SytaVia.OperationEventMenuType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// The last field 1 wins, and any other field is skipped.
			 /// </summary>
			 static SytaVia.OperationEventMenuType Read(SytaVia.OperationEventMenuType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.OperationEventMenuType newvalue = (SytaVia.OperationEventMenuType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is always present in the output.
			 /// </summary>
			 static void  Write(SytaVia.OperationEventLabelType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Returns the argument when the message holds no field 1.
			 /// </summary>
			 static SytaVia.OperationEventLabelType Read(SytaVia.OperationEventLabelType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.OperationEventLabelType newvalue = (SytaVia.OperationEventLabelType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Writes the enum value into field 1 as an Int32 varint; 0 still produces two bytes,
			 /// the header and the value.
			 /// </summary>
			 static void  Write(SytaVia.ContentsErrorCode value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// An unrecognized number is cast into the enum as it stands rather than rejected, so
			 /// callers comparing against known members must allow for values outside them.
			 /// </summary>
			 static SytaVia.ContentsErrorCode Read(SytaVia.ContentsErrorCode value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ContentsErrorCode newvalue = (SytaVia.ContentsErrorCode)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the single-field enum layout.
			 /// </summary>
			 static void  Write(SytaVia.AdditionalEventType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Reads field 1 and casts it; other fields are skipped.
			 /// </summary>
			 static SytaVia.AdditionalEventType Read(SytaVia.AdditionalEventType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.AdditionalEventType newvalue = (SytaVia.AdditionalEventType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is always written, even when the value is 0.
			 /// </summary>
			 static void  Write(SytaVia.AdditionalBonusType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Returns the last field 1 read, or the argument if there is none.
			 /// </summary>
			 static SytaVia.AdditionalBonusType Read(SytaVia.AdditionalBonusType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.AdditionalBonusType newvalue = (SytaVia.AdditionalBonusType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// The long key is always written as field 1, and the string value goes in field 2
			 /// only when it is non-null. An empty string is non-null, so it is written as a
			 /// zero-length field 2 and comes back as empty rather than null.
			 /// </summary>
			 static void  Write(KeyValuePair<System.Int64, System.String> value, global::ProtoBuf.ProtoWriter writer)
            {
				long field_0 = value.Key;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				// Negative keys take ten varint bytes, because int64 varints carry no zig-zag
				// step; for example -1 becomes ten bytes.
				global::ProtoBuf.ProtoWriter.WriteInt64(field_0, writer);
				string field_1 = value.Value;
				if (field_1 != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(field_1, writer);
				}
			}
			 /// <summary>
			 /// The last field 1 sets the key. Field 2 replaces the value only when ReadString
			 /// returns non-null; otherwise the incoming value stays.
			 /// </summary>
			 static KeyValuePair<System.Int64, System.String> Read(KeyValuePair<System.Int64, System.String> value, global::ProtoBuf.ProtoReader reader)
            {
				long field_key = value.Key;
				string field_value = value.Value;

				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								field_key = reader.ReadInt64();
								break;
							}
						case 2:
							{
								string newvalue = reader.ReadString();
								if (newvalue != null)
								{
									field_value = newvalue;
								}
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				value = new KeyValuePair<System.Int64, System.String>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Uses the single-field enum layout in field 1.
			 /// </summary>
			 static void  Write(SytaVia.GuildLogType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Casts the Int32 with no range check and skips all other fields.
			 /// </summary>
			 static SytaVia.GuildLogType Read(SytaVia.GuildLogType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.GuildLogType newvalue = (SytaVia.GuildLogType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is written unconditionally.
			 /// </summary>
			 static void  Write(SytaVia.ChatChannelType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Returns the argument if field 1 is absent.
			 /// </summary>
			 static SytaVia.ChatChannelType Read(SytaVia.ChatChannelType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ChatChannelType newvalue = (SytaVia.ChatChannelType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the same single-field layout as the other enums.
			 /// </summary>
			 static void  Write(SytaVia.ChattingType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// If field 1 repeats, the later value wins.
			 /// </summary>
			 static SytaVia.ChattingType Read(SytaVia.ChattingType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ChattingType newvalue = (SytaVia.ChattingType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Always writes field 1 as a varint.
			 /// </summary>
			 static void  Write(SytaVia.UI_EffectType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Undefined numbers are kept as raw enum values.
			 /// </summary>
			 static SytaVia.UI_EffectType Read(SytaVia.UI_EffectType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.UI_EffectType newvalue = (SytaVia.UI_EffectType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Writes the enum into field 1.
			 /// </summary>
			 static void  Write(SytaVia.ShopType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Reads field 1 and skips all others.
			 /// </summary>
			 static SytaVia.ShopType Read(SytaVia.ShopType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ShopType newvalue = (SytaVia.ShopType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is written even for 0.
			 /// </summary>
			 static void  Write(SytaVia.TodayNoMore value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Returns the passed-in value when no field 1 is present.
			 /// </summary>
			 static SytaVia.TodayNoMore Read(SytaVia.TodayNoMore value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.TodayNoMore newvalue = (SytaVia.TodayNoMore)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the single-field enum layout.
			 /// </summary>
			 static void  Write(SytaVia.ShopCategoryType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Casts without validation; the last field 1 wins.
			 /// </summary>
			 static SytaVia.ShopCategoryType Read(SytaVia.ShopCategoryType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ShopCategoryType newvalue = (SytaVia.ShopCategoryType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is always present in the output.
			 /// </summary>
			 static void  Write(SytaVia.PackageType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Other field numbers are skipped.
			 /// </summary>
			 static SytaVia.PackageType Read(SytaVia.PackageType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.PackageType newvalue = (SytaVia.PackageType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// A null string key writes no field 1, so the reader keeps its own default key. The
			 /// bool value is always written, with false as varint 0 and true as varint 1.
			 /// </summary>
			 static void  Write(KeyValuePair<System.String, System.Boolean> value, global::ProtoBuf.ProtoWriter writer)
            {
				string field_0 = value.Key;
				if (field_0 != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(field_0, writer);
				}
				bool field_1 = value.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteBoolean(field_1, writer);
			}
			 /// <summary>
			 /// The key is replaced only by a non-null string. Field 2 overwrites the bool, with
			 /// the last occurrence winning.
			 /// </summary>
			 static KeyValuePair<System.String, System.Boolean> Read(KeyValuePair<System.String, System.Boolean> value, global::ProtoBuf.ProtoReader reader)
            {
				string field_key = value.Key;
				bool field_value = value.Value;

				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								string newvalue = reader.ReadString();
								if (newvalue != null)
								{
									field_key = newvalue;
								}
								break;
							}
						case 2:
							{
								field_value = reader.ReadBoolean();
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				value = new KeyValuePair<System.String, System.Boolean>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Both the DayOfWeek key and the StageType value go out as Int32 varints. Sunday is 0
			 /// in DayOfWeek and is still written, because neither field is tested against 0.
			 /// </summary>
			 static void  Write(KeyValuePair<System.DayOfWeek, SytaVia.StageType> value, global::ProtoBuf.ProtoWriter writer)
            {
				System.DayOfWeek field_0 = value.Key;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32((int)field_0, writer);
				SytaVia.StageType field_1 = value.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32((int)field_1, writer);
			}
			 /// <summary>
			 /// Each field is cast without a range check, so key 9 becomes a DayOfWeek value that
			 /// names no day instead of causing an error.
			 /// </summary>
			 static KeyValuePair<System.DayOfWeek, SytaVia.StageType> Read(KeyValuePair<System.DayOfWeek, SytaVia.StageType> value, global::ProtoBuf.ProtoReader reader)
            {
				System.DayOfWeek field_key = value.Key;
				SytaVia.StageType field_value = value.Value;

				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								field_key = (System.DayOfWeek)reader.ReadInt32();
								break;
							}
						case 2:
							{
								field_value = (SytaVia.StageType)reader.ReadInt32();
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				value = new KeyValuePair<System.DayOfWeek, SytaVia.StageType>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Writes each array element under its own header (unpacked form), so a three-element
			 /// key produces three field 1 entries. Null and empty arrays both write nothing, so
			 /// the reader cannot tell them apart.
			 /// </summary>
			 static void  Write(KeyValuePair<System.Int32[], System.Int32[]> value, global::ProtoBuf.ProtoWriter writer)
            {
				int[] field_0 = value.Key;
				if (field_0 != null)
				{
					int[] array = field_0;
					for (int i = 0; i < array.Length; i++)
					{
						int num = array[i];
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
						global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
					}
				}
				int[] field_1 = value.Value;
				if (field_1 != null)
				{
					int[] array = field_1;
					for (int i = 0; i < array.Length; i++)
					{
						int num = array[i];
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
						global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
					}
				}
			}
			 /// <summary>
			 /// Each field 1 or field 2 run is appended to the array already held, starting from
			 /// the arrays passed in. Both the packed and the unpacked wire forms are accepted.
			 /// </summary>
			 static KeyValuePair<System.Int32[], System.Int32[]> Read(KeyValuePair<System.Int32[], System.Int32[]> value, global::ProtoBuf.ProtoReader reader)
            {
				int[] field_key = value.Key;
				int[] field_value = value.Value;

				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								List<int> newvalue = new List<int>();
								// Packed form: a length-delimited block of varints, read until
								// HasSubValue reports that the block has no more data.
								if (reader.WireType == global::ProtoBuf.WireType.String)
								{
									global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
									while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
									{
										newvalue.Add(reader.ReadInt32());
									}
									global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
								}
								else
								{
									// Unpacked form: the first element sits under the header
									// already read. TryReadFieldHeader consumes further headers
									// only while they carry the same field number, so a run of
									// repeats is read in one pass and reading stops at the first
									// different field.
									int fieldNum = reader.FieldNumber;
									do
									{
										newvalue.Add(reader.ReadInt32());
									}
									while (reader.TryReadFieldHeader(fieldNum));
								}
								// Appending rather than replacing: earlier elements, from the
								// argument or from earlier runs, are copied to the front. For
								// example, key [5] plus a packed run of 7 and 8, then an unpacked
								// 9, gives [5,7,8] after the first run and [5,7,8,9] after the
								// second.
								int oldLength = field_key?.Length ?? 0;
								int[] array = new int[oldLength + newvalue.Count];
								if (oldLength != 0)
								{
									field_key.CopyTo(array, 0);
								}
								newvalue.CopyTo(array, oldLength);
								int[] newarr = array;
								if (array != null)
								{
									field_key = newarr;
								}
								break;
							}
						case 2:
							{
								List<int> newvalue = new List<int>();
								if (reader.WireType == global::ProtoBuf.WireType.String)
								{
									global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
									while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
									{
										newvalue.Add(reader.ReadInt32());
									}
									global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
								}
								else
								{
									int fieldNum = reader.FieldNumber;
									do
									{
										newvalue.Add(reader.ReadInt32());
									}
									while (reader.TryReadFieldHeader(fieldNum));
								}
								// The value array grows the same way. A null starting array counts
								// as length 0, so the first run becomes the whole array.
								int oldLength = field_value?.Length ?? 0;
								int[] array = new int[oldLength + newvalue.Count];
								if (oldLength != 0)
								{
									field_value.CopyTo(array, 0);
								}
								newvalue.CopyTo(array, oldLength);
								int[] newarr = array;
								if (array != null)
								{
									field_value = newarr;
								}
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				value = new KeyValuePair<System.Int32[], System.Int32[]>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Both the DayOfWeek key and the int value are always written as varints, including
			 /// 0.
			 /// </summary>
			 static void  Write(KeyValuePair<System.DayOfWeek, System.Int32> value, global::ProtoBuf.ProtoWriter writer)
            {
				System.DayOfWeek field_0 = value.Key;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32((int)field_0, writer);
				int field_1 = value.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_1, writer);
			}
			 /// <summary>
			 /// Casts field 1 to DayOfWeek without checking it and reads field 2 as a plain Int32;
			 /// the last occurrence of each wins.
			 /// </summary>
			 static KeyValuePair<System.DayOfWeek, System.Int32> Read(KeyValuePair<System.DayOfWeek, System.Int32> value, global::ProtoBuf.ProtoReader reader)
            {
				System.DayOfWeek field_key = value.Key;
				int field_value = value.Value;

				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								field_key = (System.DayOfWeek)reader.ReadInt32();
								break;
							}
						case 2:
							{
								field_value = reader.ReadInt32();
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				value = new KeyValuePair<System.DayOfWeek, System.Int32>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Uses the single-field enum layout.
			 /// </summary>
			 static void  Write(SytaVia.ShopFunctionCheckType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Reads field 1 as the enum and skips the rest.
			 /// </summary>
			 static SytaVia.ShopFunctionCheckType Read(SytaVia.ShopFunctionCheckType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ShopFunctionCheckType newvalue = (SytaVia.ShopFunctionCheckType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is always written.
			 /// </summary>
			 static void  Write(SytaVia.ShopFunctionType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Returns the argument when no field 1 arrives.
			 /// </summary>
			 static SytaVia.ShopFunctionType Read(SytaVia.ShopFunctionType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ShopFunctionType newvalue = (SytaVia.ShopFunctionType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Writes the enum into field 1 as a varint.
			 /// </summary>
			 static void  Write(SytaVia.ShopFunctionProcessType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Casts without a range check; other fields are skipped.
			 /// </summary>
			 static SytaVia.ShopFunctionProcessType Read(SytaVia.ShopFunctionProcessType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ShopFunctionProcessType newvalue = (SytaVia.ShopFunctionProcessType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// The object key goes in field 1 as a nested message, and only when non-null. The int
			 /// value is always written as field 2.
			 /// </summary>
			 static void  Write(KeyValuePair<SytaVia.NpcCacheData, System.Int32> value, global::ProtoBuf.ProtoWriter writer)
            {
				SytaVia.NpcCacheData field_0 = value.Key;
				if (field_0 != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(field_0, writer);
					CGPacketSerializer.Write(field_0, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
				int field_1 = value.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_1, writer);
			}
			 /// <summary>
			 /// A repeated field 1 merges into the key object already held, because that object is
			 /// passed to the nested Read. A null result keeps the previous key.
			 /// </summary>
			 static KeyValuePair<SytaVia.NpcCacheData, System.Int32> Read(KeyValuePair<SytaVia.NpcCacheData, System.Int32> value, global::ProtoBuf.ProtoReader reader)
            {
				SytaVia.NpcCacheData field_key = value.Key;
				int field_value = value.Value;

				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								SytaVia.NpcCacheData newvalue = field_key;
								SytaVia.NpcCacheData newreturn = CGPacketSerializer.Read(newvalue, reader);
								global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
								if (newreturn != null)
								{
									field_key = newreturn;
								}
								break;
							}
						case 2:
							{
								field_value = reader.ReadInt32();
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				value = new KeyValuePair<SytaVia.NpcCacheData, System.Int32>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Uses the same layout as the NpcCacheData entry: a nested key in field 1 when
			 /// non-null, and the int in field 2 always.
			 /// </summary>
			 static void  Write(KeyValuePair<SytaVia.PcCacheData, System.Int32> value, global::ProtoBuf.ProtoWriter writer)
            {
				SytaVia.PcCacheData field_0 = value.Key;
				if (field_0 != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(field_0, writer);
					CGPacketSerializer.Write(field_0, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
				int field_1 = value.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_1, writer);
			}
			 /// <summary>
			 /// The key merges through the nested Read as above, and the last field 2 sets the
			 /// count.
			 /// </summary>
			 static KeyValuePair<SytaVia.PcCacheData, System.Int32> Read(KeyValuePair<SytaVia.PcCacheData, System.Int32> value, global::ProtoBuf.ProtoReader reader)
            {
				SytaVia.PcCacheData field_key = value.Key;
				int field_value = value.Value;

				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								SytaVia.PcCacheData newvalue = field_key;
								SytaVia.PcCacheData newreturn = CGPacketSerializer.Read(newvalue, reader);
								global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
								if (newreturn != null)
								{
									field_key = newreturn;
								}
								break;
							}
						case 2:
							{
								field_value = reader.ReadInt32();
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				value = new KeyValuePair<SytaVia.PcCacheData, System.Int32>(field_key, field_value);
				return value;
			}
			 /// <summary>
			 /// Uses the single-field enum layout.
			 /// </summary>
			 static void  Write(SytaVia.BattleTeamType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Reads field 1, skips the rest, and returns the argument if nothing matches.
			 /// </summary>
			 static SytaVia.BattleTeamType Read(SytaVia.BattleTeamType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.BattleTeamType newvalue = (SytaVia.BattleTeamType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is always written.
			 /// </summary>
			 static void  Write(SytaVia.PvpSearchDirection value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Undefined numbers pass through the cast unchanged.
			 /// </summary>
			 static SytaVia.PvpSearchDirection Read(SytaVia.PvpSearchDirection value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.PvpSearchDirection newvalue = (SytaVia.PvpSearchDirection)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Writes the enum into field 1.
			 /// </summary>
			 static void  Write(SytaVia.UserRankType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// If field 1 repeats, the later value wins.
			 /// </summary>
			 static SytaVia.UserRankType Read(SytaVia.UserRankType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.UserRankType newvalue = (SytaVia.UserRankType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the single-field layout; 0 still writes a header and one value byte.
			 /// </summary>
			 static void  Write(SytaVia.LandEventBroadcastType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Returns the passed-in value when field 1 is absent.
			 /// </summary>
			 static SytaVia.LandEventBroadcastType Read(SytaVia.LandEventBroadcastType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.LandEventBroadcastType newvalue = (SytaVia.LandEventBroadcastType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}			 static void  Write(SytaVia.RandomShopCategory value, global::ProtoBuf.ProtoWriter writer)
            {
				// The RandomShopCategory writer follows the same single-field layout, always
				// writing field 1 as an Int32 varint.
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Casts without validation and skips unknown fields.
			 /// </summary>
			 static SytaVia.RandomShopCategory Read(SytaVia.RandomShopCategory value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.RandomShopCategory newvalue = (SytaVia.RandomShopCategory)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Field 1 is written even when the value is 0.
			 /// </summary>
			 static void  Write(SytaVia.PaymentCountType value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Reads field 1 into the enum; the last one wins.
			 /// </summary>
			 static SytaVia.PaymentCountType Read(SytaVia.PaymentCountType value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.PaymentCountType newvalue = (SytaVia.PaymentCountType)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
			 /// <summary>
			 /// Uses the single-field enum layout.
			 /// </summary>
			 static void  Write(SytaVia.ReturnToMainReason value, global::ProtoBuf.ProtoWriter writer)
            {
				int field_0 = (int)value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(field_0, writer);
			}
			 /// <summary>
			 /// Like every enum reader here, returns the argument untouched when the message is
			 /// empty, and otherwise returns the last field 1 cast to the enum.
			 /// </summary>
			 static SytaVia.ReturnToMainReason Read(SytaVia.ReturnToMainReason value, global::ProtoBuf.ProtoReader reader)
            {
				int num;
				while ((num = reader.ReadFieldHeader()) > 0)
				{
					switch(num)
					{
						case 1:
							{
								SytaVia.ReturnToMainReason newvalue = (SytaVia.ReturnToMainReason)reader.ReadInt32();
								value = newvalue;
								break;
							}
						default:
							{
								reader.SkipField();
								break;
							}
					}
				}

				return value;
			}
		}
