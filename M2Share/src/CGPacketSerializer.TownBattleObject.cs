/*
 * These are protobuf-net read and write routines for town battle objects, their subtypes, building
 * production records and combat rank data. Each Read loops over field headers until the current
 * message ends. It creates its target object only when the first field arrives or when the message
 * is empty, and registers that object with the reader. The base reader switches the object to a
 * subtype when it meets a subtype field number, merging in the state already read, and then hands
 * the nested message to that subtype's Read. Each Write first rejects any object whose runtime
 * type is not exactly the declared type, then writes its fields in ascending number, leaving out
 * nulls and most zero values.
 */
using System;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Fields 1 to 3 are base members, and the numbers 548 to 622 each carry one subtype's nested
    /// message. The returned object can be a different instance from the one passed in, such as a
    /// new subtype built by promotion, so callers must keep the return value rather than the
    /// argument.
    /// </summary>
    private static TownBattleObjectBase Read(TownBattleObjectBase obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader gives 0 when the current message or sub-item is exhausted, so the loop
        // ends there. A field number can repeat; each repeat is handled again and overwrites or
        // merges into the earlier value.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (field)
            {
                case 1:
                    // The object is created lazily on the first field. If an earlier subtype field
                    // already produced a subtype instance, this branch keeps that instance, so
                    // base fields read later land on the subtype.
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBase();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // The existing key is passed in so the nested reader can merge into it instead
                    // of starting fresh. The result comes from the ObjectKey overload and is cast
                    // back to StageObjectKey, so that reader must hand back a StageObjectKey here
                    // or the cast throws.
                    StageObjectKey currentKey = obj.ObjectKey;
                    token = ProtoReader.StartSubItem(reader);
                    StageObjectKey objectKey = (StageObjectKey)Read((ObjectKey)currentKey, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // A null result leaves the key already stored on the object unchanged.
                    if (objectKey != null)
                    {
                        obj.ObjectKey = objectKey;
                    }
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBase();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // The enum travels as a varint int32 and is cast without a range check, so any
                    // integer in the stream becomes the property value.
                    obj.ObjectType = (TownBattleObjectType)reader.ReadInt32();
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBase();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // A varint of 0 reads as false and any other value as true.
                    obj.StageGoal = reader.ReadBoolean();
                    break;

                // If the object so far is a base instance, for example one created by field 2
                // coming earlier, a new Pc is made and Merge carries the state already read into
                // it. For the stream field 2, then field 548, the result is a Pc that still holds
                // the ObjectType from field 2. When obj is null or already a Pc, no promotion
                // happens.
                case 548:
                    if (obj != null && !(obj is TownBattleObjectPc))
                    {
                        TownBattleObjectPc newPc = new TownBattleObjectPc();
                        ProtoReader.NoteObject(newPc, reader);
                        obj = (TownBattleObjectBase)ProtoReader.Merge(reader, obj, newPc);
                    }
                    // When obj is still null, this cast yields null and the nested Read creates
                    // the Pc itself.
                    TownBattleObjectPc pc = (TownBattleObjectPc)obj;
                    token = ProtoReader.StartSubItem(reader);
                    // The nested read is bracketed by StartSubItem and EndSubItem, so it sees only
                    // the bytes of this length-delimited sub-message.
                    TownBattleObjectPc readPc = Read(pc, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Reassigning obj makes any base fields that follow in the stream go onto the
                    // subtype instance.
                    obj = readPc;
                    break;

                // This is the same promotion and nested read as field 548, but for the Npc
                // subtype.
                case 549:
                    if (obj != null && !(obj is TownBattleObjectNpc))
                    {
                        TownBattleObjectNpc newNpc = new TownBattleObjectNpc();
                        ProtoReader.NoteObject(newNpc, reader);
                        obj = (TownBattleObjectBase)ProtoReader.Merge(reader, obj, newNpc);
                    }
                    TownBattleObjectNpc npc = (TownBattleObjectNpc)obj;
                    token = ProtoReader.StartSubItem(reader);
                    TownBattleObjectNpc readNpc = Read(npc, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = readNpc;
                    break;

                // This is the same promotion and nested read as field 548, but for the Building
                // subtype.
                case 550:
                    if (obj != null && !(obj is TownBattleObjectBuilding))
                    {
                        TownBattleObjectBuilding newBuilding = new TownBattleObjectBuilding();
                        ProtoReader.NoteObject(newBuilding, reader);
                        obj = (TownBattleObjectBase)ProtoReader.Merge(reader, obj, newBuilding);
                    }
                    TownBattleObjectBuilding building = (TownBattleObjectBuilding)obj;
                    token = ProtoReader.StartSubItem(reader);
                    TownBattleObjectBuilding readBuilding = Read(building, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = readBuilding;
                    break;

                // This is the same promotion and nested read as field 548, but for the GolemObject
                // subtype.
                case 551:
                    if (obj != null && !(obj is TownBattleObjectGolemObject))
                    {
                        TownBattleObjectGolemObject newGolem = new TownBattleObjectGolemObject();
                        ProtoReader.NoteObject(newGolem, reader);
                        obj = (TownBattleObjectBase)ProtoReader.Merge(reader, obj, newGolem);
                    }
                    TownBattleObjectGolemObject golem = (TownBattleObjectGolemObject)obj;
                    token = ProtoReader.StartSubItem(reader);
                    TownBattleObjectGolemObject readGolem = Read(golem, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = readGolem;
                    break;

                // This is the same promotion and nested read as field 548, but for the Cannon
                // subtype.
                case 618:
                    if (obj != null && !(obj is TownBattleObjectCannon))
                    {
                        TownBattleObjectCannon newCannon = new TownBattleObjectCannon();
                        ProtoReader.NoteObject(newCannon, reader);
                        obj = (TownBattleObjectBase)ProtoReader.Merge(reader, obj, newCannon);
                    }
                    TownBattleObjectCannon cannon = (TownBattleObjectCannon)obj;
                    token = ProtoReader.StartSubItem(reader);
                    TownBattleObjectCannon readCannon = Read(cannon, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = readCannon;
                    break;

                // This is the same promotion and nested read as field 548, but for the
                // TutorialMonster subtype.
                case 622:
                    if (obj != null && !(obj is TownBattleObjectTutorialMonster))
                    {
                        TownBattleObjectTutorialMonster newMonster = new TownBattleObjectTutorialMonster();
                        ProtoReader.NoteObject(newMonster, reader);
                        obj = (TownBattleObjectBase)ProtoReader.Merge(reader, obj, newMonster);
                    }
                    TownBattleObjectTutorialMonster monster = (TownBattleObjectTutorialMonster)obj;
                    token = ProtoReader.StartSubItem(reader);
                    TownBattleObjectTutorialMonster readMonster = Read(monster, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = readMonster;
                    break;

                // Unknown field numbers are skipped whatever their wire type, but they still cause
                // the object to be created, so a message holding only unknown fields yields an
                // instance.
                default:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBase();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty message with no fields still yields a fresh base instance, so this method
        // returns null in no case.
        if (obj == null)
        {
            obj = new TownBattleObjectBase();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The exact type check throws through ThrowUnexpectedSubtype for any class derived from
    /// TownBattleObjectPc. Only field 1 is written, and only when StagePcData is non-null.
    /// </summary>
    private static void Write(TownBattleObjectPc obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(TownBattleObjectPc))
        {
            ThrowUnexpectedSubtype(typeof(TownBattleObjectPc), obj.GetType());
        }
        StagePcData stagePcData = obj.StagePcData;
        if (stagePcData != null)
        {
            // WireType.String is protobuf's length-delimited wire type. StartSubItem and
            // EndSubItem around the nested Write produce the length prefix that the reader's
            // StartSubItem relies on.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(stagePcData, writer);
            Write(stagePcData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// This reads the Pc sub-message that the base reader delegates for field 548. Its field
    /// numbers are local to this sub-message, so field 1 here has nothing to do with the base's
    /// field 1.
    /// </summary>
    private static TownBattleObjectPc Read(TownBattleObjectPc obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectPc();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    StagePcData currentData = obj.StagePcData;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The existing StagePcData is handed to the nested reader, so repeated field 1
                    // entries merge rather than replace, and a null result keeps the current
                    // value.
                    StagePcData stagePcData = Read(currentData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (stagePcData != null)
                    {
                        obj.StagePcData = stagePcData;
                    }
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectPc();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty sub-message still produces a Pc, which the base reader then stores in obj.
        if (obj == null)
        {
            obj = new TownBattleObjectPc();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// This has the same shape as the Pc writer: an exact type check, then field 1 holding
    /// NpcCacheData as a length-delimited sub-message, omitted when null.
    /// </summary>
    private static void Write(TownBattleObjectNpc obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(TownBattleObjectNpc))
        {
            ThrowUnexpectedSubtype(typeof(TownBattleObjectNpc), obj.GetType());
        }
        NpcCacheData npcCacheData = obj.NpcCacheData;
        if (npcCacheData != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(npcCacheData, writer);
            Write(npcCacheData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// This reads the Npc sub-message for base field 549 and merges field 1 into the existing
    /// NpcCacheData. Unknown fields are skipped, and an empty message still yields a new instance.
    /// </summary>
    private static TownBattleObjectNpc Read(TownBattleObjectNpc obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectNpc();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    NpcCacheData currentData = obj.NpcCacheData;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    NpcCacheData npcCacheData = Read(currentData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (npcCacheData != null)
                    {
                        obj.NpcCacheData = npcCacheData;
                    }
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectNpc();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new TownBattleObjectNpc();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The token is shared by the two sub-message fields, 1 and 4. Strings and nested objects are
    /// omitted when null, and MaxHp is omitted when 0, so a zero MaxHp is not distinguishable from
    /// an absent one on the wire.
    /// </summary>
    private static void Write(TownBattleObjectBuilding obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(TownBattleObjectBuilding))
        {
            ThrowUnexpectedSubtype(typeof(TownBattleObjectBuilding), obj.GetType());
        }
        SubItemToken token;
        BuildingDataBase buildingData = obj.BuildingData;
        if (buildingData != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            token = ProtoWriter.StartSubItem(buildingData, writer);
            Write(buildingData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        string instanceName = obj.InstanceName;
        if (instanceName != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(instanceName, writer);
        }
        // MaxHp is written as a varint. A negative value is not rejected and is encoded in the
        // wide varint form that int32 uses.
        int maxHp = obj.MaxHp;
        if (maxHp != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxHp, writer);
        }
        PlunderInfo plunderInfo = obj.PlunderInfo;
        if (plunderInfo != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            token = ProtoWriter.StartSubItem(plunderInfo, writer);
            Write(plunderInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// This reads the Building sub-message for base field 550. Fields 1 and 4 merge into the
    /// existing nested objects, while fields 2 and 3 overwrite their values.
    /// </summary>
    private static TownBattleObjectBuilding Read(TownBattleObjectBuilding obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBuilding();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    BuildingDataBase currentData = obj.BuildingData;
                    token = ProtoReader.StartSubItem(reader);
                    BuildingDataBase buildingData = Read(currentData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (buildingData != null)
                    {
                        obj.BuildingData = buildingData;
                    }
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBuilding();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // A null string result is ignored, so an existing InstanceName survives. An
                    // empty string on the wire still replaces it.
                    string instanceName = reader.ReadString();
                    if (instanceName != null)
                    {
                        obj.InstanceName = instanceName;
                    }
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBuilding();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // When field 3 is absent, MaxHp keeps whatever value the object already had,
                    // which matches the writer leaving out 0.
                    obj.MaxHp = reader.ReadInt32();
                    break;

                case 4:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBuilding();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // The current PlunderInfo is passed in so the nested reader can fill it in
                    // place, and a null result keeps the old reference.
                    PlunderInfo currentPlunder = obj.PlunderInfo;
                    token = ProtoReader.StartSubItem(reader);
                    PlunderInfo plunderInfo = Read(currentPlunder, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (plunderInfo != null)
                    {
                        obj.PlunderInfo = plunderInfo;
                    }
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectBuilding();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new TownBattleObjectBuilding();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The only field written is InstanceName as field 1, and it is skipped when null.
    /// </summary>
    private static void Write(TownBattleObjectGolemObject obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(TownBattleObjectGolemObject))
        {
            ThrowUnexpectedSubtype(typeof(TownBattleObjectGolemObject), obj.GetType());
        }
        string instanceName = obj.InstanceName;
        if (instanceName != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(instanceName, writer);
        }
    }

    /// <summary>
    /// This reads the GolemObject sub-message for base field 551. Field 1 sets InstanceName unless
    /// the read returns null.
    /// </summary>
    private static TownBattleObjectGolemObject Read(TownBattleObjectGolemObject obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectGolemObject();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string instanceName = reader.ReadString();
                    if (instanceName != null)
                    {
                        obj.InstanceName = instanceName;
                    }
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectGolemObject();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new TownBattleObjectGolemObject();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The only field written is SkillName as field 1, and it is skipped when null.
    /// </summary>
    private static void Write(TownBattleObjectCannon obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(TownBattleObjectCannon))
        {
            ThrowUnexpectedSubtype(typeof(TownBattleObjectCannon), obj.GetType());
        }
        string skillName = obj.SkillName;
        if (skillName != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(skillName, writer);
        }
    }

    /// <summary>
    /// This reads the Cannon sub-message for base field 618. Field 1 sets SkillName unless the read
    /// returns null, and unknown fields are skipped.
    /// </summary>
    private static TownBattleObjectCannon Read(TownBattleObjectCannon obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectCannon();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string skillName = reader.ReadString();
                    if (skillName != null)
                    {
                        obj.SkillName = skillName;
                    }
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectCannon();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new TownBattleObjectCannon();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Grade goes out as field 1 only when it is non-zero, and InstanceName goes out as field 2
    /// only when it is non-null.
    /// </summary>
    private static void Write(TownBattleObjectTutorialMonster obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(TownBattleObjectTutorialMonster))
        {
            ThrowUnexpectedSubtype(typeof(TownBattleObjectTutorialMonster), obj.GetType());
        }
        int grade = obj.Grade;
        if (grade != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(grade, writer);
        }
        string instanceName = obj.InstanceName;
        if (instanceName != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(instanceName, writer);
        }
    }

    /// <summary>
    /// This reads the TutorialMonster sub-message for base field 622. Grade is overwritten on each
    /// field 1, and InstanceName is kept when the read yields null.
    /// </summary>
    private static TownBattleObjectTutorialMonster Read(TownBattleObjectTutorialMonster obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectTutorialMonster();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.Grade = reader.ReadInt32();
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectTutorialMonster();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string instanceName = reader.ReadString();
                    if (instanceName != null)
                    {
                        obj.InstanceName = instanceName;
                    }
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new TownBattleObjectTutorialMonster();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new TownBattleObjectTutorialMonster();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Unlike the integer fields, both DateTime fields are written on every call, even when they
    /// hold default values.
    /// </summary>
    private static void Write(BuildingProduction obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BuildingProduction))
        {
            ThrowUnexpectedSubtype(typeof(BuildingProduction), obj.GetType());
        }
        DateTime beginTime = obj.BeginTime;
        // BclHelpers encodes a DateTime as a nested message, which is why the header uses the
        // length-delimited wire type instead of Variant.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        BclHelpers.WriteDateTime(beginTime, writer);
        // Count, CraftTableId and ItemTableId are each left out when 0, so a reader sees them only
        // when they are non-zero.
        int count = obj.Count;
        if (count != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(count, writer);
        }
        int craftTableId = obj.CraftTableId;
        if (craftTableId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(craftTableId, writer);
        }
        DateTime endTime = obj.EndTime;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        BclHelpers.WriteDateTime(endTime, writer);
        int itemTableId = obj.ItemTableId;
        if (itemTableId != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(itemTableId, writer);
        }
    }

    /// <summary>
    /// This is the mirror of the BuildingProduction writer. Fields 1 and 4 are decoded with
    /// BclHelpers.ReadDateTime, and fields 2, 3 and 5 as varint int32.
    /// </summary>
    private static BuildingProduction Read(BuildingProduction obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new BuildingProduction();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // BclHelpers reads the nested DateTime message itself, so no StartSubItem is
                    // needed here.
                    obj.BeginTime = BclHelpers.ReadDateTime(reader);
                    break;

                case 2:
                    if (obj == null)
                    {
                        obj = new BuildingProduction();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.Count = reader.ReadInt32();
                    break;

                case 3:
                    if (obj == null)
                    {
                        obj = new BuildingProduction();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.CraftTableId = reader.ReadInt32();
                    break;

                case 4:
                    if (obj == null)
                    {
                        obj = new BuildingProduction();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.EndTime = BclHelpers.ReadDateTime(reader);
                    break;

                case 5:
                    if (obj == null)
                    {
                        obj = new BuildingProduction();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.ItemTableId = reader.ReadInt32();
                    break;

                default:
                    if (obj == null)
                    {
                        obj = new BuildingProduction();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty message yields a BuildingProduction with constructor defaults, and null is
        // never returned.
        if (obj == null)
        {
            obj = new BuildingProduction();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The writer covers eight fields in ascending number order, and any field holding 0 or null is
    /// left out. The byte and short members are written as varints through the width-specific
    /// helpers, and Id as a 64-bit varint.
    /// </summary>
    private static void Write(CombatRankData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(CombatRankData))
        {
            ThrowUnexpectedSubtype(typeof(CombatRankData), obj.GetType());
        }
        // A byte value is written only when it is non-zero. For example, a BreakLimitLevel of 3
        // produces field 1 as the varint 3, while 0 produces nothing.
        byte breakLimitLevel = obj.BreakLimitLevel;
        if (breakLimitLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteByte(breakLimitLevel, writer);
        }
        int classId = obj.ClassId;
        if (classId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(classId, writer);
        }
        int combatPower = obj.CombatPower;
        if (combatPower != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(combatPower, writer);
        }
        byte grade = obj.Grade;
        if (grade != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteByte(grade, writer);
        }
        long id = obj.Id;
        if (id != 0L)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(id, writer);
        }
        short level = obj.Level;
        if (level != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt16(level, writer);
        }
        // PcData is a nested message. It is written length-delimited between StartSubItem and
        // EndSubItem, and skipped entirely when null.
        SimplePcData pcData = obj.PcData;
        if (pcData != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(pcData, writer);
            Write(pcData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int rank = obj.Rank;
        if (rank != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rank, writer);
        }
    }
}
