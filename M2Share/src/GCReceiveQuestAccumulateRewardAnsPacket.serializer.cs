/*
 * Converts the quest accumulate reward answer packet to and from protobuf form within
 * CGPacketSerializer. It carries an error code as field 1, a set of mail ids as repeated field 2
 * and the accumulate id as field 3. Write omits default scalars and a null set. Read accepts the
 * mail ids in both packed and unpacked layouts and merges them into any set the packet already
 * holds.
 */
#pragma warning disable 1591

using M2Share.Packet.CGPacket;
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		private static void Write(M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket))
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket), obj.GetType());
			global::SytaVia.ContentsErrorCode tmp418 = obj.ErrorCode;
			// The enum is sent as its int value, and its default value is not written at all.
			if (tmp418 != default(global::SytaVia.ContentsErrorCode)) 
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)tmp418, dest);
			}
			HashSet<long> tmp428 = obj.MailIdSet;
			// Each id becomes its own field 2 entry, in unpacked form. A null or empty set writes
			// nothing. The order follows the set's enumeration order.
			if (tmp428 != null) 
			{
				global::System.Collections.Generic.HashSet<global::System.Int64> sequence428 = (tmp428);
				using(var iterator428 = sequence428.GetEnumerator()) {
					while(iterator428.MoveNext()) {
						long item428 = iterator428.Current;
						ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
						ProtoWriter.WriteInt64(item428, dest);
					}
				}
			}
			int tmp438 = obj.QuestAccumulateId;
			if (tmp438 != default(int)) 
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp438, dest);
			}
		}
		private static M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket Read(M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						break;
					case 1:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						// The int is cast to the enum without a range check, so unknown numbers
						// survive as undefined enum values.
						global::SytaVia.ContentsErrorCode tmp448 = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
						obj.ErrorCode = tmp448;
						break;
					case 2:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						// The existing set, if any, is reused, so ids from repeated field 2 runs
						// accumulate instead of replacing earlier ones. Duplicate ids collapse
						// because the target is a HashSet.
						HashSet<long> tmp458 = obj.MailIdSet;
						HashSet<long> mailIdSet;
						mailIdSet = (tmp458);
						if(mailIdSet == null) { mailIdSet = new global::System.Collections.Generic.HashSet<global::System.Int64>(); }
						// Wire type String means a packed block: one length-delimited run of
						// varints, read until the sub-item ends.
						if (source.WireType == WireType.String)
						{
							SubItemToken tmpToken3;
							tmpToken3 = ProtoReader.StartSubItem(source);
							while(ProtoReader.HasSubValue(WireType.Variant, source))
								mailIdSet.Add(source.ReadInt64());
							ProtoReader.EndSubItem(tmpToken3, source);
						}
						else
						{
							int fieldNumber;
							fieldNumber = source.FieldNumber;
							// Unpacked form: the first value's header is already consumed. Each
							// further header carrying the same field number is taken until another
							// field appears.
							do mailIdSet.Add(source.ReadInt64()); while (source.TryReadFieldHeader(fieldNumber));
						}
						// The property is only assigned when a new set was created; if the packet
						// already had one, it was filled in place.
						global::System.Collections.Generic.HashSet<global::System.Int64> tmp488 = (global::System.Object.ReferenceEquals(tmp458, mailIdSet) ? null : mailIdSet);
						if((object)tmp488 != null) obj.MailIdSet = tmp488;
						break;
					case 3:
						if(obj == null)
						{
							obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket();
							ProtoReader.NoteObject(obj, source);
						}
						int tmp498 = source.ReadInt32();
						obj.QuestAccumulateId = tmp498;
						break;
				}
			}
			if(obj == null)
			{
				obj = new global::M2Share.Packet.CGPacket.GCReceiveQuestAccumulateRewardAnsPacket();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}

#pragma warning restore 1591
