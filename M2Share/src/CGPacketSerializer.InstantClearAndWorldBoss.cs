/*
 * Converts six game packets to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader: an instant-clear result, a request and answer for the cleared
 * scenario stage list, and the request, answer and finish request for the world boss. Each Write
 * checks that the object is exactly the expected type, then writes the non-default fields in
 * ascending field-number order. Each Read loops over field headers until the reader reports none
 * left. It creates the packet on the first field, or at the end if there were no fields, and
 * registers it with NoteObject. Repeated message fields open a sub-item and hand each element to
 * the Write or Read overload for that element type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using SytaVia;
using M2Share;
using M2Share.Packet;
using M2Share.Packet.CGPacket;


public sealed partial class CGPacketSerializer : TypeModel {
	/// <summary>
	/// Writes the instant-clear answer as fields 1 to 6. A zero or default scalar is omitted, so
	/// Read cannot tell a zero from an absent field. Both leave the property as the packet's
	/// constructor set it.
	/// </summary>
	private static void Write(GCInstantClearAnsPacket obj, ProtoWriter dest) {
		// Comparing the exact runtime type means a subclass is refused through
		// ThrowUnexpectedSubtype, which throws, instead of being written without its extra
		// members.
		if ((object)obj.GetType() != (object)typeof(GCInstantClearAnsPacket)) {
			ThrowUnexpectedSubtype(typeof(GCInstantClearAnsPacket), obj.GetType());
		}
		ContentsErrorCode var_ErrorCode = obj.ErrorCode;
		// An error code whose underlying value is 0 is not sent at all, so the receiver sees the
		// default enum value.
		if (var_ErrorCode != default(ContentsErrorCode))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// The enum is written as a plain int32 varint. A negative value, such as -1, takes the
			// full ten varint bytes on the wire.
			ProtoWriter.WriteInt32((int)var_ErrorCode, dest);
		}
		int var_GainExp = obj.GainExp;
		if (var_GainExp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(var_GainExp, dest);
		}
		int var_GainRubit = obj.GainRubit;
		if (var_GainRubit != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(var_GainRubit, dest);
		}
		int var_GatheringFood = obj.GatheringFood;
		if (var_GatheringFood != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(var_GatheringFood, dest);
		}
		int var_GatheringResources = obj.GatheringResources;
		if (var_GatheringResources != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(var_GatheringResources, dest);
		}
		// A null dictionary and an empty one both produce no field 6. Each entry becomes its own
		// length-delimited field 6 holding the key/value pair as a nested message.
		Dictionary<StageFinishRewardType, List<StageRewardItem>> var_RewardObjectDic = obj.RewardObjectDic;
		if (var_RewardObjectDic != null) {
			Dictionary<StageFinishRewardType, List<StageRewardItem>> list = var_RewardObjectDic;
			foreach (KeyValuePair<StageFinishRewardType, List<StageRewardItem>> current in list) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				// Passing null instead of an instance gives the pair sub-item no object to track,
				// because a KeyValuePair is a struct with no reference identity.
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Fills obj if a caller passes one in, or builds a new packet otherwise. Fields may arrive in
	/// any order, and a repeated scalar field simply overwrites the earlier value. ReadFieldHeader
	/// returns 0 at the end of the enclosing message or stream, which ends the loop.
	/// </summary>
	private static GCInstantClearAnsPacket Read(GCInstantClearAnsPacket obj, ProtoReader source) {
		int num;
		// The nested if/else chain works as a switch on the field number. Every branch first makes
		// sure obj exists, so the instance registered with NoteObject is the one that gets filled
		// and returned.
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (num != 2) {
					if (num != 3) {
						if (num != 4) {
							if (num != 5) {
								if (num != 6) {
									if (obj == null) {
										GCInstantClearAnsPacket created;
										obj = (created = new GCInstantClearAnsPacket());
										ProtoReader.NoteObject(created, source);
									}
									// Unknown field numbers are skipped whatever their wire type.
									// This lets a newer sender add fields without breaking this
									// reader.
									source.SkipField();
								} else {
									if (obj == null) {
										GCInstantClearAnsPacket created;
										obj = (created = new GCInstantClearAnsPacket());
										ProtoReader.NoteObject(created, source);
									}
									Dictionary<StageFinishRewardType, List<StageRewardItem>> var_RewardObjectDic = obj.RewardObjectDic;
									Dictionary<StageFinishRewardType, List<StageRewardItem>> var_RewardObjectDic2 = var_RewardObjectDic;
									Dictionary<StageFinishRewardType, List<StageRewardItem>> var_RewardObjectDic3 = var_RewardObjectDic2;
									// If the packet already has a dictionary, entries are added to
									// it in place. Only a missing dictionary causes a new one to
									// be created.
									if (var_RewardObjectDic2 == null) {
										var_RewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>();
									}
									// TryReadFieldHeader(num) consumes the next header only if it
									// is field 6 again, so adjacent entries are read in one pass.
									// A field 6 that appears later re-enters this branch and
									// appends to the dictionary stored on the packet.
									num = source.FieldNumber;
									do {
										Dictionary<StageFinishRewardType, List<StageRewardItem>> dictionary = var_RewardObjectDic;
										// A default pair is handed to the pair reader, which
										// returns the decoded key and list as a new value.
										KeyValuePair<StageFinishRewardType, List<StageRewardItem>> item = default(KeyValuePair<StageFinishRewardType, List<StageRewardItem>>);
										KeyValuePair<StageFinishRewardType, List<StageRewardItem>> item2 = item;
										// ICollection.Add on a Dictionary throws on a duplicate
										// key. A key repeated in the stream, or one already
										// present in an existing dictionary, therefore fails the
										// read.
										SubItemToken token = ProtoReader.StartSubItem(source);
										KeyValuePair<StageFinishRewardType, List<StageRewardItem>> value = Read(item2, source);
										ProtoReader.EndSubItem(token, source);
										((ICollection<KeyValuePair<StageFinishRewardType, List<StageRewardItem>>>)dictionary).Add(value);
									}
									while (source.TryReadFieldHeader(num));
									// The property is reassigned only when a new dictionary was
									// created. When the existing one was filled in place, the
									// comparison yields null and the setter is skipped.
									var_RewardObjectDic3 = (((object)var_RewardObjectDic3 == (object)var_RewardObjectDic) ? null : var_RewardObjectDic);
									if (var_RewardObjectDic3 != null) {
										obj.RewardObjectDic = var_RewardObjectDic3;
									}
								}
							} else {
								if (obj == null) {
									GCInstantClearAnsPacket created;
									obj = (created = new GCInstantClearAnsPacket());
									ProtoReader.NoteObject(created, source);
								}
								int var_GatheringResources = source.ReadInt32();
								obj.GatheringResources = var_GatheringResources;
							}
						} else {
							if (obj == null) {
								GCInstantClearAnsPacket created;
								obj = (created = new GCInstantClearAnsPacket());
								ProtoReader.NoteObject(created, source);
							}
							int var_GatheringFood = source.ReadInt32();
							obj.GatheringFood = var_GatheringFood;
						}
					} else {
						if (obj == null) {
							GCInstantClearAnsPacket created;
							obj = (created = new GCInstantClearAnsPacket());
							ProtoReader.NoteObject(created, source);
						}
						int var_GainRubit = source.ReadInt32();
						obj.GainRubit = var_GainRubit;
					}
				} else {
					if (obj == null) {
						GCInstantClearAnsPacket created;
						obj = (created = new GCInstantClearAnsPacket());
						ProtoReader.NoteObject(created, source);
					}
					int var_GainExp = source.ReadInt32();
					obj.GainExp = var_GainExp;
				}
			} else {
				if (obj == null) {
					GCInstantClearAnsPacket created;
					obj = (created = new GCInstantClearAnsPacket());
					ProtoReader.NoteObject(created, source);
				}
				// The int is cast straight to the enum with no range check, so an unknown code
				// from the sender is kept as-is.
				ContentsErrorCode var_ErrorCode = (ContentsErrorCode)source.ReadInt32();
				obj.ErrorCode = var_ErrorCode;
			}
		}
		// An empty message never enters the loop, so the packet is created here to make sure a
		// non-null result is always returned.
		if (obj == null) {
			GCInstantClearAnsPacket created;
			obj = (created = new GCInstantClearAnsPacket());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}

	/// <summary>
	/// The stage-list request has no fields, so after the type check nothing is written and its
	/// encoded body is empty.
	/// </summary>
	private static void Write(CGClearedScenarioStageListReqPacket obj, ProtoWriter dest) {
		if ((object)obj.GetType() != (object)typeof(CGClearedScenarioStageListReqPacket)) {
			ThrowUnexpectedSubtype(typeof(CGClearedScenarioStageListReqPacket), obj.GetType());
		}
	}

	/// <summary>
	/// Every incoming field is skipped. The loop only consumes the bytes and makes sure an instance
	/// exists.
	/// </summary>
	private static CGClearedScenarioStageListReqPacket Read(CGClearedScenarioStageListReqPacket obj, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (obj == null) {
				CGClearedScenarioStageListReqPacket created;
				obj = (created = new CGClearedScenarioStageListReqPacket());
				ProtoReader.NoteObject(created, source);
			}
			source.SkipField();
		}
		if (obj == null) {
			CGClearedScenarioStageListReqPacket created;
			obj = (created = new CGClearedScenarioStageListReqPacket());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}

	/// <summary>
	/// Stage ids are written unpacked, with one field-1 header and varint per element. A null list
	/// and an empty list both produce nothing.
	/// </summary>
	private static void Write(GCClearedScenarioStageListAnsPacket obj, ProtoWriter dest) {
		if ((object)obj.GetType() != (object)typeof(GCClearedScenarioStageListAnsPacket)) {
			ThrowUnexpectedSubtype(typeof(GCClearedScenarioStageListAnsPacket), obj.GetType());
		}
		List<int> var_ClearedScenarioStageList = obj.ClearedScenarioStageList;
		if (var_ClearedScenarioStageList != null) {
			List<int> list = var_ClearedScenarioStageList;
			// For example, ids 3 and 5 become two field-1 varint entries, header-then-value each
			// time, in list order.
			foreach (int current in list) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(current, dest);
			}
		}
	}

	/// <summary>
	/// Fills or creates the answer packet. Field 1 is the only field decoded, and values are
	/// appended to any list the packet already holds.
	/// </summary>
	private static GCClearedScenarioStageListAnsPacket Read(GCClearedScenarioStageListAnsPacket obj, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (obj == null) {
					GCClearedScenarioStageListAnsPacket created;
					obj = (created = new GCClearedScenarioStageListAnsPacket());
					ProtoReader.NoteObject(created, source);
				}
				source.SkipField();
			} else {
				if (obj == null) {
					GCClearedScenarioStageListAnsPacket created;
					obj = (created = new GCClearedScenarioStageListAnsPacket());
					ProtoReader.NoteObject(created, source);
				}
				// This uses the same three-alias pattern as the reward dictionary: a new list is
				// assigned to the property only if there was none before.
				List<int> var_ClearedScenarioStageList = obj.ClearedScenarioStageList;
				List<int> var_ClearedScenarioStageList2 = var_ClearedScenarioStageList;
				List<int> var_ClearedScenarioStageList3 = var_ClearedScenarioStageList2;
				if (var_ClearedScenarioStageList2 == null) {
					var_ClearedScenarioStageList = new List<int>();
				}
				// Both protobuf encodings of a repeated int are accepted. A varint wire type means
				// unpacked, with one value per header. A length-delimited wire type means packed,
				// for example [3,5] sent as one field-1 entry whose body holds the varints 3 and
				// 5.
				if (source.WireType != WireType.String) {
					int fieldNum = source.FieldNumber;
					do {
						List<int> list = var_ClearedScenarioStageList;
						int item = source.ReadInt32();
						list.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNum));
				} else {
					// HasSubValue keeps returning true until the packed body's length is used up,
					// so each varint inside it is read in turn.
					SubItemToken token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source)) {
						List<int> list = var_ClearedScenarioStageList;
						int item = source.ReadInt32();
						list.Add(item);
					}
					ProtoReader.EndSubItem(token, source);
				}
				// When the list was filled in place, the comparison yields null and the property
				// setter is not called again.
				var_ClearedScenarioStageList3 = (((object)var_ClearedScenarioStageList3 == (object)var_ClearedScenarioStageList) ? null : var_ClearedScenarioStageList);
				if (var_ClearedScenarioStageList3 != null) {
					obj.ClearedScenarioStageList = var_ClearedScenarioStageList3;
				}
			}
		}
		if (obj == null) {
			GCClearedScenarioStageListAnsPacket created;
			obj = (created = new GCClearedScenarioStageListAnsPacket());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes the world-boss entry request. AutoPlay is emitted only when true, and BuffIndex and
	/// SpotId only when non-zero.
	/// </summary>
	private static void Write(CGEnterWorldBossReqPacket obj, ProtoWriter dest) {
		if ((object)obj.GetType() != (object)typeof(CGEnterWorldBossReqPacket)) {
			ThrowUnexpectedSubtype(typeof(CGEnterWorldBossReqPacket), obj.GetType());
		}
		bool var_AutoPlay = obj.AutoPlay;
		if (var_AutoPlay)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(var_AutoPlay, dest);
		}
		// BuffIndex is a short but is still written as a varint, so a negative value is
		// sign-extended on the wire like an int32.
		short var_BuffIndex = obj.BuffIndex;
		if (var_BuffIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt16(var_BuffIndex, dest);
		}
		int var_SpotId = obj.SpotId;
		if (var_SpotId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(var_SpotId, dest);
		}
	}

	/// <summary>
	/// Decodes fields 1 to 3 into the request and skips any others. The last occurrence of a field
	/// wins.
	/// </summary>
	private static CGEnterWorldBossReqPacket Read(CGEnterWorldBossReqPacket obj, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (num != 2) {
					if (num != 3) {
						if (obj == null) {
							CGEnterWorldBossReqPacket created;
							obj = (created = new CGEnterWorldBossReqPacket());
							ProtoReader.NoteObject(created, source);
						}
						source.SkipField();
					} else {
						if (obj == null) {
							CGEnterWorldBossReqPacket created;
							obj = (created = new CGEnterWorldBossReqPacket());
							ProtoReader.NoteObject(created, source);
						}
						int var_SpotId = source.ReadInt32();
						obj.SpotId = var_SpotId;
					}
				} else {
					if (obj == null) {
						CGEnterWorldBossReqPacket created;
						obj = (created = new CGEnterWorldBossReqPacket());
						ProtoReader.NoteObject(created, source);
					}
					// The varint is read back through ReadInt16 to match the short property
					// written by WriteInt16.
					short var_BuffIndex = source.ReadInt16();
					obj.BuffIndex = var_BuffIndex;
				}
			} else {
				if (obj == null) {
					CGEnterWorldBossReqPacket created;
					obj = (created = new CGEnterWorldBossReqPacket());
					ProtoReader.NoteObject(created, source);
				}
				bool var_AutoPlay = source.ReadBoolean();
				obj.AutoPlay = var_AutoPlay;
			}
		}
		if (obj == null) {
			CGEnterWorldBossReqPacket created;
			obj = (created = new CGEnterWorldBossReqPacket());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes the world-boss entry answer as fields 1 to 8 in ascending order. Scalars are omitted
	/// at their defaults, and null lists, arrays and strings are omitted entirely.
	/// </summary>
	private static void Write(GCEnterWorldBossAnsPacket obj, ProtoWriter dest) {
		if ((object)obj.GetType() != (object)typeof(GCEnterWorldBossAnsPacket)) {
			ThrowUnexpectedSubtype(typeof(GCEnterWorldBossAnsPacket), obj.GetType());
		}
		bool var_AutoPlay = obj.AutoPlay;
		if (var_AutoPlay)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(var_AutoPlay, dest);
		}
		ContentsErrorCode var_ErrorCode = obj.ErrorCode;
		if (var_ErrorCode != default(ContentsErrorCode))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)var_ErrorCode, dest);
		}
		// Each skill is written as a separate length-delimited field 3 sub-message. The same
		// pattern is used for guild members (field 4) and spawn points (field 6).
		List<BaseSkillData> var_FriendStageSkillList = obj.FriendStageSkillList;
		if (var_FriendStageSkillList != null) {
			List<BaseSkillData> list = var_FriendStageSkillList;
			foreach (BaseSkillData current in list) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				// Here the element itself is passed to StartSubItem, so the writer can track that
				// reference while the nested message is open.
				SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<BreakInPcData> var_GuildMemberDataList = obj.GuildMemberDataList;
		if (var_GuildMemberDataList != null) {
			List<BreakInPcData> list2 = var_GuildMemberDataList;
			foreach (BreakInPcData current2 in list2) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(current2, dest);
				Write(current2, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		// A null array is left out, but an empty array is still written as a zero-length field 5.
		// The receiver then gets an empty array rather than null.
		byte[] var_GuildSkillLv = obj.GuildSkillLv;
		if (var_GuildSkillLv != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteBytes(var_GuildSkillLv, dest);
		}
		List<SpawnPoint> var_SpawnList = obj.SpawnList;
		if (var_SpawnList != null) {
			List<SpawnPoint> list3 = var_SpawnList;
			foreach (SpawnPoint current3 in list3) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(current3, dest);
				Write(current3, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		// The same null rule applies to the spawn name: null is omitted, while an empty string
		// becomes a zero-length field 7.
		string var_SpawnName = obj.SpawnName;
		if (var_SpawnName != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(var_SpawnName, dest);
		}
		int var_StageId = obj.StageId;
		if (var_StageId != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(var_StageId, dest);
		}
	}

	/// <summary>
	/// Decodes fields 1 to 8 and skips unknown ones. Lists and the byte array are merged into
	/// whatever the packet already holds rather than replaced.
	/// </summary>
	private static GCEnterWorldBossAnsPacket Read(GCEnterWorldBossAnsPacket obj, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (num != 2) {
					if (num != 3) {
						if (num != 4) {
							if (num != 5) {
								if (num != 6) {
									if (num != 7) {
										if (num != 8) {
											if (obj == null) {
												GCEnterWorldBossAnsPacket created;
												obj = (created = new GCEnterWorldBossAnsPacket());
												ProtoReader.NoteObject(created, source);
											}
											source.SkipField();
										} else {
											if (obj == null) {
												GCEnterWorldBossAnsPacket created;
												obj = (created = new GCEnterWorldBossAnsPacket());
												ProtoReader.NoteObject(created, source);
											}
											int var_StageId = source.ReadInt32();
											obj.StageId = var_StageId;
										}
									} else {
										if (obj == null) {
											GCEnterWorldBossAnsPacket created;
											obj = (created = new GCEnterWorldBossAnsPacket());
											ProtoReader.NoteObject(created, source);
										}
										// The name is assigned only when the reader returns a
										// non-null string. A later field 7 replaces an earlier
										// one.
										string text = source.ReadString();
										if (text != null) {
											obj.SpawnName = text;
										}
									}
								} else {
									if (obj == null) {
										GCEnterWorldBossAnsPacket created;
										obj = (created = new GCEnterWorldBossAnsPacket());
										ProtoReader.NoteObject(created, source);
									}
									List<SpawnPoint> var_SpawnList = obj.SpawnList;
									List<SpawnPoint> var_SpawnList2 = var_SpawnList;
									List<SpawnPoint> var_SpawnList3 = var_SpawnList2;
									if (var_SpawnList2 == null) {
										var_SpawnList = new List<SpawnPoint>();
									}
									// Consecutive field-6 entries are read in one loop. Each entry
									// gets a fresh SpawnPoint because null is passed to the
									// element reader.
									num = source.FieldNumber;
									do {
										List<SpawnPoint> list = var_SpawnList;
										SubItemToken token = ProtoReader.StartSubItem(source);
										SpawnPoint value = Read((SpawnPoint)null, source);
										ProtoReader.EndSubItem(token, source);
										list.Add(value);
									}
									while (source.TryReadFieldHeader(num));
									var_SpawnList3 = (((object)var_SpawnList3 == (object)var_SpawnList) ? null : var_SpawnList);
									if (var_SpawnList3 != null) {
										obj.SpawnList = var_SpawnList3;
									}
								}
							} else {
								if (obj == null) {
									GCEnterWorldBossAnsPacket created;
									obj = (created = new GCEnterWorldBossAnsPacket());
									ProtoReader.NoteObject(created, source);
								}
								// AppendBytes adds the incoming bytes to the end of any existing
								// array instead of replacing it. For example, an existing {1,2}
								// followed by a field carrying {3} gives {1,2,3}.
								byte[] array = ProtoReader.AppendBytes(obj.GuildSkillLv, source);
								if (array != null) {
									obj.GuildSkillLv = array;
								}
							}
						} else {
							if (obj == null) {
								GCEnterWorldBossAnsPacket created;
								obj = (created = new GCEnterWorldBossAnsPacket());
								ProtoReader.NoteObject(created, source);
							}
							List<BreakInPcData> var_GuildMemberDataList = obj.GuildMemberDataList;
							List<BreakInPcData> var_GuildMemberDataList2 = var_GuildMemberDataList;
							List<BreakInPcData> var_GuildMemberDataList3 = var_GuildMemberDataList2;
							if (var_GuildMemberDataList2 == null) {
								var_GuildMemberDataList = new List<BreakInPcData>();
							}
							num = source.FieldNumber;
							do {
								List<BreakInPcData> list2 = var_GuildMemberDataList;
								SubItemToken token = ProtoReader.StartSubItem(source);
								BreakInPcData value2 = Read((BreakInPcData)null, source);
								ProtoReader.EndSubItem(token, source);
								list2.Add(value2);
							}
							while (source.TryReadFieldHeader(num));
							// The guild member list follows the same rule: it is stored back on
							// the packet only when this branch created it.
							var_GuildMemberDataList3 = (((object)var_GuildMemberDataList3 == (object)var_GuildMemberDataList) ? null : var_GuildMemberDataList);
							if (var_GuildMemberDataList3 != null) {
								obj.GuildMemberDataList = var_GuildMemberDataList3;
							}
						}
					} else {
						if (obj == null) {
							GCEnterWorldBossAnsPacket created;
							obj = (created = new GCEnterWorldBossAnsPacket());
							ProtoReader.NoteObject(created, source);
						}
						List<BaseSkillData> var_FriendStageSkillList = obj.FriendStageSkillList;
						List<BaseSkillData> var_FriendStageSkillList2 = var_FriendStageSkillList;
						List<BaseSkillData> var_FriendStageSkillList3 = var_FriendStageSkillList2;
						if (var_FriendStageSkillList2 == null) {
							var_FriendStageSkillList = new List<BaseSkillData>();
						}
						num = source.FieldNumber;
						do {
							List<BaseSkillData> list3 = var_FriendStageSkillList;
							SubItemToken token = ProtoReader.StartSubItem(source);
							BaseSkillData value3 = Read((BaseSkillData)null, source);
							ProtoReader.EndSubItem(token, source);
							list3.Add(value3);
						}
						while (source.TryReadFieldHeader(num));
						var_FriendStageSkillList3 = (((object)var_FriendStageSkillList3 == (object)var_FriendStageSkillList) ? null : var_FriendStageSkillList);
						if (var_FriendStageSkillList3 != null) {
							obj.FriendStageSkillList = var_FriendStageSkillList3;
						}
					}
				} else {
					if (obj == null) {
						GCEnterWorldBossAnsPacket created;
						obj = (created = new GCEnterWorldBossAnsPacket());
						ProtoReader.NoteObject(created, source);
					}
					ContentsErrorCode var_ErrorCode = (ContentsErrorCode)source.ReadInt32();
					obj.ErrorCode = var_ErrorCode;
				}
			} else {
				if (obj == null) {
					GCEnterWorldBossAnsPacket created;
					obj = (created = new GCEnterWorldBossAnsPacket());
					ProtoReader.NoteObject(created, source);
				}
				bool var_AutoPlay = source.ReadBoolean();
				obj.AutoPlay = var_AutoPlay;
			}
		}
		if (obj == null) {
			GCEnterWorldBossAnsPacket created;
			obj = (created = new GCEnterWorldBossAnsPacket());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes the world-boss finish request. The reason is written as an int32 varint and the
	/// damage total as an int64 varint, each only when non-default.
	/// </summary>
	private static void Write(CGFinishWorldBossReqPacket obj, ProtoWriter dest) {
		if ((object)obj.GetType() != (object)typeof(CGFinishWorldBossReqPacket)) {
			ThrowUnexpectedSubtype(typeof(CGFinishWorldBossReqPacket), obj.GetType());
		}
		StageFinishReason var_Reason = obj.Reason;
		if (var_Reason != default(StageFinishReason))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)var_Reason, dest);
		}
		int var_SpotId = obj.SpotId;
		if (var_SpotId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(var_SpotId, dest);
		}
		// TotalDamage is a long, so it is sent with WriteInt64 and can carry totals beyond the
		// int32 range without loss.
		long var_TotalDamage = obj.TotalDamage;
		if (var_TotalDamage != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(var_TotalDamage, dest);
		}
	}

	/// <summary>
	/// Decodes the reason, spot and damage fields into the finish request and skips anything else.
	/// </summary>
	private static CGFinishWorldBossReqPacket Read(CGFinishWorldBossReqPacket obj, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (num != 2) {
					if (num != 3) {
						if (obj == null) {
							CGFinishWorldBossReqPacket created;
							obj = (created = new CGFinishWorldBossReqPacket());
							ProtoReader.NoteObject(created, source);
						}
						source.SkipField();
					} else {
						if (obj == null) {
							CGFinishWorldBossReqPacket created;
							obj = (created = new CGFinishWorldBossReqPacket());
							ProtoReader.NoteObject(created, source);
						}
						long var_TotalDamage = source.ReadInt64();
						obj.TotalDamage = var_TotalDamage;
					}
				} else {
					if (obj == null) {
						CGFinishWorldBossReqPacket created;
						obj = (created = new CGFinishWorldBossReqPacket());
						ProtoReader.NoteObject(created, source);
					}
					int var_SpotId = source.ReadInt32();
					obj.SpotId = var_SpotId;
				}
			} else {
				if (obj == null) {
					CGFinishWorldBossReqPacket created;
					obj = (created = new CGFinishWorldBossReqPacket());
					ProtoReader.NoteObject(created, source);
				}
				// The reason enum is taken straight from the int with no validation, just like the
				// error codes above.
				StageFinishReason var_Reason = (StageFinishReason)source.ReadInt32();
				obj.Reason = var_Reason;
			}
		}
		// A finish request with all defaults arrives with no fields, and still decodes to a new
		// instance here.
		if (obj == null) {
			CGFinishWorldBossReqPacket created;
			obj = (created = new CGFinishWorldBossReqPacket());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}
}
