/*
 * Converts stage action objects to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter. The StageAction Read fills four base fields. When it meets a field
 * numbered 526 to 533, it switches the object to the matching derived action type, carrying values
 * already read across with ProtoReader.Merge, and hands the nested payload to that type's own
 * Read. The derived-type Write methods emit only non-default values under fixed field numbers, and
 * the matching Read methods consume those same numbers, so each pair must change together. Readers
 * create their object on first use, register it with NoteObject, skip unknown fields, and return a
 * default object for an empty payload.
 */
using System;
using System.Runtime.CompilerServices;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class CGPacketSerializer : TypeModel {
    /// <summary>
    /// Reads a StageAction, or one of its derived types, from the reader's current message and
    /// returns it. The returned object can be a different instance from the one passed in, because
    /// a subtype field replaces it. Callers must use the return value rather than the argument. If
    /// instance is non-null, fields are merged into it. Absent fields keep whatever values it
    /// already had.
    /// </summary>
    static global::SytaVia.StageAction Read(global::SytaVia.StageAction instance, ProtoReader source)  {
        int num;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, so the loop
        // consumes exactly this message's fields. Each iteration handles one field, and fields may
        // arrive in any order.
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                        // The object is created only when its first field arrives. NoteObject
                        // registers it with the reader straight after construction, before any
                        // nested reads that could refer back to it.
                        if(instance == null) {
                            instance = new global::SytaVia.StageAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The current key is passed into the nested read so that a key already
                        // present is updated in place rather than discarded.
                        var oldVal = instance.CasterKey;
                        // The key is a length-delimited nested message. StartSubItem limits the
                        // nested Read to that payload, and EndSubItem must follow it to restore
                        // the outer message's position.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Calls the ObjectKey overload and casts the result back to
                        // StageObjectKey. If the nested read yields an ObjectKey of another type,
                        // this cast throws InvalidCastException.
                        var newVal = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        // A null result leaves the existing CasterKey untouched instead of
                        // clearing it.
                        if (newVal != null) instance.CasterKey = newVal;
                        break;
                    }
                case 2: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Same handling as CasterKey, applied to the target key in field 2.
                        var oldVal = instance.TargetKey;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        if (newVal != null) instance.TargetKey = newVal;
                        break;
                    }
                case 3: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // BclHelpers.ReadDateTime decodes protobuf-net's DateTime encoding, which
                        // is not a plain varint, so this field must not be read with ReadInt64.
                        var newVal = ProtoBuf.BclHelpers.ReadDateTime(source);
                        instance.Time = newVal;
                        break;
                    }
                case 4: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Any int32 is cast to StageActionType, including values the enum does not
                        // define. Such values are stored as they are, with no error.
                        var newVal = (global::SytaVia.StageActionType)source.ReadInt32();
                        instance.Type = newVal;
                        break;
                    }
                // Fields 526 to 533 mark which derived action this message holds. The field's
                // payload is the derived type's own message, whose fields are numbered from 1
                // independently of the base fields 1 to 4.
                case 526: {
                        // The type switch is needed only when base fields have already created a
                        // plain StageAction, or a different subtype. If instance is null, the
                        // nested Read constructs the subtype itself. If it is already a
                        // StageSkillCastAction, it is reused as it is.
                        if(instance != null && !(instance is global::SytaVia.StageSkillCastAction)) {
                            var subInstance = new global::SytaVia.StageSkillCastAction();
                            ProtoReader.NoteObject(subInstance, source);
                            // ProtoReader.Merge copies the state of the existing object into the
                            // new subtype object, so Caster, Target, Time and Type read before
                            // this field are not lost. The result then replaces instance.
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        // This cast succeeds in every reachable case: instance is either null,
                        // which casts to a null reference, or already a StageSkillCastAction after
                        // the branch above.
                        var oldVal = (global::SytaVia.StageSkillCastAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // With a null oldVal, the subtype Read creates the object. Any base fields
                        // that arrive after this field are then set on that subtype instance,
                        // because it now is the instance.
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        // From here on, instance is the subtype. Later base fields in the same
                        // message land on it, and a later subtype field of a different number
                        // would merge it again into that other type.
                        instance = newVal;
                        break;
                    }
                // Same switch-and-merge pattern as field 526, with StageSkillAction as the target
                // type.
                case 527: {
                        if(instance != null && !(instance is global::SytaVia.StageSkillAction)) {
                            var subInstance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(subInstance, source);
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        var oldVal = (global::SytaVia.StageSkillAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        instance = newVal;
                        break;
                    }
                // Same pattern, switching to StageEffectAction.
                case 528: {
                        if(instance != null && !(instance is global::SytaVia.StageEffectAction)) {
                            var subInstance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(subInstance, source);
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        var oldVal = (global::SytaVia.StageEffectAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        instance = newVal;
                        break;
                    }
                // Same pattern, switching to StageGatheringAction.
                case 529: {
                        if(instance != null && !(instance is global::SytaVia.StageGatheringAction)) {
                            var subInstance = new global::SytaVia.StageGatheringAction();
                            ProtoReader.NoteObject(subInstance, source);
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        var oldVal = (global::SytaVia.StageGatheringAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        instance = newVal;
                        break;
                    }
                // Same pattern, switching to StageSpawnNpcAction.
                case 530: {
                        if(instance != null && !(instance is global::SytaVia.StageSpawnNpcAction)) {
                            var subInstance = new global::SytaVia.StageSpawnNpcAction();
                            ProtoReader.NoteObject(subInstance, source);
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        var oldVal = (global::SytaVia.StageSpawnNpcAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        instance = newVal;
                        break;
                    }
                // Same pattern, switching to StageChangePcClassAction.
                case 531: {
                        if(instance != null && !(instance is global::SytaVia.StageChangePcClassAction)) {
                            var subInstance = new global::SytaVia.StageChangePcClassAction();
                            ProtoReader.NoteObject(subInstance, source);
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        var oldVal = (global::SytaVia.StageChangePcClassAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        instance = newVal;
                        break;
                    }
                // Same pattern, switching to StageChangeBurstAction.
                case 532: {
                        if(instance != null && !(instance is global::SytaVia.StageChangeBurstAction)) {
                            var subInstance = new global::SytaVia.StageChangeBurstAction();
                            ProtoReader.NoteObject(subInstance, source);
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        var oldVal = (global::SytaVia.StageChangeBurstAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        instance = newVal;
                        break;
                    }
                // Same pattern, switching to StageHpRegenAction.
                case 533: {
                        if(instance != null && !(instance is global::SytaVia.StageHpRegenAction)) {
                            var subInstance = new global::SytaVia.StageHpRegenAction();
                            ProtoReader.NoteObject(subInstance, source);
                            instance = (global::SytaVia.StageAction)ProtoReader.Merge(source, instance, subInstance);
                        }
                        var oldVal = (global::SytaVia.StageHpRegenAction)instance;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        instance = newVal;
                        break;
                    }
                // Unknown field numbers still cause a plain StageAction to be created. A message
                // made only of unknown fields therefore yields a default object rather than null.
                default: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // SkipField discards the field by its wire type, so the next
                        // ReadFieldHeader starts at the following field.
                        source.SkipField();
                        break;
                    }
            }
        }
        // Reached when the payload had no fields at all, for example an empty sub-item. A null
        // instance is then replaced by a new default StageAction, so this method never returns
        // null.
        if(instance == null)
        {
            instance = new global::SytaVia.StageAction();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the fields of a StageSkillCastAction as fields 1 to 5 of its own sub-message. These
    /// numbers must match those in the StageSkillCastAction Read below.
    /// </summary>
    static void Write(global::SytaVia.StageSkillCastAction instance, ProtoWriter dest) {
        // Only the exact type is accepted. A further-derived object throws through
        // ThrowUnexpectedSubtype, because this writer would otherwise silently drop that object's
        // extra fields.
        if(instance.GetType() != typeof(global::SytaVia.StageSkillCastAction)) TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageSkillCastAction), instance.GetType());
        {
            bool val = instance.BurstMode;
            // False is never written. The reader leaves a missing boolean at its default, so false
            // round-trips when reading into a new object.
            if (val) {
                ProtoWriter.WriteFieldHeader( 1, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
        {
            bool val = instance.IgnoreCoolTime;
            if (val) {
                ProtoWriter.WriteFieldHeader( 2, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
        {
            short val = instance.SkillGrade;
            // Zero is omitted. Example: SkillGrade 0 writes nothing, while SkillGrade 3 writes
            // header byte 0x18, that is (3<<3)|0 for a varint, followed by 0x03.
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 3, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            short val = instance.SkillLevel;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 4, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            // SkillTableId is written as a varint int32. Negative values would take the full
            // ten-byte varint form.
            int val = instance.SkillTableId;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 5, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads the StageSkillCastAction sub-message: fields 1 to 5 mirror the Write above. The
    /// instance passed by the StageAction Read may already hold merged base fields, and they stay
    /// intact.
    /// </summary>
    static global::SytaVia.StageSkillCastAction Read(global::SytaVia.StageSkillCastAction instance, ProtoReader source)  {
        int num;
        // The loop ends at the end of the sub-item opened by the caller's StartSubItem, so it
        // never reads past the derived payload into the outer message.
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillCastAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Any field the writer skipped for being default is simply never seen
                        // here. Reading into an existing object therefore keeps that object's
                        // earlier value rather than resetting it to false or zero.
                        var newVal = source.ReadBoolean();
                        instance.BurstMode = newVal;
                        break;
                    }
                case 2: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillCastAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadBoolean();
                        instance.IgnoreCoolTime = newVal;
                        break;
                    }
                case 3: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillCastAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.SkillGrade = newVal;
                        break;
                    }
                case 4: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillCastAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.SkillLevel = newVal;
                        break;
                    }
                case 5: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillCastAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt32();
                        instance.SkillTableId = newVal;
                        break;
                    }
                default: {
                        // Unknown fields inside the derived payload are skipped. This lets data
                        // with extra fields still be read.
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillCastAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
            }
        }
        // An empty derived payload still produces a StageSkillCastAction, so the caller's cast and
        // assignment always receive the subtype.
        if(instance == null)
        {
            instance = new global::SytaVia.StageSkillCastAction();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a StageSkillAction as fields 1 to 14 of its own sub-message. The numbers follow the
    /// alphabetical order of the property names. A new property needs a new number, because
    /// renumbering existing ones would make stored or in-flight data decode into the wrong
    /// properties.
    /// </summary>
    static void Write(global::SytaVia.StageSkillAction instance, ProtoWriter dest) {
        // Same exact-type guard as for StageSkillCastAction.
        if(instance.GetType() != typeof(global::SytaVia.StageSkillAction)) TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageSkillAction), instance.GetType());
        {
            short val = instance.AtkRnd;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 1, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            // Enums are written as their int32 value and skipped when equal to the enum's default,
            // which is the member with value 0.
            global::SytaVia.AttackResult val = instance.AttackResult;
            if (val != default(global::SytaVia.AttackResult)) {
                ProtoWriter.WriteFieldHeader( 2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)val, dest);
            }
        }
        {
            bool val = instance.BurstMode;
            if (val) {
                ProtoWriter.WriteFieldHeader( 3, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
        {
            global::SytaVia.CombatType val = instance.CombatType;
            if (val != default(global::SytaVia.CombatType)) {
                ProtoWriter.WriteFieldHeader( 4, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)val, dest);
            }
        }
        {
            // Byte values are written as varints, so a ComboNum of 200 takes two bytes on the wire
            // despite fitting in one in memory.
            byte val = instance.ComboNum;
            if (val != default(global::System.Byte)) {
                ProtoWriter.WriteFieldHeader( 5, WireType.Variant, dest);
                ProtoWriter.WriteByte(val, dest);
            }
        }
        {
            short val = instance.DamagePercent;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 6, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            byte val = instance.EffectIndex;
            if (val != default(global::System.Byte)) {
                ProtoWriter.WriteFieldHeader( 7, WireType.Variant, dest);
                ProtoWriter.WriteByte(val, dest);
            }
        }
        {
            int val = instance.EffectValue;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 8, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            short val = instance.HealByDmgRate;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 9, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            bool val = instance.NoDef;
            if (val) {
                ProtoWriter.WriteFieldHeader( 10, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
        {
            // SkillGrade is field 11 here but field 3 in StageSkillCastAction. Numbering is per
            // type, because each derived payload is its own sub-message.
            short val = instance.SkillGrade;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 11, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            short val = instance.SkillLevel;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 12, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            int val = instance.SkillTableId;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 13, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            // TargetKilled, the last field, is written only when true.
            bool val = instance.TargetKilled;
            if (val) {
                ProtoWriter.WriteFieldHeader( 14, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads the StageSkillAction sub-message using the same numbers 1 to 14 as its Write. It keeps
    /// the same lazy creation, skipping and empty-payload rules as the other readers.
    /// </summary>
    static global::SytaVia.StageSkillAction Read(global::SytaVia.StageSkillAction instance, ProtoReader source)  {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.AtkRnd = newVal;
                        break;
                    }
                case 2: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Like the other enum fields, AttackResult accepts any int32, including
                        // values with no named member.
                        var newVal = (global::SytaVia.AttackResult)source.ReadInt32();
                        instance.AttackResult = newVal;
                        break;
                    }
                case 3: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadBoolean();
                        instance.BurstMode = newVal;
                        break;
                    }
                case 4: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // CombatType is decoded the same way, so an unknown combat value passes
                        // through without error.
                        var newVal = (global::SytaVia.CombatType)source.ReadInt32();
                        instance.CombatType = newVal;
                        break;
                    }
                case 5: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The varint read here is stored in a byte field. It is written above
                        // through WriteByte under the same field number 5.
                        var newVal = source.ReadByte();
                        instance.ComboNum = newVal;
                        break;
                    }
                case 6: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.DamagePercent = newVal;
                        break;
                    }
                case 7: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadByte();
                        instance.EffectIndex = newVal;
                        break;
                    }
                case 8: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt32();
                        instance.EffectValue = newVal;
                        break;
                    }
                case 9: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.HealByDmgRate = newVal;
                        break;
                    }
                case 10: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadBoolean();
                        instance.NoDef = newVal;
                        break;
                    }
                case 11: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.SkillGrade = newVal;
                        break;
                    }
                case 12: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.SkillLevel = newVal;
                        break;
                    }
                case 13: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt32();
                        instance.SkillTableId = newVal;
                        break;
                    }
                case 14: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadBoolean();
                        instance.TargetKilled = newVal;
                        break;
                    }
                // Fields numbered above 14, or unknown, are skipped, so a payload carrying more
                // fields than this type knows still decodes.
                default: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageSkillAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
            }
        }
        // An empty StageSkillAction payload still returns a StageSkillAction instance, never null.
        if(instance == null)
        {
            instance = new global::SytaVia.StageSkillAction();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a StageEffectAction as fields 1 to 8 of its own sub-message, in alphabetical property
    /// order. These numbers are consumed by the StageEffectAction Read below.
    /// </summary>
    static void Write(global::SytaVia.StageEffectAction instance, ProtoWriter dest) {
        // Same exact-type guard as for the other derived writers.
        if(instance.GetType() != typeof(global::SytaVia.StageEffectAction)) TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageEffectAction), instance.GetType());
        {
            short val = instance.DamagePercent;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 1, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            byte val = instance.EffectIndex;
            if (val != default(global::System.Byte)) {
                ProtoWriter.WriteFieldHeader( 2, WireType.Variant, dest);
                ProtoWriter.WriteByte(val, dest);
            }
        }
        {
            int val = instance.EffectValue;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            // EventType is an enum written as int32 and omitted when it equals its zero default.
            global::SytaVia.StageEffectEventType val = instance.EventType;
            if (val != default(global::SytaVia.StageEffectEventType)) {
                ProtoWriter.WriteFieldHeader( 4, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)val, dest);
            }
        }
        {
            short val = instance.SkillGrade;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 5, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            short val = instance.SkillLevel;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 6, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            int val = instance.SkillTableId;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 7, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            // TargetKilled is field 8 here, unlike field 14 in StageSkillAction. The reader must
            // use this type's own numbering.
            bool val = instance.TargetKilled;
            if (val) {
                ProtoWriter.WriteFieldHeader( 8, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads the StageEffectAction sub-message. The numbers 1 to 8 must stay in step with the Write
    /// above.
    /// </summary>
    static global::SytaVia.StageEffectAction Read(global::SytaVia.StageEffectAction instance, ProtoReader source)  {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.DamagePercent = newVal;
                        break;
                    }
                case 2: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadByte();
                        instance.EffectIndex = newVal;
                        break;
                    }
                case 3: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt32();
                        instance.EffectValue = newVal;
                        break;
                    }
                case 4: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Unnamed int values are accepted into EventType as they are.
                        var newVal = (global::SytaVia.StageEffectEventType)source.ReadInt32();
                        instance.EventType = newVal;
                        break;
                    }
                case 5: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.SkillGrade = newVal;
                        break;
                    }
                case 6: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt16();
                        instance.SkillLevel = newVal;
                        break;
                    }
                case 7: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadInt32();
                        instance.SkillTableId = newVal;
                        break;
                    }
                case 8: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        var newVal = source.ReadBoolean();
                        instance.TargetKilled = newVal;
                        break;
                    }
                // Unknown fields are skipped after the object has been ensured, as in the other
                // readers.
                default: {
                        if(instance == null) {
                            instance = new global::SytaVia.StageEffectAction();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
            }
        }
        // An empty payload yields a default StageEffectAction, so the caller never gets null.
        if(instance == null)
        {
            instance = new global::SytaVia.StageEffectAction();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a StageGatheringAction as fields 1 to 8 of its own sub-message. Under the StageAction
    /// Read, its payload arrives as field 529.
    /// </summary>
    static void Write(global::SytaVia.StageGatheringAction instance, ProtoWriter dest) {
        // Same exact-type guard as for the other derived writers.
        if(instance.GetType() != typeof(global::SytaVia.StageGatheringAction)) TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageGatheringAction), instance.GetType());
        {
            int val = instance.ExtendActivatedDuration;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            int val = instance.GatheringIndex;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            // GatheringStart is written only when true. A reader into a new object therefore sees
            // false whenever the field is absent.
            bool val = instance.GatheringStart;
            if (val) {
                ProtoWriter.WriteFieldHeader( 3, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
        {
            // ItemCategory is written as its int32 value and omitted for the default member with
            // value 0.
            global::SytaVia.ItemCategory val = instance.ItemCategory;
            if (val != default(global::SytaVia.ItemCategory)) {
                ProtoWriter.WriteFieldHeader( 4, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)val, dest);
            }
        }
        {
            int val = instance.ResourceValue;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 5, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            short val = instance.SkillGrade;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 6, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            short val = instance.SkillLevel;
            if (val != default(global::System.Int16)) {
                ProtoWriter.WriteFieldHeader( 7, WireType.Variant, dest);
                ProtoWriter.WriteInt16(val, dest);
            }
        }
        {
            // SkillTableId is field 8 for this type, the last field written, and is omitted when
            // zero.
            int val = instance.SkillTableId;
            if (val != default(global::System.Int32)) {
                ProtoWriter.WriteFieldHeader( 8, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
    }
}
