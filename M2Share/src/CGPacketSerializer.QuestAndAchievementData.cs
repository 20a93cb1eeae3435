/*
 * Encodes and decodes guild-member, ranking, achievement and quest records in protocol-buffer form
 * for a protobuf-net TypeModel, with one static Write and one Read overload per type. Each Write
 * emits a field only when its value differs from that field's default. Each Read loops over field
 * headers until the current message or sub-item ends and skips numbers it does not know. The quest
 * types form a hierarchy: a subtype's own fields travel as a nested block under a reserved field
 * number (540, 1144 or 1148), written ahead of the base fields, and the base Read switches the
 * object to the subtype when that number appears.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;

#pragma warning disable 1591

public sealed partial class CGPacketSerializer : TypeModel
{
#line hidden
	/// <summary>
	/// Fills a GuildMemberInfo from the reader and creates one on the first field only when the
	/// caller passed null. An object passed in is updated in place and keeps any property whose
	/// field is absent. If a field number repeats, the last value read wins.
	/// </summary>
	private static SytaVia.GuildMemberInfo Read(SytaVia.GuildMemberInfo instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader yields 0 at the end of the message or current sub-item, which ends the
		// loop; any positive number is a field to dispatch.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				SytaVia.GuildMemberInfo guildMemberInfo = new SytaVia.GuildMemberInfo();
				// NoteObject registers the fresh object with the reader before any field is stored
				// into it.
				global::ProtoBuf.ProtoReader.NoteObject(guildMemberInfo, source);
				instance = guildMemberInfo;
			}
			switch (num)
			{
			case 1:
				int contributionPoint = source.ReadInt32();
				instance.ContributionPoint = contributionPoint;
				continue;
			case 2:
				int gainBattleFieldPoint = source.ReadInt32();
				instance.GainBattleFieldPoint = gainBattleFieldPoint;
				continue;
			case 3:
				int guildWarJoinCount = source.ReadInt32();
				instance.GuildWarJoinCount = guildWarJoinCount;
				continue;
			case 4:
				int guildWarJoinCountLastWeek = source.ReadInt32();
				instance.GuildWarJoinCountLastWeek = guildWarJoinCountLastWeek;
				continue;
			case 5:
				int guildWarPlayCount = source.ReadInt32();
				instance.GuildWarPlayCount = guildWarPlayCount;
				continue;
			case 6:
				int guildWarPlayCountLastWeek = source.ReadInt32();
				instance.GuildWarPlayCountLastWeek = guildWarPlayCountLastWeek;
				continue;
			case 7:
				// Decoded through protobuf-net's BclHelpers, so field 7 must carry that library's
				// DateTime encoding.
				DateTime lastUpdateTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				instance.LastUpdateTime = lastUpdateTime;
				continue;
			case 8:
				// The raw int is cast to the enum without a check, so a number with no named
				// GuildPosition member is stored as is rather than rejected.
				SytaVia.GuildPosition position = (SytaVia.GuildPosition)source.ReadInt32();
				instance.Position = position;
				continue;
			case 9:
				// Field 9 is the only 64-bit value in this record; the other numeric fields are
				// read as 32-bit integers.
				long totalWorldBossDamage = source.ReadInt64();
				instance.TotalWorldBossDamage = totalWorldBossDamage;
				continue;
			case 10:
				int worldBossEnterCount = source.ReadInt32();
				instance.WorldBossEnterCount = worldBossEnterCount;
				continue;
			default:
				// Unknown field numbers are skipped according to their wire type, so a sender can
				// add fields without breaking this reader.
				source.SkipField();
				continue;
			}
		}
		// Reached only when the message had no fields and no instance was passed in: an empty
		// payload still yields a default GuildMemberInfo, never null.
		if (instance == null)
		{
			SytaVia.GuildMemberInfo guildMemberInfo2 = new SytaVia.GuildMemberInfo();
			global::ProtoBuf.ProtoReader.NoteObject(guildMemberInfo2, source);
			instance = guildMemberInfo2;
		}
		return instance;
	}
#line default
#line hidden
	/// <summary>
	/// Writes a RankUser as up to four fields; only the exact RankUser type is accepted, and a
	/// derived instance throws before anything is written.
	/// </summary>
	private static void Write(SytaVia.RankUser instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SytaVia.RankUser))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RankUser), instance.GetType());
		}
		SytaVia.SimplePcData pcData = instance.PcData;
		// A null PcData omits field 1 entirely, and the reader then leaves its target's PcData
		// unchanged.
		if (pcData != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			// Field 1 is length-delimited: StartSubItem and EndSubItem wrap the nested
			// SimplePcData so its length prefix can be settled once the body is written. The token
			// must be handed back to EndSubItem.
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(pcData, dest);
			Write(pcData, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		double point = instance.Point;
		// Only a value equal to 0.0 is skipped (negative zero compares equal too); any other
		// value, however small, costs a header plus eight Fixed64 bytes.
		if (point != 0.0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed64, dest);
			global::ProtoBuf.ProtoWriter.WriteDouble(point, dest);
		}
		int rank = instance.Rank;
		// As a varint, a positive Rank such as 300 takes two bytes, but a negative Rank is
		// sign-extended and takes ten.
		if (rank != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(rank, dest);
		}
		global::System.Byte tier = instance.Tier;
		if (tier != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteByte(tier, dest);
		}
	}
#line default
#line hidden
	/// <summary>
	/// Reads a RankUser, merging into the passed instance when there is one and creating it on the
	/// first field otherwise.
	/// </summary>
	private static SytaVia.RankUser Read(SytaVia.RankUser instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				SytaVia.RankUser rankUser = new SytaVia.RankUser();
				global::ProtoBuf.ProtoReader.NoteObject(rankUser, source);
				instance = rankUser;
			}
			switch (num)
			{
			case 1:
				// The current PcData is handed to the nested Read as its target. The result is
				// assigned only when non-null, so this method never sets PcData to null.
				SytaVia.SimplePcData expr = instance.PcData;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				SytaVia.SimplePcData simplePcData = Read(expr, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (simplePcData != null)
				{
					instance.PcData = simplePcData;
				}
				continue;
			case 2:
				global::System.Double point = source.ReadDouble();
				instance.Point = point;
				continue;
			case 3:
				global::System.Int32 rank = source.ReadInt32();
				instance.Rank = rank;
				continue;
			case 4:
				global::System.Byte tier = source.ReadByte();
				instance.Tier = tier;
				continue;
			default:
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			SytaVia.RankUser rankUser2 = new SytaVia.RankUser();
			global::ProtoBuf.ProtoReader.NoteObject(rankUser2, source);
			instance = rankUser2;
		}
		return instance;
	}
#line default
#line hidden
	/// <summary>
	/// Writes an AchievementData as up to eight fields in field-number order, throwing first if the
	/// object is a derived type.
	/// </summary>
	private static void Write(SytaVia.AchievementData instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SytaVia.AchievementData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.AchievementData), instance.GetType());
		}
		global::System.Boolean achievement = instance.Achievement;
		if (achievement)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(achievement, dest);
		}
		global::System.Int32 id = instance.Id;
		if (id != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
		}
		SytaVia.QuestObjectiveType objectiveType = instance.ObjectiveType;
		// ACHIEVE_ACCOMPLISH_COUNT counts as the default and is left out, so for that value a
		// reader keeps whatever ObjectiveType its target already holds.
		if (objectiveType != SytaVia.QuestObjectiveType.ACHIEVE_ACCOMPLISH_COUNT)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)objectiveType, dest);
		}
		global::System.Boolean show = instance.Show;
		if (show)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(show, dest);
		}
		global::System.Int32 step = instance.Step;
		if (step != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(step, dest);
		}
		global::System.Int32 value = instance.Value1;
		if (value != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
		global::System.Int32 value2 = instance.Value2;
		if (value2 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
		}
		// Unlike Value1 and Value2, Value3 is 64-bit here and is written with WriteInt64 to match
		// ReadInt64 for field 8.
		global::System.Int64 value3 = instance.Value3;
		if (value3 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(value3, dest);
		}
	}
#line default
#line hidden
	/// <summary>
	/// Reads an AchievementData field by field, with the same create-on-first-field and
	/// skip-unknown handling as the other readers.
	/// </summary>
	private static SytaVia.AchievementData Read(SytaVia.AchievementData instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				SytaVia.AchievementData achievementData = new SytaVia.AchievementData();
				global::ProtoBuf.ProtoReader.NoteObject(achievementData, source);
				instance = achievementData;
			}
			switch (num)
			{
			case 1:
				bool achievement = source.ReadBoolean();
				instance.Achievement = achievement;
				continue;
			case 2:
				int id = source.ReadInt32();
				instance.Id = id;
				continue;
			case 3:
				SytaVia.QuestObjectiveType objectiveType = (SytaVia.QuestObjectiveType)source.ReadInt32();
				instance.ObjectiveType = objectiveType;
				continue;
			case 4:
				bool show = source.ReadBoolean();
				instance.Show = show;
				continue;
			case 5:
				int step = source.ReadInt32();
				instance.Step = step;
				continue;
			case 6:
				int value = source.ReadInt32();
				instance.Value1 = value;
				continue;
			case 7:
				int value2 = source.ReadInt32();
				instance.Value2 = value2;
				continue;
			case 8:
				long value3 = source.ReadInt64();
				instance.Value3 = value3;
				continue;
			default:
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			SytaVia.AchievementData achievementData2 = new SytaVia.AchievementData();
			global::ProtoBuf.ProtoReader.NoteObject(achievementData2, source);
			instance = achievementData2;
		}
		return instance;
	}
#line default
#line hidden
	/// <summary>
	/// Writes a SimpleQuestData or one of its subtypes. For a QuestData or SimpleRandomQuestData,
	/// the subtype's own fields go first as a nested block under field 540 or 1144, and the shared
	/// base fields 1 to 4 follow at the outer level.
	/// </summary>
	private static void Write(SytaVia.SimpleQuestData instance, global::ProtoBuf.ProtoWriter dest)
	{
		// QuestData is tested before SimpleRandomQuestData. A RandomQuestData takes the second
		// branch and nests twice: field 1144 holds field 1148, which holds the RandomQuestData
		// fields.
		if (instance is SytaVia.QuestData)
		{
			SytaVia.QuestData instance2 = instance as SytaVia.QuestData;
			// Field 540 with wire type String gives the tag (540 << 3) | 2 = 4322, which encodes
			// as a two-byte varint.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(540, global::ProtoBuf.WireType.String, dest);
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(instance2, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else if (instance is SytaVia.SimpleRandomQuestData)
		{
			SytaVia.SimpleRandomQuestData instance3 = instance as SytaVia.SimpleRandomQuestData;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1144, global::ProtoBuf.WireType.String, dest);
			SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(instance3, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
		}
		else if (instance.GetType() != typeof(SytaVia.SimpleQuestData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SimpleQuestData), instance.GetType());
		}
		// Base fields are written after the subtype block, so a reader meets field 540 or 1144
		// before any base field and can create the derived object directly.
		int id = instance.Id;
		if (id != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
		}
		global::System.Boolean receiveReward = instance.ReceiveReward;
		if (receiveReward)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(receiveReward, dest);
		}
		int value = instance.Value1;
		if (value != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
		int value2 = instance.Value2;
		if (value2 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
		}
	}
#line default
#line hidden
	/// <summary>
	/// Reads a SimpleQuestData whose concrete type is decided by the data. Field 540 yields a
	/// QuestData and field 1144 a SimpleRandomQuestData, possibly deeper; otherwise the result is
	/// the plain base type.
	/// </summary>
	private static SytaVia.SimpleQuestData Read(SytaVia.SimpleQuestData instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// No base object is created when the first field is a subtype marker, so the nested
			// Read below can build the derived object itself. For output of the Write above this
			// is the normal path, and no Merge happens.
			if (instance == null && num != 540 && num != 1144)
			{
				SytaVia.SimpleQuestData simpleQuestData = new SytaVia.SimpleQuestData();
				global::ProtoBuf.ProtoReader.NoteObject(simpleQuestData, source);
				instance = simpleQuestData;
			}
			switch (num)
			{
			case 1:
				int id = source.ReadInt32();
				instance.Id = id;
				continue;
			case 2:
				bool receiveReward = source.ReadBoolean();
				instance.ReceiveReward = receiveReward;
				continue;
			case 3:
				int value = source.ReadInt32();
				instance.Value1 = value;
				continue;
			case 4:
				int value2 = source.ReadInt32();
				instance.Value2 = value2;
				continue;
			case 540:
				// If base fields arrived first, a base object already exists. A QuestData is then
				// created and Merge carries over the values read so far. For example, Id 5 in
				// field 1 followed by field 540 gives a QuestData with Id 5 plus the nested
				// fields.
				if (instance != null && !(instance is SytaVia.QuestData))
				{
					SytaVia.QuestData newQuestData = new SytaVia.QuestData();
					global::ProtoBuf.ProtoReader.NoteObject(newQuestData, source);
					instance = (SytaVia.SimpleQuestData)global::ProtoBuf.ProtoReader.Merge(source, instance, newQuestData);
				}
				// When instance is still null, this cast gives null and the nested Read creates
				// the QuestData. The returned object replaces instance, so any later base fields
				// land on the derived type.
				SytaVia.QuestData questDataInstance = (SytaVia.QuestData)instance;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				SytaVia.QuestData questData = Read(questDataInstance, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = questData;
				continue;
			case 1144:
				// Same upgrade as for field 540, with SimpleRandomQuestData as the target; an
				// instance that already is one, including a RandomQuestData, is reused.
				if (instance != null && !(instance is SytaVia.SimpleRandomQuestData))
				{
					SytaVia.SimpleRandomQuestData newRandomQuestData = new SytaVia.SimpleRandomQuestData();
					global::ProtoBuf.ProtoReader.NoteObject(newRandomQuestData, source);
					instance = (SytaVia.SimpleQuestData)global::ProtoBuf.ProtoReader.Merge(source, instance, newRandomQuestData);
				}
				SytaVia.SimpleRandomQuestData randomQuestInstance = (SytaVia.SimpleRandomQuestData)instance;
				SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				SytaVia.SimpleRandomQuestData simpleRandomQuestData = Read(randomQuestInstance, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				instance = simpleRandomQuestData;
				continue;
			default:
				if (instance == null)
				{
					SytaVia.SimpleQuestData skippedQuestData = new SytaVia.SimpleQuestData();
					global::ProtoBuf.ProtoReader.NoteObject(skippedQuestData, source);
					instance = skippedQuestData;
				}
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			SytaVia.SimpleQuestData simpleQuestData2 = new SytaVia.SimpleQuestData();
			global::ProtoBuf.ProtoReader.NoteObject(simpleQuestData2, source);
			instance = simpleQuestData2;
		}
		return instance;
	}
#line default
#line hidden
	/// <summary>
	/// Writes a SimpleRandomQuestData and nests a RandomQuestData's own fields under field 1148
	/// before the base fields FirstLevel, Index and Rank; any other derived type throws.
	/// </summary>
	private static void Write(SytaVia.SimpleRandomQuestData instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance is SytaVia.RandomQuestData)
		{
			SytaVia.RandomQuestData instance2 = instance as SytaVia.RandomQuestData;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1148, global::ProtoBuf.WireType.String, dest);
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(instance2, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else if (instance.GetType() != typeof(SytaVia.SimpleRandomQuestData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SimpleRandomQuestData), instance.GetType());
		}
		global::System.Int16 firstLevel = instance.FirstLevel;
		// FirstLevel is a 16-bit value sent as a varint on the wire.
		if (firstLevel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt16(firstLevel, dest);
		}
		global::System.Byte index = instance.Index;
		if (index != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteByte(index, dest);
		}
		SytaVia.RandomQuestRankType rank = instance.Rank;
		// NONE is treated as the default and not written, so a missing field 3 leaves the reader's
		// target with whatever Rank it already held.
		if (rank != SytaVia.RandomQuestRankType.NONE)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)rank, dest);
		}
	}
#line default
#line hidden
	/// <summary>
	/// Reads a SimpleRandomQuestData and upgrades it to RandomQuestData when field 1148 appears,
	/// using the same null-deferral and Merge scheme as the SimpleQuestData reader.
	/// </summary>
	private static SytaVia.SimpleRandomQuestData Read(SytaVia.SimpleRandomQuestData instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null && num != 1148)
			{
				SytaVia.SimpleRandomQuestData simpleRandomQuestData = new SytaVia.SimpleRandomQuestData();
				global::ProtoBuf.ProtoReader.NoteObject(simpleRandomQuestData, source);
				instance = simpleRandomQuestData;
			}
			switch (num)
			{
			case 1:
				short firstLevel = source.ReadInt16();
				instance.FirstLevel = firstLevel;
				continue;
			case 2:
				byte index = source.ReadByte();
				instance.Index = index;
				continue;
			case 3:
				SytaVia.RandomQuestRankType rank = (SytaVia.RandomQuestRankType)source.ReadInt32();
				instance.Rank = rank;
				continue;
			case 1148:
				// An object built from earlier base fields is replaced by a RandomQuestData, and
				// Merge carries those values over. If instance is null, the cast below passes null
				// and the nested Read creates the object.
				if (instance != null && !(instance is SytaVia.RandomQuestData))
				{
					SytaVia.RandomQuestData newRandomQuestData = new SytaVia.RandomQuestData();
					global::ProtoBuf.ProtoReader.NoteObject(newRandomQuestData, source);
					instance = (SytaVia.SimpleRandomQuestData)global::ProtoBuf.ProtoReader.Merge(source, instance, newRandomQuestData);
				}
				SytaVia.RandomQuestData randomQuestInstance = (SytaVia.RandomQuestData)instance;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				SytaVia.RandomQuestData randomQuestData = Read(randomQuestInstance, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = randomQuestData;
				continue;
			default:
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			SytaVia.SimpleRandomQuestData simpleRandomQuestData2 = new SytaVia.SimpleRandomQuestData();
			global::ProtoBuf.ProtoReader.NoteObject(simpleRandomQuestData2, source);
			instance = simpleRandomQuestData2;
		}
		return instance;
	}
#line default
#line hidden
	/// <summary>
	/// Emits only the fields declared for QuestData itself, numbered from 1 again because they live
	/// in their own nested block. The inherited Id, ReceiveReward, Value1 and Value2 are written by
	/// the SimpleQuestData writer at the outer level.
	/// </summary>
	private static void Write(SytaVia.QuestData instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SytaVia.QuestData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.QuestData), instance.GetType());
		}
		global::System.Boolean achievement = instance.Achievement;
		if (achievement)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(achievement, dest);
		}
		SytaVia.QuestObjectiveType objectiveType = instance.ObjectiveType;
		if (objectiveType != SytaVia.QuestObjectiveType.ACHIEVE_ACCOMPLISH_COUNT)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)objectiveType, dest);
		}
		SytaVia.QuestType type = instance.Type;
		// DAILY_PC is treated as the default and left out, just as ACHIEVE_ACCOMPLISH_COUNT is for
		// field 2.
		if (type != SytaVia.QuestType.DAILY_PC)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)type, dest);
		}
		int value = instance.Value3;
		if (value != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
	}
#line default
#line hidden
	/// <summary>
	/// When called from the field-540 case, the instance is either null or an object already
	/// upgraded with the base values read earlier, and this method adds only QuestData's own
	/// fields.
	/// </summary>
	private static SytaVia.QuestData Read(SytaVia.QuestData instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				SytaVia.QuestData questData = new SytaVia.QuestData();
				global::ProtoBuf.ProtoReader.NoteObject(questData, source);
				instance = questData;
			}
			switch (num)
			{
			case 1:
				bool achievement = source.ReadBoolean();
				instance.Achievement = achievement;
				continue;
			case 2:
				SytaVia.QuestObjectiveType objectiveType = (SytaVia.QuestObjectiveType)source.ReadInt32();
				instance.ObjectiveType = objectiveType;
				continue;
			case 3:
				SytaVia.QuestType type = (SytaVia.QuestType)source.ReadInt32();
				instance.Type = type;
				continue;
			case 4:
				int value = source.ReadInt32();
				instance.Value3 = value;
				continue;
			default:
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			SytaVia.QuestData questData2 = new SytaVia.QuestData();
			global::ProtoBuf.ProtoReader.NoteObject(questData2, source);
			instance = questData2;
		}
		return instance;
	}
#line default
#line hidden
	/// <summary>
	/// Uses the same four field numbers and defaults as the QuestData writer, for the
	/// RandomQuestData block that sits under field 1148 inside the SimpleRandomQuestData block.
	/// </summary>
	private static void Write(SytaVia.RandomQuestData instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SytaVia.RandomQuestData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RandomQuestData), instance.GetType());
		}
		global::System.Boolean achievement = instance.Achievement;
		if (achievement)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(achievement, dest);
		}
		SytaVia.QuestObjectiveType objectiveType = instance.ObjectiveType;
		if (objectiveType != SytaVia.QuestObjectiveType.ACHIEVE_ACCOMPLISH_COUNT)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)objectiveType, dest);
		}
		SytaVia.QuestType type = instance.Type;
		if (type != SytaVia.QuestType.DAILY_PC)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)type, dest);
		}
		int value = instance.Value3;
		if (value != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
	}
#line default
#line hidden
	/// <summary>
	/// Mirrors the QuestData reader for RandomQuestData. Field numbers restart at 1 inside the
	/// nested block, so they do not clash with the base fields of the outer levels.
	/// </summary>
	private static SytaVia.RandomQuestData Read(SytaVia.RandomQuestData instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				SytaVia.RandomQuestData randomQuestData = new SytaVia.RandomQuestData();
				global::ProtoBuf.ProtoReader.NoteObject(randomQuestData, source);
				instance = randomQuestData;
			}
			switch (num)
			{
			case 1:
				bool achievement = source.ReadBoolean();
				instance.Achievement = achievement;
				continue;
			case 2:
				SytaVia.QuestObjectiveType objectiveType = (SytaVia.QuestObjectiveType)source.ReadInt32();
				instance.ObjectiveType = objectiveType;
				continue;
			case 3:
				SytaVia.QuestType type = (SytaVia.QuestType)source.ReadInt32();
				instance.Type = type;
				continue;
			case 4:
				int value = source.ReadInt32();
				instance.Value3 = value;
				continue;
			default:
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			SytaVia.RandomQuestData randomQuestData2 = new SytaVia.RandomQuestData();
			global::ProtoBuf.ProtoReader.NoteObject(randomQuestData2, source);
			instance = randomQuestData2;
		}
		return instance;
	}
#line default
#line hidden
	/// <summary>
	/// Writes a QuestMissionData as up to four flat fields and throws on a derived type. False
	/// booleans and zero ids are left out, so an all-default mission serializes to an empty
	/// message.
	/// </summary>
	private static void Write(SytaVia.QuestMissionData instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SytaVia.QuestMissionData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.QuestMissionData), instance.GetType());
		}
		global::System.Boolean complete = instance.Complete;
		if (complete)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(complete, dest);
		}
		global::System.Int32 id = instance.Id;
		if (id != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
		}
		global::System.Int32 objectiveId = instance.ObjectiveId;
		if (objectiveId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(objectiveId, dest);
		}
		global::System.Boolean receiveReward = instance.ReceiveReward;
		if (receiveReward)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(receiveReward, dest);
		}
	}
#line default
}

#pragma warning restore 1591
