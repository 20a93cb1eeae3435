/*
 * Converts the quest mission update packet to and from protobuf form within CGPacketSerializer.
 * Its single field 1 carries a QuestMissionData as a nested length-delimited message. Write skips
 * a null value. Read passes the current value to the nested Read and stores the result only when
 * it is non-null.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using System;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket), obj.GetType());
			global::SytaVia.QuestMissionData tmp378 = obj.QuestMissionData;
			// A null mission data object produces an empty message.
			if (tmp378 != null) 
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// The sub-item token must be closed with EndSubItem after the nested Write, so
				// that the length prefix matches the written bytes.
				SubItemToken sub378 = ProtoWriter.StartSubItem(tmp378, dest);
				Write(tmp378, dest);
				ProtoWriter.EndSubItem(sub378, dest);
			}
		}
		private static M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket Read(M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket();
							ProtoReader.NoteObject(obj, source);
						}
						// The existing mission data goes into the nested Read, so a repeated field
						// 1 sees the object from the earlier one.
						object tmp388 = obj.QuestMissionData;
						SubItemToken sub388 = ProtoReader.StartSubItem(source);
						tmp388 = Read((global::SytaVia.QuestMissionData)tmp388, source);
						ProtoReader.EndSubItem(sub388, source);
						global::SytaVia.QuestMissionData tmp381 = ((global::SytaVia.QuestMissionData)tmp388);
						// A null result leaves QuestMissionData as it was.
						if(tmp381 != null) obj.QuestMissionData = tmp381;
						break;
				}
			}
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.GCUpdateQuestMissionPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
