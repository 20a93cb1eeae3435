/*
 * Reads the achievement group point update packet from protobuf form within CGPacketSerializer.
 * Field 1 holds a nested AchievementGroupData message. Unknown fields are skipped, and the method
 * always returns a packet.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket Read(M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket();
							ProtoReader.NoteObject(obj, source);
						}
						// The current data object is handed to the nested Read, so a repeated
						// field 1 sees the value left by the previous one.
						global::SytaVia.AchievementGroupData tmp419_G = obj.AchievementGroupPointData;
						SubItemToken sub419_T = ProtoReader.StartSubItem(source);
						global::SytaVia.AchievementGroupData tmp419 = Read(tmp419_G, source);
						ProtoReader.EndSubItem(sub419_T, source);
						global::SytaVia.AchievementGroupData tmp422 = tmp419;
						// A null result leaves the existing property value untouched.
						if ((object)tmp422 != null) obj.AchievementGroupPointData = tmp422;
						break;
				}
			}
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
