/*
 * Serializes several game data types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, as static overloads inside a TypeModel subclass. Each Write emits
 * one header and value per field and leaves out zero, null, false and the chosen default enum
 * values, so a reader keeps its defaults for them. Each Read loops over field headers, creates its
 * object only when the first header arrives and registers it with NoteObject, skips unknown
 * fields, and returns a fresh instance if the input has no fields. Nested messages go through a
 * StartSubItem/EndSubItem pair around a call to the overload for the nested type, so tokens must
 * always be closed in the order they were opened.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;
	public sealed partial class CGPacketSerializer : TypeModel
	{
		/// <summary>
		/// Writes a RenderInfo as fields 1 to 9. A subclass instance is rejected by
		/// ThrowUnexpectedSubtype rather than being written as a plain RenderInfo. ClassId, Gender,
		/// Name, PcId, SelectedHonorTitle and VipLevel are skipped at their default values, so a
		/// round trip of 0 or null gives back the reader's default.
		/// </summary>
		private static void Write(RenderInfo renderInfo, ProtoWriter writer)
		{
			if (renderInfo.GetType() != typeof(RenderInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(RenderInfo), renderInfo.GetType());
			}
			int classId = renderInfo.ClassId;
			if (classId != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(classId, writer);
			}
			BaseCustomizeData customizeData = renderInfo.CustomizeData;
			if (customizeData != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// Passing the object itself, rather than null as the list entries and position
				// below do, lets protobuf-net track this instance while its nested fields are
				// written.
				SubItemToken token = ProtoWriter.StartSubItem(customizeData, writer);
				Write(customizeData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			List<KeyValuePair<byte, SimpleBattleObjItemInfo>> equipList = renderInfo.EquipList;
			if (equipList != null)
			{
				// Each entry becomes its own field 3 record rather than one packed block, so entry
				// order is kept, and an empty list writes nothing at all, exactly like a null
				// list.
				foreach (KeyValuePair<byte, SimpleBattleObjItemInfo> equip in equipList)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
					Write(equip, writer);
					ProtoWriter.EndSubItem(token2, writer);
				}
			}
			Gender gender = renderInfo.Gender;
			// UNKNOWN is the value treated as default, so it never reaches the stream.
			if (gender != Gender.UNKNOWN)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32((int)gender, writer);
			}
			string name = renderInfo.Name;
			if (name != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				ProtoWriter.WriteString(name, writer);
			}
			long pcId = renderInfo.PcId;
			if (pcId != 0)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt64(pcId, writer);
			}
			// Position has no null or default check, so field 7 is written on every call, even
			// when all its coordinates are zero.
			SharedVector3 position = renderInfo.Position;
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
			Write(position, writer);
			ProtoWriter.EndSubItem(token3, writer);
			int selectedHonorTitle = renderInfo.SelectedHonorTitle;
			if (selectedHonorTitle != 0)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
				ProtoWriter.WriteInt32(selectedHonorTitle, writer);
			}
			short vipLevel = renderInfo.VipLevel;
			if (vipLevel != 0)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
				ProtoWriter.WriteInt16(vipLevel, writer);
			}
		}

		/// <summary>
		/// Reads a RenderInfo, merging into the instance passed in when it is not null, otherwise
		/// creating one at the first field. The loop ends when ReadFieldHeader returns 0 at the end
		/// of the current message or sub-item. Fields may arrive in any order, and a repeated
		/// scalar field overwrites the earlier value.
		/// </summary>
		private static RenderInfo Read(RenderInfo renderInfo, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					int classId = reader.ReadInt32();
					renderInfo.ClassId = classId;
					continue;
				}
				case 2:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					// The current CustomizeData is handed to the nested Read so the incoming
					// fields merge into it, and the property is replaced only when that Read
					// returns a non-null result.
					BaseCustomizeData existing = renderInfo.CustomizeData;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					BaseCustomizeData readData = Read(existing, reader);
					ProtoReader.EndSubItem(token2, reader);
					BaseCustomizeData baseCustomizeData = readData;
					if (baseCustomizeData != null)
					{
						renderInfo.CustomizeData = baseCustomizeData;
					}
					continue;
				}
				case 3:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					// Entries are appended to any list already present; a new list is created only
					// when the property is null. For example, an existing list of 2 entries and 3
					// field 3 records in the stream give a list of 5 entries.
					List<KeyValuePair<byte, SimpleBattleObjItemInfo>> equipList = renderInfo.EquipList;
					List<KeyValuePair<byte, SimpleBattleObjItemInfo>> originalList = equipList;
					if (equipList == null)
					{
						equipList = new List<KeyValuePair<byte, SimpleBattleObjItemInfo>>();
					}
					// The do-while reads the first entry, whose header was already consumed, then
					// keeps taking entries while the next header has the same field number. A
					// field 3 record that comes back later, after other fields, re-enters this
					// case and appends again.
					int listFieldNumber = reader.FieldNumber;
					do
					{
						List<KeyValuePair<byte, SimpleBattleObjItemInfo>> targetList = equipList;
						// Every entry starts from the default pair, and the nested Read returns
						// the filled-in pair because KeyValuePair cannot be changed in place.
						KeyValuePair<byte, SimpleBattleObjItemInfo> emptyPair = default(KeyValuePair<byte, SimpleBattleObjItemInfo>);
						KeyValuePair<byte, SimpleBattleObjItemInfo> keyValuePair = emptyPair;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<byte, SimpleBattleObjItemInfo> item = Read(keyValuePair, reader);
						ProtoReader.EndSubItem(token, reader);
						targetList.Add(item);
					}
					while (reader.TryReadFieldHeader(listFieldNumber));
					// The property is assigned only when a new list was made here; an existing
					// list was filled in place.
					if (originalList != equipList)
					{
						renderInfo.EquipList = equipList;
					}
					continue;
				}
				case 4:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					// The integer is cast with no range check, so a number with no matching Gender
					// member is stored as it is.
					Gender gender = (Gender)reader.ReadInt32();
					renderInfo.Gender = gender;
					continue;
				}
				case 5:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					string name = reader.ReadString();
					if (name != null)
					{
						renderInfo.Name = name;
					}
					continue;
				}
				case 6:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					long pcId = reader.ReadInt64();
					renderInfo.PcId = pcId;
					continue;
				}
				case 7:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					// The stored position is the starting value for the nested Read, and its
					// result is always written back, without the null check the reference-typed
					// fields use.
					SharedVector3 existingPosition = renderInfo.Position;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					SharedVector3 readPosition = Read(existingPosition, reader);
					ProtoReader.EndSubItem(token2, reader);
					SharedVector3 position = readPosition;
					renderInfo.Position = position;
					continue;
				}
				case 8:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					int selectedHonorTitle = reader.ReadInt32();
					renderInfo.SelectedHonorTitle = selectedHonorTitle;
					continue;
				}
				case 9:
				{
					if (renderInfo == null)
					{
						RenderInfo created = new RenderInfo();
						ProtoReader.NoteObject(created, reader);
						renderInfo = created;
					}
					short vipLevel = reader.ReadInt16();
					renderInfo.VipLevel = vipLevel;
					continue;
				}
				}
				// Field numbers with no case fall through to here, because every case ends in
				// continue. The object is still created before SkipField discards the payload, so
				// a message holding only unknown fields gives an empty instance, not null.
				if (renderInfo == null)
				{
					RenderInfo created = new RenderInfo();
					ProtoReader.NoteObject(created, reader);
					renderInfo = created;
				}
				reader.SkipField();
			}
			// Reached when the message has no fields at all, so the caller never receives null
			// from this method.
			if (renderInfo == null)
			{
				RenderInfo created = new RenderInfo();
				ProtoReader.NoteObject(created, reader);
				renderInfo = created;
			}
			return renderInfo;
		}

		/// <summary>
		/// Writes a RankRobTarget as fields 1 to 4. IsUser is written only when it is true, and
		/// MonsterPresetId and Rank only when nonzero.
		/// </summary>
		private static void Write(RankRobTarget target, ProtoWriter writer)
		{
			if (target.GetType() != typeof(RankRobTarget))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(RankRobTarget), target.GetType());
			}
			bool isUser = target.IsUser;
			if (isUser)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(isUser, writer);
			}
			int monsterPresetId = target.MonsterPresetId;
			if (monsterPresetId != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(monsterPresetId, writer);
			}
			SimplePcData pcData = target.PcData;
			if (pcData != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(pcData, writer);
				Write(pcData, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			int rank = target.Rank;
			if (rank != 0)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32(rank, writer);
			}
		}

		/// <summary>
		/// Same read loop as for RenderInfo: create on the first field, merge into the given
		/// instance, skip unknown fields, and never return null.
		/// </summary>
		private static RankRobTarget Read(RankRobTarget target, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (target == null)
					{
						RankRobTarget created = new RankRobTarget();
						ProtoReader.NoteObject(created, reader);
						target = created;
					}
					bool isUser = reader.ReadBoolean();
					target.IsUser = isUser;
					continue;
				}
				case 2:
				{
					if (target == null)
					{
						RankRobTarget created = new RankRobTarget();
						ProtoReader.NoteObject(created, reader);
						target = created;
					}
					int monsterPresetId = reader.ReadInt32();
					target.MonsterPresetId = monsterPresetId;
					continue;
				}
				case 3:
				{
					if (target == null)
					{
						RankRobTarget created = new RankRobTarget();
						ProtoReader.NoteObject(created, reader);
						target = created;
					}
					// The existing PcData is the merge target, and a null result leaves the
					// property as it was.
					SimplePcData existing = target.PcData;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					SimplePcData readData = Read(existing, reader);
					ProtoReader.EndSubItem(token, reader);
					SimplePcData pcData = readData;
					if (pcData != null)
					{
						target.PcData = pcData;
					}
					continue;
				}
				case 4:
				{
					if (target == null)
					{
						RankRobTarget created = new RankRobTarget();
						ProtoReader.NoteObject(created, reader);
						target = created;
					}
					int rank = reader.ReadInt32();
					target.Rank = rank;
					continue;
				}
				}
				if (target == null)
				{
					RankRobTarget created = new RankRobTarget();
					ProtoReader.NoteObject(created, reader);
					target = created;
				}
				reader.SkipField();
			}
			if (target == null)
			{
				RankRobTarget created = new RankRobTarget();
				ProtoReader.NoteObject(created, reader);
				target = created;
			}
			return target;
		}

		/// <summary>
		/// Writes CombatPowerInfo as field 1 for CombatPower and field 2 for PcId, leaving out
		/// either one when it is zero.
		/// </summary>
		private static void Write(CombatPowerInfo info, ProtoWriter writer)
		{
			if (info.GetType() != typeof(CombatPowerInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CombatPowerInfo), info.GetType());
			}
			int combatPower = info.CombatPower;
			if (combatPower != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(combatPower, writer);
			}
			long pcId = info.PcId;
			if (pcId != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt64(pcId, writer);
			}
		}

		private static CombatPowerInfo Read(CombatPowerInfo info, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				// Nested ifs take the place of a switch. Field 1 falls through to the read at the
				// bottom of the loop, field 2 reads PcId and continues, and every other number is
				// skipped after the object is created.
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (info == null)
						{
							CombatPowerInfo created = new CombatPowerInfo();
							ProtoReader.NoteObject(created, reader);
							info = created;
						}
						reader.SkipField();
						continue;
					}
					if (info == null)
					{
						CombatPowerInfo created = new CombatPowerInfo();
						ProtoReader.NoteObject(created, reader);
						info = created;
					}
					long pcId = reader.ReadInt64();
					info.PcId = pcId;
					continue;
				}
				if (info == null)
				{
					CombatPowerInfo created = new CombatPowerInfo();
					ProtoReader.NoteObject(created, reader);
					info = created;
				}
				int combatPower = reader.ReadInt32();
				info.CombatPower = combatPower;
			}
			if (info == null)
			{
				CombatPowerInfo created = new CombatPowerInfo();
				ProtoReader.NoteObject(created, reader);
				info = created;
			}
			return info;
		}

		private static void Write(NpcStorageData storage, ProtoWriter writer)
		{
			if (storage.GetType() != typeof(NpcStorageData))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(NpcStorageData), storage.GetType());
			}
			int classId = storage.ClassId;
			if (classId != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(classId, writer);
			}
			long id = storage.Id;
			if (id != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt64(id, writer);
			}
			long pcId = storage.PcId;
			if (pcId != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt64(pcId, writer);
			}
		}

		/// <summary>
		/// Reads NpcStorageData with an if/else chain. Field 1 is ClassId, 2 is Id, 3 is PcId, and
		/// any other number is skipped. Each branch creates the instance first, so a value is never
		/// assigned to null.
		/// </summary>
		private static NpcStorageData Read(NpcStorageData storage, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (storage == null)
							{
								NpcStorageData created = new NpcStorageData();
								ProtoReader.NoteObject(created, reader);
								storage = created;
							}
							reader.SkipField();
							continue;
						}
						if (storage == null)
						{
							NpcStorageData created = new NpcStorageData();
							ProtoReader.NoteObject(created, reader);
							storage = created;
						}
						long pcId = reader.ReadInt64();
						storage.PcId = pcId;
					}
					else
					{
						if (storage == null)
						{
							NpcStorageData created = new NpcStorageData();
							ProtoReader.NoteObject(created, reader);
							storage = created;
						}
						long id = reader.ReadInt64();
						storage.Id = id;
					}
				}
				else
				{
					if (storage == null)
					{
						NpcStorageData created = new NpcStorageData();
						ProtoReader.NoteObject(created, reader);
						storage = created;
					}
					int classId = reader.ReadInt32();
					storage.ClassId = classId;
				}
			}
			if (storage == null)
			{
				NpcStorageData created = new NpcStorageData();
				ProtoReader.NoteObject(created, reader);
				storage = created;
			}
			return storage;
		}

		/// <summary>
		/// Writes a DeckData as field 1 entries for each NpcList item and fields 2, 3 and 4 for
		/// PcClass1, PcClass2 and PcClass3. Null slots are omitted, and an empty NPC list writes
		/// nothing.
		/// </summary>
		private static void Write(DeckData deck, ProtoWriter writer)
		{
			if (deck.GetType() != typeof(DeckData))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(DeckData), deck.GetType());
			}
			List<NpcCacheData> npcList = deck.NpcList;
			if (npcList != null)
			{
				foreach (NpcCacheData npc in npcList)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(npc, writer);
					Write(npc, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			PcCacheData pcClass = deck.PcClass1;
			if (pcClass != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(pcClass, writer);
				Write(pcClass, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
			PcCacheData pcClass2 = deck.PcClass2;
			if (pcClass2 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token3 = ProtoWriter.StartSubItem(pcClass2, writer);
				Write(pcClass2, writer);
				ProtoWriter.EndSubItem(token3, writer);
			}
			PcCacheData pcClass3 = deck.PcClass3;
			if (pcClass3 != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token4 = ProtoWriter.StartSubItem(pcClass3, writer);
				Write(pcClass3, writer);
				ProtoWriter.EndSubItem(token4, writer);
			}
		}

		private static DeckData Read(DeckData deck, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (deck == null)
					{
						DeckData created = new DeckData();
						ProtoReader.NoteObject(created, reader);
						deck = created;
					}
					List<NpcCacheData> npcList = deck.NpcList;
					List<NpcCacheData> originalList = npcList;
					if (npcList == null)
					{
						npcList = new List<NpcCacheData>();
					}
					int listFieldNumber = reader.FieldNumber;
					do
					{
						List<NpcCacheData> targetList = npcList;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Each NPC entry is read into null, so the nested Read creates a new
						// NpcCacheData for every record and existing list items are never merged
						// into.
						NpcCacheData item = Read(default(NpcCacheData), reader);
						ProtoReader.EndSubItem(token, reader);
						targetList.Add(item);
					}
					while (reader.TryReadFieldHeader(listFieldNumber));
					if (originalList != npcList)
					{
						deck.NpcList = npcList;
					}
					continue;
				}
				case 2:
				{
					if (deck == null)
					{
						DeckData created = new DeckData();
						ProtoReader.NoteObject(created, reader);
						deck = created;
					}
					// The three class slots share one pattern: the current value is the merge
					// target, and a null result keeps the old value. Only the field number and the
					// property differ from case to case.
					PcCacheData existing = deck.PcClass1;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					PcCacheData readData = Read(existing, reader);
					ProtoReader.EndSubItem(token2, reader);
					PcCacheData pcClass = readData;
					if (pcClass != null)
					{
						deck.PcClass1 = pcClass;
					}
					continue;
				}
				case 3:
				{
					if (deck == null)
					{
						DeckData created = new DeckData();
						ProtoReader.NoteObject(created, reader);
						deck = created;
					}
					PcCacheData existing = deck.PcClass2;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					PcCacheData readData = Read(existing, reader);
					ProtoReader.EndSubItem(token2, reader);
					PcCacheData pcClass = readData;
					if (pcClass != null)
					{
						deck.PcClass2 = pcClass;
					}
					continue;
				}
				case 4:
				{
					if (deck == null)
					{
						DeckData created = new DeckData();
						ProtoReader.NoteObject(created, reader);
						deck = created;
					}
					PcCacheData existing = deck.PcClass3;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					PcCacheData readData = Read(existing, reader);
					ProtoReader.EndSubItem(token2, reader);
					PcCacheData pcClass = readData;
					if (pcClass != null)
					{
						deck.PcClass3 = pcClass;
					}
					continue;
				}
				}
				if (deck == null)
				{
					DeckData created = new DeckData();
					ProtoReader.NoteObject(created, reader);
					deck = created;
				}
				reader.SkipField();
			}
			if (deck == null)
			{
				DeckData created = new DeckData();
				ProtoReader.NoteObject(created, reader);
				deck = created;
			}
			return deck;
		}

		/// <summary>
		/// Writes a TownBattleObjectBase with its subtype inside it. A known subclass is first
		/// written as a nested message under its own field number (548, 549, 550, 551, 618 or 622),
		/// and then the base fields 1 to 3 follow in the outer message. Checks run in order and the
		/// first match wins, so an object that passes two checks is written only under the earlier
		/// number.
		/// </summary>
		private static void Write(TownBattleObjectBase obj, ProtoWriter writer)
		{
			if (obj is TownBattleObjectPc)
			{
				ProtoWriter.WriteFieldHeader(548, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				Write((TownBattleObjectPc)obj, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			else if (obj is TownBattleObjectNpc)
			{
				ProtoWriter.WriteFieldHeader(549, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
				Write((TownBattleObjectNpc)obj, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
			else if (obj is TownBattleObjectBuilding)
			{
				ProtoWriter.WriteFieldHeader(550, WireType.String, writer);
				SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
				Write((TownBattleObjectBuilding)obj, writer);
				ProtoWriter.EndSubItem(token3, writer);
			}
			else if (obj is TownBattleObjectGolemObject)
			{
				ProtoWriter.WriteFieldHeader(551, WireType.String, writer);
				SubItemToken token4 = ProtoWriter.StartSubItem(null, writer);
				Write((TownBattleObjectGolemObject)obj, writer);
				ProtoWriter.EndSubItem(token4, writer);
			}
			else if (obj is TownBattleObjectCannon)
			{
				ProtoWriter.WriteFieldHeader(618, WireType.String, writer);
				SubItemToken token5 = ProtoWriter.StartSubItem(null, writer);
				Write((TownBattleObjectCannon)obj, writer);
				ProtoWriter.EndSubItem(token5, writer);
			}
			else if (obj is TownBattleObjectTutorialMonster)
			{
				ProtoWriter.WriteFieldHeader(622, WireType.String, writer);
				SubItemToken token6 = ProtoWriter.StartSubItem(null, writer);
				Write((TownBattleObjectTutorialMonster)obj, writer);
				ProtoWriter.EndSubItem(token6, writer);
			}
			else if (obj.GetType() != typeof(TownBattleObjectBase))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TownBattleObjectBase), obj.GetType());
			}
			StageObjectKey objectKey = obj.ObjectKey;
			if (objectKey != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token7 = ProtoWriter.StartSubItem(objectKey, writer);
				// The cast picks the ObjectKey overload of Write at compile time, so the key is
				// written with that overload's field layout.
				Write((ObjectKey)objectKey, writer);
				ProtoWriter.EndSubItem(token7, writer);
			}
			TownBattleObjectType objectType = obj.ObjectType;
			// PC counts as the default type and is left out, so an object of type PC writes no
			// field 2.
			if (objectType != TownBattleObjectType.PC)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32((int)objectType, writer);
			}
			bool stageGoal = obj.StageGoal;
			// StageGoal is written only when it is true.
			if (stageGoal)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(stageGoal, writer);
			}
		}
	}
