/*
 * Encodes and decodes GCSendQuestMissionDataPacket, whose one wire member is the int-keyed
 * QuestMissionData map in field 1. Write frames each pair as a length-prefixed sub-item and hands
 * it to the KeyValuePair writer. Read loops over field headers, skips unknown fields, and parses
 * each pair with the matching KeyValuePair reader before adding it to the map. Both sides must
 * agree on field 1 and that sub-item framing.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		/// <summary>
		/// Writes each QuestMissionDataMap entry as a separate length-delimited field-1 pair; null
		/// or empty writes nothing.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket), obj.GetType());
			Dictionary<int, global::SytaVia.QuestMissionData> tmp248 = obj.QuestMissionDataMap;
			if (tmp248 != null) 
			{
				global::System.Collections.Generic.Dictionary<global::System.Int32, global::SytaVia.QuestMissionData> sequence248 = (tmp248);
				// Pairs go out in the Dictionary's enumeration order; a reader rebuilds a map, so
				// the order does not matter to it.
				using(var iterator248 = sequence248.GetEnumerator()) {
					while(iterator248.MoveNext()) {
						global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestMissionData> item248 = iterator248.Current;
						// StartSubItem and EndSubItem must bracket the pair write so that the
						// length prefix covers exactly the key and value fields.
						ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
						SubItemToken token248;
						// The pair is a value type, so no object is passed for reference tracking.
						token248 = ProtoWriter.StartSubItem((object)null, dest);
						Write(item248, dest);
						ProtoWriter.EndSubItem(token248, dest);
					}
				}
			}
		}
		/// <summary>
		/// Reads GCSendQuestMissionDataPacket, merging entries into the existing map when obj
		/// already has one.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket Read(M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket obj, ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns zero at the end of the message or enclosing sub-item, which
			// ends the loop.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						// The instance is created and registered with NoteObject before its first
						// field is consumed.
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket();
							ProtoReader.NoteObject(obj, source);
						}
						Dictionary<int, global::SytaVia.QuestMissionData> tmp258 = obj.QuestMissionDataMap;
						Dictionary<int, global::SytaVia.QuestMissionData> questMissionDataMap;
						questMissionDataMap = (tmp258);
						if(questMissionDataMap == null) questMissionDataMap = new global::System.Collections.Generic.Dictionary<global::System.Int32, global::SytaVia.QuestMissionData>();
						int fieldNumber;
						fieldNumber = source.FieldNumber;
						// Reads the announced entry and any immediately following field-1 entries.
						do {
							global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestMissionData> tmp264 = default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestMissionData>);
							SubItemToken tmpToken3;
							tmpToken3 = ProtoReader.StartSubItem(source);
							tmp264 = Read((default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestMissionData>)), source);
							// After the sub-item closes, the pair is added through
							// ICollection.Add, which on a Dictionary throws for a key already
							// present, so a key repeated on the wire or already in a merged map
							// fails rather than overwriting.
							ProtoReader.EndSubItem(tmpToken3, source);
							((ICollection<global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestMissionData>>)questMissionDataMap).Add(tmp264);
						} while (source.TryReadFieldHeader(fieldNumber));
						// Assigns only a newly allocated map back to the property.
						global::System.Collections.Generic.Dictionary<global::System.Int32, global::SytaVia.QuestMissionData>  tmp277 = (global::System.Object.ReferenceEquals(tmp258, questMissionDataMap) ? null : (questMissionDataMap));
						if((object)tmp277 != null) obj.QuestMissionDataMap = tmp277;
						break;
				}
			}
			// For a zero-length message no header is read, so a new packet is returned instead of
			// null.
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.GCSendQuestMissionDataPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
