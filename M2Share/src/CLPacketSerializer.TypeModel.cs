/*
 * Routes protobuf-net's keyed calls to typed Write and Read overloads. Serialize and Deserialize
 * each switch on the same integer key, cast the untyped value to the type that key stands for, and
 * pass it with the ProtoWriter or ProtoReader to the matching overload. The two switches list the
 * same keys in the same order, so a type added to one needs its case in the other. Keys 319 onward
 * differ only on reading: a null value is swapped for the type's default before the cast, because
 * unboxing null to a value type throws.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The type-model side of CLPacketSerializer: the key of a type (from knownTypes, where a subtype has
/// its base's key) picks the writer or reader of that key's base type, which handles the subtypes. A
/// packet is written and read through PacketBase's key (301).
/// </summary>
public sealed partial class CLPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes value with the writer of its key, the number GetKeyImpl gives its type (or its base's).
    /// A key with no writer throws.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // The keys are sparse (139 up to 400, with gaps), so each case must carry the exact key of
        // its type. A type whose key has no case here falls to the default branch.
        switch (key)
        {
            case 139: Write((global::SytaVia.ObjectKey)value, dest); break;
            case 144: Write((global::SytaVia.StageRewardItem)value, dest); break;
            case 202: Write((global::SytaVia.AdditionalBonusData)value, dest); break;
            case 229: Write((global::SytaVia.BattleVerifyInfo)value, dest); break;
            case 230: Write((global::SytaVia.BattleVerifyUseSkillInfos)value, dest); break;
            case 231: Write((global::SytaVia.BattleVerifyUseSkillInfo)value, dest); break;
            case 232: Write((global::SytaVia.BattleVerifyDamageInfo)value, dest); break;
            case 233: Write((global::SytaVia.BattleVerifyAffectSkillInfo)value, dest); break;
            case 234: Write((global::SytaVia.BattleVerifyGather)value, dest); break;
            case 269: Write((global::SytaVia.UserRoleListInfo)value, dest); break;
            case 270: Write((global::SytaVia.DeleteUserInfo)value, dest); break;
            // The cast is to PacketBase, so a derived packet reaches the same Write overload as
            // its base, chosen by the static type of the cast.
            case 301: Write((global::SytaVia.PacketBase)value, dest); break;
            case 319: Write((global::SytaVia.ItemCategory)value, dest); break;
            case 325: Write((global::SytaVia.AttackResult)value, dest); break;
            case 328: Write((global::SytaVia.StageObjectKind)value, dest); break;
            case 357: Write((global::SytaVia.ContentsErrorCode)value, dest); break;
            case 358: Write((global::SytaVia.AdditionalEventType)value, dest); break;
            case 359: Write((global::SytaVia.AdditionalBonusType)value, dest); break;
            // KeyValuePair is a struct, so if the value passed under key 391 is not exactly this
            // pair type, the unboxing cast throws InvalidCastException before Write runs. The same
            // holds for keys 393 and 394.
            case 391: Write((global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>)value, dest); break;
            case 392: Write((global::SytaVia.StageFinishReason)value, dest); break;
            case 393: Write((global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>)value, dest); break;
            case 394: Write((global::System.Collections.Generic.KeyValuePair<global::SytaVia.SDKType, string>)value, dest); break;
            case 395: Write((global::SytaVia.GreetingType)value, dest); break;
            case 396: Write((global::SytaVia.StageType)value, dest); break;
            case 397: Write((global::SytaVia.GuildNpcContentsType)value, dest); break;
            case 398: Write((global::SytaVia.SharedBonusStat)value, dest); break;
            case 399: Write((global::SytaVia.StageFinishRewardType)value, dest); break;
            case 400: Write((global::SytaVia.SDKType)value, dest); break;
            // The exception names the value's runtime type, not the key, so a missing case shows
            // up as an unexpected type.
            default: ThrowUnexpectedType(value.GetType()); break;
        }
    }

    /// <summary>
    /// Reads with the reader of the key, into value when one is given (a reader of a class makes
    /// its object when value is null). An unknown key reads nothing and gives null.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        // The caller gets the object Read returns, not the value passed in. For the keys from 319
        // on, this is a newly boxed copy.
        switch (key)
        {
            // Keys 139 to 301 cast value with no null check, so a value of another type throws
            // InvalidCastException here rather than inside Read.
            case 139: return Read((global::SytaVia.ObjectKey)value, source);
            case 144: return Read((global::SytaVia.StageRewardItem)value, source);
            case 202: return Read((global::SytaVia.AdditionalBonusData)value, source);
            case 229: return Read((global::SytaVia.BattleVerifyInfo)value, source);
            case 230: return Read((global::SytaVia.BattleVerifyUseSkillInfos)value, source);
            case 231: return Read((global::SytaVia.BattleVerifyUseSkillInfo)value, source);
            case 232: return Read((global::SytaVia.BattleVerifyDamageInfo)value, source);
            case 233: return Read((global::SytaVia.BattleVerifyAffectSkillInfo)value, source);
            case 234: return Read((global::SytaVia.BattleVerifyGather)value, source);
            case 269: return Read((global::SytaVia.UserRoleListInfo)value, source);
            case 270: return Read((global::SytaVia.DeleteUserInfo)value, source);
            case 301: return Read((global::SytaVia.PacketBase)value, source);
            // With value null, key 319 reads into default(ItemCategory), and the result is boxed
            // on return. With a boxed ItemCategory, reading starts from that value instead.
            case 319: return Read(value == null ? default(global::SytaVia.ItemCategory) : (global::SytaVia.ItemCategory)value, source);
            case 325: return Read(value == null ? default(global::SytaVia.AttackResult) : (global::SytaVia.AttackResult)value, source);
            case 328: return Read(value == null ? default(global::SytaVia.StageObjectKind) : (global::SytaVia.StageObjectKind)value, source);
            case 357: return Read(value == null ? default(global::SytaVia.ContentsErrorCode) : (global::SytaVia.ContentsErrorCode)value, source);
            case 358: return Read(value == null ? default(global::SytaVia.AdditionalEventType) : (global::SytaVia.AdditionalEventType)value, source);
            case 359: return Read(value == null ? default(global::SytaVia.AdditionalBonusType) : (global::SytaVia.AdditionalBonusType)value, source);
            // With value null, key 391 starts from a default pair whose Key is 0 and whose Value
            // is default(SharedBonusStat).
            case 391: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>) : (global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>)value, source);
            case 392: return Read(value == null ? default(global::SytaVia.StageFinishReason) : (global::SytaVia.StageFinishReason)value, source);
            case 393: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>) : (global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>)value, source);
            case 394: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.SDKType, string>) : (global::System.Collections.Generic.KeyValuePair<global::SytaVia.SDKType, string>)value, source);
            case 395: return Read(value == null ? default(global::SytaVia.GreetingType) : (global::SytaVia.GreetingType)value, source);
            case 396: return Read(value == null ? default(global::SytaVia.StageType) : (global::SytaVia.StageType)value, source);
            case 397: return Read(value == null ? default(global::SytaVia.GuildNpcContentsType) : (global::SytaVia.GuildNpcContentsType)value, source);
            case 398: return Read(value == null ? default(global::SytaVia.SharedBonusStat) : (global::SytaVia.SharedBonusStat)value, source);
            case 399: return Read(value == null ? default(global::SytaVia.StageFinishRewardType) : (global::SytaVia.StageFinishRewardType)value, source);
            case 400: return Read(value == null ? default(global::SytaVia.SDKType) : (global::SytaVia.SDKType)value, source);
            // Unlike Serialize, which throws on an unknown key, this returns null. A caller
            // therefore cannot tell an unknown key from a read that produced null.
            default: return null;
        }
    }
}
