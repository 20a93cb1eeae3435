/*
 * Reads and writes shop sale records and data-sequence objects in protobuf wire format with
 * protobuf-net's ProtoReader and ProtoWriter. The base reader watches for fields 705, 709 and
 * 1300, each a nested message that holds the fields of one subtype. On such a field it switches
 * the object being built to the coin, cash or package type, keeps what was already read, and goes
 * on filling base fields 1 to 20 on that same instance. The coin and cash writers emit only
 * non-default members under fixed field numbers, and their readers expect the same numbers, so
 * both sides must agree on them. The sequence writer picks a wrapper field number from the runtime
 * subtype, writes that subtype's fields inside it, and then writes the shared Sequence value as
 * field 1.
 */
using System.Collections.Generic;
using SytaVia;

using ProtoBuf;
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Builds or extends a SaleDataBase from the reader and returns it, which may be a
        /// different object than the one passed in when a subtype field appears. The result is
        /// never null: a passed instance is kept or replaced, and otherwise one is created.
        /// </summary>
        private static SaleDataBase Read(SaleDataBase value, ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                // Field 705 wraps the coin subtype's own fields. They are read onto the same
                // object by the SaleCoinData reader, so subtype and base fields end up on one
                // instance.
                if (field == 705) {
                    // If base fields were read first, value is a plain SaleDataBase. A new
                    // SaleCoinData is created and ProtoReader.Merge carries the data already read
                    // over into it. A null value, or one already of this type, is left as is.
                    if (value != null && !(value is SaleCoinData)) {
                        SaleCoinData target = new SaleCoinData();
                        // Registers the new instance with the reader before it takes over as the
                        // object being built.
                        ProtoReader.NoteObject(target, reader);
                        value = (SaleDataBase)ProtoReader.Merge(reader, value, target);
                    }
                    // The cast holds because value is now null or a SaleCoinData. When it is null,
                    // the coin reader creates the instance.
                    SaleCoinData coinData = (SaleCoinData)value;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    SaleCoinData result = Read(coinData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    value = result;
                    // The nested message has been fully consumed, so the base-field switch below
                    // must not see this field.
                    continue;
                }
                // Field 709 wraps the cash subtype and follows the same swap-and-merge steps as
                // field 705.
                if (field == 709) {
                    if (value != null && !(value is SaleCashData)) {
                        SaleCashData target = new SaleCashData();
                        ProtoReader.NoteObject(target, reader);
                        value = (SaleDataBase)ProtoReader.Merge(reader, value, target);
                    }
                    SaleCashData cashData = (SaleCashData)value;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    SaleCashData result = Read(cashData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    value = result;
                    continue;
                }
                // Field 1300 wraps the package subtype, read by the package reader with the same
                // swap-and-merge steps.
                if (field == 1300) {
                    if (value != null && !(value is SalePackageDataBase)) {
                        SalePackageDataBase target = new SalePackageDataBase();
                        ProtoReader.NoteObject(target, reader);
                        value = (SaleDataBase)ProtoReader.Merge(reader, value, target);
                    }
                    SalePackageDataBase packageData = (SalePackageDataBase)value;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    SalePackageDataBase result = Read(packageData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    value = result;
                    continue;
                }

                // A plain SaleDataBase is created only when no subtype field came first. For
                // example, fields 5 and then 705 first create a SaleDataBase holding Id, and field
                // 705 then merges that Id into a new SaleCoinData.
                if (value == null) {
                    value = new SaleDataBase();
                    ProtoReader.NoteObject(value, reader);
                }

                switch (field) {
                    case 1:
                        // The int is cast straight to the enum, so numbers with no named member
                        // are stored unchanged.
                        value.EffectType = (UI_EffectType)reader.ReadInt32();
                        break;
                    case 2:
                        // Uses protobuf-net's own DateTime encoding, which the writer side must
                        // match.
                        value.EndDate = BclHelpers.ReadDateTime(reader);
                        break;
                    case 3: {
                        // A repeated field: entries are appended to any existing list rather than
                        // replacing it. Consecutive entries with the same field number are
                        // consumed in one pass.
                        List<ShopFunctionData> existing = value.Function;
                        List<ShopFunctionData> list = existing ?? new List<ShopFunctionData>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each entry is read from null, so every item is a fresh
                            // ShopFunctionData.
                            ShopFunctionData item = Read((ShopFunctionData)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // Assigns only when a new list was created. An existing list has already
                        // been filled in place.
                        if (existing != list) {
                            value.Function = list;
                        }
                        break;
                    }
                    case 4: {
                        // A null result leaves the previous Icon in place.
                        string text = reader.ReadString();
                        if (text != null) {
                            value.Icon = text;
                        }
                        break;
                    }
                    case 5:
                        value.Id = reader.ReadInt32();
                        break;
                    case 6: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.InfoString = text;
                        }
                        break;
                    }
                    case 7:
                        value.Mileage = reader.ReadInt32();
                        break;
                    case 8: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.Name = text;
                        }
                        break;
                    }
                    case 9:
                        value.ProductKey = reader.ReadInt32();
                        break;
                    case 10: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.ProvideMailString = text;
                        }
                        break;
                    }
                    case 11:
                        // ProvideMethod is read as a single byte value.
                        value.ProvideMethod = reader.ReadByte();
                        break;
                    case 12: {
                        // ServiceMarketType accepts both the packed and the unpacked encoding of a
                        // repeated int field.
                        int[] existing = value.ServiceMarketType;
                        List<int> values = new List<int>();
                        // Packed form: one length-delimited block of varints, read until the
                        // block's bytes run out.
                        if (reader.WireType == WireType.String) {
                            SubItemToken packedToken = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                values.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(packedToken, reader);
                        } else {
                            // Unpacked form: one varint per field header, read while the next
                            // header carries the same field number.
                            int fieldNumber = reader.FieldNumber;
                            do {
                                values.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        // New values are appended after any existing ones. For example, existing
                        // [3, 4] plus read [7] gives a merged array of length 3, namely [3, 4, 7].
                        int existingLength = existing == null ? 0 : existing.Length;
                        int[] merged = new int[existingLength + values.Count];
                        if (existingLength != 0) {
                            existing.CopyTo(merged, 0);
                        }
                        // Places the new values starting at the index just past the old ones.
                        values.CopyTo(merged, existingLength);
                        value.ServiceMarketType = merged;
                        break;
                    }
                    case 13:
                        value.ShopType = (ShopType)reader.ReadInt32();
                        break;
                    case 14:
                        value.SortIndex = reader.ReadInt32();
                        break;
                    case 15:
                        value.StartDate = BclHelpers.ReadDateTime(reader);
                        break;
                    case 16: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.String = text;
                        }
                        break;
                    }
                    case 17: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.StringDesc = text;
                        }
                        break;
                    }
                    case 18:
                        value.TodayNoMore = (TodayNoMore)reader.ReadInt32();
                        break;
                    case 19:
                        value.UICategory = (ShopCategoryType)reader.ReadInt32();
                        break;
                    case 20:
                        value.VipLevelLimit = reader.ReadInt32();
                        break;
                    default:
                        // Unknown field numbers are skipped, so extra fields in the stream do not
                        // break the read.
                        reader.SkipField();
                        break;
                }
            }
            // An empty message still produces an instance rather than null.
            if (value == null) {
                value = new SaleDataBase();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the coin subtype's own fields, numbered 1 to 8. These are the same numbers the
        /// coin reader expects inside the field-705 wrapper.
        /// </summary>
        private static void Write(SaleCoinData value, ProtoWriter writer) {
            // Any runtime type other than exactly SaleCoinData is passed to ThrowUnexpectedSubtype
            // instead of being written as a coin record.
            if (value.GetType() != typeof(SaleCoinData)) {
                ThrowUnexpectedSubtype(typeof(SaleCoinData), value.GetType());
            }
            // Zero ints and null strings are omitted, so a reader of such a record keeps the
            // property's initial value.
            int costAmount = value.CostAmount;
            if (costAmount != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(costAmount, writer);
            }
            string costItem = value.CostItem;
            if (costItem != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(costItem, writer);
            }
            int costItemId = value.CostItemId;
            if (costItemId != 0) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(costItemId, writer);
            }
            // Each GroupDate becomes its own field-4 entry, in the unpacked repeated form that the
            // reader's case 4 loop consumes. A null or empty list writes nothing.
            List<GroupDate> groupDates = value.GroupDate;
            if (groupDates != null) {
                foreach (GroupDate groupDate in groupDates) {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(groupDate, writer);
                    Write(groupDate, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            int rewardAmount = value.RewardAmount;
            if (rewardAmount != 0) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(rewardAmount, writer);
            }
            int rewardId = value.RewardId;
            if (rewardId != 0) {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(rewardId, writer);
            }
            string rewardItem = value.RewardItem;
            if (rewardItem != null) {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(rewardItem, writer);
            }
            int salesPeriod = value.SalesPeriod;
            if (salesPeriod != 0) {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt32(salesPeriod, writer);
            }
        }

        /// <summary>
        /// Reads only the coin fields 1 to 8. Field numbers here are local to the nested message,
        /// so 1 means CostAmount, not the base EffectType.
        /// </summary>
        private static SaleCoinData Read(SaleCoinData value, ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                // A passed instance is kept, so fields are added to the object the base reader
                // already built. A new instance is made only when none was given.
                if (value == null) {
                    value = new SaleCoinData();
                    ProtoReader.NoteObject(value, reader);
                }
                switch (field) {
                    case 1:
                        value.CostAmount = reader.ReadInt32();
                        break;
                    case 2: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.CostItem = text;
                        }
                        break;
                    }
                    case 3:
                        value.CostItemId = reader.ReadInt32();
                        break;
                    case 4: {
                        // GroupDate entries are appended to an existing list in the same way as
                        // the base reader's Function list.
                        List<GroupDate> existing = value.GroupDate;
                        List<GroupDate> list = existing ?? new List<GroupDate>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            GroupDate item = Read((GroupDate)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (existing != list) {
                            value.GroupDate = list;
                        }
                        break;
                    }
                    case 5:
                        value.RewardAmount = reader.ReadInt32();
                        break;
                    case 6:
                        value.RewardId = reader.ReadInt32();
                        break;
                    case 7: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.RewardItem = text;
                        }
                        break;
                    }
                    case 8:
                        value.SalesPeriod = reader.ReadInt32();
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
            }
            // An empty nested message still yields a SaleCoinData.
            if (value == null) {
                value = new SaleCoinData();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the cash subtype's six fields. The numbering differs from the coin writer:
        /// RewardAmount is 3 here but 5 there, so each reader must use its own table.
        /// </summary>
        private static void Write(SaleCashData value, ProtoWriter writer) {
            // Any runtime type other than exactly SaleCashData is passed to
            // ThrowUnexpectedSubtype.
            if (value.GetType() != typeof(SaleCashData)) {
                ThrowUnexpectedSubtype(typeof(SaleCashData), value.GetType());
            }
            // As in the coin writer, zero ints and a null RewardItem are left out of the stream.
            int gainVipExp = value.GainVipExp;
            if (gainVipExp != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(gainVipExp, writer);
            }
            int price = value.Price;
            if (price != 0) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(price, writer);
            }
            int rewardAmount = value.RewardAmount;
            if (rewardAmount != 0) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(rewardAmount, writer);
            }
            int rewardId = value.RewardId;
            if (rewardId != 0) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(rewardId, writer);
            }
            string rewardItem = value.RewardItem;
            if (rewardItem != null) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(rewardItem, writer);
            }
            int salesPeriod = value.SalesPeriod;
            if (salesPeriod != 0) {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(salesPeriod, writer);
            }
        }

        /// <summary>
        /// Mirrors the cash writer's numbering, 1 to 6. When called from the base reader, it adds
        /// these fields to the instance already built there.
        /// </summary>
        private static SaleCashData Read(SaleCashData value, ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                // The instance is created only on the first field, and only when none was passed
                // in.
                if (value == null) {
                    value = new SaleCashData();
                    ProtoReader.NoteObject(value, reader);
                }
                switch (field) {
                    case 1:
                        value.GainVipExp = reader.ReadInt32();
                        break;
                    case 2:
                        value.Price = reader.ReadInt32();
                        break;
                    case 3:
                        value.RewardAmount = reader.ReadInt32();
                        break;
                    case 4:
                        value.RewardId = reader.ReadInt32();
                        break;
                    case 5: {
                        string text = reader.ReadString();
                        if (text != null) {
                            value.RewardItem = text;
                        }
                        break;
                    }
                    case 6:
                        value.SalesPeriod = reader.ReadInt32();
                        break;
                    // Unknown numbers inside the cash message are skipped.
                    default:
                        reader.SkipField();
                        break;
                }
            }
            // An empty cash message still returns a SaleCashData instance.
            if (value == null) {
                value = new SaleCashData();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes a data sequence as a wrapper field whose number identifies the subtype, with that
        /// subtype's own fields inside it. The base Sequence value follows at the outer level.
        /// </summary>
        private static void Write(ICDataSequence value, ProtoWriter writer) {
            SubItemToken token;
            // Branches are tested in order and the first match wins, since `is` also matches
            // classes derived from the tested type.
            if (value is PVP1TimeDataSequence) {
                ProtoWriter.WriteFieldHeader(624, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((PVP1TimeDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is SaleCoinDataSequence) {
                ProtoWriter.WriteFieldHeader(713, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((SaleCoinDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is SaleCashDataSequence) {
                ProtoWriter.WriteFieldHeader(725, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((SaleCashDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is SalePackageDataSequence) {
                ProtoWriter.WriteFieldHeader(726, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((SalePackageDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is OperationEventSequence) {
                ProtoWriter.WriteFieldHeader(804, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((OperationEventSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is ProhibitedWordSequence) {
                ProtoWriter.WriteFieldHeader(816, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((ProhibitedWordSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is SaleCoinPackageDataSequence) {
                ProtoWriter.WriteFieldHeader(820, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((SaleCoinPackageDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is LobbyIconDataSequence) {
                ProtoWriter.WriteFieldHeader(892, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((LobbyIconDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is LoginBonusDataSequence) {
                ProtoWriter.WriteFieldHeader(910, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((LoginBonusDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is WorldBossEventSequence) {
                ProtoWriter.WriteFieldHeader(919, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((WorldBossEventSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is EpicHeroEventSequence) {
                ProtoWriter.WriteFieldHeader(1104, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((EpicHeroEventSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is PVP3TimeDataSequence) {
                ProtoWriter.WriteFieldHeader(1124, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((PVP3TimeDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is RaidTimeDataSequence) {
                ProtoWriter.WriteFieldHeader(1132, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((RaidTimeDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is ConnecitonTimeDataSequence) {
                ProtoWriter.WriteFieldHeader(1175, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((ConnecitonTimeDataSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is BingoEventSequence) {
                ProtoWriter.WriteFieldHeader(1325, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((BingoEventSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value is PhoneNumberEventSequence) {
                ProtoWriter.WriteFieldHeader(1337, WireType.String, writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write((PhoneNumberEventSequence)value, writer);
                ProtoWriter.EndSubItem(token, writer);
            } else if (value.GetType() != typeof(ICDataSequence)) {
                ThrowUnexpectedSubtype(typeof(ICDataSequence), value.GetType());
            }

            // Sequence is written after the wrapper as an Int64 varint under field 1, and a zero
            // value is omitted.
            long sequence = value.Sequence;
            if (sequence != 0L) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(sequence, writer);
            }
        }
    }
