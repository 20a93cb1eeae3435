/*
 * Encodes and decodes guild and combat ranking records with protobuf-net's ProtoReader and
 * ProtoWriter, using one Write or Read overload per type inside the CGPacketSerializer type model.
 * Guild rank records form a small hierarchy. The base Write first emits the concrete subtype's own
 * fields as a length-delimited sub-message under a subtype tag, then the shared base fields 1 to
 * 13. The base Read turns such a tag into an instance of the matching subtype and fills in both
 * its own fields and the shared ones. Writers omit fields holding zero, null or the default enum
 * value, and readers leave a property untouched when its field is absent, so an omitted field
 * keeps whatever the target instance already held.
 */
using System;

using ProtoBuf.Meta;
using ProtoBuf;

using SytaVia;

    public sealed partial class CGPacketSerializer : TypeModel
    {
		/// <summary>
		/// Fills a CombatRankData from the current message or sub-message, reusing the caller's
		/// instance when one is passed so that absent fields keep their prior values. The instance
		/// is created and registered with NoteObject on the first field seen, or at the end if the
		/// message is empty, so the result is never null.
		/// </summary>
		private static CombatRankData Read(CombatRankData obj, ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item,
			// which ends the loop; each case consumes exactly one field's payload before
			// continuing.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						{
							// Lazy creation is repeated in every case because any field may arrive
							// first, and NoteObject must register the instance before it is
							// populated.
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							byte _BreakLimitLevel = source.ReadByte();
							obj.BreakLimitLevel = _BreakLimitLevel;
							continue;
						}
					case 2:
						{
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _ClassId = source.ReadInt32();
							obj.ClassId = _ClassId;
							continue;
						}
					case 3:
						{
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _CombatPower = source.ReadInt32();
							obj.CombatPower = _CombatPower;
							continue;
						}
					case 4:
						{
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							byte _Grade = source.ReadByte();
							obj.Grade = _Grade;
							continue;
						}
					case 5:
						{
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							long _Id = source.ReadInt64();
							obj.Id = _Id;
							continue;
						}
					case 6:
						{
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							short _Level = source.ReadInt16();
							obj.Level = _Level;
							continue;
						}
					case 7:
						{
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							// The existing PcData is handed to the nested reader so its fields are
							// merged rather than replaced; StartSubItem and EndSubItem confine
							// that reader to the sub-message's length prefix, and the property is
							// only reassigned when a non-null result comes back.
							SimplePcData tmp15 = obj.PcData;
							SubItemToken token15 = ProtoReader.StartSubItem(source);
							SimplePcData _PcData = Read(tmp15, source);
							ProtoReader.EndSubItem(token15, source);
							if (_PcData != null)
								obj.PcData = _PcData;
							continue;
						}
					case 8:
						{
							if (obj == null)
							{
								obj = new CombatRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _Rank = source.ReadInt32();
							obj.Rank = _Rank;
							continue;
						}
					default:
						if (obj == null)
						{
							obj = new CombatRankData();
							ProtoReader.NoteObject(obj, source);
						}
						// Unknown field numbers are skipped by wire type, so data carrying newer
						// fields still decodes and the extra fields are dropped.
						source.SkipField();
						continue;
				}
			}
			// An empty message, or a stream with no fields, still yields a fresh registered
			// instance instead of null.
			if (obj == null)
			{
				obj = new CombatRankData();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}

		/// <summary>
		/// Writes a guild rank record. The subtype block goes out first under its own tag as a
		/// nested length-delimited message, then the shared base fields follow in the same message.
		/// For a GuildPvpPointRankData with TotalPvpPoint 5 and Rank 3, this gives tag 685 wrapping
		/// field 1 = 5, followed by field 13 = 3.
		/// </summary>
		private static void Write(BaseGuildRankData obj, ProtoWriter dest)
		{
			// The subtype tests run in a fixed order and only the first match is written, so each
			// concrete record carries exactly one subtype block.
			GuildCombatPowerRankData objCombatPowerGuild = obj as GuildCombatPowerRankData;
			if (obj is GuildCombatPowerRankData)
			{
				// WireType.String here means length-prefixed, which is what lets the reader bound
				// the subtype's fields with StartSubItem.
				ProtoWriter.WriteFieldHeader(676, WireType.String, dest);
				SubItemToken token51 = ProtoWriter.StartSubItem(null, dest);
				Write(objCombatPowerGuild, dest);
				ProtoWriter.EndSubItem(token51, dest);
			}
			else
            {
				GuildPvpPointRankData objPvpPointRank = obj as GuildPvpPointRankData;
				if (obj is GuildPvpPointRankData)
                {
					ProtoWriter.WriteFieldHeader(685, WireType.String, dest);
					SubItemToken token52 = ProtoWriter.StartSubItem(null, dest);
					Write(objPvpPointRank, dest);
					ProtoWriter.EndSubItem(token52, dest);
				}
				else
                {
					GuildWinPointRankData objWinPointGuild = obj as GuildWinPointRankData;
					if (obj is GuildWinPointRankData)
					{
						ProtoWriter.WriteFieldHeader(686, WireType.String, dest);
						SubItemToken token53 = ProtoWriter.StartSubItem(null, dest);
						Write(objWinPointGuild, dest);
						ProtoWriter.EndSubItem(token53, dest);
					}
					else
					{
						GuildWorldBossRankData objWorldBossGuild = obj as GuildWorldBossRankData;
						if (obj is GuildWorldBossRankData)
						{
							ProtoWriter.WriteFieldHeader(1016, WireType.String, dest);
							SubItemToken token54 = ProtoWriter.StartSubItem(null, dest);
							Write(objWorldBossGuild, dest);
							ProtoWriter.EndSubItem(token54, dest);
						}
						else
                        {
							GuildBattleFieldRankData objBattleFieldGuildRank = obj as GuildBattleFieldRankData;
							if (obj is GuildBattleFieldRankData)
                            {
								ProtoWriter.WriteFieldHeader(1146, WireType.String, dest);
								SubItemToken token55 = ProtoWriter.StartSubItem(null, dest);
								Write(objBattleFieldGuildRank, dest);
								ProtoWriter.EndSubItem(token55, dest);
							}
							else
							{
								GuildWarRankData objGuildWarRank = obj as GuildWarRankData;
								if (obj is GuildWarRankData)
								{
									ProtoWriter.WriteFieldHeader(1364, WireType.String, dest);
									SubItemToken token56 = ProtoWriter.StartSubItem(null, dest);
									Write(objGuildWarRank, dest);
									ProtoWriter.EndSubItem(token56, dest);
								}
								else
								{
									// A plain BaseGuildRankData writes no subtype block; any other
									// runtime type that matched none of the six known subtypes
									// makes ThrowUnexpectedSubtype throw, and no base fields are
									// written.
									if (obj.GetType() != typeof(BaseGuildRankData))
										TypeModel.ThrowUnexpectedSubtype(typeof(BaseGuildRankData), obj.GetType());
                                }
                            }
                        }
                    }
                }
            }
			
			// Base fields use numbers 1 to 13 in the outer message. They do not clash with the
			// subtype's own field numbers, because those are written inside the nested block.
			int CurrentGuildMemberCount = obj.CurrentGuildMemberCount;
			if (CurrentGuildMemberCount != 0)
            {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(CurrentGuildMemberCount, dest);
			}

			GuildEmblem tmpEmblem = obj.Emblem;
			if (tmpEmblem != null)
            {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				// Unlike the subtype blocks, the emblem sub-item is started with its instance, and
				// its contents come from the GuildEmblem overload of Write.
				SubItemToken token57 = ProtoWriter.StartSubItem(tmpEmblem, dest);
				Write(tmpEmblem, dest);
				ProtoWriter.EndSubItem(token57, dest);
			}

			Faction Faction = obj.Faction;
			// NEUTRAL is treated as the default and not written, so a reader that starts from a
			// fresh instance ends with whatever Faction that instance was constructed with.
			if (Faction != Faction.NEUTRAL)
            {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int) Faction, dest);
			}

			long GuildId = obj.GuildId;
			if (GuildId != 0L)
            {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt64(GuildId, dest);
			}

			short GuildLevel = obj.GuildLevel;
			if (GuildLevel != 0)
            {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt16(GuildLevel, dest);
			}

			string GuildMasterName = obj.GuildMasterName;
			// Only null strings are omitted; an empty string is still written as a zero-length
			// field.
			if (GuildMasterName != null)
            {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(GuildMasterName, dest);
			}

			string GuildName = obj.GuildName;
			if (GuildName != null)
            {
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				ProtoWriter.WriteString(GuildName, dest);
			}

			int MasterFrameId = obj.MasterFrameId;
			if (MasterFrameId != 0)
            {
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(MasterFrameId, dest);
			}

			Gender MasterGender = obj.MasterGender;
			// UNKNOWN is the omitted default for the gender, written otherwise as its integer
			// value.
			if (MasterGender != Gender.UNKNOWN)
            {
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int) MasterGender, dest);
			}

			int MasterProfileId = obj.MasterProfileId;
			if (MasterProfileId != 0)
            {
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
				ProtoWriter.WriteInt32(MasterProfileId, dest);
			}

			short MasterVipLevel = obj.MasterVipLevel;
			if (MasterVipLevel != 0)
            {
				ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt16(MasterVipLevel, dest);
			}

			int MaxGuildMemberCount = obj.MaxGuildMemberCount;
			if (MaxGuildMemberCount != 0)
            {
				ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
				ProtoWriter.WriteInt32(MaxGuildMemberCount, dest);
			}

			int Rank = obj.Rank;
			if (Rank != 0)
            {
				ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
				ProtoWriter.WriteInt32(Rank, dest);
			}
		}

		/// <summary>
		/// Reads a guild rank record whose runtime type is decided by the subtype tag it contains.
		/// A subtype tag may arrive when obj is already a base or different instance, either passed
		/// by the caller or created by earlier base fields. In that case the existing state is
		/// carried over into a new subtype instance, so the returned object can differ from the one
		/// passed in.
		/// </summary>
		private static BaseGuildRankData Read(BaseGuildRankData obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _CurrentGuildMemberCount = source.ReadInt32();
							obj.CurrentGuildMemberCount = _CurrentGuildMemberCount;
							continue;
						}
					case 2:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							GuildEmblem tmp9 = obj.Emblem;
							SubItemToken token9 = ProtoReader.StartSubItem(source);
							GuildEmblem _Emblem = Read(tmp9, source);
							ProtoReader.EndSubItem(token9, source);
							if (_Emblem != null)
								obj.Emblem = _Emblem;
							continue;
						}
					case 3:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							// The integer is cast to the enum without any range check, so values
							// outside the declared members are stored as they are.
							Faction _Faction = (Faction) source.ReadInt32();
							obj.Faction = _Faction;
							continue;
						}
					case 4:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							long _GuildId = source.ReadInt64();
							obj.GuildId = _GuildId;
							continue;
						}
					case 5:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							short _GuildLevel = source.ReadInt16();
							obj.GuildLevel = _GuildLevel;
							continue;
						}
					case 6:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							string _GuildMasterName = source.ReadString();
							// Only a non-null string replaces the current value.
							if (_GuildMasterName != null)
								obj.GuildMasterName = _GuildMasterName;
							continue;
						}
					case 7:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							string _GuildName = source.ReadString();
							if (_GuildName != null)
								obj.GuildName = _GuildName;
							continue;
						}
					case 8:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _MasterFrameId = source.ReadInt32();
							obj.MasterFrameId = _MasterFrameId;
							continue;
						}
					case 9:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							Gender _MasterGender = (Gender) source.ReadInt32();
							obj.MasterGender = _MasterGender;
							continue;
						}
					case 10:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _MasterProfileId = source.ReadInt32();
							obj.MasterProfileId = _MasterProfileId;
							continue;
						}
					case 11:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							short _MasterVipLevel = source.ReadInt16();
							obj.MasterVipLevel = _MasterVipLevel;
							continue;
						}
					case 12:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _MaxGuildMemberCount = source.ReadInt32();
							obj.MaxGuildMemberCount = _MaxGuildMemberCount;
							continue;
						}
					case 13:
						{
							if (obj == null)
							{
								obj = new BaseGuildRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _Rank = source.ReadInt32();
							obj.Rank = _Rank;
							continue;
						}
					case 676:
						{
							// When an instance already exists but is not this subtype, a new
							// subtype instance is registered and ProtoReader.Merge copies the
							// existing state into it, so base fields read so far are preserved
							// across the type change.
							if (obj != null && !(obj is GuildCombatPowerRankData))
							{
								GuildCombatPowerRankData created676 = new GuildCombatPowerRankData();
								ProtoReader.NoteObject(created676, source);
								obj = (BaseGuildRankData)ProtoReader.Merge(source, obj, created676);
							}
							// If obj is still null, as in the usual order where the subtype block
							// comes first, the cast yields null and the subtype reader creates the
							// instance itself.
							GuildCombatPowerRankData tmp676 = (GuildCombatPowerRankData)obj;
							SubItemToken token676 = ProtoReader.StartSubItem(source);
							BaseGuildRankData _CombatPowerGuild = Read(tmp676, source);
							ProtoReader.EndSubItem(token676, source);
							// Replacing obj with the subtype result makes every later base field
							// land on the subtype instance, so that instance is what the method
							// returns.
							obj = _CombatPowerGuild;
							continue;
						}
					case 685:
						{
							// Same conversion as for tag 676, here to GuildPvpPointRankData.
							if (obj != null && !(obj is GuildPvpPointRankData))
							{
								GuildPvpPointRankData created685 = new GuildPvpPointRankData();
								ProtoReader.NoteObject(created685, source);
								obj = (BaseGuildRankData)ProtoReader.Merge(source, obj, created685);
							}
							GuildPvpPointRankData tmp685 = (GuildPvpPointRankData)obj;
							SubItemToken token685 = ProtoReader.StartSubItem(source);
							BaseGuildRankData _PvpPointRank = Read(tmp685, source);
							ProtoReader.EndSubItem(token685, source);
							obj = _PvpPointRank;
							continue;
						}
					case 686:
						{
							// Same conversion as for tag 676, here to GuildWinPointRankData.
							if (obj != null && !(obj is GuildWinPointRankData))
							{
								GuildWinPointRankData created686 = new GuildWinPointRankData();
								ProtoReader.NoteObject(created686, source);
								obj = (BaseGuildRankData)ProtoReader.Merge(source, obj, created686);
							}
							GuildWinPointRankData tmp686 = (GuildWinPointRankData)obj;
							SubItemToken token686 = ProtoReader.StartSubItem(source);
							BaseGuildRankData _WinPointGuild = Read(tmp686, source);
							ProtoReader.EndSubItem(token686, source);
							obj = _WinPointGuild;
							continue;
						}
					case 1016:
						{
							// Same conversion as for tag 676, here to GuildWorldBossRankData.
							if (obj != null && !(obj is GuildWorldBossRankData))
							{
								GuildWorldBossRankData created1016 = new GuildWorldBossRankData();
								ProtoReader.NoteObject(created1016, source);
								obj = (BaseGuildRankData)ProtoReader.Merge(source, obj, created1016);
							}
							GuildWorldBossRankData tmp1016 = (GuildWorldBossRankData)obj;
							SubItemToken token1016 = ProtoReader.StartSubItem(source);
							BaseGuildRankData _WorldBossGuild = Read(tmp1016, source);
							ProtoReader.EndSubItem(token1016, source);
							obj = _WorldBossGuild;
							continue;
						}
					case 1146:
						{
							// Same conversion as for tag 676, here to GuildBattleFieldRankData.
							if (obj != null && !(obj is GuildBattleFieldRankData))
							{
								GuildBattleFieldRankData created1146 = new GuildBattleFieldRankData();
								ProtoReader.NoteObject(created1146, source);
								obj = (BaseGuildRankData)ProtoReader.Merge(source, obj, created1146);
							}
							GuildBattleFieldRankData tmp1146 = (GuildBattleFieldRankData)obj;
							SubItemToken token1146 = ProtoReader.StartSubItem(source);
							BaseGuildRankData _BattleFieldGuildRank = Read(tmp1146, source);
							ProtoReader.EndSubItem(token1146, source);
							obj = _BattleFieldGuildRank;
							continue;
						}
					case 1364:
						{
							// Same conversion as for tag 676, here to GuildWarRankData.
							if (obj != null && !(obj is GuildWarRankData))
							{
								GuildWarRankData created1364 = new GuildWarRankData();
								ProtoReader.NoteObject(created1364, source);
								obj = (BaseGuildRankData)ProtoReader.Merge(source, obj, created1364);
							}
							GuildWarRankData tmp1364 = (GuildWarRankData)obj;
							SubItemToken token1364 = ProtoReader.StartSubItem(source);
							BaseGuildRankData _GuildWarRank = Read(tmp1364, source);
							ProtoReader.EndSubItem(token1364, source);
							obj = _GuildWarRank;
							continue;
						}
					default:
						// Unrecognised fields still force an instance into existence before being
						// skipped, so a message made only of unknown fields returns a plain
						// BaseGuildRankData.
						if (obj == null)
						{
							obj = new BaseGuildRankData();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						continue;
				}
			}
			if (obj == null)
			{
				obj = new BaseGuildRankData();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}

		/// <summary>
		/// Writes only the fields of GuildCombatPowerRankData itself, inside the sub-message opened
		/// by the base Write. The exact-type check makes any further-derived type throw instead of
		/// being written with fields missing.
		/// </summary>
		private static void Write(GuildCombatPowerRankData obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GuildCombatPowerRankData))
				TypeModel.ThrowUnexpectedSubtype(typeof(GuildCombatPowerRankData), obj.GetType());

			long TotalCombatPower = obj.TotalCombatPower;
			// A zero total is omitted, so it reads back as whatever the receiving instance already
			// holds.
			if (TotalCombatPower != 0L)
            {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt64(TotalCombatPower, dest);
			}
		}

		/// <summary>
		/// Reads the contents of the 676 sub-message. Fields of the subtype are numbered from 1
		/// inside the block, independently of the base fields outside it.
		/// </summary>
		private static GuildCombatPowerRankData Read(GuildCombatPowerRankData obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
            {
				switch (num)
                {
					case 1:
						{
							if (obj == null)
							{
								obj = new GuildCombatPowerRankData();
								ProtoReader.NoteObject(obj, source);
							}
							long _TotalCombatPower = source.ReadInt64();
							obj.TotalCombatPower = _TotalCombatPower;
							continue;
						}
					default:
						if (obj == null)
						{
							obj = new GuildCombatPowerRankData();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						continue;
				}
			}
			if (obj == null)
			{
				obj = new GuildCombatPowerRankData();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}

		/// <summary>
		/// Writes the single TotalPvpPoint field of the 685 block. As with the other subtype
		/// writers, only the exact type is accepted.
		/// </summary>
		private static void Write(GuildPvpPointRankData obj, ProtoWriter dest)
        {
			if (obj.GetType() != typeof(GuildPvpPointRankData))
				TypeModel.ThrowUnexpectedSubtype(typeof(GuildPvpPointRankData), obj.GetType());

			int TotalPvpPoint = obj.TotalPvpPoint;
			if (TotalPvpPoint != 0)
            {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(TotalPvpPoint, dest);
			}
		}

		/// <summary>
		/// Reads the 685 block, reusing the instance the base reader passes in, which may already
		/// carry base fields.
		/// </summary>
		private static GuildPvpPointRankData Read(GuildPvpPointRankData obj, ProtoReader source)
        {
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
            {
				switch (num)
                {
					case 1:
						{
							if (obj == null)
							{
								obj = new GuildPvpPointRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _TotalPvpPoint = source.ReadInt32();
							obj.TotalPvpPoint = _TotalPvpPoint;
							continue;
						}
					default:
						if (obj == null)
						{
							obj = new GuildPvpPointRankData();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						continue;
                }
            }
			if (obj == null)
			{
				obj = new GuildPvpPointRankData();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
        }

		/// <summary>
		/// Writes the four win-point fields of the 686 block, each omitted at zero.
		/// </summary>
		private static void Write(GuildWinPointRankData obj, ProtoWriter dest)
        {
			if (obj.GetType() != typeof(GuildWinPointRankData))
				TypeModel.ThrowUnexpectedSubtype(typeof(GuildWinPointRankData), obj.GetType());

			// The comparison treats negative zero as equal to 0, so -0.0 is omitted, while NaN
			// compares unequal and is written.
			double DestroyPoint = obj.DestroyPoint;
			if (DestroyPoint != 0d)
            {
				// The double goes out as 8 fixed bytes with WireType.Fixed64, and the reader must
				// use ReadDouble for field 1 to match.
				ProtoWriter.WriteFieldHeader(1, WireType.Fixed64, dest);
				ProtoWriter.WriteDouble(DestroyPoint, dest);
			}
			int DrawCount = obj.DrawCount;
			if (DrawCount != 0)
            {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(DrawCount, dest);
			}

			int LoseCount = obj.LoseCount;
			if (LoseCount != 0)
            {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(LoseCount, dest);
			}

			int WinCount = obj.WinCount;
			if (WinCount != 0)
            {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(WinCount, dest);
			}

		}

		/// <summary>
		/// Reads the 686 block. Each of the four fields may appear in any order, and an absent one
		/// keeps the current value.
		/// </summary>
		private static GuildWinPointRankData Read(GuildWinPointRankData obj, ProtoReader source)
        {
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						{
							if (obj == null)
							{
								obj = new GuildWinPointRankData();
								ProtoReader.NoteObject(obj, source);
							}
							// The cast is a no-op on the double returned by ReadDouble.
							double _DestroyPoint = (double) source.ReadDouble();
							obj.DestroyPoint = _DestroyPoint;
							continue;
						}
					case 2:
						{
							if (obj == null)
							{
								obj = new GuildWinPointRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _DrawCount = source.ReadInt32();
							obj.DrawCount = _DrawCount;
							continue;
						}
					case 3:
						{
							if (obj == null)
							{
								obj = new GuildWinPointRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _LoseCount = source.ReadInt32();
							obj.LoseCount = _LoseCount;
							continue;
						}
					case 4:
						{
							if (obj == null)
							{
								obj = new GuildWinPointRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _WinCount = source.ReadInt32();
							obj.WinCount = _WinCount;
							continue;
						}
					default:
						if (obj == null)
						{
							obj = new GuildWinPointRankData();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						continue;
				}
			}
			if (obj == null)
			{
				obj = new GuildWinPointRankData();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}

		/// <summary>
		/// Writes the single Point field of the 1146 block, omitted at zero.
		/// </summary>
		private static void Write(GuildBattleFieldRankData obj, ProtoWriter dest)
        {
			if (obj.GetType() != typeof(GuildBattleFieldRankData))
				TypeModel.ThrowUnexpectedSubtype(typeof(GuildBattleFieldRankData), obj.GetType());

			int Point = obj.Point;
			if (Point != 0)
            {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(Point, dest);
			}
		}

		/// <summary>
		/// Reads the 1146 block into the instance supplied by the base reader, or into a new one if
		/// none was given.
		/// </summary>
		private static GuildBattleFieldRankData Read(GuildBattleFieldRankData obj, ProtoReader source)
        {
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						{
							if (obj == null)
							{
								obj = new GuildBattleFieldRankData();
								ProtoReader.NoteObject(obj, source);
							}
							int _Point = source.ReadInt32();
							obj.Point = _Point;
							continue;
						}
					default:
						if (obj == null)
						{
							obj = new GuildBattleFieldRankData();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						continue;
				}
			}
			if (obj == null)
			{
				obj = new GuildBattleFieldRankData();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}

		/// <summary>
		/// Writes the 64-bit TotalDamage of the 1016 block as a varint, omitted at zero.
		/// </summary>
		private static void Write(GuildWorldBossRankData obj, ProtoWriter dest)
        {
			if (obj.GetType() != typeof(GuildWorldBossRankData))
				TypeModel.ThrowUnexpectedSubtype(typeof(GuildWorldBossRankData), obj.GetType());

			long TotalDamage = obj.TotalDamage;
			if (TotalDamage != 0L)
            {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt64(TotalDamage, dest);
			}
		}

		/// <summary>
		/// Reads the 1016 block. The varint is read back as a 64-bit value, matching the WriteInt64
		/// used by the writer.
		/// </summary>
		private static GuildWorldBossRankData Read(GuildWorldBossRankData obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						{
							if (obj == null)
							{
								obj = new GuildWorldBossRankData();
								ProtoReader.NoteObject(obj, source);
							}
							long _TotalDamage = source.ReadInt64();
							obj.TotalDamage = _TotalDamage;
							continue;
						}
					default:
						if (obj == null)
						{
							obj = new GuildWorldBossRankData();
							ProtoReader.NoteObject(obj, source);
						}
						source.SkipField();
						continue;
				}
			}
			if (obj == null)
			{
				obj = new GuildWorldBossRankData();
				ProtoReader.NoteObject(obj, source);
			}
			return obj;
		}
	}
