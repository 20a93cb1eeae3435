/*
 * Converts the quest mission reward answer packet to and from protobuf form within
 * CGPacketSerializer. Its only field is the error code, sent as an int varint in field 1. Read
 * restores it, skips other fields and always returns a packet.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket), obj.GetType());
			global::SytaVia.ContentsErrorCode tmp516 = obj.ErrorCode;
			// A default error code is omitted, so that outcome is sent as an empty message.
			if (tmp516 != default(global::SytaVia.ContentsErrorCode)) 
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)tmp516, dest);
			}
		}
		private static M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket Read(M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						// The value is cast straight to the enum. A number with no named member is
						// kept as is, without an error.
						global::SytaVia.ContentsErrorCode tmp526 = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
						obj.ErrorCode = tmp526;
						break;
				}
			}
			// Reached only when no field header arrived; a new packet is still created and
			// registered.
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestMissionRewardAnsPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
