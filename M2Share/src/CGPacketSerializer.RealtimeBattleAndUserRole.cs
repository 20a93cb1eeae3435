/*
 * Protocol Buffers encoders and decoders for a set of realtime-battle, matching, user-role and
 * event message types, written as paired static Write and Read overloads on a protobuf-net
 * TypeModel. Each Write rejects subclasses, then emits the present fields in ascending
 * field-number order, leaving out nulls and zero, false or default enum values. Each Read loops
 * over field headers until the current message or sub-message ends, creates and registers the
 * target object on first need, fills or merges properties, and skips unknown fields. Nested
 * messages recurse into other Write/Read overloads of this class between StartSubItem and
 * EndSubItem calls, which must stay paired.
 */
using ProtoBuf.Meta;
using ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Encodes a player's battle info as field 1 and every entry of the simple object list as a
	/// repeated field 2. The argument must not be null, because GetType on null throws before any
	/// field is written.
	/// </summary>
	private static void Write(SytaVia.RealtimeBattlePlayerInfo a, ProtoWriter b)
	{
		// The exact-type check stops an instance of a derived class from being written with only
		// the base fields, which would silently lose data.
		if (((object)a).GetType() != typeof(SytaVia.RealtimeBattlePlayerInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RealtimeBattlePlayerInfo), a.GetType());
		}
		SytaVia.BattlePlayerInfo battlePlayerInfo = a.BattlePlayerInfo;
		ProtoBuf.SubItemToken token;
		if (battlePlayerInfo != null)
		{
			// Field 1 is written only when present, as a length-prefixed sub-message; the header
			// must come before StartSubItem so the reader sees the length prefix where it expects
			// it.
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			token = ProtoWriter.StartSubItem(battlePlayerInfo, b);
			CGPacketSerializer.Write(battlePlayerInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
		// A null list writes nothing, and an empty list also writes nothing, so the reader cannot
		// tell the two apart.
		List<SytaVia.RealtimeSimpleBattleObjInfo> simpleBattleObjInfoList = a.SimpleBattleObjInfoList;
		if (simpleBattleObjInfoList != null)
		{
			using (List<SytaVia.RealtimeSimpleBattleObjInfo>.Enumerator enumerator = simpleBattleObjInfoList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SytaVia.RealtimeSimpleBattleObjInfo current = enumerator.Current;
					// Each element gets its own field header, so the list goes out unpacked: three
					// elements produce three separate field-2 entries.
					ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
					token = ProtoWriter.StartSubItem(current, b);
					// Elements are encoded through the SimpleBattleObjInfo overload, so only what
					// that overload writes reaches the wire.
					CGPacketSerializer.Write((SytaVia.SimpleBattleObjInfo)current, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
		}
	}

	/// <summary>
	/// Decodes into the given instance, or into a new one when a is null, and returns it; fields
	/// not present in the stream leave existing property values untouched.
	/// </summary>
	private static SytaVia.RealtimeBattlePlayerInfo Read(SytaVia.RealtimeBattlePlayerInfo a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns zero or less at the end of the current message, which ends the
		// loop; inside a sub-item that end is set by the enclosing length prefix.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			ProtoBuf.SubItemToken token;
			if (num != 1)
			{
				if (num != 2)
				{
					// Even an unknown field forces the object to exist, so the caller always gets
					// a registered instance back.
					if (a == null)
					{
						SytaVia.RealtimeBattlePlayerInfo realtimeBattlePlayerInfo = new SytaVia.RealtimeBattlePlayerInfo();
						// NoteObject registers the new instance with the reader before any of its
						// fields are filled.
						ProtoBuf.ProtoReader.NoteObject(realtimeBattlePlayerInfo, b);
						a = realtimeBattlePlayerInfo;
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					SytaVia.RealtimeBattlePlayerInfo realtimeBattlePlayerInfo2 = new SytaVia.RealtimeBattlePlayerInfo();
					ProtoBuf.ProtoReader.NoteObject(realtimeBattlePlayerInfo2, b);
					a = realtimeBattlePlayerInfo2;
				}
				// list2 keeps the original reference so that, after reading, the code can tell
				// whether it appended to an existing list or built a new one.
				List<SytaVia.RealtimeSimpleBattleObjInfo> list = a.SimpleBattleObjInfoList;
				List<SytaVia.RealtimeSimpleBattleObjInfo> list2 = list;
				if (list == null)
				{
					list = new List<SytaVia.RealtimeSimpleBattleObjInfo>();
				}
				// Consecutive field-2 entries are consumed in one pass: the loop keeps going while
				// the next header carries the same field number.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<SytaVia.RealtimeSimpleBattleObjInfo> list3 = list;
					token = ProtoBuf.ProtoReader.StartSubItem(b);
					// Each element is decoded as a fresh object (null target) and then cast back
					// to the realtime type before being added.
					SytaVia.RealtimeSimpleBattleObjInfo item = (SytaVia.RealtimeSimpleBattleObjInfo)(object)CGPacketSerializer.Read((SytaVia.SimpleBattleObjInfo)null, b);
					ProtoBuf.ProtoReader.EndSubItem(token, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// If the existing list was reused, the items were appended in place and no
				// assignment is needed; only a newly created list is stored. Example: existing
				// list of 2 plus 3 read gives the same list with 5 items.
				List<SytaVia.RealtimeSimpleBattleObjInfo> list4 = ((object)list2 == list) ? null : list;
				if (list4 != null)
				{
					a.SimpleBattleObjInfoList = list4;
				}
				continue;
			}
			if (a == null)
			{
				SytaVia.RealtimeBattlePlayerInfo realtimeBattlePlayerInfo3 = new SytaVia.RealtimeBattlePlayerInfo();
				ProtoBuf.ProtoReader.NoteObject(realtimeBattlePlayerInfo3, b);
				a = realtimeBattlePlayerInfo3;
			}
			// The current BattlePlayerInfo is passed in, so a second field 1 merges into the
			// existing object instead of replacing it.
			SytaVia.BattlePlayerInfo battlePlayerInfo = a.BattlePlayerInfo;
			token = ProtoBuf.ProtoReader.StartSubItem(b);
			SytaVia.BattlePlayerInfo battlePlayerInfo2 = CGPacketSerializer.Read(battlePlayerInfo, b);
			ProtoBuf.ProtoReader.EndSubItem(token, b);
			SytaVia.BattlePlayerInfo battlePlayerInfo3 = battlePlayerInfo2;
			// A null result leaves the existing property as it was.
			if (battlePlayerInfo3 != null)
			{
				a.BattlePlayerInfo = battlePlayerInfo3;
			}
		}
		// An empty message (no fields at all) still yields a new, registered instance rather than
		// null.
		if (a == null)
		{
			SytaVia.RealtimeBattlePlayerInfo realtimeBattlePlayerInfo4 = new SytaVia.RealtimeBattlePlayerInfo();
			ProtoBuf.ProtoReader.NoteObject(realtimeBattlePlayerInfo4, b);
			a = realtimeBattlePlayerInfo4;
		}
		return a;
	}

	/// <summary>
	/// Encodes the party match type as field 1 and each confirm type as a repeated, unpacked field
	/// 2, both as int32 varints.
	/// </summary>
	private static void Write(SytaVia.MatchingCondition a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.MatchingCondition))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.MatchingCondition), a.GetType());
		}
		SytaVia.RealtimeMatchType pvpPartyMatchType = a.PvpPartyMatchType;
		// None is treated as the default and omitted; on read an absent field 1 leaves the
		// property unchanged.
		if (pvpPartyMatchType != SytaVia.RealtimeMatchType.None)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32((int)pvpPartyMatchType, b);
		}
		SytaVia.RealTimeConfirmType[] realTimeConfirmTypeArray = a.RealTimeConfirmTypeArray;
		if (realTimeConfirmTypeArray != null)
		{
			// One header per element: an array of 3 values produces three field-2 entries, and a
			// null or empty array produces none.
			for (int i = 0; i < realTimeConfirmTypeArray.Length; i++)
			{
				SytaVia.RealTimeConfirmType value = realTimeConfirmTypeArray[i];
				ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
				ProtoWriter.WriteInt32((int)value, b);
			}
		}
	}

	/// <summary>
	/// Decodes a MatchingCondition, accepting repeated field 2 in both packed and unpacked form and
	/// appending to any array already on the target.
	/// </summary>
	private static SytaVia.MatchingCondition Read(SytaVia.MatchingCondition a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						SytaVia.MatchingCondition matchingCondition = new SytaVia.MatchingCondition();
						ProtoBuf.ProtoReader.NoteObject(matchingCondition, b);
						a = matchingCondition;
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					SytaVia.MatchingCondition matchingCondition2 = new SytaVia.MatchingCondition();
					ProtoBuf.ProtoReader.NoteObject(matchingCondition2, b);
					a = matchingCondition2;
				}
				SytaVia.RealTimeConfirmType[] realTimeConfirmTypeArray = a.RealTimeConfirmTypeArray;
				// Values from this run of field-2 entries are collected in a list first, then
				// merged with the existing array below.
				List<SytaVia.RealTimeConfirmType> list = new List<SytaVia.RealTimeConfirmType>();
				int fieldNumber;
				// A wire type other than String means unpacked varints, read one per header while
				// the field number repeats.
				if (b.WireType != ProtoBuf.WireType.String)
				{
					fieldNumber = b.FieldNumber;
					do
					{
						list.Add((SytaVia.RealTimeConfirmType)b.ReadInt32());
					}
					while (b.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// String wire type means a packed block: one length-prefixed run of varints
					// read until the sub-item ends.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b))
					{
						list.Add((SytaVia.RealTimeConfirmType)b.ReadInt32());
					}
					ProtoBuf.ProtoReader.EndSubItem(token, b);
				}
				// The old array length is computed here and then stored in fieldNumber, which is
				// reused as the copy offset for the new values.
				SytaVia.RealTimeConfirmType[] realTimeConfirmTypeArray2 = realTimeConfirmTypeArray;
				int num2;
				if (realTimeConfirmTypeArray == null)
				{
					num2 = 0;
				}
				else
				{
					num2 = realTimeConfirmTypeArray2.Length;
				}
				fieldNumber = num2;
				// The result array holds old values first and new ones after them. Example:
				// existing [A, B] plus read [C, D, E] gives length 5, with A, B at 0 and 1 and C,
				// D, E at 2 to 4.
				SytaVia.RealTimeConfirmType[] array = new SytaVia.RealTimeConfirmType[num2 + list.Count];
				// Copying is skipped when there is no old array or it is empty, which also avoids
				// calling CopyTo on null.
				if (fieldNumber != 0)
				{
					realTimeConfirmTypeArray.CopyTo(array, 0);
				}
				list.CopyTo(array, fieldNumber);
				SytaVia.RealTimeConfirmType[] array2 = array;
				// array is never null at this point, so the assignment always happens; a field-2
				// entry therefore always replaces the property with a new array.
				if (array2 != null)
				{
					a.RealTimeConfirmTypeArray = array2;
				}
				continue;
			}
			if (a == null)
			{
				SytaVia.MatchingCondition matchingCondition3 = new SytaVia.MatchingCondition();
				ProtoBuf.ProtoReader.NoteObject(matchingCondition3, b);
				a = matchingCondition3;
			}
			// The int32 is cast straight to the enum with no range check, so unknown numbers are
			// kept as they are.
			SytaVia.RealtimeMatchType pvpPartyMatchType = (SytaVia.RealtimeMatchType)b.ReadInt32();
			a.PvpPartyMatchType = pvpPartyMatchType;
		}
		if (a == null)
		{
			SytaVia.MatchingCondition matchingCondition4 = new SytaVia.MatchingCondition();
			ProtoBuf.ProtoReader.NoteObject(matchingCondition4, b);
			a = matchingCondition4;
		}
		return a;
	}

	/// <summary>
	/// Encodes spawn index, target HP and target key as fields 1 to 3, each omitted when zero.
	/// </summary>
	private static void Write(SytaVia.ForcedResurrectInfo a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.ForcedResurrectInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ForcedResurrectInfo), a.GetType());
		}
		int spawnIndex = a.SpawnIndex;
		if (spawnIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(spawnIndex, b);
		}
		int targetHp = a.TargetHp;
		if (targetHp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(targetHp, b);
		}
		byte targetKey = a.TargetKey;
		if (targetKey != 0)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			// TargetKey is a byte written with WriteByte, so the reader must use ReadByte for
			// field 3 to match.
			ProtoWriter.WriteByte(targetKey, b);
		}
	}

	/// <summary>
	/// Decodes a ForcedResurrectInfo; each of fields 1 to 3 overwrites its property, so a repeated
	/// field keeps the last value read.
	/// </summary>
	private static SytaVia.ForcedResurrectInfo Read(SytaVia.ForcedResurrectInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						// Unknown field numbers are skipped with SkipField after the object is
						// ensured, so newer senders can add fields without breaking this reader.
						if (a == null)
						{
							SytaVia.ForcedResurrectInfo forcedResurrectInfo = new SytaVia.ForcedResurrectInfo();
							ProtoBuf.ProtoReader.NoteObject(forcedResurrectInfo, b);
							a = forcedResurrectInfo;
						}
						b.SkipField();
						continue;
					}
					if (a == null)
					{
						SytaVia.ForcedResurrectInfo forcedResurrectInfo2 = new SytaVia.ForcedResurrectInfo();
						ProtoBuf.ProtoReader.NoteObject(forcedResurrectInfo2, b);
						a = forcedResurrectInfo2;
					}
					byte targetKey = b.ReadByte();
					a.TargetKey = targetKey;
					continue;
				}
				else
				{
					if (a == null)
					{
						SytaVia.ForcedResurrectInfo forcedResurrectInfo3 = new SytaVia.ForcedResurrectInfo();
						ProtoBuf.ProtoReader.NoteObject(forcedResurrectInfo3, b);
						a = forcedResurrectInfo3;
					}
					int targetHp = b.ReadInt32();
					a.TargetHp = targetHp;
					continue;
				}
			}
			else
			{
				if (a == null)
				{
					SytaVia.ForcedResurrectInfo forcedResurrectInfo4 = new SytaVia.ForcedResurrectInfo();
					ProtoBuf.ProtoReader.NoteObject(forcedResurrectInfo4, b);
					a = forcedResurrectInfo4;
				}
				int spawnIndex = b.ReadInt32();
				a.SpawnIndex = spawnIndex;
			}
		}
		// With no fields present, the method still returns a new instance whose properties hold
		// whatever its constructor set.
		if (a == null)
		{
			SytaVia.ForcedResurrectInfo forcedResurrectInfo5 = new SytaVia.ForcedResurrectInfo();
			ProtoBuf.ProtoReader.NoteObject(forcedResurrectInfo5, b);
			a = forcedResurrectInfo5;
		}
		return a;
	}

	/// <summary>
	/// Encodes a user role entry as fields 1 to 8: three strings, a timestamp, a class id, a 64-bit
	/// id and two 16-bit levels.
	/// </summary>
	private static void Write(SytaVia.UserRoleListInfo a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.UserRoleListInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.UserRoleListInfo), a.GetType());
		}
		// Null strings are omitted, but an empty string is still written, since only null is
		// checked.
		string groupName = a.GroupName;
		if (groupName != null)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			ProtoWriter.WriteString(groupName, b);
		}
		string guildName = a.GuildName;
		if (guildName != null)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
			ProtoWriter.WriteString(guildName, b);
		}
		// Field 3 is written on every call, with no default check, so the timestamp always appears
		// on the wire.
		DateTime lastLogoutTime = a.LastLogoutTime;
		ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
		// BclHelpers writes the DateTime as its own length-prefixed sub-message, which is why the
		// header uses the String wire type.
		ProtoBuf.BclHelpers.WriteDateTime(lastLogoutTime, b);
		string name = a.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
			ProtoWriter.WriteString(name, b);
		}
		int pcClassId = a.PcClassId;
		if (pcClassId != 0)
		{
			ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(pcClassId, b);
		}
		long pcId = a.PcId;
		// Zero is the omitted default for PcId; any non-zero value, including negatives, is
		// written.
		if (pcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt64(pcId, b);
		}
		short pcLevel = a.PcLevel;
		if (pcLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
			// PcLevel and VipLevel are shorts written with WriteInt16; the reader uses ReadInt16
			// for fields 7 and 8 to match.
			ProtoWriter.WriteInt16(pcLevel, b);
		}
		short vipLevel = a.VipLevel;
		if (vipLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt16(vipLevel, b);
		}
	}

	/// <summary>
	/// Decodes a UserRoleListInfo by checking fields 1 through 8 in a nested chain; each recognised
	/// field overwrites its property on the target.
	/// </summary>
	private static SytaVia.UserRoleListInfo Read(SytaVia.UserRoleListInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (a == null)
											{
												SytaVia.UserRoleListInfo userRoleListInfo = new SytaVia.UserRoleListInfo();
												ProtoBuf.ProtoReader.NoteObject(userRoleListInfo, b);
												a = userRoleListInfo;
											}
											b.SkipField();
											continue;
										}
										if (a == null)
										{
											SytaVia.UserRoleListInfo userRoleListInfo2 = new SytaVia.UserRoleListInfo();
											ProtoBuf.ProtoReader.NoteObject(userRoleListInfo2, b);
											a = userRoleListInfo2;
										}
										short vipLevel = b.ReadInt16();
										a.VipLevel = vipLevel;
										continue;
									}
									else
									{
										if (a == null)
										{
											SytaVia.UserRoleListInfo userRoleListInfo3 = new SytaVia.UserRoleListInfo();
											ProtoBuf.ProtoReader.NoteObject(userRoleListInfo3, b);
											a = userRoleListInfo3;
										}
										short pcLevel = b.ReadInt16();
										a.PcLevel = pcLevel;
										continue;
									}
								}
								else
								{
									if (a == null)
									{
										SytaVia.UserRoleListInfo userRoleListInfo4 = new SytaVia.UserRoleListInfo();
										ProtoBuf.ProtoReader.NoteObject(userRoleListInfo4, b);
										a = userRoleListInfo4;
									}
									long pcId = b.ReadInt64();
									a.PcId = pcId;
									continue;
								}
							}
							else
							{
								if (a == null)
								{
									SytaVia.UserRoleListInfo userRoleListInfo5 = new SytaVia.UserRoleListInfo();
									ProtoBuf.ProtoReader.NoteObject(userRoleListInfo5, b);
									a = userRoleListInfo5;
								}
								int pcClassId = b.ReadInt32();
								a.PcClassId = pcClassId;
								continue;
							}
						}
						else
						{
							if (a == null)
							{
								SytaVia.UserRoleListInfo userRoleListInfo6 = new SytaVia.UserRoleListInfo();
								ProtoBuf.ProtoReader.NoteObject(userRoleListInfo6, b);
								a = userRoleListInfo6;
							}
							string value = b.ReadString();
							// A null string from the reader leaves the existing Name untouched
							// instead of clearing it.
							if (value != null)
							{
								a.Name = value;
								continue;
							}
							continue;
						}
					}
					else
					{
						if (a == null)
						{
							SytaVia.UserRoleListInfo userRoleListInfo7 = new SytaVia.UserRoleListInfo();
							ProtoBuf.ProtoReader.NoteObject(userRoleListInfo7, b);
							a = userRoleListInfo7;
						}
						// ReadDateTime consumes the sub-message that WriteDateTime produced for
						// field 3.
						DateTime lastLogoutTime = ProtoBuf.BclHelpers.ReadDateTime(b);
						a.LastLogoutTime = lastLogoutTime;
						continue;
					}
				}
				else
				{
					if (a == null)
					{
						SytaVia.UserRoleListInfo userRoleListInfo8 = new SytaVia.UserRoleListInfo();
						ProtoBuf.ProtoReader.NoteObject(userRoleListInfo8, b);
						a = userRoleListInfo8;
					}
					string value = b.ReadString();
					if (value != null)
					{
						a.GuildName = value;
						continue;
					}
					continue;
				}
			}
			else
			{
				if (a == null)
				{
					SytaVia.UserRoleListInfo userRoleListInfo9 = new SytaVia.UserRoleListInfo();
					ProtoBuf.ProtoReader.NoteObject(userRoleListInfo9, b);
					a = userRoleListInfo9;
				}
				string value = b.ReadString();
				if (value != null)
				{
					a.GroupName = value;
				}
			}
		}
		// A message with no fields still returns a fresh, registered UserRoleListInfo.
		if (a == null)
		{
			SytaVia.UserRoleListInfo userRoleListInfo10 = new SytaVia.UserRoleListInfo();
			ProtoBuf.ProtoReader.NoteObject(userRoleListInfo10, b);
			a = userRoleListInfo10;
		}
		return a;
	}

	/// <summary>
	/// Encodes a deleted-user record: group name as field 1, name as field 2 and the 64-bit user id
	/// as field 3.
	/// </summary>
	private static void Write(SytaVia.DeleteUserInfo a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.DeleteUserInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.DeleteUserInfo), a.GetType());
		}
		string groupName = a.GroupName;
		if (groupName != null)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			ProtoWriter.WriteString(groupName, b);
		}
		string name = a.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
			ProtoWriter.WriteString(name, b);
		}
		long userId = a.UserId;
		// A zero user id is omitted, so on read an absent field 3 leaves UserId at its existing
		// value.
		if (userId != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt64(userId, b);
		}
	}

	/// <summary>
	/// Decodes a DeleteUserInfo; the null checks on strings keep existing values when the reader
	/// gives back null.
	/// </summary>
	private static SytaVia.DeleteUserInfo Read(SytaVia.DeleteUserInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (a == null)
						{
							SytaVia.DeleteUserInfo deleteUserInfo = new SytaVia.DeleteUserInfo();
							ProtoBuf.ProtoReader.NoteObject(deleteUserInfo, b);
							a = deleteUserInfo;
						}
						// Unknown fields are skipped so that extra data does not stop decoding of
						// the known ones.
						b.SkipField();
					}
					else
					{
						if (a == null)
						{
							SytaVia.DeleteUserInfo deleteUserInfo2 = new SytaVia.DeleteUserInfo();
							ProtoBuf.ProtoReader.NoteObject(deleteUserInfo2, b);
							a = deleteUserInfo2;
						}
						long userId = b.ReadInt64();
						a.UserId = userId;
					}
				}
				else
				{
					if (a == null)
					{
						SytaVia.DeleteUserInfo deleteUserInfo3 = new SytaVia.DeleteUserInfo();
						ProtoBuf.ProtoReader.NoteObject(deleteUserInfo3, b);
						a = deleteUserInfo3;
					}
					string value = b.ReadString();
					if (value != null)
					{
						a.Name = value;
					}
				}
			}
			else
			{
				if (a == null)
				{
					SytaVia.DeleteUserInfo deleteUserInfo4 = new SytaVia.DeleteUserInfo();
					ProtoBuf.ProtoReader.NoteObject(deleteUserInfo4, b);
					a = deleteUserInfo4;
				}
				string value = b.ReadString();
				if (value != null)
				{
					a.GroupName = value;
				}
			}
		}
		if (a == null)
		{
			SytaVia.DeleteUserInfo deleteUserInfo5 = new SytaVia.DeleteUserInfo();
			ProtoBuf.ProtoReader.NoteObject(deleteUserInfo5, b);
			a = deleteUserInfo5;
		}
		return a;
	}



	/// <summary>
	/// Encodes a seven-day shop item: the day as field 1, the reward as a nested message in field 2
	/// and the reward count as field 3.
	/// </summary>
	private static void Write(SytaVia.Event7DaysShopItem a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.Event7DaysShopItem))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.Event7DaysShopItem), a.GetType());
		}
		int day = a.Day;
		if (day != 0)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(day, b);
		}
		SytaVia.RewardObject reward = a.Reward;
		ProtoBuf.SubItemToken token;
		// A null reward writes nothing for field 2, and the sub-message is encoded by the
		// RewardObject overload between the start and end tokens.
		if (reward != null)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
			token = ProtoWriter.StartSubItem(reward, b);
			CGPacketSerializer.Write(reward, b);
			ProtoWriter.EndSubItem(token, b);
		}
		int rewardCount = a.RewardCount;
		if (rewardCount != 0)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(rewardCount, b);
		}
	}

	/// <summary>
	/// Decodes an Event7DaysShopItem; Day and RewardCount are overwritten, while Reward is merged.
	/// </summary>
	private static SytaVia.Event7DaysShopItem Read(SytaVia.Event7DaysShopItem a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			ProtoBuf.SubItemToken token;
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (a == null)
						{
							SytaVia.Event7DaysShopItem event7DaysShopItem = new SytaVia.Event7DaysShopItem();
							ProtoBuf.ProtoReader.NoteObject(event7DaysShopItem, b);
							a = event7DaysShopItem;
						}
						b.SkipField();
					}
					else
					{
						if (a == null)
						{
							SytaVia.Event7DaysShopItem event7DaysShopItem2 = new SytaVia.Event7DaysShopItem();
							ProtoBuf.ProtoReader.NoteObject(event7DaysShopItem2, b);
							a = event7DaysShopItem2;
						}
						int rewardCount = b.ReadInt32();
						a.RewardCount = rewardCount;
					}
				}
				else
				{
					if (a == null)
					{
						SytaVia.Event7DaysShopItem event7DaysShopItem3 = new SytaVia.Event7DaysShopItem();
						ProtoBuf.ProtoReader.NoteObject(event7DaysShopItem3, b);
						a = event7DaysShopItem3;
					}
					// The existing Reward is passed to its Read so a field 2 fills that object, or
					// creates one if it was null.
					SytaVia.RewardObject rewardObject = a.Reward;
					token = ProtoBuf.ProtoReader.StartSubItem(b);
					SytaVia.RewardObject rewardObject2 = CGPacketSerializer.Read(rewardObject, b);
					ProtoBuf.ProtoReader.EndSubItem(token, b);
					SytaVia.RewardObject rewardObject3 = rewardObject2;
					// A null result keeps the previous Reward instead of clearing it.
					if (rewardObject3 != null)
					{
						a.Reward = rewardObject3;
					}
				}
			}
			else
			{
				if (a == null)
				{
					SytaVia.Event7DaysShopItem event7DaysShopItem4 = new SytaVia.Event7DaysShopItem();
					ProtoBuf.ProtoReader.NoteObject(event7DaysShopItem4, b);
					a = event7DaysShopItem4;
				}
				int day = b.ReadInt32();
				a.Day = day;
			}
		}
		if (a == null)
		{
			SytaVia.Event7DaysShopItem event7DaysShopItem5 = new SytaVia.Event7DaysShopItem();
			ProtoBuf.ProtoReader.NoteObject(event7DaysShopItem5, b);
			a = event7DaysShopItem5;
		}
		return a;
	}

	/// <summary>
	/// Encodes a seven-day cash-charge entry: amount and id as int32 fields 1 and 2, and two flags
	/// as fields 3 and 4.
	/// </summary>
	private static void Write(SytaVia.Event7DayCashCharge a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.Event7DayCashCharge))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.Event7DayCashCharge), a.GetType());
		}
		int amount = a.Amount;
		if (amount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(amount, b);
		}
		int id = a.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(id, b);
		}
		bool isComplete = a.IsComplete;
		// Flags are written only when true; false is the omitted default, so a reader sees an
		// absent field and keeps its current value.
		if (isComplete)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteBoolean(isComplete, b);
		}
		bool isReceiveReward = a.IsReceiveReward;
		if (isReceiveReward)
		{
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteBoolean(isReceiveReward, b);
		}
	}

	/// <summary>
	/// Decodes an Event7DayCashCharge; each recognised field overwrites its property, and unknown
	/// ones are skipped.
	/// </summary>
	private static SytaVia.Event7DayCashCharge Read(SytaVia.Event7DayCashCharge a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (a == null)
							{
								SytaVia.Event7DayCashCharge event7DayCashCharge = new SytaVia.Event7DayCashCharge();
								ProtoBuf.ProtoReader.NoteObject(event7DayCashCharge, b);
								a = event7DayCashCharge;
							}
							b.SkipField();
						}
						else
						{
							if (a == null)
							{
								SytaVia.Event7DayCashCharge event7DayCashCharge2 = new SytaVia.Event7DayCashCharge();
								ProtoBuf.ProtoReader.NoteObject(event7DayCashCharge2, b);
								a = event7DayCashCharge2;
							}
							// Booleans are read as varints by ReadBoolean, matching the
							// WriteBoolean calls in the encoder.
							bool isReceiveReward = b.ReadBoolean();
							a.IsReceiveReward = isReceiveReward;
						}
					}
					else
					{
						if (a == null)
						{
							SytaVia.Event7DayCashCharge event7DayCashCharge3 = new SytaVia.Event7DayCashCharge();
							ProtoBuf.ProtoReader.NoteObject(event7DayCashCharge3, b);
							a = event7DayCashCharge3;
						}
						bool isComplete = b.ReadBoolean();
						a.IsComplete = isComplete;
					}
				}
				else
				{
					if (a == null)
					{
						SytaVia.Event7DayCashCharge event7DayCashCharge4 = new SytaVia.Event7DayCashCharge();
						ProtoBuf.ProtoReader.NoteObject(event7DayCashCharge4, b);
						a = event7DayCashCharge4;
					}
					int id = b.ReadInt32();
					a.Id = id;
				}
			}
			else
			{
				if (a == null)
				{
					SytaVia.Event7DayCashCharge event7DayCashCharge5 = new SytaVia.Event7DayCashCharge();
					ProtoBuf.ProtoReader.NoteObject(event7DayCashCharge5, b);
					a = event7DayCashCharge5;
				}
				int amount = b.ReadInt32();
				a.Amount = amount;
			}
		}
		// No fields read still yields a new, registered instance.
		if (a == null)
		{
			SytaVia.Event7DayCashCharge event7DayCashCharge6 = new SytaVia.Event7DayCashCharge();
			ProtoBuf.ProtoReader.NoteObject(event7DayCashCharge6, b);
			a = event7DayCashCharge6;
		}
		return a;
	}


	/// <summary>
	/// Encodes a reward entry as amount in field 1 and item table id in field 2, each omitted when
	/// zero.
	/// </summary>
	private static void Write(SytaVia.RewardTableIdAmountInfo a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.RewardTableIdAmountInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardTableIdAmountInfo), a.GetType());
		}
		int amount = a.Amount;
		if (amount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(amount, b);
		}
		int itemTableId = a.ItemTableId;
		if (itemTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32(itemTableId, b);
		}
	}

	/// <summary>
	/// Decodes a RewardTableIdAmountInfo; a field 1 or 2 repeated in the stream keeps only the last
	/// value read.
	/// </summary>
	private static SytaVia.RewardTableIdAmountInfo Read(SytaVia.RewardTableIdAmountInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						SytaVia.RewardTableIdAmountInfo rewardTableIdAmountInfo = new SytaVia.RewardTableIdAmountInfo();
						ProtoBuf.ProtoReader.NoteObject(rewardTableIdAmountInfo, b);
						a = rewardTableIdAmountInfo;
					}
					// Unrecognised fields are consumed by SkipField so the loop stays aligned on
					// the next header.
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						SytaVia.RewardTableIdAmountInfo rewardTableIdAmountInfo2 = new SytaVia.RewardTableIdAmountInfo();
						ProtoBuf.ProtoReader.NoteObject(rewardTableIdAmountInfo2, b);
						a = rewardTableIdAmountInfo2;
					}
					int itemTableId = b.ReadInt32();
					a.ItemTableId = itemTableId;
				}
			}
			else
			{
				if (a == null)
				{
					SytaVia.RewardTableIdAmountInfo rewardTableIdAmountInfo3 = new SytaVia.RewardTableIdAmountInfo();
					ProtoBuf.ProtoReader.NoteObject(rewardTableIdAmountInfo3, b);
					a = rewardTableIdAmountInfo3;
				}
				int amount = b.ReadInt32();
				a.Amount = amount;
			}
		}
		if (a == null)
		{
			SytaVia.RewardTableIdAmountInfo rewardTableIdAmountInfo4 = new SytaVia.RewardTableIdAmountInfo();
			ProtoBuf.ProtoReader.NoteObject(rewardTableIdAmountInfo4, b);
			a = rewardTableIdAmountInfo4;
		}
		return a;
	}

	/// <summary>
	/// Encodes a guild's battlefield rank entry: emblem as a nested message, then faction, id, name
	/// and spot index as fields 2 to 5.
	/// </summary>
	private static void Write(SytaVia.BattleFieldRankGuildInfo a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(SytaVia.BattleFieldRankGuildInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BattleFieldRankGuildInfo), a.GetType());
		}
		SytaVia.GuildEmblem guildEmblem = a.GuildEmblem;
		ProtoBuf.SubItemToken token;
		// A null emblem writes no field 1; otherwise the GuildEmblem overload encodes it inside a
		// length-prefixed sub-item.
		if (guildEmblem != null)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			token = ProtoWriter.StartSubItem(guildEmblem, b);
			CGPacketSerializer.Write(guildEmblem, b);
			ProtoWriter.EndSubItem(token, b);
		}
		SytaVia.Faction guildFaction = a.GuildFaction;
		// NEUTRAL is treated as the default faction and left out; any other value is written as
		// its int32 number.
		if (guildFaction != SytaVia.Faction.NEUTRAL)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt32((int)guildFaction, b);
		}
		long guildId = a.GuildId;
		if (guildId != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteInt64(guildId, b);
		}
		string guildName = a.GuildName;
		if (guildName != null)
		{
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
			ProtoWriter.WriteString(guildName, b);
		}
		// SpotIndex is a byte; zero is omitted, and any other value is written with WriteByte.
		byte spotIndex = a.SpotIndex;
		if (spotIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
			ProtoWriter.WriteByte(spotIndex, b);
		}
	}
}
