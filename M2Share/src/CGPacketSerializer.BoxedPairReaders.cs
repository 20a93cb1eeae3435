/*
 * Adapts typed protobuf-net reads to a weakly typed shape: every method here takes the current
 * value as object plus a ProtoReader and returns object. Each one unboxes a non-null value to its
 * one fixed type, either an enum-like type or a KeyValuePair, and passes it to the matching Read
 * overload of this partial TypeModel. The overload's result is boxed back into the returned
 * object. A null value is replaced by default of that type, so the overload never receives null in
 * place of the value. No fields are touched, so the methods keep no state between calls.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class CGPacketSerializer : TypeModel {
  /// <summary>
  /// A null input becomes a pair whose Key is the zero value of QuestType and whose Value is 0. A
  /// non-null box of an unrelated type makes the unboxing cast throw InvalidCastException before
  /// Read is reached.
  /// </summary>
  internal static object _1192(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<SytaVia.QuestType,int>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<SytaVia.QuestType,int>), reader); }
  /// <summary>
  /// For an enum, default(T) is numeric 0 whether or not the enum names a member with that value,
  /// so a null input reaches Read as that zero.
  /// </summary>
  internal static object _1193(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.ResetTimeCountType)value, reader) : Read(default(SytaVia.ResetTimeCountType), reader); }
  internal static object _1194(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.PartyPvpInviteType)value, reader) : Read(default(SytaVia.PartyPvpInviteType), reader); }
  internal static object _1195(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.BingoLineType)value, reader) : Read(default(SytaVia.BingoLineType), reader); }
  internal static object _1196(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.BingoRewardType)value, reader) : Read(default(SytaVia.BingoRewardType), reader); }
  /// <summary>
  /// The unboxing cast copies the struct, so anything Read produces reaches the caller only through
  /// the returned object, never through the box that was passed in.
  /// </summary>
  internal static object _1197(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType,int>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType,int>), reader); }
  internal static object _1198(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.BreakInType)value, reader) : Read(default(SytaVia.BreakInType), reader); }
  internal static object _1199(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<SytaVia.InstageBuffTarget,SytaVia.BaseSkillData>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<SytaVia.InstageBuffTarget,SytaVia.BaseSkillData>), reader); }
  /// <summary>
  /// Traced with null: default gives Key 0 and Value (short)0, Read receives that pair, and its
  /// result is boxed into a new object.
  /// </summary>
  internal static object _1200(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,short>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,short>), reader); }
  internal static object _1201(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.Event7DayCashCharge>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.Event7DayCashCharge>), reader); }
  internal static object _1202(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.PurchaseStatusType)value, reader) : Read(default(SytaVia.PurchaseStatusType), reader); }
  /// <summary>
  /// The most nested case: with null, the outer Key becomes a pair of DayOfWeek.Sunday (numeric 0)
  /// and the zero StageType, and the outer Value becomes a pair of two null int arrays, since
  /// default of an array type is null.
  /// </summary>
  internal static object _1203(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<System.DayOfWeek,SytaVia.StageType>,System.Collections.Generic.KeyValuePair<int[],int[]>>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<System.DayOfWeek,SytaVia.StageType>,System.Collections.Generic.KeyValuePair<int[],int[]>>), reader); }
  internal static object _1204(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.VIPPackagePurchase>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.VIPPackagePurchase>), reader); }
  /// <summary>
  /// Same pattern, but the target type comes from the M2Share namespace rather than SytaVia.
  /// </summary>
  internal static object _1205(object value, ProtoReader reader) { return value!=null ? Read((M2Share.CheckTarget)value, reader) : Read(default(M2Share.CheckTarget), reader); }
  internal static object _1206(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.RechargeAsset>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.RechargeAsset>), reader); }
  internal static object _1207(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.QuestAccumulateData>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.QuestAccumulateData>), reader); }
  internal static object _1208(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.QuestMissionData>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.QuestMissionData>), reader); }
  internal static object _1209(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.ChangeCostPurchase>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.ChangeCostPurchase>), reader); }
  internal static object _1210(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.FirstPaymentPurchase>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.FirstPaymentPurchase>), reader); }
  /// <summary>
  /// With null, Read receives Key 0 and Value default(DateTime), the smallest DateTime value.
  /// </summary>
  internal static object _1211(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<long,System.DateTime>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<long,System.DateTime>), reader); }
  internal static object _1212(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.RefusePartyPvpInviteType)value, reader) : Read(default(SytaVia.RefusePartyPvpInviteType), reader); }
  /// <summary>
  /// ResetTimeCountType, unwrapped on its own by _1193, appears here as the Key beside a DateTime,
  /// so null yields its zero member paired with default(DateTime).
  /// </summary>
  internal static object _1213(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<SytaVia.ResetTimeCountType,System.DateTime>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<SytaVia.ResetTimeCountType,System.DateTime>), reader); }
  internal static object _1214(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.RealTimeBattleKind)value, reader) : Read(default(SytaVia.RealTimeBattleKind), reader); }
  /// <summary>
  /// BingoRewardType, read alone by _1196, is the Key here with an int Value, and null gives its
  /// zero member paired with 0.
  /// </summary>
  internal static object _1215(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<SytaVia.BingoRewardType,int>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<SytaVia.BingoRewardType,int>), reader); }
  internal static object _1216(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.QuestData>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.QuestData>), reader); }
  /// <summary>
  /// Both halves share one type, so one default covers Key and Value alike when the input is null.
  /// </summary>
  internal static object _1217(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData,SytaVia.GuildWarInfoData>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData,SytaVia.GuildWarInfoData>), reader); }
  internal static object _1218(object value, ProtoReader reader) { return value!=null ? Read((System.Collections.Generic.KeyValuePair<int,SytaVia.ContentsGuide>)value, reader) : Read(default(System.Collections.Generic.KeyValuePair<int,SytaVia.ContentsGuide>), reader); }
  internal static object _1219(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.GuildNpcContentsType)value, reader) : Read(default(SytaVia.GuildNpcContentsType), reader); }
  internal static object _1220(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.SharedBonusStat)value, reader) : Read(default(SytaVia.SharedBonusStat), reader); }
  internal static object _1221(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.StageFinishRewardType)value, reader) : Read(default(SytaVia.StageFinishRewardType), reader); }
  /// <summary>
  /// InstageBuffTarget is also the Key type of the pair read by _1199; this method handles the bare
  /// value, and null reaches Read as its zero member.
  /// </summary>
  internal static object _1222(object value, ProtoReader reader) { return value!=null ? Read((SytaVia.InstageBuffTarget)value, reader) : Read(default(SytaVia.InstageBuffTarget), reader); }
}
