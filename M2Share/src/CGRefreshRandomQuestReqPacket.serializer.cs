/*
 * Converts the random quest refresh request packet to and from protobuf form within
 * CGPacketSerializer. Write stores the Free flag as varint field 1, and Read restores it from that
 * field.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket), obj.GetType());
			bool tmp541 = obj.Free;
			// A false flag is omitted entirely. Read then never assigns Free, leaving whatever
			// value the packet's constructor sets.
			if (tmp541) 
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteBoolean(tmp541, dest);
			}
		}
		private static M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket Read(M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					// Field 1 is read as a varint boolean. Any other field number falls to the
					// default branch and is skipped.
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket();
							ProtoReader.NoteObject(obj, source);
						}
						bool tmp551 = source.ReadBoolean();
						obj.Free = tmp551;
						break;
				}
			}
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
