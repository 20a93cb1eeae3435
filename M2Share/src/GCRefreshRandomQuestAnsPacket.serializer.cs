/*
 * Writes the random quest refresh answer packet in protobuf form for CGPacketSerializer. It sends
 * an error code as field 1, each random quest as a nested message in repeated field 2 and the
 * Refresh flag as field 3.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.GCRefreshRandomQuestAnsPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRefreshRandomQuestAnsPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRefreshRandomQuestAnsPacket), obj.GetType());
			global::SytaVia.ContentsErrorCode tmp564 = obj.ErrorCode;
			if (tmp564 != default(global::SytaVia.ContentsErrorCode)) 
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)tmp564, dest);
			}
			List<global::SytaVia.SimpleRandomQuestData> tmp574 = obj.RandomQuestList;
			// A null list writes nothing. Otherwise each element becomes its own length-delimited
			// field 2 entry, in list order.
			if (tmp574 != null) 
			{
				global::System.Collections.Generic.List<global::SytaVia.SimpleRandomQuestData> sequence574 = (tmp574);
				using(var iterator574 = sequence574.GetEnumerator()) {
					while(iterator574.MoveNext()) {
						global::SytaVia.SimpleRandomQuestData item574 = iterator574.Current;
						ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
						SubItemToken token574;
						token574 = ProtoWriter.StartSubItem((object)item574, dest);
						// The body of each nested message is produced by the SimpleQuestData
						// overload of Write, which receives the item cast to that type.
						Write((global::SytaVia.SimpleQuestData)item574, dest);
						ProtoWriter.EndSubItem(token574, dest);
					}
				}
			}
			bool tmp585 = obj.Refresh;
			// A false Refresh flag is omitted from the output.
			if (tmp585) 
			{
				ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteBoolean(tmp585, dest);
			}
		}
	}

#pragma warning restore 1591
