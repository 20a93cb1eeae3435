/*
 * Serializes and deserializes four packet shapes with protobuf-net, using one `Write` and one
 * `Read` overload per type; the overload is chosen by the static type of the argument.
 * `FinishStageReqBase` is polymorphic on the wire. Its concrete subtype is stored as a nested
 * sub-message under its own field number (965, 990, 1006, 1107, 1169 or 1255), and the shared base
 * field 1 follows it. On read, the field number of that nested message decides which subclass
 * instance the reader ends up with. The other three types are flat or hold lists, and they write a
 * field only when its value differs from the default.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

    using ProtoBuf;
    using ProtoBuf.Meta;


    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Writes the subtype's nested message first and the base `BattleVerifyInfo` second, so a
        /// reader can switch to the right subclass before it fills in base fields.
        /// </summary>
        private static void Write(global::SytaVia.FinishStageReqBase a, global::ProtoBuf.ProtoWriter b)
        {
            global::M2Share.Packet.CGPacket.CGFinishStageReqPacket finishStageReqPacket;
            global::M2Share.Packet.CGPacket.CGFinishWorldBossReqPacket finishWorldBossReqPacket;
            global::M2Share.Packet.CGPacket.CGEndTownBattleReqPacket endTownBattleReqPacket;
            global::M2Share.Packet.CGPacket.CGAbyssalFinishStageReqPacket finishStageReq;
            global::M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket endAsyncPvpRisReqPacket;
            global::M2Share.Packet.CGPacket.CGEndRankRobReqPacket endRankRobReqPacket;
            // Tries the six known subclasses in turn with `as`; the first match writes its own
            // fields, and the rest of the chain is skipped.
            if ((finishStageReqPacket = a as global::M2Share.Packet.CGPacket.CGFinishStageReqPacket) != null)
            {
                // Each subtype marker is a length-delimited field whose tag is (field << 3) | 2.
                // For 965 this is 7722, which still fits in a two-byte varint, as do the tags for
                // 990 through 1255.
                ProtoWriter.WriteFieldHeader(965, WireType.String, b);
                // Passes null instead of the packet as the sub-item's instance, so unlike the
                // `BattleVerifyInfo` sub-item below, no object is handed to the writer for this
                // nesting.
                var tok = ProtoWriter.StartSubItem(null, b);
                Write(finishStageReqPacket, b);
                ProtoWriter.EndSubItem(tok, b);
            }
            else if ((finishWorldBossReqPacket = a as global::M2Share.Packet.CGPacket.CGFinishWorldBossReqPacket) != null)
            {
                ProtoWriter.WriteFieldHeader(990, WireType.String, b);
                var tok = ProtoWriter.StartSubItem(null, b);
                Write(finishWorldBossReqPacket, b);
                ProtoWriter.EndSubItem(tok, b);
            }
            else if ((endTownBattleReqPacket = a as global::M2Share.Packet.CGPacket.CGEndTownBattleReqPacket) != null)
            {
                ProtoWriter.WriteFieldHeader(1006, WireType.String, b);
                var tok = ProtoWriter.StartSubItem(null, b);
                Write(endTownBattleReqPacket, b);
                ProtoWriter.EndSubItem(tok, b);
            }
            else if ((finishStageReq = a as global::M2Share.Packet.CGPacket.CGAbyssalFinishStageReqPacket) != null)
            {
                ProtoWriter.WriteFieldHeader(1107, WireType.String, b);
                var tok = ProtoWriter.StartSubItem(null, b);
                Write(finishStageReq, b);
                ProtoWriter.EndSubItem(tok, b);
            }
            else if ((endAsyncPvpRisReqPacket = a as global::M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket) != null)
            {
                ProtoWriter.WriteFieldHeader(1169, WireType.String, b);
                var tok = ProtoWriter.StartSubItem(null, b);
                Write(endAsyncPvpRisReqPacket, b);
                ProtoWriter.EndSubItem(tok, b);
            }
            else if ((endRankRobReqPacket = a as global::M2Share.Packet.CGPacket.CGEndRankRobReqPacket) != null)
            {
                ProtoWriter.WriteFieldHeader(1255, WireType.String, b);
                var tok = ProtoWriter.StartSubItem(null, b);
                Write(endRankRobReqPacket, b);
                ProtoWriter.EndSubItem(tok, b);
            }
            else if (a.GetType() != typeof(SytaVia.FinishStageReqBase)) ThrowUnexpectedSubtype(typeof(SytaVia.FinishStageReqBase), a.GetType());
            // A null `BattleVerifyInfo` writes nothing, so the reader leaves whatever value the
            // instance already holds.
            var value = a.BattleVerifyInfo;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                // Field 1 has tag byte 10 (1 << 3 | 2). The nested message body is written by the
                // `Write` overload for the `BattleVerifyInfo` type.
                var tok = ProtoWriter.StartSubItem(value, b);
                Write(value, b);
                ProtoWriter.EndSubItem(tok, b);
            }
        }
        /// <summary>
        /// Reads fields until the current message ends. It returns either the instance passed in, a
        /// subclass instance built from it, or the result of a subtype `Read`.
        /// </summary>
        private static global::SytaVia.FinishStageReqBase Read(global::SytaVia.FinishStageReqBase a, global::ProtoBuf.ProtoReader b)
        {
            int fieldNumber;
            // `ReadFieldHeader` returns 0 at the end of the current message or sub-item, which
            // ends the loop.
            while ((fieldNumber = b.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // The base type is never constructed here. With no instance yet, it
                            // calls `ThrowCannotCreateInstance`, so field 1 must arrive after a
                            // subtype field or into an instance supplied by the caller.
                            if (a == null)
                            {
                                ThrowCannotCreateInstance(typeof(SytaVia.FinishStageReqBase));
                                a = null;
                            }
                            // Hands the existing `BattleVerifyInfo` to the nested `Read`, so
                            // incoming fields can be merged into that object rather than always
                            // starting fresh.
                            var value = a.BattleVerifyInfo;
                            var tok = ProtoReader.StartSubItem(b);
                            var tmp = Read(value, b);
                            ProtoReader.EndSubItem(tok, b);
                            value = tmp;
                            // Assigns only a non-null result, so an existing value is never
                            // cleared by this field.
                            if (value != null)
                            {
                                a.BattleVerifyInfo = value;
                            }
                        }
                        break;
                    case 965:
                        {
                            // If the current instance is a different type, it is swapped for a new
                            // `CGFinishStageReqPacket`. When `a` is null, no instance is made here
                            // and null goes to the subtype `Read`.
                            if (a != null && !(a is global::M2Share.Packet.CGPacket.CGFinishStageReqPacket))
                            {
                                var instance = new global::M2Share.Packet.CGPacket.CGFinishStageReqPacket();
                                // Registers the new instance with the reader's object tracking
                                // before any data is merged into it.
                                ProtoReader.NoteObject(instance, b);
                                // `ProtoReader.Merge` serializes the old instance and reads the
                                // result into the new one, so base fields already read, such as
                                // `BattleVerifyInfo`, survive the type change.
                                a = (global::SytaVia.FinishStageReqBase)ProtoReader.Merge(b, a, instance);
                            }
                            var cG_Finish_Stage_REQ_MC = (global::M2Share.Packet.CGPacket.CGFinishStageReqPacket)a;
                            var tok = ProtoReader.StartSubItem(b);
                            // The subtype's own fields are read from inside the nested message
                            // bounded by `StartSubItem` and `EndSubItem`.
                            var tmp = Read(cG_Finish_Stage_REQ_MC, b);
                            ProtoReader.EndSubItem(tok, b);
                            // The subtype `Read` result replaces `a`, so later fields, including
                            // base field 1, apply to that object.
                            a = tmp;
                        }
                        break;
                    case 990:
                        {
                            // Same swap-and-merge step as for field 965, targeting
                            // `CGFinishWorldBossReqPacket`.
                            if (a != null && !(a is global::M2Share.Packet.CGPacket.CGFinishWorldBossReqPacket))
                            {
                                var instance = new global::M2Share.Packet.CGPacket.CGFinishWorldBossReqPacket();
                                ProtoReader.NoteObject(instance, b);
                                a = (global::SytaVia.FinishStageReqBase)ProtoReader.Merge(b, a, instance);
                            }
                            var cG_Finish_World_Boss_REQ_MC = (global::M2Share.Packet.CGPacket.CGFinishWorldBossReqPacket)a;
                            var tok = ProtoReader.StartSubItem(b);
                            var tmp = Read(cG_Finish_World_Boss_REQ_MC, b);
                            ProtoReader.EndSubItem(tok, b);
                            a = tmp;
                        }
                        break;
                    case 1006:
                        {
                            // Same swap-and-merge step, targeting `CGEndTownBattleReqPacket` for
                            // field 1006.
                            if (a != null && !(a is global::M2Share.Packet.CGPacket.CGEndTownBattleReqPacket))
                            {
                                var instance = new global::M2Share.Packet.CGPacket.CGEndTownBattleReqPacket();
                                ProtoReader.NoteObject(instance, b);
                                a = (global::SytaVia.FinishStageReqBase)ProtoReader.Merge(b, a, instance);
                            }
                            var cG_End_TownBattle_REQ_MC = (global::M2Share.Packet.CGPacket.CGEndTownBattleReqPacket)a;
                            var tok = ProtoReader.StartSubItem(b);
                            var tmp = Read(cG_End_TownBattle_REQ_MC, b);
                            ProtoReader.EndSubItem(tok, b);
                            a = tmp;
                        }
                        break;
                    case 1107:
                        {
                            // Same swap-and-merge step, targeting `CGAbyssalFinishStageReqPacket`
                            // for field 1107.
                            if (a != null && !(a is global::M2Share.Packet.CGPacket.CGAbyssalFinishStageReqPacket))
                            {
                                var instance = new global::M2Share.Packet.CGPacket.CGAbyssalFinishStageReqPacket();
                                ProtoReader.NoteObject(instance, b);
                                a = (global::SytaVia.FinishStageReqBase)ProtoReader.Merge(b, a, instance);
                            }
                            var finishStageReq = (global::M2Share.Packet.CGPacket.CGAbyssalFinishStageReqPacket)a;
                            var tok = ProtoReader.StartSubItem(b);
                            var tmp = Read(finishStageReq, b);
                            ProtoReader.EndSubItem(tok, b);
                            a = tmp;
                        }
                        break;
                    case 1169:
                        {
                            // Same swap-and-merge step, targeting `CGEndAsyncPvpReqPacket` for
                            // field 1169.
                            if (a != null && !(a is global::M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket))
                            {
                                var instance = new global::M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket();
                                ProtoReader.NoteObject(instance, b);
                                a = (global::SytaVia.FinishStageReqBase)ProtoReader.Merge(b, a, instance);
                            }
                            var endAsyncPvpRisReqPacket = (global::M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket)a;
                            var tok = ProtoReader.StartSubItem(b);
                            var tmp = Read(endAsyncPvpRisReqPacket, b);
                            ProtoReader.EndSubItem(tok, b);
                            a = tmp;
                        }
                        break;
                    case 1255:
                        {
                            // Same swap-and-merge step, targeting `CGEndRankRobReqPacket` for
                            // field 1255.
                            if (a != null && !(a is global::M2Share.Packet.CGPacket.CGEndRankRobReqPacket))
                            {
                                var instance = new global::M2Share.Packet.CGPacket.CGEndRankRobReqPacket();
                                ProtoReader.NoteObject(instance, b);
                                a = (global::SytaVia.FinishStageReqBase)ProtoReader.Merge(b, a, instance);
                            }
                            var endRankRobReqPacket = (global::M2Share.Packet.CGPacket.CGEndRankRobReqPacket)a;
                            var tok = ProtoReader.StartSubItem(b);
                            var tmp = Read(endRankRobReqPacket, b);
                            ProtoReader.EndSubItem(tok, b);
                            a = tmp;
                        }
                        break;
                    // Unknown field numbers are skipped with `SkipField`, but only after the same
                    // no-instance check as field 1.
                    default:
                        if (a == null)
                        {
                            ThrowCannotCreateInstance(typeof(SytaVia.FinishStageReqBase));
                            a = null;
                        }
                        b.SkipField();
                        break;
                }
            }
            // An empty message with no incoming instance reaches this check. It calls
            // `ThrowCannotCreateInstance` because the abstract shape cannot be built here.
            if (a == null)
            {
                ThrowCannotCreateInstance(typeof(SytaVia.FinishStageReqBase));
                a = null;
            }
            return a;
        }
        /// <summary>
        /// Accepts only the exact `PartyPlayAnsBase` type. Any subclass is passed to
        /// `ThrowUnexpectedSubtype`, because no subtype fields are defined for it here.
        /// </summary>
        private static void Write(global::SytaVia.PartyPlayAnsBase a, global::ProtoBuf.ProtoWriter b)
        {
            if (a.GetType() != typeof(SytaVia.PartyPlayAnsBase)) ThrowUnexpectedSubtype(typeof(SytaVia.PartyPlayAnsBase), a.GetType());
            var num = a.PcId;
            // A `PcId` of 0 is omitted, so a reader sees no field 1 and keeps its default. For
            // example, 42 is written as tag byte 8 followed by varint byte 42.
            if (num != 0L)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                ProtoWriter.WriteInt64(num, b);
            }
        }
        /// <summary>
        /// Like the `FinishStageReqBase` reader, this never constructs the type itself; every path
        /// calls `ThrowCannotCreateInstance` when `a` is null.
        /// </summary>
        private static global::SytaVia.PartyPlayAnsBase Read(global::SytaVia.PartyPlayAnsBase a, global::ProtoBuf.ProtoReader b)
        {
            int fieldNumber;
            while ((fieldNumber = b.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (a == null)
                            {
                                ThrowCannotCreateInstance(typeof(SytaVia.PartyPlayAnsBase));
                                a = null;
                            }
                            // Read as a 64-bit varint to match `WriteInt64` in the writer above.
                            var length = b.ReadInt64();
                            a.PcId = length;
                        }
                        break;
                    default:
                        if (a == null)
                        {
                            ThrowCannotCreateInstance(typeof(SytaVia.PartyPlayAnsBase));
                            a = null;
                        }
                        b.SkipField();
                        break;
                }
            }
            if (a == null)
            {
                ThrowCannotCreateInstance(typeof(SytaVia.PartyPlayAnsBase));
                a = null;
            }
            return a;
        }
        /// <summary>
        /// Writes up to four varint fields (1 `AbyssalTowerId`, 2 `AutoPlay`, 3 `BuffIndex`, 4
        /// `ChallengeLevel`) and skips each one whose value is zero or false.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket a, global::ProtoBuf.ProtoWriter b)
        {
            if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket), a.GetType());
            var num = a.AbyssalTowerId;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                ProtoWriter.WriteInt32(num, b);
            }
            var flag = a.AutoPlay;
            // False is omitted, so true is the only value that appears on the wire, as tag 16
            // followed by byte 1.
            if (flag)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                ProtoWriter.WriteBoolean(flag, b);
            }
            var num2 = a.BuffIndex;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
                // `BuffIndex` is 16-bit but is still written as a varint. The reader uses
                // `ReadInt16` to match.
                ProtoWriter.WriteInt16(num2, b);
            }
            var num3 = a.ChallengeLevel;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
                ProtoWriter.WriteInt32(num3, b);
            }
        }
        /// <summary>
        /// Unlike the base-type readers, this one builds its own instance the first time any field,
        /// known or unknown, arrives.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket Read(global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket a, global::ProtoBuf.ProtoReader b)
        {
            int fieldNumber;
            while ((fieldNumber = b.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (a == null)
                            {
                                a = new global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket();
                                // `NoteObject` registers the new packet with the reader's object
                                // tracking as soon as it exists.
                                ProtoReader.NoteObject(a, b);
                            }
                            var num = b.ReadInt32();
                            a.AbyssalTowerId = num;
                        }
                        break;
                    case 2:
                        {
                            if (a == null)
                            {
                                a = new global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket();
                                ProtoReader.NoteObject(a, b);
                            }
                            var flag = b.ReadBoolean();
                            a.AutoPlay = flag;
                        }
                        break;
                    case 3:
                        {
                            if (a == null)
                            {
                                a = new global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket();
                                ProtoReader.NoteObject(a, b);
                            }
                            var length = b.ReadInt16();
                            a.BuffIndex = length;
                        }
                        break;
                    case 4:
                        {
                            if (a == null)
                            {
                                a = new global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket();
                                ProtoReader.NoteObject(a, b);
                            }
                            var num2 = b.ReadInt32();
                            a.ChallengeLevel = num2;
                        }
                        break;
                    default:
                        if (a == null)
                        {
                            a = new global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket();
                            ProtoReader.NoteObject(a, b);
                        }
                        b.SkipField();
                        break;
                }
            }
            // With no fields and no incoming instance, a fresh packet with all default values is
            // returned, so this reader never returns null.
            if (a == null)
            {
                a = new global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }
        /// <summary>
        /// Writes fields 1 through 12 in ascending order. Scalars and enums are skipped at their
        /// default, and lists are written one element per field occurrence.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCAbyssalEnterStageAnsPacket a, global::ProtoBuf.ProtoWriter b)
        {
            if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCAbyssalEnterStageAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCAbyssalEnterStageAnsPacket), a.GetType());
            var flag = a.AutoPlay;
            if (flag)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                ProtoWriter.WriteBoolean(flag, b);
            }
            var list = a.BreakInList;
            // A null list and an empty list both produce no bytes, so a reader cannot tell them
            // apart. Element order is kept, one field-2 entry per item.
            if (list != null)
            {
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                    var tok = ProtoWriter.StartSubItem(item, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(tok, b);
                }
            }
            var breakInMyNpcList = a.BreakInMyNpcList;
            if (breakInMyNpcList != null)
            {
                foreach (var item in breakInMyNpcList)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                    var tok = ProtoWriter.StartSubItem(item, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(tok, b);
                }
            }
            var num = a.BreakInType;
            // The enum is compared with its default and written as its underlying int, so the
            // default `BreakInType` never appears on the wire.
            if (num != default(global::SytaVia.BreakInType))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
                // `WriteInt32` on a negative enum value would produce a 10-byte varint, because
                // negative values are sign-extended to 64 bits.
                ProtoWriter.WriteInt32((int)num, b);
            }
            var enemyStageSkillList = a.EnemyStageSkillList;
            if (enemyStageSkillList != null)
            {
                foreach (var item in enemyStageSkillList)
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, b);
                    // Passes null as the sub-item instance for skill entries, while the other
                    // lists here pass the element itself.
                    var tok = ProtoWriter.StartSubItem(null, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(tok, b);
                }
            }
            var errorCode = a.ErrorCode;
            // A default `ContentsErrorCode` is left off, so the receiver sees the default code
            // whenever field 6 is absent.
            if (errorCode != default(global::SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
                ProtoWriter.WriteInt32((int)errorCode, b);
            }
            var friendStageSkillList = a.FriendStageSkillList;
            // Friend skills go under field 7, separate from enemy skills under field 5, so the two
            // lists stay distinct on the wire.
            if (friendStageSkillList != null)
            {
                foreach (var item in friendStageSkillList)
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.String, b);
                    var tok = ProtoWriter.StartSubItem(item, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(tok, b);
                }
            }
            var guildSkillLv = a.GuildSkillLv;
            // Only null is skipped. An empty byte array is still written as field 8 with length 0.
            if (guildSkillLv != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, b);
                ProtoWriter.WriteBytes(guildSkillLv, b);
            }
            var spawnEventType = a.SpawnEventType;
            if (spawnEventType != default(global::SytaVia.SpawnEventType))
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
                ProtoWriter.WriteInt32((int)spawnEventType, b);
            }
            var spawnList = a.SpawnList;
            // Each spawn entry becomes its own field-10 sub-message, in list order.
            if (spawnList != null)
            {
                foreach (var item in spawnList)
                {
                    ProtoWriter.WriteFieldHeader(10, WireType.String, b);
                    var tok = ProtoWriter.StartSubItem(item, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(tok, b);
                }
            }
            var spawnName = a.SpawnName;
            // An empty `SpawnName` is written as field 11 with length 0; only null is omitted.
            if (spawnName != null)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, b);
                ProtoWriter.WriteString(spawnName, b);
            }
            var num2 = a.StageId;
            // A `StageId` of 0 is omitted, like `AbyssalTowerId` in the request, so a reader keeps
            // its own default in that case.
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
                ProtoWriter.WriteInt32(num2, b);
            }
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
