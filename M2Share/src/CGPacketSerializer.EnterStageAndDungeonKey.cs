/*
 * Converts four stage and dungeon answer/notify packets to and from the protobuf wire format,
 * using protobuf-net's low-level ProtoWriter and ProtoReader. Each Write method first demands the
 * exact packet type, then emits fields in ascending field-number order and leaves out any field
 * holding its default: zero, false or null. Lists are written as repeated length-delimited
 * sub-items, one header per element, and each element's body goes to another Write or Read
 * overload of this partial class. Each Read method loops over field headers and creates the packet
 * on first need, registering it with the reader. Unknown fields are skipped, and a message with no
 * fields still returns a fresh instance rather than null.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Emits up to three varint fields: 1 CurrResetCount, 2 ErrorCode and 3 ItemTableId. Any that
	/// is zero is left out, so CurrResetCount 0, ErrorCode 4 and ItemTableId 7 produce only fields
	/// 2 and 3 on the wire.
	/// </summary>
	private static void Write(GCRefillDungeonKeyAnsPacket obj, ProtoWriter dest)
	{
		// Only the exact type is accepted. A subclass could carry members this writer never emits,
		// so ThrowUnexpectedSubtype is called instead of silently writing a partial message.
		if ((object)((object)obj).GetType() != (object)typeof(GCRefillDungeonKeyAnsPacket))
		{
			ThrowUnexpectedSubtype(typeof(GCRefillDungeonKeyAnsPacket), ((object)obj).GetType());
		}
		short currResetCount = obj.CurrResetCount;
		// Zero is the protobuf default, so it is not sent. When the field is absent, Read never
		// assigns the property and it keeps whatever the constructor gave it.
		if (currResetCount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt16(currResetCount, dest);
		}
		else
		{
		}
		ContentsErrorCode errorCode = obj.ErrorCode;
		// The enum is compared with its zero value and, when written, cast to Int32 as a varint,
		// which is the form Read casts back from.
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		else
		{
		}
		int itemTableId = obj.ItemTableId;
		if (itemTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(itemTableId, dest);
		}
		else
		{
		}
	}
	/// <summary>
	/// obj may be null or an existing packet to merge into. ReadFieldHeader returns 0 at the end of
	/// the message or enclosing sub-item, which ends the loop. A field seen twice keeps the last
	/// value, because each case simply overwrites the property.
	/// </summary>
	private static GCRefillDungeonKeyAnsPacket Read(GCRefillDungeonKeyAnsPacket obj, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
			}
			else
			{
				// The packet is created lazily, on the first field, and registered with the reader
				// through NoteObject before any property is assigned. The same block repeats in
				// every branch so that obj is never null when a field is stored.
				if (obj == null)
				{
					GCRefillDungeonKeyAnsPacket packet = new GCRefillDungeonKeyAnsPacket();
					ProtoReader.NoteObject(packet, source);
					obj = packet;
				}
				short currResetCount = source.ReadInt16();
				obj.CurrResetCount = currResetCount;
				continue;
			}
			if (num != 2)
			{
			}
			else
			{
				if (obj == null)
				{
					GCRefillDungeonKeyAnsPacket packet = new GCRefillDungeonKeyAnsPacket();
					ProtoReader.NoteObject(packet, source);
					obj = packet;
				}
				ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
				obj.ErrorCode = errorCode;
				continue;
			}
			if (num != 3)
			{
			}
			else
			{
				if (obj == null)
				{
					GCRefillDungeonKeyAnsPacket packet = new GCRefillDungeonKeyAnsPacket();
					ProtoReader.NoteObject(packet, source);
					obj = packet;
				}
				int itemTableId = source.ReadInt32();
				obj.ItemTableId = itemTableId;
				continue;
			}
			// An unrecognised field number still forces creation of the packet. SkipField then
			// consumes that field's payload so the next header is read from the right position.
			if (obj == null)
			{
				GCRefillDungeonKeyAnsPacket packet = new GCRefillDungeonKeyAnsPacket();
				ProtoReader.NoteObject(packet, source);
				obj = packet;
			}
			source.SkipField();
		}
		// An empty message, or one with only skipped fields, still yields a new instance, so
		// callers never get null back.
		if (obj == null)
		{
			GCRefillDungeonKeyAnsPacket packet = new GCRefillDungeonKeyAnsPacket();
			ProtoReader.NoteObject(packet, source);
			obj = packet;
		}
		return obj;
	}
	/// <summary>
	/// Writes the fifteen members as fields 1 to 15 in ascending order. Lists are not packed: each
	/// element gets its own header and length-delimited body. A null list and an empty list both
	/// write nothing, so after a round trip Read cannot tell them apart, and the property is simply
	/// not touched.
	/// </summary>
	private static void Write(GCEnterStageAnsPacket obj, ProtoWriter dest)
	{
		if ((object)((object)obj).GetType() != (object)typeof(GCEnterStageAnsPacket))
		{
			ThrowUnexpectedSubtype(typeof(GCEnterStageAnsPacket), ((object)obj).GetType());
		}
		bool autoPlay = obj.AutoPlay;
		if (autoPlay)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(autoPlay, dest);
		}
		else
		{
		}
		List<BreakInPcData> breakInList = obj.BreakInList;
		List<BreakInPcData>.Enumerator enumerator;
		SubItemToken token;
		// One SubItemToken is shared by all the list loops below, because each token is finished
		// with EndSubItem before the next StartSubItem.
		if (breakInList == null)
		{
		}
		else
		{
			enumerator = breakInList.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					BreakInPcData current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					// StartSubItem opens a length-delimited body for this element, the nested
					// Write fills in the element's own fields, and EndSubItem closes it with its
					// length. The three calls must stay paired and in this order, or the stream
					// misaligns for every later field.
					token = ProtoWriter.StartSubItem(current, dest);
					Write(current, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
		}
		BreakInType breakInType = obj.BreakInType;
		// Enum fields are written only when they are not the zero member; this covers fields 3, 5
		// and 11.
		if (breakInType != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)breakInType, dest);
		}
		else
		{
		}
		List<KeyValuePair<InstageBuffTarget, BaseSkillData>> enemyStageSkillList = obj.EnemyStageSkillList;
		if (enemyStageSkillList == null)
		{
		}
		else
		{
			List<KeyValuePair<InstageBuffTarget, BaseSkillData>>.Enumerator enumerator2 = enemyStageSkillList.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					KeyValuePair<InstageBuffTarget, BaseSkillData> current2 = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
					// The element is a KeyValuePair struct, so no object reference is passed to
					// StartSubItem. The Write overload for the pair writes key and value inside
					// the sub-item.
					token = ProtoWriter.StartSubItem(null, dest);
					Write(current2, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator2).Dispose();
			}
		}
		ContentsErrorCode errorCode = obj.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		else
		{
		}
		List<BaseSkillData> friendStageSkillList = obj.FriendStageSkillList;
		if (friendStageSkillList == null)
		{
		}
		else
		{
			List<BaseSkillData>.Enumerator enumerator3 = friendStageSkillList.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					BaseSkillData current3 = enumerator3.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
					token = ProtoWriter.StartSubItem(current3, dest);
					Write(current3, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator3).Dispose();
			}
		}
		List<GuildNpcCacheData> guildNpcDataList = obj.GuildNpcDataList;
		if (guildNpcDataList == null)
		{
		}
		else
		{
			List<GuildNpcCacheData>.Enumerator enumerator4 = guildNpcDataList.GetEnumerator();
			try
			{
				while (enumerator4.MoveNext())
				{
					GuildNpcCacheData current4 = enumerator4.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
					token = ProtoWriter.StartSubItem(current4, dest);
					Write(current4, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator4).Dispose();
			}
		}
		// The whole array goes out as one length-delimited field. Unlike scalars, an empty but
		// non-null array is still written, with length 0.
		byte[] guildSkillLv = obj.GuildSkillLv;
		if (guildSkillLv == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteBytes(guildSkillLv, dest);
		}
		bool isContinuousBattle = obj.IsContinuousBattle;
		if (isContinuousBattle)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isContinuousBattle, dest);
		}
		else
		{
		}
		bool isLandEvent = obj.IsLandEvent;
		if (isLandEvent)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isLandEvent, dest);
		}
		else
		{
		}
		LandEventStageType landEventStageType = obj.LandEventStageType;
		if (landEventStageType != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)landEventStageType, dest);
		}
		else
		{
		}
		List<GuildShareNpcReuseTimeUpdateData> reuseTimeUpdateList = obj.ReuseTimeUpdateList;
		if (reuseTimeUpdateList == null)
		{
		}
		else
		{
			List<GuildShareNpcReuseTimeUpdateData>.Enumerator enumerator5 = reuseTimeUpdateList.GetEnumerator();
			try
			{
				while (enumerator5.MoveNext())
				{
					GuildShareNpcReuseTimeUpdateData current5 = enumerator5.Current;
					ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
					token = ProtoWriter.StartSubItem(current5, dest);
					Write(current5, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator5).Dispose();
			}
		}
		List<SpawnPoint> spawnList = obj.SpawnList;
		if (spawnList == null)
		{
		}
		else
		{
			List<SpawnPoint>.Enumerator enumerator6 = spawnList.GetEnumerator();
			try
			{
				while (enumerator6.MoveNext())
				{
					SpawnPoint current6 = enumerator6.Current;
					ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
					token = ProtoWriter.StartSubItem(current6, dest);
					Write(current6, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator6).Dispose();
			}
		}
		string spawnName = obj.SpawnName;
		// Only null is left out. An empty string is written as a zero-length field 14.
		if (spawnName == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
			ProtoWriter.WriteString(spawnName, dest);
		}
		int stageId = obj.StageId;
		if (stageId != 0)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
			ProtoWriter.WriteInt32(stageId, dest);
		}
		else
		{
		}
	}
	/// <summary>
	/// Same lazy-creation and skip pattern as the refill reader, but it dispatches on the field
	/// number with a switch. Repeated fields append to the packet's existing list rather than
	/// replacing it.
	/// </summary>
	private static GCEnterStageAnsPacket Read(GCEnterStageAnsPacket obj, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// autoPlay is reused as a scratch variable for every boolean field: 1, 9 and 10.
			bool autoPlay;
			switch (num)
			{
				case 1:
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					autoPlay = source.ReadBoolean();
					obj.AutoPlay = autoPlay;
					break;
				case 2:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					// The list already on the packet is remembered in list, and a new list is made
					// only when the property is null. The comparison after the loop relies on this
					// captured reference.
					List<BreakInPcData> breakInList = obj.BreakInList;
					List<BreakInPcData> list = breakInList;
					if (breakInList == null)
					{
						breakInList = new List<BreakInPcData>();
					}
					// num now holds this field's number, so TryReadFieldHeader consumes the next
					// header only when it repeats the same field. Consecutive elements are read in
					// one pass; a different header is left for the outer loop. If the same field
					// shows up again later, this case runs again and appends to the same list.
					num = source.FieldNumber;
					do
					{
						List<BreakInPcData> breakInPcDatas = breakInList;
						SubItemToken token = ProtoReader.StartSubItem(source);
						BreakInPcData item = Read((BreakInPcData)null, source);
						ProtoReader.EndSubItem(token, source);
						breakInPcDatas.Add(item);
					}
					while (source.TryReadFieldHeader(num));
					// If the list was already on the packet, the elements were appended in place
					// and no assignment is needed. Only a newly created list is stored. Example:
					// BreakInList null and three consecutive field-2 entries give a new
					// three-element list that is assigned. An existing two-element list grows to
					// five and is left as it is.
					list = ((object)list == (object)breakInList ? null : breakInList);
					if (list != null)
					{
						obj.BreakInList = list;
					}
					break;
				}
				case 3:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					BreakInType breakInType = (BreakInType)source.ReadInt32();
					obj.BreakInType = breakInType;
					break;
				}
				case 4:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					List<KeyValuePair<InstageBuffTarget, BaseSkillData>> enemyStageSkillList = obj.EnemyStageSkillList;
					List<KeyValuePair<InstageBuffTarget, BaseSkillData>> list2 = enemyStageSkillList;
					if (enemyStageSkillList == null)
					{
						enemyStageSkillList = new List<KeyValuePair<InstageBuffTarget, BaseSkillData>>();
					}
					num = source.FieldNumber;
					do
					{
						List<KeyValuePair<InstageBuffTarget, BaseSkillData>> keyValuePairs = enemyStageSkillList;
						// A default pair is passed in as the seed because the element is a struct;
						// the pair Read overload returns the filled value, and that is what is
						// added.
						KeyValuePair<InstageBuffTarget, BaseSkillData> item2 = default(KeyValuePair<InstageBuffTarget, BaseSkillData>);
						KeyValuePair<InstageBuffTarget, BaseSkillData> value = item2;
						SubItemToken token2 = ProtoReader.StartSubItem(source);
						KeyValuePair<InstageBuffTarget, BaseSkillData> sourceValue = Read(value, source);
						ProtoReader.EndSubItem(token2, source);
						keyValuePairs.Add(sourceValue);
					}
					while (source.TryReadFieldHeader(num));
					list2 = ((object)list2 == (object)enemyStageSkillList ? null : enemyStageSkillList);
					if (list2 != null)
					{
						obj.EnemyStageSkillList = list2;
					}
					break;
				}
				case 5:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					obj.ErrorCode = errorCode;
					break;
				}
				case 6:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					List<BaseSkillData> friendStageSkillList = obj.FriendStageSkillList;
					List<BaseSkillData> list3 = friendStageSkillList;
					if (friendStageSkillList == null)
					{
						friendStageSkillList = new List<BaseSkillData>();
					}
					num = source.FieldNumber;
					do
					{
						List<BaseSkillData> baseSkillDatas = friendStageSkillList;
						SubItemToken token3 = ProtoReader.StartSubItem(source);
						BaseSkillData baseSkillDatum = Read((BaseSkillData)null, source);
						ProtoReader.EndSubItem(token3, source);
						baseSkillDatas.Add(baseSkillDatum);
					}
					while (source.TryReadFieldHeader(num));
					list3 = ((object)list3 == (object)friendStageSkillList ? null : friendStageSkillList);
					if (list3 != null)
					{
						obj.FriendStageSkillList = list3;
					}
					break;
				}
				case 7:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					List<GuildNpcCacheData> guildNpcDataList = obj.GuildNpcDataList;
					List<GuildNpcCacheData> list4 = guildNpcDataList;
					if (guildNpcDataList == null)
					{
						guildNpcDataList = new List<GuildNpcCacheData>();
					}
					num = source.FieldNumber;
					do
					{
						List<GuildNpcCacheData> guildNpcCacheDatas = guildNpcDataList;
						SubItemToken token4 = ProtoReader.StartSubItem(source);
						GuildNpcCacheData guildNpcCacheDatum = Read((GuildNpcCacheData)null, source);
						ProtoReader.EndSubItem(token4, source);
						guildNpcCacheDatas.Add(guildNpcCacheDatum);
					}
					while (source.TryReadFieldHeader(num));
					list4 = ((object)list4 == (object)guildNpcDataList ? null : guildNpcDataList);
					if (list4 != null)
					{
						obj.GuildNpcDataList = list4;
					}
					break;
				}
				case 8:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					// AppendBytes joins the incoming bytes onto any array already on the packet.
					// An existing 2-byte array followed by a 3-byte field gives 5 bytes. The null
					// check keeps the property unchanged when nothing is returned.
					byte[] guildSkillLv = ProtoReader.AppendBytes(obj.GuildSkillLv, source);
					if (guildSkillLv != null)
					{
						obj.GuildSkillLv = guildSkillLv;
					}
					break;
				}
				case 9:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					autoPlay = source.ReadBoolean();
					obj.IsContinuousBattle = autoPlay;
					break;
				}
				case 10:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					autoPlay = source.ReadBoolean();
					obj.IsLandEvent = autoPlay;
					break;
				}
				case 11:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					LandEventStageType landEventStageType = (LandEventStageType)source.ReadInt32();
					obj.LandEventStageType = landEventStageType;
					break;
				}
				case 12:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					List<GuildShareNpcReuseTimeUpdateData> reuseTimeUpdateList = obj.ReuseTimeUpdateList;
					List<GuildShareNpcReuseTimeUpdateData> list5 = reuseTimeUpdateList;
					if (reuseTimeUpdateList == null)
					{
						reuseTimeUpdateList = new List<GuildShareNpcReuseTimeUpdateData>();
					}
					num = source.FieldNumber;
					do
					{
						List<GuildShareNpcReuseTimeUpdateData> guildShareNpcReuseTimeUpdateDatas = reuseTimeUpdateList;
						SubItemToken token5 = ProtoReader.StartSubItem(source);
						GuildShareNpcReuseTimeUpdateData guildShareNpcReuseTimeUpdateDatum = Read((GuildShareNpcReuseTimeUpdateData)null, source);
						ProtoReader.EndSubItem(token5, source);
						guildShareNpcReuseTimeUpdateDatas.Add(guildShareNpcReuseTimeUpdateDatum);
					}
					while (source.TryReadFieldHeader(num));
					list5 = ((object)list5 == (object)reuseTimeUpdateList ? null : reuseTimeUpdateList);
					if (list5 != null)
					{
						obj.ReuseTimeUpdateList = list5;
					}
					break;
				}
				case 13:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					List<SpawnPoint> spawnList = obj.SpawnList;
					List<SpawnPoint> list6 = spawnList;
					if (spawnList == null)
					{
						spawnList = new List<SpawnPoint>();
					}
					num = source.FieldNumber;
					do
					{
						List<SpawnPoint> spawnPoints = spawnList;
						SubItemToken token6 = ProtoReader.StartSubItem(source);
						SpawnPoint spawnPoint = Read((SpawnPoint)null, source);
						ProtoReader.EndSubItem(token6, source);
						spawnPoints.Add(spawnPoint);
					}
					while (source.TryReadFieldHeader(num));
					list6 = ((object)list6 == (object)spawnList ? null : spawnList);
					if (list6 != null)
					{
						obj.SpawnList = list6;
					}
					break;
				}
				case 14:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					// The value is assigned only when ReadString returns non-null, so an existing
					// SpawnName is otherwise kept.
					string spawnName = source.ReadString();
					if (spawnName != null)
					{
						obj.SpawnName = spawnName;
					}
					break;
				}
				case 15:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					// num is reused to hold the StageId value. This does no harm, because the
					// while condition reassigns num from ReadFieldHeader before it is tested
					// again.
					num = source.ReadInt32();
					obj.StageId = num;
					break;
				}
				// Unknown field numbers are skipped after the packet exists, so newer senders with
				// extra fields can still be read.
				default:
				{
					if (obj == null)
					{
						GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
						ProtoReader.NoteObject(packet, source);
						obj = packet;
					}
					source.SkipField();
					break;
				}
			}
		}
		if (obj == null)
		{
			GCEnterStageAnsPacket packet = new GCEnterStageAnsPacket();
			ProtoReader.NoteObject(packet, source);
			obj = packet;
		}
		return obj;
	}
	/// <summary>
	/// Only ErrorCode is serialized, as field 1, and only when it is not the zero member. A packet
	/// whose ErrorCode is zero therefore produces an empty message body.
	/// </summary>
	private static void Write(GCFinishStageAnsPacket obj, ProtoWriter dest)
	{
		if ((object)((object)obj).GetType() != (object)typeof(GCFinishStageAnsPacket))
		{
			ThrowUnexpectedSubtype(typeof(GCFinishStageAnsPacket), ((object)obj).GetType());
		}
		ContentsErrorCode errorCode = obj.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		else
		{
		}
	}
	/// <summary>
	/// Reads field 1 into ErrorCode and skips everything else. The packet is created even when the
	/// message is empty, so the result is never null.
	/// </summary>
	private static GCFinishStageAnsPacket Read(GCFinishStageAnsPacket obj, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
			}
			else
			{
				if (obj == null)
				{
					GCFinishStageAnsPacket packet = new GCFinishStageAnsPacket();
					ProtoReader.NoteObject(packet, source);
					obj = packet;
				}
				ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
				obj.ErrorCode = errorCode;
				continue;
			}
			if (obj == null)
			{
				GCFinishStageAnsPacket packet = new GCFinishStageAnsPacket();
				ProtoReader.NoteObject(packet, source);
				obj = packet;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			GCFinishStageAnsPacket packet = new GCFinishStageAnsPacket();
			ProtoReader.NoteObject(packet, source);
			obj = packet;
		}
		return obj;
	}
	/// <summary>
	/// Writes ClearLevel as field 1, each entry of FailedStageRewardItemIdList as a repeated field
	/// 2 sub-item, and StageId as field 3. The two ints are omitted when zero and the list when
	/// null or empty.
	/// </summary>
	private static void Write(GCFinishStageNotifyPacket obj, ProtoWriter dest)
	{
		if ((object)((object)obj).GetType() != (object)typeof(GCFinishStageNotifyPacket))
		{
			ThrowUnexpectedSubtype(typeof(GCFinishStageNotifyPacket), ((object)obj).GetType());
		}
		int clearLevel = obj.ClearLevel;
		if (clearLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(clearLevel, dest);
		}
		else
		{
		}
		List<KeyValuePair<StageFinishRewardType, int>> failedStageRewardItemIdList = obj.FailedStageRewardItemIdList;
		if (failedStageRewardItemIdList == null)
		{
		}
		else
		{
			List<KeyValuePair<StageFinishRewardType, int>>.Enumerator enumerator = failedStageRewardItemIdList.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<StageFinishRewardType, int> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					// The pair is a struct, so StartSubItem gets null, as in the enemy skill list
					// above. The pair's Write overload fills the body between the start and end
					// calls.
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					Write(current, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
		}
		int stageId = obj.StageId;
		// StageId 0 is treated as unset and not written.
		if (stageId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(stageId, dest);
		}
		else
		{
		}
	}
}
