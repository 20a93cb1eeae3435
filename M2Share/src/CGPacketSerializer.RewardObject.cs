/*
 * Serializes a family of reward objects to and from the protobuf wire format by hand, through
 * protobuf-net's ProtoWriter and ProtoReader. Each concrete subtype is stored as a length-prefixed
 * sub-message under its own field number inside the base message: 516, 517, 518, 520, 521 or 798,
 * and 519 inside the 518 block. The shared base fields 1 to 6 follow at the outer level. On write,
 * the base Write method picks the subtype block first and then writes the shared fields. On read,
 * the base Read method loops over field headers, builds the right subtype when its field number
 * appears, and hands the sub-message to that subtype's Read. Every Read creates its object lazily,
 * registers it with the reader and never returns null.
 */
using System;
using System.CodeDom.Compiler;
public sealed partial class CGPacketSerializer: ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes one RewardObject as a message. It writes at most one subtype sub-message, then the
    /// non-default base fields. value must not be null: with null, every type test fails and the
    /// call to value.GetType() throws. Example: a RewardItem with ItemAmount 3, ItemTableId 0 and
    /// Price 100 becomes field 516 holding a sub-message with only field 1 = 3, followed by outer
    /// field 1 = 100.
    /// </summary>
    private static void Write(SytaVia.RewardObject value, global::ProtoBuf.ProtoWriter writer)
    {
        // The type tests run in a fixed order and only the first match writes a sub-message. A
        // type deriving from two listed subtypes would therefore be written under the earlier
        // field number.
        var rewardItem = value as SytaVia.RewardItem;
        if (value is SytaVia.RewardItem)
        {
            // The wire type String marks a length-prefixed block. StartSubItem returns a token
            // that must be passed to the matching EndSubItem after the nested Write, so the writer
            // can close that block's length.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(516, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken itemToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            // This resolves by overload to the RewardItem writer, which writes only RewardItem's
            // own fields inside the sub-message. The base fields are written afterwards, outside
            // the block.
            Write(rewardItem, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(itemToken, writer);
        }
        else
        {
            var rewardEquipment = value as SytaVia.RewardEquipment;
            if (value is SytaVia.RewardEquipment)
            {
                // Each subtype block below follows the same pattern as 516: field header, start
                // token, the subtype's own Write, end token. Only the field number differs.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(517, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken equipmentToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(rewardEquipment, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(equipmentToken, writer);
            }
            else
            {
                var rewardNpc = value as SytaVia.RewardNpc;
                if (value is SytaVia.RewardNpc)
                {
                    // RewardNpc's writer can open a further nested block of its own for
                    // RewardNpcInven. That makes two levels of length-prefixed sub-messages for an
                    // inventory NPC reward.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(518, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken npcToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(rewardNpc, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(npcToken, writer);
                }
                else
                {
                    var rewardLand = value as SytaVia.RewardLand;
                    if (value is SytaVia.RewardLand)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(520, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken landToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                        Write(rewardLand, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(landToken, writer);
                    }
                    else
                    {
                        var rewardEquipmentDetail = value as SytaVia.RewardEquipmentDetail;
                        if (value is SytaVia.RewardEquipmentDetail)
                        {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(521, global::ProtoBuf.WireType.String, writer);
                            global::ProtoBuf.SubItemToken detailToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                            Write(rewardEquipmentDetail, writer);
                            global::ProtoBuf.ProtoWriter.EndSubItem(detailToken, writer);
                        }
                        else
                        {
                            var rewardHonorTitle = value as SytaVia.RewardHonorTitle;
                            if (value is SytaVia.RewardHonorTitle)
                            {
                                global::ProtoBuf.ProtoWriter.WriteFieldHeader(798, global::ProtoBuf.WireType.String, writer);
                                global::ProtoBuf.SubItemToken honorTitleToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                Write(rewardHonorTitle, writer);
                                global::ProtoBuf.ProtoWriter.EndSubItem(honorTitleToken, writer);
                            }
                            else
                            {
                                // An object whose exact type is RewardObject writes no sub-message
                                // at all. Any other derived type not tested above is rejected here
                                // by ThrowUnexpectedSubtype rather than written as a plain base
                                // object.
                                if (value.GetType() != typeof(SytaVia.RewardObject))
                                {
                                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardObject), value.GetType());
                                }
                            }
                        }
                    }
                }
            }
        }

        // The base fields go after the subtype block. Each is written only when it differs from
        // its type's default, so zero, false and the enum's zero value are left out of the stream.
        // On read they stay at whatever the newly built object starts with.
        var price = value.Price;
        if (price != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(price, writer);
        }

        var priceType = value.PriceType;
        // Enum values go out as their Int32 value on the Variant wire type. Read converts them
        // back with a matching cast from ReadInt32.
        if (priceType != default(SytaVia.ItemCategory))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)priceType, writer);
        }

        var reason = value.Reason;
        if (reason != default(SytaVia.AssetUpdateReason))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)reason, writer);
        }

        var saleRate = value.SaleRate;
        // SaleRate is a short and goes through WriteInt16. Read uses ReadInt16 to match.
        if (saleRate != default(short))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt16(saleRate, writer);
        }

        var soldOut = value.SoldOut;
        // Only true is written. A false SoldOut leaves the field out entirely.
        if (soldOut != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(soldOut, writer);
        }

        var rewardType = value.Type;
        if (rewardType != default(SytaVia.RewardType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)rewardType, writer);
        }

    }

    /// <summary>
    /// Reads one RewardObject message, merging into value when one is passed. Reading stops when
    /// ReadFieldHeader returns zero or less, which marks the end of the current message or
    /// sub-message. The returned object may differ from the one passed in, because a subtype field
    /// can replace it with a new instance of the subtype.
    /// </summary>
    private static SytaVia.RewardObject Read(SytaVia.RewardObject value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Each case creates the base object only when nothing has been built yet.
                        // That way the first field decides the instance, and later fields keep
                        // writing into the same one.
                        if (value == null)
                        {
                            var created = new SytaVia.RewardObject();
                            // NoteObject registers the new instance with the reader before any of
                            // its fields are filled. Each creation site in this file does the
                            // same.
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        // A repeated field number simply overwrites the property, so the last
                        // occurrence in the stream wins.
                        value.Price = reader.ReadInt32();
                        break;
                    }

                case 2:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardObject();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.PriceType = (SytaVia.ItemCategory)reader.ReadInt32();
                        break;
                    }

                case 3:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardObject();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.Reason = (SytaVia.AssetUpdateReason)reader.ReadInt32();
                        break;
                    }

                case 4:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardObject();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.SaleRate = reader.ReadInt16();
                        break;
                    }

                case 5:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardObject();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.SoldOut = reader.ReadBoolean();
                        break;
                    }

                case 6:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardObject();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.Type = (SytaVia.RewardType)reader.ReadInt32();
                        break;
                    }

                // This is a subtype block. The writer emits it before any base field, so value is
                // normally still null here and the subtype's Read builds the instance itself.
                case 516:
                    {
                        // If base fields were already read into an object of another type, a
                        // RewardItem is created. ProtoReader.Merge then carries the earlier
                        // object's data onto it, so fields read before the subtype block are kept.
                        if (value != null && !(value is SytaVia.RewardItem))
                        {
                            var mergeReader = reader;
                            var previous = value;
                            var created = new SytaVia.RewardItem();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = (SytaVia.RewardObject)global::ProtoBuf.ProtoReader.Merge(mergeReader, previous, created);
                        }

                        // Casting null yields null and is allowed. The nested Read then creates
                        // the RewardItem when the sub-message is reached.
                        var rewardItem = (SytaVia.RewardItem)value;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The nested Read consumes fields only up to the end of the sub-message.
                        // Its result replaces value, so base fields that follow are set on the
                        // subtype instance. Example: after 516 containing ItemAmount 3, outer
                        // field 1 = 100 sets Price on that same RewardItem.
                        var result = Read(rewardItem, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        value = result;
                        break;
                    }

                case 517:
                    {
                        // Same merge-or-create step as 516, for RewardEquipment. The remaining
                        // subtype cases repeat it with their own types.
                        if (value != null && !(value is SytaVia.RewardEquipment))
                        {
                            var mergeReader = reader;
                            var previous = value;
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = (SytaVia.RewardObject)global::ProtoBuf.ProtoReader.Merge(mergeReader, previous, created);
                        }

                        var rewardEquipment = (SytaVia.RewardEquipment)value;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var result = Read(rewardEquipment, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        value = result;
                        break;
                    }

                case 518:
                    {
                        // Field 518 yields a RewardNpc. If its sub-message contains field 519,
                        // RewardNpc's own Read can turn it into a RewardNpcInven.
                        if (value != null && !(value is SytaVia.RewardNpc))
                        {
                            var mergeReader = reader;
                            var previous = value;
                            var created = new SytaVia.RewardNpc();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = (SytaVia.RewardObject)global::ProtoBuf.ProtoReader.Merge(mergeReader, previous, created);
                        }

                        var rewardNpc = (SytaVia.RewardNpc)value;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var result = Read(rewardNpc, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        value = result;
                        break;
                    }

                case 520:
                    {
                        if (value != null && !(value is SytaVia.RewardLand))
                        {
                            var mergeReader = reader;
                            var previous = value;
                            var created = new SytaVia.RewardLand();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = (SytaVia.RewardObject)global::ProtoBuf.ProtoReader.Merge(mergeReader, previous, created);
                        }

                        var rewardLand = (SytaVia.RewardLand)value;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var result = Read(rewardLand, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        value = result;
                        break;
                    }

                case 521:
                    {
                        if (value != null && !(value is SytaVia.RewardEquipmentDetail))
                        {
                            var mergeReader = reader;
                            var previous = value;
                            var created = new SytaVia.RewardEquipmentDetail();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = (SytaVia.RewardObject)global::ProtoBuf.ProtoReader.Merge(mergeReader, previous, created);
                        }

                        var rewardEquipmentDetail = (SytaVia.RewardEquipmentDetail)value;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var result = Read(rewardEquipmentDetail, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        value = result;
                        break;
                    }

                case 798:
                    {
                        if (value != null && !(value is SytaVia.RewardHonorTitle))
                        {
                            var mergeReader = reader;
                            var previous = value;
                            var created = new SytaVia.RewardHonorTitle();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = (SytaVia.RewardObject)global::ProtoBuf.ProtoReader.Merge(mergeReader, previous, created);
                        }

                        var rewardHonorTitle = (SytaVia.RewardHonorTitle)value;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var result = Read(rewardHonorTitle, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        value = result;
                        break;
                    }

                // An unknown field number is skipped, not rejected. The object is still created,
                // so a message holding only unknown fields yields an empty RewardObject.
                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardObject();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        // An empty message (no fields at all) still produces a fresh RewardObject, so callers
        // never receive null from this method.
        if (value == null)
        {
            var created = new SytaVia.RewardObject();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes RewardItem's own fields inside the 516 sub-message, leaving out zero values. The base
    /// fields are written by the RewardObject writer, not here.
    /// </summary>
    private static void Write(SytaVia.RewardItem value, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. An object of any class further derived from RewardItem
        // throws here instead of being written as a plain RewardItem.
        if (value.GetType() != typeof(SytaVia.RewardItem))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardItem), value.GetType());
        }

        var itemAmount = value.ItemAmount;
        if (itemAmount != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemAmount, writer);
        }

        var itemTableId = value.ItemTableId;
        if (itemTableId != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemTableId, writer);
        }

    }

    /// <summary>
    /// Reads RewardItem fields 1 and 2 inside the 516 sub-message until its end. It creates the
    /// instance on first need when called with null. These field numbers are local to this
    /// sub-message and do not clash with the base fields 1 and 2.
    /// </summary>
    private static SytaVia.RewardItem Read(SytaVia.RewardItem value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardItem();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemAmount = reader.ReadInt32();
                        break;
                    }

                case 2:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardItem();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemTableId = reader.ReadInt32();
                        break;
                    }

                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardItem();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        if (value == null)
        {
            var created = new SytaVia.RewardItem();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes RewardEquipment's six own fields inside the 517 sub-message, each only when it is
    /// set.
    /// </summary>
    private static void Write(SytaVia.RewardEquipment value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(SytaVia.RewardEquipment))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardEquipment), value.GetType());
        }

        var className = value.ClassName;
        // A null ClassName is left out, while an empty string is still written. An empty string
        // therefore reads back as empty rather than null.
        if (className != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(className, writer);
        }

        var itemGrade = value.ItemGrade;
        // ItemGrade is a byte written as a varint through WriteByte.
        if (itemGrade != default(byte))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(itemGrade, writer);
        }

        var itemRarity = value.ItemRarity;
        if (itemRarity != default(SytaVia.ItemRarity))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)itemRarity, writer);
        }

        var itemSetTableId = value.ItemSetTableId;
        if (itemSetTableId != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemSetTableId, writer);
        }

        var itemSkillRate = value.ItemSkillRate;
        if (itemSkillRate != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemSkillRate, writer);
        }

        var itemTableId = value.ItemTableId;
        if (itemTableId != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemTableId, writer);
        }

    }

    /// <summary>
    /// Reads RewardEquipment fields 1 to 6 from the 517 sub-message. It follows the same
    /// lazy-create, set, skip-unknown pattern as the other readers.
    /// </summary>
    private static SytaVia.RewardEquipment Read(SytaVia.RewardEquipment value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The read string is assigned only when not null. This keeps any ClassName
                        // the object already has if the reader yields null.
                        var className = reader.ReadString();
                        if (className != null)
                        {
                            value.ClassName = className;
                        }

                        break;
                    }

                case 2:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemGrade = reader.ReadByte();
                        break;
                    }

                case 3:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemRarity = (SytaVia.ItemRarity)reader.ReadInt32();
                        break;
                    }

                case 4:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemSetTableId = reader.ReadInt32();
                        break;
                    }

                case 5:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemSkillRate = reader.ReadInt32();
                        break;
                    }

                case 6:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemTableId = reader.ReadInt32();
                        break;
                    }

                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipment();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        if (value == null)
        {
            var created = new SytaVia.RewardEquipment();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes a RewardNpc inside the 518 sub-message. It can itself open a nested 519 block for
    /// RewardNpcInven before writing its own fields 1 to 3, following the same two-step shape as
    /// the RewardObject writer one level down.
    /// </summary>
    private static void Write(SytaVia.RewardNpc value, global::ProtoBuf.ProtoWriter writer)
    {
        var rewardNpcInven = value as SytaVia.RewardNpcInven;
        if (value is SytaVia.RewardNpcInven)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(519, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken invenToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(rewardNpcInven, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(invenToken, writer);
        }
        else
        {
            // A plain RewardNpc writes no nested block. Any other derived type is rejected.
            if (value.GetType() != typeof(SytaVia.RewardNpc))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardNpc), value.GetType());
            }
        }

        var grade = value.Grade;
        // Grade is a byte and Level a short. Both are left out when zero.
        if (grade != default(byte))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(grade, writer);
        }

        var level = value.Level;
        if (level != default(short))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt16(level, writer);
        }

        var npcClassId = value.NpcClassId;
        if (npcClassId != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(npcClassId, writer);
        }

    }

    /// <summary>
    /// Reads a RewardNpc message. When field 519 appears, it switches to a RewardNpcInven in the
    /// same way the base reader switches subtypes. The result may therefore be a RewardNpcInven,
    /// which the caller stores back as its value.
    /// </summary>
    private static SytaVia.RewardNpc Read(SytaVia.RewardNpc value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardNpc();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.Grade = reader.ReadByte();
                        break;
                    }

                case 2:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardNpc();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.Level = reader.ReadInt16();
                        break;
                    }

                case 3:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardNpc();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.NpcClassId = reader.ReadInt32();
                        break;
                    }

                case 519:
                    {
                        // If Grade, Level or NpcClassId were read before the 519 block, Merge
                        // carries them onto the new RewardNpcInven. The writer, though, emits 519
                        // first.
                        if (value != null && !(value is SytaVia.RewardNpcInven))
                        {
                            var mergeReader = reader;
                            var previous = value;
                            var created = new SytaVia.RewardNpcInven();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = (SytaVia.RewardNpc)global::ProtoBuf.ProtoReader.Merge(mergeReader, previous, created);
                        }

                        var rewardNpcInven = (SytaVia.RewardNpcInven)value;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // This reads only the RewardNpcInven field Exp inside the 519 sub-message.
                        // RewardNpc's fields that follow land on the returned instance.
                        var result = Read(rewardNpcInven, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        value = result;
                        break;
                    }

                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardNpc();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        if (value == null)
        {
            var created = new SytaVia.RewardNpc();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes RewardNpcInven's single field Exp inside the 519 block, left out when zero.
    /// </summary>
    private static void Write(SytaVia.RewardNpcInven value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(SytaVia.RewardNpcInven))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardNpcInven), value.GetType());
        }

        var exp = value.Exp;
        if (exp != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(exp, writer);
        }

    }

    /// <summary>
    /// Reads Exp from the 519 sub-message and skips any other field. It always returns an instance,
    /// even for an empty block.
    /// </summary>
    private static SytaVia.RewardNpcInven Read(SytaVia.RewardNpcInven value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardNpcInven();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.Exp = reader.ReadInt32();
                        break;
                    }

                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardNpcInven();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        if (value == null)
        {
            var created = new SytaVia.RewardNpcInven();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes RewardLand's single field LandTableId inside the 520 sub-message, left out when zero.
    /// </summary>
    private static void Write(SytaVia.RewardLand value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(SytaVia.RewardLand))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardLand), value.GetType());
        }

        var landTableId = value.LandTableId;
        if (landTableId != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(landTableId, writer);
        }

    }

    /// <summary>
    /// Reads LandTableId from the 520 sub-message and returns a RewardLand even if the block is
    /// empty.
    /// </summary>
    private static SytaVia.RewardLand Read(SytaVia.RewardLand value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardLand();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.LandTableId = reader.ReadInt32();
                        break;
                    }

                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardLand();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        if (value == null)
        {
            var created = new SytaVia.RewardLand();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes RewardEquipmentDetail inside the 521 sub-message. Its only field is a nested
    /// equipment message under field 1.
    /// </summary>
    private static void Write(SytaVia.RewardEquipmentDetail value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(SytaVia.RewardEquipmentDetail))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardEquipmentDetail), value.GetType());
        }

        var equipItem = value.EquipItemBaseData;
        // A null EquipItemBaseData writes nothing, so it reads back as whatever the new object
        // starts with.
        if (equipItem != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // Unlike the reward sub-items, the instance itself is passed to StartSubItem here. The
            // nested Write is then chosen through the SimpleEquipItem overload by the explicit
            // cast.
            global::ProtoBuf.SubItemToken equipItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(equipItem, writer);
            Write((SytaVia.SimpleEquipItem)equipItem, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(equipItemToken, writer);
        }

    }

    /// <summary>
    /// Reads RewardEquipmentDetail from the 521 sub-message, delegating field 1 to the
    /// SimpleEquipItem reader.
    /// </summary>
    private static SytaVia.RewardEquipmentDetail Read(SytaVia.RewardEquipmentDetail value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipmentDetail();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The current EquipItemBaseData is handed to the nested Read so the
                        // sub-message is read into the existing object when there is one. If it is
                        // null, that reader decides what to create.
                        var currentItem = value.EquipItemBaseData;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The value goes in through the SimpleEquipItem overload, and the returned
                        // object is cast to EquipItem before being stored.
                        var readItem = (SytaVia.EquipItem)Read((SytaVia.SimpleEquipItem)currentItem, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        var equipItem = readItem;
                        // A null result leaves the existing EquipItemBaseData untouched rather
                        // than clearing it.
                        if (equipItem != null)
                        {
                            value.EquipItemBaseData = equipItem;
                        }

                        break;
                    }

                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardEquipmentDetail();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        if (value == null)
        {
            var created = new SytaVia.RewardEquipmentDetail();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes RewardHonorTitle's single field ItemTableId inside the 798 sub-message, left out when
    /// zero.
    /// </summary>
    private static void Write(SytaVia.RewardHonorTitle value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(SytaVia.RewardHonorTitle))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RewardHonorTitle), value.GetType());
        }

        var itemTableId = value.ItemTableId;
        if (itemTableId != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemTableId, writer);
        }

    }

    /// <summary>
    /// Reads ItemTableId from the 798 sub-message and skips any other field. It returns a new
    /// RewardHonorTitle when called with null and the block is empty.
    /// </summary>
    private static SytaVia.RewardHonorTitle Read(SytaVia.RewardHonorTitle value, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardHonorTitle();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        value.ItemTableId = reader.ReadInt32();
                        break;
                    }

                default:
                    {
                        if (value == null)
                        {
                            var created = new SytaVia.RewardHonorTitle();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }

                        reader.SkipField();
                        break;
                    }
            }
        }

        if (value == null)
        {
            var created = new SytaVia.RewardHonorTitle();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }
}
