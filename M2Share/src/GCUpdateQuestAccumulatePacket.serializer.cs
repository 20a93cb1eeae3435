/*
 * Converts the quest accumulate update packet, typed GCUpdateQuestAccumulateAnsPacket, to and from
 * protobuf form within CGPacketSerializer. Its single field 1 carries a QuestAccumulateData as a
 * nested length-delimited message. Write skips a null value. Read passes the existing value to the
 * nested Read and keeps the result only when it is non-null.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using System;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket), obj.GetType());
			global::SytaVia.QuestAccumulateData tmp395 = obj.QuestAccumulateData;
			// A null data object writes no field, and such a message reads back without
			// QuestAccumulateData being assigned.
			if (tmp395 != null) 
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// StartSubItem and EndSubItem bracket the nested Write so that the message's
				// length prefix covers exactly its bytes.
				SubItemToken sub395 = ProtoWriter.StartSubItem(tmp395, dest);
				Write(tmp395, dest);
				ProtoWriter.EndSubItem(sub395, dest);
			}
		}
		private static M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket Read(M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						// The existing value is handed to the nested Read. StartSubItem limits
						// that Read to the sub-message's length.
						object tmp405 = obj.QuestAccumulateData;
						SubItemToken sub405 = ProtoReader.StartSubItem(source);
						tmp405 = Read((global::SytaVia.QuestAccumulateData)tmp405, source);
						ProtoReader.EndSubItem(sub405, source);
						global::SytaVia.QuestAccumulateData tmp398 = ((global::SytaVia.QuestAccumulateData)tmp405);
						// Only a non-null result replaces the property.
						if(tmp398 != null) obj.QuestAccumulateData = tmp398;
						break;
				}
			}
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.GCUpdateQuestAccumulateAnsPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
