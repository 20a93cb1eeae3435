/*
 * Adapts many domain types and KeyValuePair types to one untyped reading shape: every method takes
 * an object and a ProtoReader and returns an object, so any of them fits the same delegate type,
 * such as Func<object, ProtoReader, object>. Each method first checks whether a current value was
 * passed in. If one was, it casts the object back to the method's declared type; if not, it uses
 * that type's default value. It then passes that value and the same reader to the Read overload
 * picked by the argument's static type, and returns whatever that call produces as object. The
 * methods keep no state and do not call one another, so they can run in any order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;

/// <summary>
/// Generated serializer model for ProtoBuf domain types.
/// Avoids runtime reflection with precompiled serialization methods.
/// </summary>
public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Both branches of the conditional call Read with a SytaVia.BattleResult argument. The only
    /// difference is where that value comes from: the unwrapped obj when a caller supplied one,
    /// otherwise default(SytaVia.BattleResult).
    /// </summary>
    internal static object _1061(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.BattleResult)obj, reader) : Read(default(SytaVia.BattleResult), reader);
    }

    internal static object _1062(object obj, ProtoReader reader)
    {
        // The null test has to come before the cast. If SytaVia.AdminLevel is a value type,
        // casting a null object to it throws NullReferenceException; the test sends that case to
        // default(SytaVia.AdminLevel) instead.
        return obj != null ? Read((SytaVia.AdminLevel)obj, reader) : Read(default(SytaVia.AdminLevel), reader);
    }

    internal static object _1063(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.Faction)obj, reader) : Read(default(SytaVia.Faction), reader);
    }

    /// <summary>
    /// The reader is passed on exactly as received. This method neither checks it for null nor uses
    /// it, so it relies on Read for everything involving the stream.
    /// </summary>
    internal static object _1064(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.Gender)obj, reader) : Read(default(SytaVia.Gender), reader);
    }

    /// <summary>
    /// Unboxing needs the exact type KeyValuePair&lt;SytaVia.GreetingType, string&gt;. A boxed pair
    /// with other type arguments makes the cast throw InvalidCastException. When obj is null, the
    /// default pair is used: its Value is a null string and its Key is
    /// default(SytaVia.GreetingType).
    /// </summary>
    internal static object _1065(object obj, ProtoReader reader)
    {
        return obj != null ? Read((KeyValuePair<SytaVia.GreetingType, string>)obj, reader) : Read(default(KeyValuePair<SytaVia.GreetingType, string>), reader);
    }

    internal static object _1066(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.GuildPosition)obj, reader) : Read(default(SytaVia.GuildPosition), reader);
    }

    /// <summary>
    /// With obj null, the pair passed to Read has Key 0 and Value false, the defaults of int and
    /// bool. A caller-supplied pair such as (7, true) is unboxed and passed along as is.
    /// </summary>
    internal static object _1067(object obj, ProtoReader reader)
    {
        return obj != null ? Read((KeyValuePair<int, bool>)obj, reader) : Read(default(KeyValuePair<int, bool>), reader);
    }

    internal static object _1068(object obj, ProtoReader reader)
    {
        // The cast and the default expression name the same type, so both branches resolve to the
        // same Read overload, and the result type of the conditional is that overload's return
        // type.
        return obj != null ? Read((SytaVia.ClassAttribute)obj, reader) : Read(default(SytaVia.ClassAttribute), reader);
    }

    internal static object _1069(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.SkillTreeType)obj, reader) : Read(default(SytaVia.SkillTreeType), reader);
    }

    internal static object _1070(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ItemPeriodType)obj, reader) : Read(default(SytaVia.ItemPeriodType), reader);
    }

    internal static object _1071(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ItemRarity)obj, reader) : Read(default(SytaVia.ItemRarity), reader);
    }

    /// <summary>
    /// SytaVia.BuildingCategory also appears as the key type of the pair read by _1144. This method
    /// handles a value of that type on its own, not inside a pair.
    /// </summary>
    internal static object _1072(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.BuildingCategory)obj, reader) : Read(default(SytaVia.BuildingCategory), reader);
    }

    internal static object _1073(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.BuildingState)obj, reader) : Read(default(SytaVia.BuildingState), reader);
    }

    /// <summary>
    /// When obj is null, the pair passed to Read has Key 0 and Value
    /// default(SytaVia.BuildingDataBase).
    /// </summary>
    internal static object _1074(object obj, ProtoReader reader)
    {
        return obj != null ? Read((KeyValuePair<int, SytaVia.BuildingDataBase>)obj, reader) : Read(default(KeyValuePair<int, SytaVia.BuildingDataBase>), reader);
    }

    internal static object _1075(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.TownBattleHistoryResultType)obj, reader) : Read(default(SytaVia.TownBattleHistoryResultType), reader);
    }

    /// <summary>
    /// SytaVia.MailTabCategory is also the key type of the pair in _1172.
    /// </summary>
    internal static object _1076(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.MailTabCategory)obj, reader) : Read(default(SytaVia.MailTabCategory), reader);
    }

    internal static object _1077(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.MailPurpose)obj, reader) : Read(default(SytaVia.MailPurpose), reader);
    }

    /// <summary>
    /// SytaVia.ItemCategory is also the key type of the pair in _1165.
    /// </summary>
    internal static object _1078(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ItemCategory)obj, reader) : Read(default(SytaVia.ItemCategory), reader);
    }

    internal static object _1079(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.AssetUpdateReason)obj, reader) : Read(default(SytaVia.AssetUpdateReason), reader);
    }

    internal static object _1080(object obj, ProtoReader reader)
    {
        // obj is only tested and cast, never stored, so this method holds no reference to it after
        // it returns.
        return obj != null ? Read((SytaVia.RewardType)obj, reader) : Read(default(SytaVia.RewardType), reader);
    }

    internal static object _1081(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.SpawnEventKind)obj, reader) : Read(default(SytaVia.SpawnEventKind), reader);
    }

    internal static object _1082(object obj, ProtoReader reader)
    {
        // Any exception from the cast or from Read is not caught here and passes straight to the
        // caller.
        return obj != null ? Read((SytaVia.UserLoginType)obj, reader) : Read(default(SytaVia.UserLoginType), reader);
    }

    internal static object _1083(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.StageActionType)obj, reader) : Read(default(SytaVia.StageActionType), reader);
    }

    internal static object _1084(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.AttackResult)obj, reader) : Read(default(SytaVia.AttackResult), reader);
    }

    internal static object _1085(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.CombatType)obj, reader) : Read(default(SytaVia.CombatType), reader);
    }

    internal static object _1086(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.StageEffectEventType)obj, reader) : Read(default(SytaVia.StageEffectEventType), reader);
    }

    internal static object _1087(object obj, ProtoReader reader)
    {
        // Same shape as its neighbours. Only the static type, here SytaVia.StageObjectKind,
        // decides which Read runs.
        return obj != null ? Read((SytaVia.StageObjectKind)obj, reader) : Read(default(SytaVia.StageObjectKind), reader);
    }

    internal static object _1088(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.LandEventStageType)obj, reader) : Read(default(SytaVia.LandEventStageType), reader);
    }

    /// <summary>
    /// SytaVia.QuestObjectiveType is also the key type of the pair in _1162.
    /// </summary>
    internal static object _1089(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.QuestObjectiveType)obj, reader) : Read(default(SytaVia.QuestObjectiveType), reader);
    }

    internal static object _1090(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.QuestType)obj, reader) : Read(default(SytaVia.QuestType), reader);
    }

    internal static object _1091(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.RandomQuestRankType)obj, reader) : Read(default(SytaVia.RandomQuestRankType), reader);
    }

    internal static object _1092(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.QuestSubType)obj, reader) : Read(default(SytaVia.QuestSubType), reader);
    }

    internal static object _1093(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.CheckValidSpaceType)obj, reader) : Read(default(SytaVia.CheckValidSpaceType), reader);
    }

    /// <summary>
    /// The default KeyValuePair&lt;string, string&gt; has both Key and Value null. So for a null
    /// obj, Read gets a pair with two null strings rather than empty ones.
    /// </summary>
    internal static object _1094(object obj, ProtoReader reader)
    {
        return obj != null ? Read((KeyValuePair<string, string>)obj, reader) : Read(default(KeyValuePair<string, string>), reader);
    }

    internal static object _1095(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.AnnoucementMessageKind)obj, reader) : Read(default(SytaVia.AnnoucementMessageKind), reader);
    }

    internal static object _1096(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.BroadCastObjectType)obj, reader) : Read(default(SytaVia.BroadCastObjectType), reader);
    }

    internal static object _1097(object obj, ProtoReader reader)
    {
        // The method returns whatever Read produces, so it does not decide what a null obj finally
        // turns into; it only chooses the starting value Read gets.
        return obj != null ? Read((SytaVia.RealtimeMatchType)obj, reader) : Read(default(SytaVia.RealtimeMatchType), reader);
    }

    internal static object _1098(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.SpawnEventType)obj, reader) : Read(default(SytaVia.SpawnEventType), reader);
    }

    internal static object _1099(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ShopPurchaseCountType)obj, reader) : Read(default(SytaVia.ShopPurchaseCountType), reader);
    }

    internal static object _1100(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.PackageCondRewardType)obj, reader) : Read(default(SytaVia.PackageCondRewardType), reader);
    }

    /// <summary>
    /// When obj is null, Key is (byte)0 and Value is default(SytaVia.SimpleBattleObjItemInfo). A
    /// boxed pair with any key type other than byte fails the unboxing cast.
    /// </summary>
    internal static object _1101(object obj, ProtoReader reader)
    {
        return obj != null ? Read((KeyValuePair<byte, SytaVia.SimpleBattleObjItemInfo>)obj, reader) : Read(default(KeyValuePair<byte, SytaVia.SimpleBattleObjItemInfo>), reader);
    }

    internal static object _1102(object obj, ProtoReader reader)
    {
        // Whether default(SytaVia.SharedVector3) is null or a zeroed value depends on whether that
        // type is a class or a struct. The null branch passes that default either way.
        return obj != null ? Read((SytaVia.SharedVector3)obj, reader) : Read(default(SytaVia.SharedVector3), reader);
    }

    internal static object _1103(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.TownBattleObjectType)obj, reader) : Read(default(SytaVia.TownBattleObjectType), reader);
    }

    internal static object _1104(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ServerCondition)obj, reader) : Read(default(SytaVia.ServerCondition), reader);
    }

    internal static object _1105(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ServerTag)obj, reader) : Read(default(SytaVia.ServerTag), reader);
    }

    internal static object _1106(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.VisibleType)obj, reader) : Read(default(SytaVia.VisibleType), reader);
    }

    internal static object _1107(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ServerStateType)obj, reader) : Read(default(SytaVia.ServerStateType), reader);
    }

    internal static object _1108(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ServerType)obj, reader) : Read(default(SytaVia.ServerType), reader);
    }

    internal static object _1109(object obj, ProtoReader reader)
    {
        // The conditional is evaluated only once per call, so exactly one of the two Read calls
        // runs.
        return obj != null ? Read((SytaVia.GameConfigType)obj, reader) : Read(default(SytaVia.GameConfigType), reader);
    }

    internal static object _1110(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.OperationEventCategory)obj, reader) : Read(default(SytaVia.OperationEventCategory), reader);
    }

    internal static object _1111(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.OperationEventType)obj, reader) : Read(default(SytaVia.OperationEventType), reader);
    }

    internal static object _1112(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.OperationEventRecycleType)obj, reader) : Read(default(SytaVia.OperationEventRecycleType), reader);
    }

    internal static object _1113(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.OperationEventReqType)obj, reader) : Read(default(SytaVia.OperationEventReqType), reader);
    }

    internal static object _1114(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.OperationEventMenuType)obj, reader) : Read(default(SytaVia.OperationEventMenuType), reader);
    }

    internal static object _1115(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.OperationEventLabelType)obj, reader) : Read(default(SytaVia.OperationEventLabelType), reader);
    }

    internal static object _1116(object obj, ProtoReader reader)
    {
        // An obj holding any instance of SytaVia.ContentsErrorCode goes through the cast
        // unchanged; only a null obj is replaced by the default.
        return obj != null ? Read((SytaVia.ContentsErrorCode)obj, reader) : Read(default(SytaVia.ContentsErrorCode), reader);
    }

    internal static object _1117(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.AdditionalEventType)obj, reader) : Read(default(SytaVia.AdditionalEventType), reader);
    }

    internal static object _1118(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.AdditionalBonusType)obj, reader) : Read(default(SytaVia.AdditionalBonusType), reader);
    }

    internal static object _1119(object obj, ProtoReader reader)
    {
        // A null obj yields a pair with Key 0L and Value null, since long defaults to zero and
        // string to null.
        return obj != null ? Read((KeyValuePair<long, string>)obj, reader) : Read(default(KeyValuePair<long, string>), reader);
    }

    internal static object _1120(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.GuildLogType)obj, reader) : Read(default(SytaVia.GuildLogType), reader);
    }

    internal static object _1121(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ChatChannelType)obj, reader) : Read(default(SytaVia.ChatChannelType), reader);
    }

    internal static object _1122(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ChattingType)obj, reader) : Read(default(SytaVia.ChattingType), reader);
    }

    internal static object _1123(object obj, ProtoReader reader)
    {
        // The type name SytaVia.UI_EffectType is used as it stands. The pattern is the same as in
        // the other single-type methods.
        return obj != null ? Read((SytaVia.UI_EffectType)obj, reader) : Read(default(SytaVia.UI_EffectType), reader);
    }

    internal static object _1124(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ShopType)obj, reader) : Read(default(SytaVia.ShopType), reader);
    }

    internal static object _1125(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.TodayNoMore)obj, reader) : Read(default(SytaVia.TodayNoMore), reader);
    }

    internal static object _1126(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ShopCategoryType)obj, reader) : Read(default(SytaVia.ShopCategoryType), reader);
    }

    internal static object _1127(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.PackageType)obj, reader) : Read(default(SytaVia.PackageType), reader);
    }

    internal static object _1128(object obj, ProtoReader reader)
    {
        // For a null obj, Read receives Key null and Value false.
        return obj != null ? Read((KeyValuePair<string, bool>)obj, reader) : Read(default(KeyValuePair<string, bool>), reader);
    }

    internal static object _1129(object obj, ProtoReader reader)
    {
        // A null obj yields Key DayOfWeek.Sunday, the zero value of DayOfWeek, and Value
        // default(SytaVia.StageType).
        return obj != null ? Read((KeyValuePair<DayOfWeek, SytaVia.StageType>)obj, reader) : Read(default(KeyValuePair<DayOfWeek, SytaVia.StageType>), reader);
    }

    internal static object _1130(object obj, ProtoReader reader)
    {
        // The default pair has both arrays null; no empty int[] is created for either side. For a
        // supplied pair, unboxing copies the pair, but the copy still refers to the same two array
        // objects as obj.
        return obj != null ? Read((KeyValuePair<int[], int[]>)obj, reader) : Read(default(KeyValuePair<int[], int[]>), reader);
    }

    internal static object _1131(object obj, ProtoReader reader)
    {
        // With obj null, Read gets Key DayOfWeek.Sunday and Value 0.
        return obj != null ? Read((KeyValuePair<DayOfWeek, int>)obj, reader) : Read(default(KeyValuePair<DayOfWeek, int>), reader);
    }

    internal static object _1132(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ShopFunctionCheckType)obj, reader) : Read(default(SytaVia.ShopFunctionCheckType), reader);
    }

    internal static object _1133(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ShopFunctionType)obj, reader) : Read(default(SytaVia.ShopFunctionType), reader);
    }

    internal static object _1134(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ShopFunctionProcessType)obj, reader) : Read(default(SytaVia.ShopFunctionProcessType), reader);
    }

    internal static object _1135(object obj, ProtoReader reader)
    {
        // Unboxing copies the pair out of obj, so Read works on that copy. The boxed object passed
        // in is not changed by anything Read does to its argument; the caller sees the outcome
        // only through the returned object.
        return obj != null ? Read((KeyValuePair<SytaVia.NpcCacheData, int>)obj, reader) : Read(default(KeyValuePair<SytaVia.NpcCacheData, int>), reader);
    }

    internal static object _1136(object obj, ProtoReader reader)
    {
        // Same as _1135 but with SytaVia.PcCacheData as the key type. A boxed NpcCacheData pair
        // would fail this cast.
        return obj != null ? Read((KeyValuePair<SytaVia.PcCacheData, int>)obj, reader) : Read(default(KeyValuePair<SytaVia.PcCacheData, int>), reader);
    }

    internal static object _1137(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.BattleTeamType)obj, reader) : Read(default(SytaVia.BattleTeamType), reader);
    }

    internal static object _1138(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.PvpSearchDirection)obj, reader) : Read(default(SytaVia.PvpSearchDirection), reader);
    }

    internal static object _1139(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.UserRankType)obj, reader) : Read(default(SytaVia.UserRankType), reader);
    }

    internal static object _1140(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.LandEventBroadcastType)obj, reader) : Read(default(SytaVia.LandEventBroadcastType), reader);
    }

    internal static object _1141(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.RandomShopCategory)obj, reader) : Read(default(SytaVia.RandomShopCategory), reader);
    }

    internal static object _1142(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.PaymentCountType)obj, reader) : Read(default(SytaVia.PaymentCountType), reader);
    }

    internal static object _1143(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ReturnToMainReason)obj, reader) : Read(default(SytaVia.ReturnToMainReason), reader);
    }

    internal static object _1144(object obj, ProtoReader reader)
    {
        // For a null obj, the Value is default(DateTime), which is DateTime.MinValue with 0 ticks,
        // and the Key is default(SytaVia.BuildingCategory).
        return obj != null ? Read((KeyValuePair<SytaVia.BuildingCategory, DateTime>)obj, reader) : Read(default(KeyValuePair<SytaVia.BuildingCategory, DateTime>), reader);
    }

    internal static object _1145(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.AccumulateType)obj, reader) : Read(default(SytaVia.AccumulateType), reader);
    }

    /// <summary>
    /// DayOfWeek is the framework enum, not an SytaVia type. Its default value is 0, which is
    /// DayOfWeek.Sunday.
    /// </summary>
    internal static object _1146(object obj, ProtoReader reader)
    {
        // The explicit (object) on the default branch makes the conditional's type object. The
        // other branch's result converts to object implicitly, so the returned value is the same
        // as it would be without the cast.
        return obj != null ? Read((DayOfWeek)obj, reader) : (object)Read(default(System.DayOfWeek), reader);
    }

    internal static object _1147(object obj, ProtoReader reader)
    {
        // As in _1144, a null obj gives a Value of DateTime.MinValue. Here the Key is
        // default(SytaVia.GuildNpcContentsType).
        return obj != null ? Read((KeyValuePair<SytaVia.GuildNpcContentsType, DateTime>)obj, reader) : Read(default(KeyValuePair<SytaVia.GuildNpcContentsType, DateTime>), reader);
    }

    internal static object _1148(object obj, ProtoReader reader)
    {
        // This method also puts an (object) cast on the default branch, as _1146 does. The
        // conditional therefore has type object, and the returned value is unchanged.
        return obj != null ? Read((SytaVia.RealTimeConfirmType)obj, reader) : (object)Read(default(SytaVia.RealTimeConfirmType), reader);
    }

    internal static object _1149(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.BanReason)obj, reader) : Read(default(SytaVia.BanReason), reader);
    }

    internal static object _1150(object obj, ProtoReader reader)
    {
        // A null obj gives Key 0 and Value default(SytaVia.SharedBonusStat).
        return obj != null ? Read((KeyValuePair<int, SytaVia.SharedBonusStat>)obj, reader) : Read(default(KeyValuePair<int, SytaVia.SharedBonusStat>), reader);
    }

    internal static object _1151(object obj, ProtoReader reader)
    {
        // The key is a long, so a boxed KeyValuePair<int, SytaVia.FriendData> would not unbox
        // here; the types must match exactly.
        return obj != null ? Read((KeyValuePair<long, SytaVia.FriendData>)obj, reader) : Read(default(KeyValuePair<long, SytaVia.FriendData>), reader);
    }

    internal static object _1152(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.NewFriendMark)obj, reader) : Read(default(SytaVia.NewFriendMark), reader);
    }

    internal static object _1153(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.StageType)obj, reader) : Read(default(SytaVia.StageType), reader);
    }

    internal static object _1154(object obj, ProtoReader reader)
    {
        // Key 0 and Value default(SytaVia.PaymentCountItem) when obj is null.
        return obj != null ? Read((KeyValuePair<int, SytaVia.PaymentCountItem>)obj, reader) : Read(default(KeyValuePair<int, SytaVia.PaymentCountItem>), reader);
    }

    internal static object _1155(object obj, ProtoReader reader)
    {
        // Same int-keyed shape as _1154, with SytaVia.PackageCheckData as the value type.
        return obj != null ? Read((KeyValuePair<int, SytaVia.PackageCheckData>)obj, reader) : Read(default(KeyValuePair<int, SytaVia.PackageCheckData>), reader);
    }

    internal static object _1156(object obj, ProtoReader reader)
    {
        // Same int-keyed shape, with SytaVia.SaleCashItemPurchase as the value type.
        return obj != null ? Read((KeyValuePair<int, SytaVia.SaleCashItemPurchase>)obj, reader) : Read(default(KeyValuePair<int, SytaVia.SaleCashItemPurchase>), reader);
    }

    internal static object _1157(object obj, ProtoReader reader)
    {
        // For a null obj, Read gets Key null and Value 0. So a missing pair starts with no key
        // string at all, not an empty one.
        return obj != null ? Read((KeyValuePair<string, int>)obj, reader) : Read(default(KeyValuePair<string, int>), reader);
    }

    internal static object _1158(object obj, ProtoReader reader)
    {
        return obj != null ? Read((KeyValuePair<int, SytaVia.ProvideCount>)obj, reader) : Read(default(KeyValuePair<int, SytaVia.ProvideCount>), reader);
    }

    internal static object _1159(object obj, ProtoReader reader)
    {
        // A null obj yields Key 0 and Value DateTime.MinValue.
        return obj != null ? Read((KeyValuePair<int, DateTime>)obj, reader) : Read(default(KeyValuePair<int, DateTime>), reader);
    }

    internal static object _1160(object obj, ProtoReader reader)
    {
        // The key is a string, so the default pair has a null Key and Value
        // default(SytaVia.PurchaseLitmitGoods). The type name is used as it stands.
        return obj != null ? Read((KeyValuePair<string, SytaVia.PurchaseLitmitGoods>)obj, reader) : Read(default(KeyValuePair<string, SytaVia.PurchaseLitmitGoods>), reader);
    }

    internal static object _1161(object obj, ProtoReader reader)
    {
        // The default pair has a null List, so no list is allocated here. A supplied pair is
        // copied on unboxing, but its Value still refers to the same List<SytaVia.StageRewardItem>
        // object held inside obj.
        return obj != null ? Read((KeyValuePair<SytaVia.StageFinishRewardType, List<SytaVia.StageRewardItem>>)obj, reader) : Read(default(KeyValuePair<SytaVia.StageFinishRewardType, List<SytaVia.StageRewardItem>>), reader);
    }

    internal static object _1162(object obj, ProtoReader reader)
    {
        // When obj is null the pair starts as Key default(SytaVia.QuestObjectiveType) and Value 0.
        return obj != null ? Read((KeyValuePair<SytaVia.QuestObjectiveType, int>)obj, reader) : Read(default(KeyValuePair<SytaVia.QuestObjectiveType, int>), reader);
    }

    internal static object _1163(object obj, ProtoReader reader)
    {
        // Both halves of the default pair are the defaults of SytaVia.StageObjectKey and
        // SytaVia.StateSnapshot; nothing is constructed explicitly here.
        return obj != null ? Read((KeyValuePair<SytaVia.StageObjectKey, SytaVia.StateSnapshot>)obj, reader) : Read(default(KeyValuePair<SytaVia.StageObjectKey, SytaVia.StateSnapshot>), reader);
    }

    internal static object _1164(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.SoulstoneComposeType)obj, reader) : Read(default(SytaVia.SoulstoneComposeType), reader);
    }

    internal static object _1165(object obj, ProtoReader reader)
    {
        // Key default(SytaVia.ItemCategory) and Value 0 when obj is null.
        return obj != null ? Read((KeyValuePair<SytaVia.ItemCategory, int>)obj, reader) : Read(default(KeyValuePair<SytaVia.ItemCategory, int>), reader);
    }

    internal static object _1166(object obj, ProtoReader reader)
    {
        // This is the third method here with an (object) cast on the default branch, as in _1146
        // and _1148. It only affects the conditional's type, not the value returned.
        return obj != null ? Read((SytaVia.HelpType)obj, reader) : (object)Read(default(SytaVia.HelpType), reader);
    }

    internal static object _1167(object obj, ProtoReader reader)
    {
        // The simplest pair in this file: a null obj becomes Key 0 and Value 0 before Read is
        // called.
        return obj != null ? Read((KeyValuePair<int, int>)obj, reader) : Read(default(KeyValuePair<int, int>), reader);
    }

    internal static object _1168(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ServerBootUpType)obj, reader) : Read(default(SytaVia.ServerBootUpType), reader);
    }

    internal static object _1169(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.SimplePopupMessageKind)obj, reader) : Read(default(SytaVia.SimplePopupMessageKind), reader);
    }

    internal static object _1170(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.AppTerminateReason)obj, reader) : Read(default(SytaVia.AppTerminateReason), reader);
    }

    internal static object _1171(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.VendorType)obj, reader) : Read(default(SytaVia.VendorType), reader);
    }

    internal static object _1172(object obj, ProtoReader reader)
    {
        // A null obj gives Value (ushort)0 and Key default(SytaVia.MailTabCategory).
        return obj != null ? Read((KeyValuePair<SytaVia.MailTabCategory, ushort>)obj, reader) : Read(default(KeyValuePair<SytaVia.MailTabCategory, ushort>), reader);
    }

    internal static object _1173(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ShopReloadType)obj, reader) : Read(default(SytaVia.ShopReloadType), reader);
    }

    internal static object _1174(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.GuildRankType)obj, reader) : Read(default(SytaVia.GuildRankType), reader);
    }

    internal static object _1175(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.JobType)obj, reader) : Read(default(SytaVia.JobType), reader);
    }

    internal static object _1176(object obj, ProtoReader reader)
    {
        // For a null obj, Read gets Key 0 and Value (byte)0.
        return obj != null ? Read((KeyValuePair<int, byte>)obj, reader) : Read(default(KeyValuePair<int, byte>), reader);
    }

    internal static object _1177(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.EquipOwnerType)obj, reader) : Read(default(SytaVia.EquipOwnerType), reader);
    }

    internal static object _1178(object obj, ProtoReader reader)
    {
        // Key 0L and Value (byte)0 when obj is null. A pair with an int key would fail the
        // unboxing cast, because the key type here is long.
        return obj != null ? Read((KeyValuePair<long, byte>)obj, reader) : Read(default(KeyValuePair<long, byte>), reader);
    }

    internal static object _1179(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.StorageType)obj, reader) : Read(default(SytaVia.StorageType), reader);
    }

    internal static object _1180(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ItemInventoryType)obj, reader) : Read(default(SytaVia.ItemInventoryType), reader);
    }

    internal static object _1181(object obj, ProtoReader reader)
    {
        // Key 0 and Value 0L when obj is null.
        return obj != null ? Read((KeyValuePair<int, long>)obj, reader) : Read(default(KeyValuePair<int, long>), reader);
    }

    internal static object _1182(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.UserDeleteType)obj, reader) : Read(default(SytaVia.UserDeleteType), reader);
    }

    internal static object _1183(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.CheckNameType)obj, reader) : Read(default(SytaVia.CheckNameType), reader);
    }

    internal static object _1184(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.CombatPowerRankKind)obj, reader) : Read(default(SytaVia.CombatPowerRankKind), reader);
    }

    internal static object _1185(object obj, ProtoReader reader)
    {
        // SytaVia.CombatPowerRankType is handled separately from SytaVia.CombatPowerRankKind in
        // _1184. Each has its own method because each needs its own cast and Read overload.
        return obj != null ? Read((SytaVia.CombatPowerRankType)obj, reader) : Read(default(SytaVia.CombatPowerRankType), reader);
    }

    internal static object _1186(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.LanguageType)obj, reader) : Read(default(SytaVia.LanguageType), reader);
    }

    internal static object _1187(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.PlatformType)obj, reader) : Read(default(SytaVia.PlatformType), reader);
    }

    internal static object _1188(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.StageFinishReason)obj, reader) : Read(default(SytaVia.StageFinishReason), reader);
    }

    internal static object _1189(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.TownBattleRevengeType)obj, reader) : Read(default(SytaVia.TownBattleRevengeType), reader);
    }

    internal static object _1190(object obj, ProtoReader reader)
    {
        return obj != null ? Read((SytaVia.ItemConfirmType)obj, reader) : Read(default(SytaVia.ItemConfirmType), reader);
    }

    internal static object _1191(object obj, ProtoReader reader)
    {
        // SytaVia.GreetingType is also the key type of the pair in _1065. This method reads a
        // standalone value of that type.
        return obj != null ? Read((SytaVia.GreetingType)obj, reader) : Read(default(SytaVia.GreetingType), reader);
    }

} // End of CGPacketSerializer
