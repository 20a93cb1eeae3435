/*
 * Converts the quest accumulate data packet, whose only content is a map from int keys to
 * QuestAccumulateData, to and from protobuf form within CGPacketSerializer. The map travels as
 * repeated field 1. Each entry is a nested message handled by the KeyValuePair overloads of Write
 * and Read. Read merges the incoming entries into a dictionary the packet already holds, or into a
 * new one it then assigns.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket), obj.GetType());
			Dictionary<int, global::SytaVia.QuestAccumulateData> tmp321 = obj.QuestAccumulateDataMap;
			// A null map writes nothing. Each pair is written as its own length-delimited field 1
			// entry, in the dictionary's enumeration order.
			if (tmp321 != null) 
			{
				global::System.Collections.Generic.Dictionary<global::System.Int32, global::SytaVia.QuestAccumulateData> sequence321 = (tmp321);
				using(var iterator321 = sequence321.GetEnumerator()) {
					while(iterator321.MoveNext()) {
						global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestAccumulateData> item321 = iterator321.Current;
						ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
						SubItemToken token321;
						// A null object is passed because the entry is a value-type pair with no
						// reference for NoteObject tracking.
						token321 = ProtoWriter.StartSubItem((object)null, dest);
						Write(item321, dest);
						ProtoWriter.EndSubItem(token321, dest);
					}
				}
			}
		}
		private static M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket Read(M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket();
							ProtoReader.NoteObject(obj, source);
						}
						// An existing dictionary is reused and added to, so entries from earlier
						// field 1 runs are kept.
						Dictionary<int, global::SytaVia.QuestAccumulateData> tmp331 = obj.QuestAccumulateDataMap;
						Dictionary<int, global::SytaVia.QuestAccumulateData> questAccumulateDataMap;
						questAccumulateDataMap = (tmp331);
						if(questAccumulateDataMap == null) questAccumulateDataMap = new global::System.Collections.Generic.Dictionary<global::System.Int32, global::SytaVia.QuestAccumulateData>();
						int fieldNumber;
						fieldNumber = source.FieldNumber;
						// This loop takes each consecutive field 1 header, reading one key/value
						// sub-message per pass until a different field appears.
						do {
							global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestAccumulateData> tmp337 = default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestAccumulateData>);
							SubItemToken tmpToken4;
							tmpToken4 = ProtoReader.StartSubItem(source);
							tmp337 = Read((default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestAccumulateData>)), source);
							ProtoReader.EndSubItem(tmpToken4, source);
							((ICollection<global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::SytaVia.QuestAccumulateData>>)questAccumulateDataMap).Add(tmp337);
						} while (source.TryReadFieldHeader(fieldNumber));
						// The property is only assigned when a new dictionary was created here; a
						// reused one was filled in place.
						global::System.Collections.Generic.Dictionary<global::System.Int32, global::SytaVia.QuestAccumulateData>  tmp350 = (global::System.Object.ReferenceEquals(tmp331, questAccumulateDataMap) ? null : (questAccumulateDataMap));
						if((object)tmp350 != null) obj.QuestAccumulateDataMap = tmp350;
						break;
				}
			}
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.GCSendQuestAccumulateDataPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
