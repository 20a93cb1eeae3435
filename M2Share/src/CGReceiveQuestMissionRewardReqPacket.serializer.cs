/*
 * Converts the quest mission reward request packet to and from protobuf form within
 * CGPacketSerializer. Write outputs the mission id as varint field 1, skipping it when zero. Read
 * rebuilds the packet from whatever field headers arrive.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket), obj.GetType());
			int tmp484 = obj.QuestMissionId;
			// A zero id writes no bytes at all, so the message body can be empty.
			if (tmp484 != default(int)) 
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp484, dest);
			}
		}
		private static M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket Read(M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					// Unknown field numbers are skipped rather than rejected, so a sender that
					// adds fields still parses here.
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket();
							ProtoReader.NoteObject(obj, source);
						}
						int tmp494 = source.ReadInt32();
						obj.QuestMissionId = tmp494;
						break;
				}
			}
			// An empty message still yields a new, registered packet, never null.
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
