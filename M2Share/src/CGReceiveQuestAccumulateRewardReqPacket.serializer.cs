/*
 * Converts the quest accumulate reward request packet to and from the protobuf wire format inside
 * the shared CGPacketSerializer type model. Write emits the id as varint field 1 only when it is
 * nonzero. Read walks the field headers until the message ends and builds the packet from them. A
 * zero id therefore travels as an empty message and reads back as a packet whose id was never
 * assigned.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket obj, ProtoWriter dest)
		{
			// Only the exact packet type is accepted; a subclass instance throws instead of being
			// written as this type.
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket), obj.GetType());
			int tmp350 = obj.QuestAccumulateId;
			if (tmp350 != default(int)) 
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp350, dest);
			}
		}
		private static M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket Read(M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							// The packet is created on the first field seen, whatever its number,
							// and registered with NoteObject before any value is stored.
							obj = new global::M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket();
							ProtoReader.NoteObject(obj, source);
						}
						int tmp360 = source.ReadInt32();
						obj.QuestAccumulateId = tmp360;
						break;
				}
			}
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
