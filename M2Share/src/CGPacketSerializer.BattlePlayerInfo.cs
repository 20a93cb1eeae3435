using SytaVia;
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Reads one BattlePlayerCacheData from the reader's current position into obj, or into a new
    /// instance when obj is null, and returns that instance. The loop ends when ReadFieldHeader
    /// returns 0, which happens at the end of the enclosing sub-item or stream, so the message
    /// boundary is set by the StartSubItem the caller opened. Fields may arrive in any order. A
    /// scalar that arrives twice keeps the later value, and list fields keep growing across
    /// occurrences.
    /// </summary>
    private static SytaVia.BattlePlayerCacheData Read(SytaVia.BattlePlayerCacheData obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            // Field map for this type: 1 CustomizeData, 2 GroupName, 3 GuildSkillLevelList, 4
            // HonorTitleSkillList, 5 MonsterNameList, 6 NpcCacheList, 7 PcCacheList, 8 PcId, 9
            // SimplePcData; anything else goes to the default branch.
            switch (reader.FieldNumber)
            {
                case 1:
                {
                    {
                        // Every case repeats this lazy creation, so the object exists before its
                        // first field is stored. NoteObject is called right after construction and
                        // before any nested Read, so the reader already has the new instance on
                        // record while child messages are read.
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // The current CustomizeData is handed to its Read overload as the starting
                        // object. The returned value is assigned only when it is non-null, so a
                        // null result leaves the property as it was.
                        SytaVia.BaseCustomizeData baseCustomizeData = obj.CustomizeData;
                        // StartSubItem reads the length prefix and limits the nested Read to that
                        // many bytes, which is what makes the inner ReadFieldHeader return 0 at
                        // the right place. EndSubItem must be called with the same token to
                        // restore the outer limit before the outer loop reads its next header.
                        SubItemToken tok_baseCustomizeData = ProtoReader.StartSubItem(reader);
                        SytaVia.BaseCustomizeData baseCustomizeData1 = Read(baseCustomizeData, reader);
                        ProtoReader.EndSubItem(tok_baseCustomizeData, reader);
                        SytaVia.BaseCustomizeData val = baseCustomizeData1;
                        if (val != null)
                        {
                            obj.CustomizeData = val;
                        }
                        continue;
                    }
                }
                case 2:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // A string field that appears twice keeps the later text, and only a
                        // non-null result overwrites GroupName.
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.GroupName = text;
                        }
                        continue;
                    }
                }
                case 3:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // The list already on the property is appended to when there is one. The
                        // local list keeps the original reference so that, further down, only a
                        // newly created list has to be written back through the setter.
                        List<byte> guildSkillLevelList = obj.GuildSkillLevelList;
                        List<byte> list = guildSkillLevelList;
                        if (guildSkillLevelList == null)
                        {
                            guildSkillLevelList = new List<byte>();
                        }
                        // Repeated scalars can arrive unpacked, with one header per element, or
                        // packed, as a single length-delimited block (WireType.String) holding
                        // varints back to back. Both forms are accepted, whichever form the sender
                        // used.
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            // The outer loop has already read the first element's header, so the
                            // do-while reads a value before checking anything. TryReadFieldHeader
                            // then consumes the next header only if it has the same field number
                            // and otherwise leaves it for the outer loop. Example: consecutive
                            // field-3 entries 4, 7, 2 append three bytes in one pass. A later
                            // field-3 entry after some other field re-enters this case and appends
                            // to the same list, because the property now holds it.
                            do
                            {
                                guildSkillLevelList.Add(reader.ReadByte());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken tok_list = ProtoReader.StartSubItem(reader);
                            // HasSubValue stays true while unread bytes remain inside the packed
                            // block. An empty block adds nothing, but when the property was null
                            // it still ends up holding a new, empty list.
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                guildSkillLevelList.Add(reader.ReadByte());
                            }
                            ProtoReader.EndSubItem(tok_list, reader);
                        }
                        // list becomes null when the property already held this list, because the
                        // bytes were appended in place, and becomes the list when a new one had to
                        // be created, so the setter runs only in that second case. Example:
                        // property null gives a new list, the references differ and the property
                        // is set; property already [1] gives the same reference and no assignment,
                        // yet the existing list now also holds the bytes just read.
                        list = ((list == guildSkillLevelList) ? null : guildSkillLevelList);
                        if (list != null)
                        {
                            obj.GuildSkillLevelList = list;
                        }
                        continue;
                    }
                }
                case 4:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Each HonorTitleSkillList element is its own length-delimited
                        // sub-message, so this list has no packed form. Null is passed as the
                        // starting object for every element, so no element merges into an earlier
                        // one, and each result is appended in wire order.
                        List<SytaVia.BaseSkillData> honorTitleSkillList = obj.HonorTitleSkillList;
                        List<SytaVia.BaseSkillData> list2 = honorTitleSkillList;
                        if (honorTitleSkillList == null)
                        {
                            honorTitleSkillList = new List<SytaVia.BaseSkillData>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<SytaVia.BaseSkillData> list3 = honorTitleSkillList;
                            SubItemToken tok_honorTitleSkillList = ProtoReader.StartSubItem(reader);
                            SytaVia.BaseSkillData baseSkillData = Read((SytaVia.BaseSkillData)null, reader);
                            ProtoReader.EndSubItem(tok_honorTitleSkillList, reader);
                            list3.Add(baseSkillData);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        list2 = ((list2 == honorTitleSkillList) ? null : honorTitleSkillList);
                        if (list2 != null)
                        {
                            obj.HonorTitleSkillList = list2;
                        }
                        continue;
                    }
                }
                case 5:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Strings are length-delimited, so each field-5 occurrence is exactly one
                        // element and there is no packed branch. Consecutive occurrences are
                        // gathered in one pass and later ones re-enter this case, using the same
                        // write-back rule as the byte list above.
                        List<string> monsterNameList = obj.MonsterNameList;
                        List<string> list4 = monsterNameList;
                        if (monsterNameList == null)
                        {
                            monsterNameList = new List<string>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            monsterNameList.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        list4 = ((list4 == monsterNameList) ? null : monsterNameList);
                        if (list4 != null)
                        {
                            obj.MonsterNameList = list4;
                        }
                        continue;
                    }
                }
                case 6:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Each NpcCacheList entry is a nested message read by the KeyValuePair
                        // overload, starting from a default pair whose key is null and whose value
                        // is 0. KeyValuePair is a struct, so the pair that Read returns, not the
                        // starting one, is what gets added.
                        List<KeyValuePair<SytaVia.NpcCacheData, int>> npcCacheList = obj.NpcCacheList;
                        List<KeyValuePair<SytaVia.NpcCacheData, int>> list5 = npcCacheList;
                        if (npcCacheList == null)
                        {
                            npcCacheList = new List<KeyValuePair<SytaVia.NpcCacheData, int>>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<KeyValuePair<SytaVia.NpcCacheData, int>> list6 = npcCacheList;
                            KeyValuePair<SytaVia.NpcCacheData, int> val2 = default(KeyValuePair<SytaVia.NpcCacheData, int>);
                            KeyValuePair<SytaVia.NpcCacheData, int> keyValuePair = val2;
                            SubItemToken tok_npcCacheList = ProtoReader.StartSubItem(reader);
                            KeyValuePair<SytaVia.NpcCacheData, int> item = Read(keyValuePair, reader);
                            ProtoReader.EndSubItem(tok_npcCacheList, reader);
                            list6.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        list5 = ((list5 == npcCacheList) ? null : npcCacheList);
                        if (list5 != null)
                        {
                            obj.NpcCacheList = list5;
                        }
                        continue;
                    }
                }
                case 7:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Read element by element like NpcCacheList, with PcCacheData keys and an
                        // int value per entry, and written back to the property only when a new
                        // list had to be created.
                        List<KeyValuePair<SytaVia.PcCacheData, int>> pcCacheList = obj.PcCacheList;
                        List<KeyValuePair<SytaVia.PcCacheData, int>> list7 = pcCacheList;
                        if (pcCacheList == null)
                        {
                            pcCacheList = new List<KeyValuePair<SytaVia.PcCacheData, int>>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<KeyValuePair<SytaVia.PcCacheData, int>> list8 = pcCacheList;
                            KeyValuePair<SytaVia.PcCacheData, int> val3 = default(KeyValuePair<SytaVia.PcCacheData, int>);
                            KeyValuePair<SytaVia.PcCacheData, int> keyValuePair2 = val3;
                            SubItemToken tok_pcCacheList = ProtoReader.StartSubItem(reader);
                            KeyValuePair<SytaVia.PcCacheData, int> item2 = Read(keyValuePair2, reader);
                            ProtoReader.EndSubItem(tok_pcCacheList, reader);
                            list8.Add(item2);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        list7 = ((list7 == pcCacheList) ? null : pcCacheList);
                        if (list7 != null)
                        {
                            obj.PcCacheList = list7;
                        }
                        continue;
                    }
                }
                case 8:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // PcId is assigned without any check, so 0 is stored if sent and a
                        // repeated field 8 keeps the last value read.
                        long num = reader.ReadInt64();
                        obj.PcId = num;
                        continue;
                    }
                }
                case 9:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Same merge rule as CustomizeData: the existing SimplePcData is the
                        // starting object and only a non-null result is assigned.
                        SytaVia.SimplePcData simplePcData = obj.SimplePcData;
                        SubItemToken tok_simplePcData = ProtoReader.StartSubItem(reader);
                        SytaVia.SimplePcData simplePcData1 = Read(simplePcData, reader);
                        ProtoReader.EndSubItem(tok_simplePcData, reader);
                        SytaVia.SimplePcData val4 = simplePcData1;
                        if (val4 != null)
                        {
                            obj.SimplePcData = val4;
                        }
                        continue;
                    }
                }
                // An unknown field number still creates the object, and SkipField then discards
                // that field's payload according to its wire type, so the read goes on with the
                // next header instead of failing.
                default:
                {
                    if (obj == null)
                    {
                        SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
                        ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }

                    reader.SkipField();
                    continue;
                }
            }
        }
        // Reached only when the message had no fields at all, such as an empty sub-message, and
        // the caller passed null; the caller still gets a new default instance rather than null.
        if (obj == null)
        {
            SytaVia.BattlePlayerCacheData newObj = new SytaVia.BattlePlayerCacheData();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }

        return obj;
    }



    /// <summary>
    /// Writes a ComboAttackResult as fields 1 to 3. obj must not be null, since GetType is called
    /// on it, and only the exact type is accepted: a derived instance makes ThrowUnexpectedSubtype
    /// throw before any byte is written.
    /// </summary>
    private static void Write(SytaVia.ComboAttackResult obj, ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(SytaVia.ComboAttackResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ComboAttackResult), ((object)obj).GetType());
        }
        bool firstActivation = obj.FirstActivation;
        // Only true is written. False, like a zero TargetHp or TargetKey, is absent from the wire,
        // so Read leaves that property at whatever the target object already holds.
        if (firstActivation)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(firstActivation, writer);
        }
        // TargetHp goes out as a varint through WriteInt32. A negative value is non-zero and so is
        // written too.
        int targetHp = obj.TargetHp;
        if (targetHp != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(targetHp, writer);
        }
        byte targetKey = obj.TargetKey;
        if (targetKey != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteByte(targetKey, writer);
        }
    }

    /// <summary>
    /// Reverse of the Write above: fields 1, 2 and 3 map back to FirstActivation, TargetHp and
    /// TargetKey. Each value is assigned as read, so the last occurrence of a repeated field wins,
    /// and unknown fields are skipped.
    /// </summary>
    private static SytaVia.ComboAttackResult Read(SytaVia.ComboAttackResult obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.ComboAttackResult newObj = new SytaVia.ComboAttackResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        bool flag = reader.ReadBoolean();
                        obj.FirstActivation = flag;
                        continue;
                    }
                }
                case 2:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.ComboAttackResult newObj = new SytaVia.ComboAttackResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        int num = reader.ReadInt32();
                        obj.TargetHp = num;
                        continue;
                    }
                }
                case 3:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.ComboAttackResult newObj = new SytaVia.ComboAttackResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        byte b = reader.ReadByte();
                        obj.TargetKey = b;
                        continue;
                    }
                }
                // Unknown fields are skipped after making sure the object exists, as in the other
                // Read overloads.
                default:
                {
                    if (obj == null)
                    {
                        SytaVia.ComboAttackResult newObj = new SytaVia.ComboAttackResult();
                        ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }

                    reader.SkipField();
                    continue;
                }
            }
        }
        // An empty ComboAttackResult message with a null starting object yields a new instance
        // with every property at its default.
        if (obj == null)
        {
            SytaVia.ComboAttackResult newObj = new SytaVia.ComboAttackResult();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }

        return obj;
    }



    /// <summary>
    /// Writes a BattlePlayerInfo as fields 1 to 9 in that order, with the same exact-type check as
    /// ComboAttackResult. CustomizeData and SimplePcData each go out as a length-delimited
    /// sub-message between StartSubItem and EndSubItem, and the token from StartSubItem must be
    /// handed back so the writer can close that sub-message.
    /// </summary>
    private static void Write(SytaVia.BattlePlayerInfo obj, ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(SytaVia.BattlePlayerInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BattlePlayerInfo), ((object)obj).GetType());
        }

        long battlePcId = obj.BattlePcId;
        if (battlePcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(battlePcId, writer);
        }

        // Held as object because StartSubItem takes the instance itself along with the writer; it
        // is cast back to BaseCustomizeData to select the typed Write overload.
        object obj2 = obj.CustomizeData;
        if (obj2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(obj2, writer);
            Write((SytaVia.BaseCustomizeData)obj2, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }

        // Enums go out as their Int32 value. A Gender whose numeric value is 0 is left out like
        // any other default.
        Gender gender = obj.Gender;
        if (gender != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)gender, writer);
        }

        string groupName = obj.GroupName;
        if (groupName != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(groupName, writer);
        }

        // Each byte gets its own field-5 header, which is the unpacked form that Read accepts next
        // to the packed one. Elements are not filtered, so [3, 0, 5] becomes three headers
        // including the 0. An empty list writes nothing, so on the reading side it looks the same
        // as a null list.
        List<byte> guildSkillLevelList = obj.GuildSkillLevelList;
        if (guildSkillLevelList != null)
        {
            List<byte> list = guildSkillLevelList;
            using (List<byte>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    byte current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                    ProtoWriter.WriteByte(current, writer);
                }
            }
        }

        string name = obj.Name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }

        long pcId = obj.PcId;
        if (pcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }

        // Same sub-message bracketing as CustomizeData, under field 8.
        object obj3 = obj.SimplePcData;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken tok2 = ProtoWriter.StartSubItem(obj3, writer);
            Write((SytaVia.SimplePcData)obj3, writer);
            ProtoWriter.EndSubItem(tok2, writer);
        }

        // Team is written as its Int32 value under field 9 and left out when that value is 0.
        BattleTeamType team = obj.Team;
        if (team != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)team, writer);
        }
    }

    /// <summary>
    /// Reverse of the Write above, with the same field numbers. Cases 2 and 8 merge nested messages
    /// into the current values, and case 5 accepts both packed and unpacked bytes. The result is
    /// the instance passed in, or a new one when obj was null.
    /// </summary>
    private static SytaVia.BattlePlayerInfo Read(SytaVia.BattlePlayerInfo obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        long num = reader.ReadInt64();
                        obj.BattlePcId = num;
                        continue;
                    }
                }
                case 2:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        SytaVia.BaseCustomizeData baseCustomizeData = obj.CustomizeData;
                        SubItemToken tok_baseCustomizeData = ProtoReader.StartSubItem(reader);
                        SytaVia.BaseCustomizeData baseCustomizeData1 = Read(baseCustomizeData, reader);
                        ProtoReader.EndSubItem(tok_baseCustomizeData, reader);
                        SytaVia.BaseCustomizeData val = baseCustomizeData1;
                        if (val != null)
                        {
                            obj.CustomizeData = val;
                        }
                        continue;
                    }
                }
                case 3:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // The Int32 is cast to Gender as it is, so a number that matches no named
                        // member is still stored.
                        Gender gender = (Gender)reader.ReadInt32();
                        obj.Gender = gender;
                        continue;
                    }
                }
                case 4:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.GroupName = text;
                        }
                        continue;
                    }
                }
                case 5:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Same append-in-place and write-back rule as GuildSkillLevelList in
                        // BattlePlayerCacheData: the setter runs only when the property was null
                        // and a new list was created.
                        List<byte> guildSkillLevelList = obj.GuildSkillLevelList;
                        List<byte> list = guildSkillLevelList;
                        if (guildSkillLevelList == null)
                        {
                            guildSkillLevelList = new List<byte>();
                        }
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                guildSkillLevelList.Add(reader.ReadByte());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken tok_list = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                guildSkillLevelList.Add(reader.ReadByte());
                            }
                            ProtoReader.EndSubItem(tok_list, reader);
                        }
                        list = ((list == guildSkillLevelList) ? null : guildSkillLevelList);
                        if (list != null)
                        {
                            obj.GuildSkillLevelList = list;
                        }
                        continue;
                    }
                }
                case 6:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Name follows the same rule as GroupName: the later occurrence wins and
                        // only a non-null result is stored.
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.Name = text;
                        }
                        continue;
                    }
                }
                case 7:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        long num = reader.ReadInt64();
                        obj.PcId = num;
                        continue;
                    }
                }
                case 8:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // The current SimplePcData is the starting object for its Read overload,
                        // and only a non-null result replaces it.
                        SytaVia.SimplePcData simplePcData = obj.SimplePcData;
                        SubItemToken tok_simplePcData = ProtoReader.StartSubItem(reader);
                        SytaVia.SimplePcData simplePcData1 = Read(simplePcData, reader);
                        ProtoReader.EndSubItem(tok_simplePcData, reader);
                        SytaVia.SimplePcData val2 = simplePcData1;
                        if (val2 != null)
                        {
                            obj.SimplePcData = val2;
                        }
                        continue;
                    }
                }
                case 9:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Like Gender, the Int32 is cast to BattleTeamType as it is, with no range
                        // check.
                        BattleTeamType team = (BattleTeamType)reader.ReadInt32();
                        obj.Team = team;
                        continue;
                    }
                }
                default:
                {
                    if (obj == null)
                    {
                        SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
                        ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }

                    reader.SkipField();
                    continue;
                }
            }
        }
        if (obj == null)
        {
            SytaVia.BattlePlayerInfo newObj = new SytaVia.BattlePlayerInfo();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }

        return obj;
    }



    /// <summary>
    /// Writes a BattleObjectInfo as fields 1 to 11 in order, with the same exact-type check as the
    /// other Write overloads. Each EquipArray element is cast to SimpleEquipItem and written
    /// through that overload. ObjectKey goes through the ObjectKey overload, and each SkillList
    /// element through the BaseSkillData one.
    /// </summary>
    private static void Write(SytaVia.BattleObjectInfo obj, ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(SytaVia.BattleObjectInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BattleObjectInfo), ((object)obj).GetType());
        }

        int breakLimitCount = obj.BreakLimitCount;
        if (breakLimitCount != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(breakLimitCount, writer);
        }
        int deadSkillId = obj.DeadSkillId;
        if (deadSkillId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(deadSkillId, writer);
        }

        SytaVia.EquipItem[] equipArray = obj.EquipArray;
        if (equipArray != null)
        {
            SytaVia.EquipItem[] array = equipArray;
            // Null array slots are skipped rather than written, so the array read back can be
            // shorter than the one sent. Example: [a, null, b] goes out as two field-3 entries
            // and, into a new object, reads back as a two-element array.
            foreach (SytaVia.EquipItem equipItem in array)
            {
                if (equipItem != null)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken tok = ProtoWriter.StartSubItem(equipItem, writer);
                    Write((SytaVia.SimpleEquipItem)equipItem, writer);
                    ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }
        // Byte fields such as Grade and RoomObjId are written as varints and left out when they
        // are 0.
        byte grade = obj.Grade;
        if (grade != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteByte(grade, writer);
        }
        string groupName = obj.GroupName;
        if (groupName != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(groupName, writer);
        }
        int level = obj.Level;
        if (level != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(level, writer);
        }

        // Held as object because StartSubItem takes the instance itself; it is cast to ObjectKey
        // so the ObjectKey Write overload runs.
        object obj2 = obj.ObjectKey;
        if (obj2 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken tok2 = ProtoWriter.StartSubItem(obj2, writer);
            Write((SytaVia.ObjectKey)obj2, writer);
            ProtoWriter.EndSubItem(tok2, writer);
        }
        long pcId = obj.PcId;
        if (pcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }
        int randomSeed = obj.RandomSeed;
        if (randomSeed != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(randomSeed, writer);
        }
        byte roomObjId = obj.RoomObjId;
        if (roomObjId != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteByte(roomObjId, writer);
        }

        // Each skill becomes its own field-11 sub-message in list order. A null or empty list
        // writes nothing.
        List<SytaVia.BaseSkillData> skillList = obj.SkillList;
        if (skillList != null)
        {
            List<SytaVia.BaseSkillData> list = skillList;
            using (List<SytaVia.BaseSkillData>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SytaVia.BaseSkillData current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                    SubItemToken tok3 = ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoWriter.EndSubItem(tok3, writer);
                }
            }
        }
    }

    /// <summary>
    /// Reverse of the Write above for fields 1 to 11. EquipArray is rebuilt as a longer array,
    /// SkillList is appended in place, and ObjectKey is merged into its current value.
    /// </summary>
    private static SytaVia.BattleObjectInfo Read(SytaVia.BattleObjectInfo obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        int num = reader.ReadInt32();
                        obj.BreakLimitCount = num;
                        continue;
                    }
                }
                case 2:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        int num = reader.ReadInt32();
                        obj.DeadSkillId = num;
                        continue;
                    }
                }
                case 3:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // An array cannot grow, so the elements read in this pass are first
                        // collected in a list. A new array is then made with the old length plus
                        // the new count, holding the old items first. Example: an existing array
                        // of 2 and three consecutive field-3 entries give a new 5-element array,
                        // with the old items at 0 to 1 and the new ones at 2 to 4.
                        SytaVia.EquipItem[] equipArray = obj.EquipArray;
                        List<SytaVia.EquipItem> list = new List<SytaVia.EquipItem>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken tok_equipArray = ProtoReader.StartSubItem(reader);
                            // Each element is read through the SimpleEquipItem overload with null
                            // as the starting object, then cast to EquipItem before it is
                            // collected.
                            SytaVia.EquipItem equipItem = (SytaVia.EquipItem)Read((SytaVia.SimpleEquipItem)null, reader);
                            ProtoReader.EndSubItem(tok_equipArray, reader);
                            list.Add(equipItem);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // With no existing array, num2 is 0, nothing is copied and the new array
                        // holds only the elements just read. A field-3 group that comes later
                        // repeats this and builds another larger array.
                        int num2 = ((equipArray != null) ? equipArray.Length : 0);
                        SytaVia.EquipItem[] source = new SytaVia.EquipItem[num2 + list.Count];
                        if (num2 != 0)
                        {
                            equipArray.CopyTo(source, 0);
                        }
                        list.CopyTo(source, num2);
                        if (source != null)
                        {
                            obj.EquipArray = source;
                        }
                        continue;
                    }
                }
                case 4:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        byte grade = reader.ReadByte();
                        obj.Grade = grade;
                        continue;
                    }
                }
                case 5:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.GroupName = text;
                        }
                        continue;
                    }
                }
                case 6:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        int num3 = reader.ReadInt32();
                        obj.Level = num3;
                        continue;
                    }
                }
                case 7:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // The current ObjectKey is passed in as an ObjectKey to that overload, and
                        // the result is cast back to StageObjectKey. Only a non-null result
                        // replaces the property.
                        SytaVia.StageObjectKey objectKey = obj.ObjectKey;
                        SubItemToken tok_objectKey = ProtoReader.StartSubItem(reader);
                        SytaVia.StageObjectKey stageObjectKey = (SytaVia.StageObjectKey)Read((SytaVia.ObjectKey)objectKey, reader);
                        ProtoReader.EndSubItem(tok_objectKey, reader);
                        SytaVia.StageObjectKey val = stageObjectKey;
                        if (val != null)
                        {
                            obj.ObjectKey = val;
                        }
                        continue;
                    }
                }
                case 8:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        long num4 = reader.ReadInt64();
                        obj.PcId = num4;
                        continue;
                    }
                }
                case 9:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        int num5 = reader.ReadInt32();
                        obj.RandomSeed = num5;
                        continue;
                    }
                }
                case 10:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        byte roomObjId = reader.ReadByte();
                        obj.RoomObjId = roomObjId;
                        continue;
                    }
                }
                case 11:
                {
                    {
                        if (obj == null)
                        {
                            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }

                        // Skills are appended in place to the existing list. As with the other
                        // lists, the setter runs only when the property was null and a new list
                        // had to be created.
                        List<SytaVia.BaseSkillData> skillList = obj.SkillList;
                        List<SytaVia.BaseSkillData> list = skillList;
                        if (skillList == null)
                        {
                            skillList = new List<SytaVia.BaseSkillData>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<SytaVia.BaseSkillData> list2 = skillList;
                            SubItemToken tok_skillList = ProtoReader.StartSubItem(reader);
                            // Null is passed as the starting object, so every skill is read on its
                            // own and none merges into an earlier one.
                            SytaVia.BaseSkillData baseSkillData = Read((SytaVia.BaseSkillData)null, reader);
                            ProtoReader.EndSubItem(tok_skillList, reader);
                            list2.Add(baseSkillData);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        list = ((list == skillList) ? null : skillList);
                        if (list != null)
                        {
                            obj.SkillList = list;
                        }
                        continue;
                    }
                }
                // Field numbers above 11 or otherwise unknown are skipped after making sure the
                // object exists.
                default:
                {
                    if (obj == null)
                    {
                        SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
                        ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }

                    reader.SkipField();
                    continue;
                }
            }
        }
        // An empty BattleObjectInfo message with a null starting object still yields a new
        // instance, so callers never get null back from this Read.
        if (obj == null)
        {
            SytaVia.BattleObjectInfo newObj = new SytaVia.BattleObjectInfo();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }

        return obj;
    }
}
