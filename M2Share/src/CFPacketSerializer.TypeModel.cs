/*
 * Maps each type to an integer key through knownTypes in GetKeyImpl, then turns that key into a
 * call to the matching Write or Read overload in Serialize and Deserialize. The two switches list
 * the same keys. Keys up to 319 cast value as it is, so a null reference can pass through. From
 * 320 on, Deserialize swaps a null value for default(T) before the cast, because unboxing null
 * into a value type would throw. A key that knownTypes hands out must also have a case in both
 * switches: writing a missing key throws, and reading one returns null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The type-model side of CFPacketSerializer: the key of a type (from knownTypes, where a subtype has
/// its base's key) picks the writer or reader of that key's base type, which handles the subtypes. A
/// packet is written and read through PacketBase's key (319).
/// </summary>
public sealed partial class CFPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes value with the writer of its key, the number GetKeyImpl gives its type (or its base's).
    /// A key with no writer throws.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // The cast in each case must match the type registered for the key, or it throws
        // InvalidCastException. A subtype that knownTypes gives its base's key casts to the base
        // type here, so the base's Write must handle that subtype's own members.
        switch (key)
        {
            // Cases 132 to 319 cast value straight to the target type with no null handling, as
            // Deserialize does for the same keys.
            case 132: Write((global::SytaVia.ItemSubStatInfo)value, dest); break;
            case 133: Write((global::SytaVia.SimpleEquipItem)value, dest); break;
            case 144: Write((global::SytaVia.RewardObject)value, dest); break;
            case 157: Write((global::SytaVia.ObjectKey)value, dest); break;
            case 162: Write((global::SytaVia.StageRewardItem)value, dest); break;
            case 176: Write((global::SytaVia.BroadCastObject)value, dest); break;
            case 185: Write((global::SytaVia.RenderInfo)value, dest); break;
            case 220: Write((global::SytaVia.AdditionalBonusData)value, dest); break;
            case 223: Write((global::SytaVia.ChatUser)value, dest); break;
            case 244: Write((global::SytaVia.BaseCustomizeData)value, dest); break;
            case 245: Write((global::SytaVia.ProudRank)value, dest); break;
            case 247: Write((global::SytaVia.BattleVerifyInfo)value, dest); break;
            case 248: Write((global::SytaVia.BattleVerifyUseSkillInfos)value, dest); break;
            case 249: Write((global::SytaVia.BattleVerifyUseSkillInfo)value, dest); break;
            case 250: Write((global::SytaVia.BattleVerifyDamageInfo)value, dest); break;
            case 251: Write((global::SytaVia.BattleVerifyAffectSkillInfo)value, dest); break;
            case 252: Write((global::SytaVia.BattleVerifyGather)value, dest); break;
            case 281: Write((global::SytaVia.SimpleBattleObjItemInfo)value, dest); break;
            case 298: Write((global::SytaVia.WhisperChatData)value, dest); break;
            case 299: Write((global::SytaVia.WhisperChatUserData)value, dest); break;
            // Every packet goes through this case under key 319, whatever its subtype, so the
            // PacketBase writer decides how each subtype is laid out.
            case 319: Write((global::SytaVia.PacketBase)value, dest); break;
            // From here on the casts unbox value into enums, KeyValuePair types and SharedVector3,
            // so the writer gets a copy of the boxed value.
            case 320: Write((global::SytaVia.BattleResult)value, dest); break;
            case 321: Write((global::SytaVia.AdminLevel)value, dest); break;
            case 322: Write((global::SytaVia.Faction)value, dest); break;
            case 323: Write((global::SytaVia.Gender)value, dest); break;
            case 329: Write((global::SytaVia.ItemPeriodType)value, dest); break;
            case 330: Write((global::SytaVia.ItemRarity)value, dest); break;
            case 337: Write((global::SytaVia.ItemCategory)value, dest); break;
            case 338: Write((global::SytaVia.AssetUpdateReason)value, dest); break;
            case 339: Write((global::SytaVia.RewardType)value, dest); break;
            case 343: Write((global::SytaVia.AttackResult)value, dest); break;
            case 346: Write((global::SytaVia.StageObjectKind)value, dest); break;
            case 355: Write((global::SytaVia.BroadCastObjectType)value, dest); break;
            case 356: Write((global::SytaVia.RealtimeMatchType)value, dest); break;
            case 357: Write((global::SytaVia.SpawnEventType)value, dest); break;
            // A closed KeyValuePair type is a key of its own. Each set of type arguments needs a
            // separate entry in knownTypes and a separate case, as 411 shows for another pair.
            case 360: Write((global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>)value, dest); break;
            case 361: Write((global::SytaVia.SharedVector3)value, dest); break;
            case 375: Write((global::SytaVia.ContentsErrorCode)value, dest); break;
            case 376: Write((global::SytaVia.AdditionalEventType)value, dest); break;
            case 377: Write((global::SytaVia.AdditionalBonusType)value, dest); break;
            case 380: Write((global::SytaVia.ChatChannelType)value, dest); break;
            case 381: Write((global::SytaVia.ChattingType)value, dest); break;
            case 398: Write((global::SytaVia.UserRankType)value, dest); break;
            case 410: Write((global::SytaVia.StageFinishReason)value, dest); break;
            // The pair's value is a List of StageRewardItem, which is itself key 162, so this
            // writer and the StageRewardItem writer work together.
            case 411: Write((global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>)value, dest); break;
            case 412: Write((global::SytaVia.SocialMotionType)value, dest); break;
            case 417: Write((global::SytaVia.StageFinishRewardType)value, dest); break;
            // Throws with the runtime type of value, so a type that knownTypes holds but that has
            // no case here fails when it is written, not when it is registered.
            default: ThrowUnexpectedType(value.GetType()); break;
        }
    }

    /// <summary>
    /// The key registered for the type in knownTypes, or -1 for a type the table does not hold.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        // TryGetValue needs a variable to write into, so key is declared first.
        int key;
        // Only the type passed in is looked up, with no walk up its base types. A subtype must
        // therefore be listed in knownTypes itself, or it gets -1 and is treated as unknown.
        return knownTypes.TryGetValue(type, out key) ? key : -1;
    }

    /// <summary>
    /// Reads with the reader of the key, into value when one is given (a reader of a class makes
    /// its object when value is null). An unknown key reads nothing and gives null.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        // Each case returns what Read returns, not the value passed in. A caller must keep the
        // returned object, above all for value types, where Read works on a copy and the caller's
        // boxed value is left as it was.
        switch (key)
        {
            // Class cases pass value through even when it is null. The created or filled object
            // comes back through the return value.
            case 132: return Read((global::SytaVia.ItemSubStatInfo)value, source);
            case 133: return Read((global::SytaVia.SimpleEquipItem)value, source);
            case 144: return Read((global::SytaVia.RewardObject)value, source);
            case 157: return Read((global::SytaVia.ObjectKey)value, source);
            case 162: return Read((global::SytaVia.StageRewardItem)value, source);
            case 176: return Read((global::SytaVia.BroadCastObject)value, source);
            case 185: return Read((global::SytaVia.RenderInfo)value, source);
            case 220: return Read((global::SytaVia.AdditionalBonusData)value, source);
            case 223: return Read((global::SytaVia.ChatUser)value, source);
            case 244: return Read((global::SytaVia.BaseCustomizeData)value, source);
            case 245: return Read((global::SytaVia.ProudRank)value, source);
            case 247: return Read((global::SytaVia.BattleVerifyInfo)value, source);
            case 248: return Read((global::SytaVia.BattleVerifyUseSkillInfos)value, source);
            case 249: return Read((global::SytaVia.BattleVerifyUseSkillInfo)value, source);
            case 250: return Read((global::SytaVia.BattleVerifyDamageInfo)value, source);
            case 251: return Read((global::SytaVia.BattleVerifyAffectSkillInfo)value, source);
            case 252: return Read((global::SytaVia.BattleVerifyGather)value, source);
            case 281: return Read((global::SytaVia.SimpleBattleObjItemInfo)value, source);
            case 298: return Read((global::SytaVia.WhisperChatData)value, source);
            case 299: return Read((global::SytaVia.WhisperChatUserData)value, source);
            // Packets are read under key 319 as well, so the PacketBase reader picks and builds
            // the concrete subtype from the data in source.
            case 319: return Read((global::SytaVia.PacketBase)value, source);
            // Unboxing a null object into a value type throws NullReferenceException, so a null
            // value becomes default(T) first. For example, a null value with key 320 becomes
            // default(BattleResult), the enum's zero value. That value is passed to Read, and the
            // result is boxed when it is returned as object.
            case 320: return Read(value == null ? default(global::SytaVia.BattleResult) : (global::SytaVia.BattleResult)value, source);
            case 321: return Read(value == null ? default(global::SytaVia.AdminLevel) : (global::SytaVia.AdminLevel)value, source);
            case 322: return Read(value == null ? default(global::SytaVia.Faction) : (global::SytaVia.Faction)value, source);
            case 323: return Read(value == null ? default(global::SytaVia.Gender) : (global::SytaVia.Gender)value, source);
            case 329: return Read(value == null ? default(global::SytaVia.ItemPeriodType) : (global::SytaVia.ItemPeriodType)value, source);
            case 330: return Read(value == null ? default(global::SytaVia.ItemRarity) : (global::SytaVia.ItemRarity)value, source);
            case 337: return Read(value == null ? default(global::SytaVia.ItemCategory) : (global::SytaVia.ItemCategory)value, source);
            case 338: return Read(value == null ? default(global::SytaVia.AssetUpdateReason) : (global::SytaVia.AssetUpdateReason)value, source);
            case 339: return Read(value == null ? default(global::SytaVia.RewardType) : (global::SytaVia.RewardType)value, source);
            case 343: return Read(value == null ? default(global::SytaVia.AttackResult) : (global::SytaVia.AttackResult)value, source);
            case 346: return Read(value == null ? default(global::SytaVia.StageObjectKind) : (global::SytaVia.StageObjectKind)value, source);
            case 355: return Read(value == null ? default(global::SytaVia.BroadCastObjectType) : (global::SytaVia.BroadCastObjectType)value, source);
            case 356: return Read(value == null ? default(global::SytaVia.RealtimeMatchType) : (global::SytaVia.RealtimeMatchType)value, source);
            case 357: return Read(value == null ? default(global::SytaVia.SpawnEventType) : (global::SytaVia.SpawnEventType)value, source);
            // When value is null, this pair starts as default: Key is 0 and Value is a null
            // SimpleBattleObjItemInfo reference. What Read fills in comes back in a new boxed
            // pair.
            case 360: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>) : (global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>)value, source);
            // SharedVector3 is unboxed here just like the enums, so when value is null Read starts
            // from default(SharedVector3).
            case 361: return Read(value == null ? default(global::SytaVia.SharedVector3) : (global::SytaVia.SharedVector3)value, source);
            case 375: return Read(value == null ? default(global::SytaVia.ContentsErrorCode) : (global::SytaVia.ContentsErrorCode)value, source);
            case 376: return Read(value == null ? default(global::SytaVia.AdditionalEventType) : (global::SytaVia.AdditionalEventType)value, source);
            case 377: return Read(value == null ? default(global::SytaVia.AdditionalBonusType) : (global::SytaVia.AdditionalBonusType)value, source);
            case 380: return Read(value == null ? default(global::SytaVia.ChatChannelType) : (global::SytaVia.ChatChannelType)value, source);
            case 381: return Read(value == null ? default(global::SytaVia.ChattingType) : (global::SytaVia.ChattingType)value, source);
            case 398: return Read(value == null ? default(global::SytaVia.UserRankType) : (global::SytaVia.UserRankType)value, source);
            case 410: return Read(value == null ? default(global::SytaVia.StageFinishReason) : (global::SytaVia.StageFinishReason)value, source);
            // When value is null, the default pair holds the zero StageFinishRewardType and a null
            // List reference as its starting state.
            case 411: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>) : (global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>)value, source);
            case 412: return Read(value == null ? default(global::SytaVia.SocialMotionType) : (global::SytaVia.SocialMotionType)value, source);
            case 417: return Read(value == null ? default(global::SytaVia.StageFinishRewardType) : (global::SytaVia.StageFinishRewardType)value, source);
            // This default returns null without touching source and without throwing, which
            // differs from Serialize's default. A key with no case here shows up as a null result,
            // not as an error.
            default: return null;
        }
    }
}
