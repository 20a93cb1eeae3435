public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes a spawn point's fields in order 1 to 6, leaving out each one that holds its default
    /// value (0, 0f or null), so that a reader sees that property unchanged. The nested spawn
    /// instance is written under field 3 in the middle of the scalar fields, not after them.
    /// </summary>
    private static void Write(SytaVia.SpawnPoint point, ProtoBuf.ProtoWriter writer) {
        // Only the exact SpawnPoint type is accepted. A derived object fails here before any byte
        // is written, because this layout has no field that could record a subtype.
        if (point.GetType() != typeof(SytaVia.SpawnPoint)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SpawnPoint), point.GetType());
        }
        float dir = point.Dir;
        // The test uses float equality, so -0f is also left out (-0f == 0f is true) and reads back
        // as +0f. NaN is not equal to 0f, so a NaN direction is written.
        if (dir != 0f) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(dir, writer);
        }
        int pointIndex = point.PointIndex;
        if (pointIndex != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pointIndex, writer);
        }
        // The nested message is length-prefixed, which is why the header uses WireType.String.
        // StartSubItem and EndSubItem must bracket the nested Write so that the writer can fill in
        // the length of the bytes between them.
        SytaVia.SpawnInstance spawnInstance = point.SpawnInstance;
        if (spawnInstance != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(spawnInstance, writer);
            Write(spawnInstance, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        float x = point.X;
        if (x != 0f) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(x, writer);
        }
        float y = point.Y;
        if (y != 0f) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(y, writer);
        }
        float z = point.Z;
        if (z != 0f) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(z, writer);
        }
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message or
    /// sub-item. The point passed in is updated in place when it is not null. Fields may arrive in
    /// any order, and a field that repeats overwrites the earlier value.
    /// </summary>
    private static SytaVia.SpawnPoint Read(SytaVia.SpawnPoint point, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The object is created when the first field arrives rather than before the loop, so a
            // caller-supplied point is kept and only a missing one is built.
            if (point == null) {
                point = new SytaVia.SpawnPoint();
                // Registers the new object with the reader at the moment it is created, before any
                // of its nested members are read.
                ProtoBuf.ProtoReader.NoteObject(point, reader);
            }
            switch (field) {
                case 1:
                    point.Dir = reader.ReadSingle();
                    break;
                case 2:
                    point.PointIndex = reader.ReadInt32();
                    break;
                // Merges into any existing SpawnInstance rather than replacing it. If field 3
                // appears twice, the second sub-message updates the object that the first one
                // built.
                case 3: {
                    SytaVia.SpawnInstance current = point.SpawnInstance;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    SytaVia.SpawnInstance spawnInstance = Read(current, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The existing reference is replaced only when the nested read produced an
                    // object.
                    if (spawnInstance != null) {
                        point.SpawnInstance = spawnInstance;
                    }
                    break;
                }
                case 4:
                    point.X = reader.ReadSingle();
                    break;
                case 5:
                    point.Y = reader.ReadSingle();
                    break;
                case 6:
                    point.Z = reader.ReadSingle();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // An empty message or sub-item (the loop never ran) still yields a default SpawnPoint, so
        // this method returns a non-null object.
        if (point == null) {
            point = new SytaVia.SpawnPoint();
            ProtoBuf.ProtoReader.NoteObject(point, reader);
        }
        return point;
    }
    /// <summary>
    /// Encodes inheritance in two layers. The subtype's own fields go first, as a nested message
    /// under a subtype field number (522 to 525). The base SpawnInstance fields 1 to 4 then follow
    /// in the same outer message.
    /// </summary>
    private static void Write(SytaVia.SpawnInstance instance, ProtoBuf.ProtoWriter writer) {
        ProtoBuf.SubItemToken token;
        // All four casts are taken at the start, but the else-if chain below uses only the first
        // one that is non-null, so one subtype block at most is written.
        SytaVia.SpawnMonsterInstance monster = instance as SytaVia.SpawnMonsterInstance;
        SytaVia.SpawnGatheringInstance gathering = instance as SytaVia.SpawnGatheringInstance;
        SytaVia.SpawnEnemyInstance enemy = instance as SytaVia.SpawnEnemyInstance;
        SytaVia.SpawnEnvObjectInstance envObject = instance as SytaVia.SpawnEnvObjectInstance;
        if (monster != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(522, ProtoBuf.WireType.String, writer);
            // The nested Write for a subtype writes no base fields. Those come after this block,
            // in the enclosing message.
            token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(monster, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else if (gathering != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(523, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(gathering, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else if (enemy != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(524, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(enemy, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else if (envObject != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(525, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(envObject, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        } else if (instance.GetType() != typeof(SytaVia.SpawnInstance)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SpawnInstance), instance.GetType());
        }
        // A null name is left out entirely. An empty string is not null and is written as a
        // zero-length string.
        string instanceName = instance.InstanceName;
        if (instanceName != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(instanceName, writer);
        }
        SytaVia.StageObjectKey objectKey = instance.ObjectKey;
        if (objectKey != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(objectKey, writer);
            // The key is written through the ObjectKey overload. On read, field 2 is passed
            // through the same overload and cast back to StageObjectKey.
            Write((SytaVia.ObjectKey)objectKey, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        SytaVia.SpawnEventKind spawnEventKind = instance.SpawnEventKind;
        // The enum's default value is left out. Any other value, including one outside the
        // declared members, is written as its underlying int.
        if (spawnEventKind != default(SytaVia.SpawnEventKind)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int)spawnEventKind, writer);
        }
        bool stageGoal = instance.StageGoal;
        if (stageGoal) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(stageGoal, writer);
        }
    }
    /// <summary>
    /// Rebuilds the object from the two-layer encoding that Write(SpawnInstance) produces. Fields
    /// 522 to 525 pick the concrete subtype and are read as nested messages. All other fields apply
    /// base properties to whatever object exists at that point. If no subtype field is present, the
    /// result is a plain SpawnInstance.
    /// </summary>
    private static SytaVia.SpawnInstance Read(SytaVia.SpawnInstance instance, ProtoBuf.ProtoReader reader) {
        int field;
        ProtoBuf.SubItemToken token;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 522) {
                // The object may already exist as the wrong type, for example when a base field
                // came before the subtype field or when the caller passed a base instance. In that
                // case a new object of the subtype is made, and Merge carries the state already
                // read over to it.
                if (instance != null && !(instance is SytaVia.SpawnMonsterInstance)) {
                    SytaVia.SpawnMonsterInstance monster = new SytaVia.SpawnMonsterInstance();
                    ProtoBuf.ProtoReader.NoteObject(monster, reader);
                    // The result of Merge replaces the local reference. From here on, base fields
                    // land on the subtype object.
                    instance = (SytaVia.SpawnInstance)ProtoBuf.ProtoReader.Merge(reader, instance, monster);
                }
                // When instance is null this cast gives null, and the subtype Read then creates
                // the object itself.
                SytaVia.SpawnMonsterInstance currentMonster = (SytaVia.SpawnMonsterInstance)instance;
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Trace for a gathering spawn written as field 523 followed by field 1. On entry
                // instance is null. Read(SpawnGatheringInstance) creates the gathering object and
                // fills it. Field 1 then sets InstanceName on that same object.
                instance = Read(currentMonster, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // Skips the base switch below, because the subtype field has already been fully
                // read as a sub-item.
                continue;
            }
            if (field == 523) {
                if (instance != null && !(instance is SytaVia.SpawnGatheringInstance)) {
                    SytaVia.SpawnGatheringInstance gathering = new SytaVia.SpawnGatheringInstance();
                    ProtoBuf.ProtoReader.NoteObject(gathering, reader);
                    instance = (SytaVia.SpawnInstance)ProtoBuf.ProtoReader.Merge(reader, instance, gathering);
                }
                SytaVia.SpawnGatheringInstance currentGathering = (SytaVia.SpawnGatheringInstance)instance;
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                instance = Read(currentGathering, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                continue;
            }
            if (field == 524) {
                if (instance != null && !(instance is SytaVia.SpawnEnemyInstance)) {
                    SytaVia.SpawnEnemyInstance enemy = new SytaVia.SpawnEnemyInstance();
                    ProtoBuf.ProtoReader.NoteObject(enemy, reader);
                    instance = (SytaVia.SpawnInstance)ProtoBuf.ProtoReader.Merge(reader, instance, enemy);
                }
                SytaVia.SpawnEnemyInstance currentEnemy = (SytaVia.SpawnEnemyInstance)instance;
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                instance = Read(currentEnemy, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                continue;
            }
            if (field == 525) {
                if (instance != null && !(instance is SytaVia.SpawnEnvObjectInstance)) {
                    SytaVia.SpawnEnvObjectInstance envObject = new SytaVia.SpawnEnvObjectInstance();
                    ProtoBuf.ProtoReader.NoteObject(envObject, reader);
                    instance = (SytaVia.SpawnInstance)ProtoBuf.ProtoReader.Merge(reader, instance, envObject);
                }
                SytaVia.SpawnEnvObjectInstance currentEnvObject = (SytaVia.SpawnEnvObjectInstance)instance;
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                instance = Read(currentEnvObject, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                continue;
            }
            // Reached only for a non-subtype field. A plain base object is created when no subtype
            // field has been seen before it.
            if (instance == null) {
                instance = new SytaVia.SpawnInstance();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
            // Numbers not listed here, including subtype numbers other than 522 to 525, are
            // skipped, so older readers can read newer data.
            switch (field) {
                case 1: {
                    // A null string result leaves the previous name in place.
                    string instanceName = reader.ReadString();
                    if (instanceName != null) {
                        instance.InstanceName = instanceName;
                    }
                    break;
                }
                case 2: {
                    // The current key is passed in so that the nested fields merge into it. A
                    // repeated field 2 updates one key object.
                    SytaVia.StageObjectKey current = instance.ObjectKey;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The cast to StageObjectKey throws InvalidCastException if the ObjectKey
                    // reader returns some other ObjectKey type.
                    SytaVia.StageObjectKey objectKey = (SytaVia.StageObjectKey)Read((SytaVia.ObjectKey)current, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (objectKey != null) {
                        instance.ObjectKey = objectKey;
                    }
                    break;
                }
                case 3:
                    // The int is cast to the enum without range checking, so unknown numbers are
                    // kept as they are.
                    instance.SpawnEventKind = (SytaVia.SpawnEventKind)reader.ReadInt32();
                    break;
                case 4:
                    instance.StageGoal = reader.ReadBoolean();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // Covers an empty sub-item: the result is a plain SpawnInstance and not null.
        if (instance == null) {
            instance = new SytaVia.SpawnInstance();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// The monster subtype has no fields of its own, so its nested message is always empty. The
    /// exact-type check is the method's only work.
    /// </summary>
    private static void Write(SytaVia.SpawnMonsterInstance monster, ProtoBuf.ProtoWriter writer) {
        if (monster.GetType() != typeof(SytaVia.SpawnMonsterInstance)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SpawnMonsterInstance), monster.GetType());
        }
    }
    /// <summary>
    /// Every field inside a monster sub-message is skipped. The method exists to create the
    /// SpawnMonsterInstance object, or return the existing one.
    /// </summary>
    private static SytaVia.SpawnMonsterInstance Read(SytaVia.SpawnMonsterInstance monster, ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (monster == null) {
                monster = new SytaVia.SpawnMonsterInstance();
                ProtoBuf.ProtoReader.NoteObject(monster, reader);
            }
            reader.SkipField();
        }
        if (monster == null) {
            monster = new SytaVia.SpawnMonsterInstance();
            ProtoBuf.ProtoReader.NoteObject(monster, reader);
        }
        return monster;
    }
    /// <summary>
    /// Writes a gathering item as three varint fields, each left out when it is zero.
    /// </summary>
    private static void Write(SytaVia.GatheringItem item, ProtoBuf.ProtoWriter writer) {
        if (item.GetType() != typeof(SytaVia.GatheringItem)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.GatheringItem), item.GetType());
        }
        int tableId = item.GatheringItemTableId;
        if (tableId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tableId, writer);
        }
        SytaVia.ItemCategory itemCategory = item.ItemCategory;
        // The enum's default value is left out, so it reads back through the enum's default rather
        // than through an explicit field.
        if (itemCategory != default(SytaVia.ItemCategory)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32((int)itemCategory, writer);
        }
        int resourceValue = item.ResourceValue;
        if (resourceValue != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(resourceValue, writer);
        }
    }
    /// <summary>
    /// Reads each field into the item in place, skipping unknown numbers. It returns a default item
    /// when the sub-message is empty.
    /// </summary>
    private static SytaVia.GatheringItem Read(SytaVia.GatheringItem item, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (item == null) {
                item = new SytaVia.GatheringItem();
                ProtoBuf.ProtoReader.NoteObject(item, reader);
            }
            switch (field) {
                case 1:
                    item.GatheringItemTableId = reader.ReadInt32();
                    break;
                case 2:
                    item.ItemCategory = (SytaVia.ItemCategory)reader.ReadInt32();
                    break;
                case 3:
                    item.ResourceValue = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (item == null) {
            item = new SytaVia.GatheringItem();
            ProtoBuf.ProtoReader.NoteObject(item, reader);
        }
        return item;
    }
    /// <summary>
    /// Writes the item list as repeated field 1, with one length-prefixed sub-message per element
    /// and no packing. A null list and an empty list both produce no bytes.
    /// </summary>
    private static void Write(SytaVia.SpawnGatheringInstance gathering, ProtoBuf.ProtoWriter writer) {
        if (gathering.GetType() != typeof(SytaVia.SpawnGatheringInstance)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SpawnGatheringInstance), gathering.GetType());
        }
        System.Collections.Generic.List<SytaVia.GatheringItem> items = gathering.GatheringItemList;
        if (items != null) {
            // Each element must be non-null, because the nested Write calls GetType on it. The
            // elements are written in list order, and the reader appends them in the same order.
            foreach (SytaVia.GatheringItem item in items) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Fills in a gathering subtype. Items are appended to any list already on the object, not
    /// swapped in as a new list, so merging two payloads concatenates their items.
    /// </summary>
    private static SytaVia.SpawnGatheringInstance Read(SytaVia.SpawnGatheringInstance gathering, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (gathering == null) {
                gathering = new SytaVia.SpawnGatheringInstance();
                ProtoBuf.ProtoReader.NoteObject(gathering, reader);
            }
            if (field == 1) {
                // Keeps the original reference so that the property is assigned only when a new
                // list had to be created.
                System.Collections.Generic.List<SytaVia.GatheringItem> items = gathering.GatheringItemList;
                System.Collections.Generic.List<SytaVia.GatheringItem> original = items;
                if (items == null) {
                    items = new System.Collections.Generic.List<SytaVia.GatheringItem>();
                }
                // The field number is remembered so that TryReadFieldHeader keeps consuming
                // repeats of field 1 only while they come one right after another.
                int fieldNumber = reader.FieldNumber;
                // Each element is read starting from null, so every item is a new object and never
                // merges into an earlier one. Field 1 entries that are not adjacent leave this
                // loop, come back through the outer loop, and are still appended to the same list.
                do {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    SytaVia.GatheringItem item = Read((SytaVia.GatheringItem)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    items.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                // An existing list has already been mutated in place, so it needs no reassignment.
                if (original != items) {
                    gathering.GatheringItemList = items;
                }
                continue;
            }
            reader.SkipField();
        }
        if (gathering == null) {
            gathering = new SytaVia.SpawnGatheringInstance();
            ProtoBuf.ProtoReader.NoteObject(gathering, reader);
        }
        return gathering;
    }
    /// <summary>
    /// Writes the enemy subtype's one field, a 64-bit id, as a varint. It is left out when it is
    /// zero.
    /// </summary>
    private static void Write(SytaVia.SpawnEnemyInstance enemy, ProtoBuf.ProtoWriter writer) {
        if (enemy.GetType() != typeof(SytaVia.SpawnEnemyInstance)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SpawnEnemyInstance), enemy.GetType());
        }
        long pcId = enemy.PcId;
        if (pcId != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(pcId, writer);
        }
    }
    /// <summary>
    /// Reads the 64-bit id from field 1 and skips every other field. A repeated field 1 keeps the
    /// last value.
    /// </summary>
    private static SytaVia.SpawnEnemyInstance Read(SytaVia.SpawnEnemyInstance enemy, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (enemy == null) {
                enemy = new SytaVia.SpawnEnemyInstance();
                ProtoBuf.ProtoReader.NoteObject(enemy, reader);
            }
            if (field == 1) {
                enemy.PcId = reader.ReadInt64();
                continue;
            }
            reader.SkipField();
        }
        if (enemy == null) {
            enemy = new SytaVia.SpawnEnemyInstance();
            ProtoBuf.ProtoReader.NoteObject(enemy, reader);
        }
        return enemy;
    }
    /// <summary>
    /// Writes two optional nested messages, the reward under field 1 and the source key under field
    /// 2. Either one is left out when it is null.
    /// </summary>
    private static void Write(SytaVia.SpawnEnvObjectInstance envObject, ProtoBuf.ProtoWriter writer) {
        if (envObject.GetType() != typeof(SytaVia.SpawnEnvObjectInstance)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SpawnEnvObjectInstance), envObject.GetType());
        }
        ProtoBuf.SubItemToken token;
        SytaVia.RewardObject reward = envObject.Reward;
        if (reward != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
            Write(reward, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // The key goes through the ObjectKey overload, the same overload that the reader uses to
        // read field 2.
        SytaVia.StageObjectKey sourceObjectKey = envObject.SourceObjectKey;
        if (sourceObjectKey != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(sourceObjectKey, writer);
            Write((SytaVia.ObjectKey)sourceObjectKey, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Merges nested reward and key data into the references the object already holds, and replaces
    /// a reference only when the nested read returns an object.
    /// </summary>
    private static SytaVia.SpawnEnvObjectInstance Read(SytaVia.SpawnEnvObjectInstance envObject, ProtoBuf.ProtoReader reader) {
        int field;
        ProtoBuf.SubItemToken token;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (envObject == null) {
                envObject = new SytaVia.SpawnEnvObjectInstance();
                ProtoBuf.ProtoReader.NoteObject(envObject, reader);
            }
            switch (field) {
                case 1: {
                    SytaVia.RewardObject current = envObject.Reward;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    SytaVia.RewardObject reward = Read(current, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The existing reward is kept if the nested read returned null.
                    if (reward != null) {
                        envObject.Reward = reward;
                    }
                    break;
                }
                case 2: {
                    SytaVia.StageObjectKey current = envObject.SourceObjectKey;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    SytaVia.StageObjectKey sourceObjectKey = (SytaVia.StageObjectKey)Read((SytaVia.ObjectKey)current, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (sourceObjectKey != null) {
                        envObject.SourceObjectKey = sourceObjectKey;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (envObject == null) {
            envObject = new SytaVia.SpawnEnvObjectInstance();
            ProtoBuf.ProtoReader.NoteObject(envObject, reader);
        }
        return envObject;
    }
    /// <summary>
    /// Writes a login bonus as three varint fields. First is written only when it is true, and the
    /// ids only when they are non-zero, so an all-default bonus encodes as an empty message.
    /// </summary>
    private static void Write(SytaVia.LoginBonusData bonus, ProtoBuf.ProtoWriter writer) {
        if (bonus.GetType() != typeof(SytaVia.LoginBonusData)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LoginBonusData), bonus.GetType());
        }
        bool first = bonus.First;
        if (first) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(first, writer);
        }
        int id = bonus.Id;
        if (id != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        int rewardId = bonus.RewardId;
        if (rewardId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rewardId, writer);
        }
    }
    /// <summary>
    /// Sets fields 1 to 3 in place and skips any others. A missing First reads back as the bool
    /// default, false.
    /// </summary>
    private static SytaVia.LoginBonusData Read(SytaVia.LoginBonusData bonus, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (bonus == null) {
                bonus = new SytaVia.LoginBonusData();
                ProtoBuf.ProtoReader.NoteObject(bonus, reader);
            }
            switch (field) {
                case 1:
                    bonus.First = reader.ReadBoolean();
                    break;
                case 2:
                    bonus.Id = reader.ReadInt32();
                    break;
                case 3:
                    bonus.RewardId = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (bonus == null) {
            bonus = new SytaVia.LoginBonusData();
            ProtoBuf.ProtoReader.NoteObject(bonus, reader);
        }
        return bonus;
    }
    /// <summary>
    /// Uses the same field layout as LoginBonusData: 1 for First, 2 for Id, 3 for RewardId. The two
    /// message types have identical wire shapes, and only the exact-type check tells them apart.
    /// </summary>
    private static void Write(SytaVia.LoginBonusWeekData bonus, ProtoBuf.ProtoWriter writer) {
        if (bonus.GetType() != typeof(SytaVia.LoginBonusWeekData)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LoginBonusWeekData), bonus.GetType());
        }
        bool first = bonus.First;
        if (first) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(first, writer);
        }
        int id = bonus.Id;
        if (id != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        int rewardId = bonus.RewardId;
        if (rewardId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rewardId, writer);
        }
    }
    /// <summary>
    /// Mirrors the LoginBonusData reader field for field, and creates a default week bonus when the
    /// sub-message is empty.
    /// </summary>
    private static SytaVia.LoginBonusWeekData Read(SytaVia.LoginBonusWeekData bonus, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (bonus == null) {
                bonus = new SytaVia.LoginBonusWeekData();
                ProtoBuf.ProtoReader.NoteObject(bonus, reader);
            }
            switch (field) {
                case 1:
                    bonus.First = reader.ReadBoolean();
                    break;
                case 2:
                    bonus.Id = reader.ReadInt32();
                    break;
                case 3:
                    bonus.RewardId = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (bonus == null) {
            bonus = new SytaVia.LoginBonusWeekData();
            ProtoBuf.ProtoReader.NoteObject(bonus, reader);
        }
        return bonus;
    }
}
