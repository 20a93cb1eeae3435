/*
 * Builds a table that assigns an integer number to each of 418 CLR types for the
 * CFPacketSerializer protobuf type model. The types include classes, interfaces, named types and
 * closed KeyValuePair generics. All the work runs in the static constructor, so the table is
 * filled before any static member or instance of the serializer is first used, and nothing here
 * changes it afterwards. Numbers are not unique: whole families of related types share one number,
 * while each Type appears only once as a key. The numbers run from 125 to 417 and are not added in
 * ascending order.
 */
using System;
using System.Collections.Generic;

using M2Share;
using M2Share.Packet.CFPacket;
using SytaVia;

public sealed partial class CFPacketSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// The runtime runs this static constructor at most once, before the first access to a static
  /// member or the first instance. If any Add below throws, the type initializer fails and every
  /// later use of CFPacketSerializer throws TypeInitializationException. An error here therefore
  /// disables the whole serializer, not just one type.
  /// </summary>
  static CFPacketSerializer()
  {
    // The capacity 418 equals the number of Add calls that follow, one per statement, so the table
    // never resizes while being filled. Adding more entries still works, because capacity is only
    // an initial size, but the table then grows once. knownTypes must be a static field, since a
    // static constructor assigns it without an instance, and a fresh dictionary replaces whatever
    // it held.
    knownTypes = new Dictionary<Type, int>(418);
    // Keys are compared as exact Type objects. A lookup for a class that is not listed finds
    // nothing, even if its base class is listed, so each type that must resolve needs its own
    // entry. Adding the same Type twice makes Add throw ArgumentException, while repeating a
    // number is allowed and is used throughout.
    knownTypes.Add(typeof(Test), 125);
    knownTypes.Add(typeof(GuildWarPlace), 126);
    knownTypes.Add(typeof(UserCommonData), 127);
    knownTypes.Add(typeof(PcData), 129);
    knownTypes.Add(typeof(BasicInfo), 130);
    // Insertion order does not matter for lookups. DeckId gets 128 although it is added after
    // PcData with 129, and the dictionary returns each number by key whatever the order of these
    // statements.
    knownTypes.Add(typeof(DeckId), 128);
    // This is the first shared number: PcClassData, BaseClassData and NpcClassData all map to 131.
    // A lookup of any of the three yields the same value, so the table alone cannot tell them
    // apart.
    knownTypes.Add(typeof(PcClassData), 131);
    knownTypes.Add(typeof(BaseClassData), 131);
    knownTypes.Add(typeof(NpcClassData), 131);
    knownTypes.Add(typeof(ItemSubStatInfo), 132);
    knownTypes.Add(typeof(EquipItem), 133);
    // EquipItem and SimpleEquipItem share 133, following the same grouping as the class data types
    // above.
    knownTypes.Add(typeof(SimpleEquipItem), 133);
    knownTypes.Add(typeof(BaseSkillData), 134);
    knownTypes.Add(typeof(StageHistory), 135);
    knownTypes.Add(typeof(SiteData), 136);
    knownTypes.Add(typeof(BuildingDataBase), 137);
    knownTypes.Add(typeof(LandData), 138);
    knownTypes.Add(typeof(TownData), 139);
    // Number 140 is used here for SimplePcData and FriendData, and again further down for four
    // more types. Entries of one group need not sit next to each other.
    knownTypes.Add(typeof(SimplePcData), 140);
    knownTypes.Add(typeof(FriendData), 140);
    knownTypes.Add(typeof(DeleteFriendData), 141);
    knownTypes.Add(typeof(MailData), 142);
    knownTypes.Add(typeof(MailInfo), 143);
    // The eight reward types from RewardObject through RewardHonorTitle all resolve to 144.
    knownTypes.Add(typeof(RewardObject), 144);
    knownTypes.Add(typeof(RewardItem), 144);
    knownTypes.Add(typeof(RewardEquipment), 144);
    knownTypes.Add(typeof(RewardNpc), 144);
    knownTypes.Add(typeof(RewardNpcInven), 144);
    knownTypes.Add(typeof(RewardLand), 144);
    knownTypes.Add(typeof(RewardEquipmentDetail), 144);
    knownTypes.Add(typeof(RewardHonorTitle), 144);
    knownTypes.Add(typeof(SpawnPoint), 145);
    // SpawnInstance and the four Spawn…Instance types after it share 146.
    knownTypes.Add(typeof(SpawnInstance), 146);
    knownTypes.Add(typeof(SpawnMonsterInstance), 146);
    knownTypes.Add(typeof(SpawnGatheringInstance), 146);
    knownTypes.Add(typeof(SpawnEnemyInstance), 146);
    knownTypes.Add(typeof(SpawnEnvObjectInstance), 146);
    knownTypes.Add(typeof(GatheringItem), 147);
    knownTypes.Add(typeof(LoginBonusData), 148);
    knownTypes.Add(typeof(LoginBonusWeekData), 149);
    knownTypes.Add(typeof(LoginBonusWeekInfo), 150);
    knownTypes.Add(typeof(LoginBonusWeekRewardItem), 151);
    knownTypes.Add(typeof(ConnectionTimeBonusInfo), 152);
    knownTypes.Add(typeof(ConnectionTimeBonusItem), 153);
    // StageAction and the eight Stage…Action types after it share 154, nine keys under one number.
    knownTypes.Add(typeof(StageAction), 154);
    knownTypes.Add(typeof(StageSkillCastAction), 154);
    knownTypes.Add(typeof(StageSkillAction), 154);
    knownTypes.Add(typeof(StageEffectAction), 154);
    knownTypes.Add(typeof(StageGatheringAction), 154);
    knownTypes.Add(typeof(StageSpawnNpcAction), 154);
    knownTypes.Add(typeof(StageChangePcClassAction), 154);
    knownTypes.Add(typeof(StageChangeBurstAction), 154);
    knownTypes.Add(typeof(StageHpRegenAction), 154);
    knownTypes.Add(typeof(PcCacheData), 155);
    knownTypes.Add(typeof(NpcCacheData), 156);
    // Number 157 is shared by ObjectKey, BattleRoomObjectKey and StageObjectKey. StagePcData, with
    // 158, sits between them, another place where numbers are not in ascending order.
    knownTypes.Add(typeof(ObjectKey), 157);
    knownTypes.Add(typeof(BattleRoomObjectKey), 157);
    knownTypes.Add(typeof(StagePcData), 158);
    knownTypes.Add(typeof(StageObjectKey), 157);
    knownTypes.Add(typeof(StageNpcData), 159);
    knownTypes.Add(typeof(BreakInPcData), 160);
    knownTypes.Add(typeof(BreakInNpcData), 161);
    knownTypes.Add(typeof(StageRewardItem), 162);
    knownTypes.Add(typeof(GuildNpcData), 163);
    knownTypes.Add(typeof(LandEventStageCln), 164);
    knownTypes.Add(typeof(EventData), 165);
    knownTypes.Add(typeof(GuildEmblem), 166);
    knownTypes.Add(typeof(GuildInfo), 167);
    knownTypes.Add(typeof(RankUser), 168);
    knownTypes.Add(typeof(AchievementData), 169);
    // Four quest data types, SimpleQuestData through SimpleRandomQuestData, share 170.
    knownTypes.Add(typeof(SimpleQuestData), 170);
    knownTypes.Add(typeof(QuestData), 170);
    knownTypes.Add(typeof(RandomQuestData), 170);
    knownTypes.Add(typeof(SimpleRandomQuestData), 170);
    knownTypes.Add(typeof(QuestMissionData), 171);
    knownTypes.Add(typeof(QuestAccumulateData), 172);
    knownTypes.Add(typeof(AchievementGroupData), 173);
    knownTypes.Add(typeof(CheckCharacterOption), 174);
    knownTypes.Add(typeof(AnnouncementMessageData), 175);
    // BroadCastObject and the seven BroadCast… types after it share 176.
    knownTypes.Add(typeof(BroadCastObject), 176);
    knownTypes.Add(typeof(BroadCastRewardObject), 176);
    knownTypes.Add(typeof(BroadCastVoice), 176);
    knownTypes.Add(typeof(BroadCastShareItem), 176);
    knownTypes.Add(typeof(BroadCastGuildPromotion), 176);
    knownTypes.Add(typeof(BroadCastMatchInvite), 176);
    knownTypes.Add(typeof(BroadCastProudRank), 176);
    knownTypes.Add(typeof(BroadCastLandEvent), 176);
    knownTypes.Add(typeof(StateSnapshot), 177);
    knownTypes.Add(typeof(SaleCashItemPurchase), 178);
    knownTypes.Add(typeof(VIPPackagePurchase), 179);
    knownTypes.Add(typeof(FirstPaymentPurchase), 180);
    knownTypes.Add(typeof(FreePaymentPurchase), 181);
    knownTypes.Add(typeof(ChangeCostPurchase), 182);
    knownTypes.Add(typeof(PackageCheckData), 183);
    knownTypes.Add(typeof(RechargeAsset), 184);
    knownTypes.Add(typeof(RenderInfo), 185);
    knownTypes.Add(typeof(RankRobTarget), 186);
    knownTypes.Add(typeof(CombatPowerInfo), 187);
    knownTypes.Add(typeof(NpcStorageData), 188);
    knownTypes.Add(typeof(DeckData), 189);
    // TownBattleObjectBase and six TownBattleObject… types share 190.
    knownTypes.Add(typeof(TownBattleObjectBase), 190);
    knownTypes.Add(typeof(TownBattleObjectPc), 190);
    knownTypes.Add(typeof(TownBattleObjectNpc), 190);
    knownTypes.Add(typeof(TownBattleObjectBuilding), 190);
    knownTypes.Add(typeof(TownBattleObjectGolemObject), 190);
    knownTypes.Add(typeof(TownBattleObjectCannon), 190);
    knownTypes.Add(typeof(TownBattleObjectTutorialMonster), 190);
    knownTypes.Add(typeof(BuildingProduction), 191);
    knownTypes.Add(typeof(CombatRankData), 192);
    // BaseGuildRankData and the six Guild…RankData types share 193.
    knownTypes.Add(typeof(BaseGuildRankData), 193);
    knownTypes.Add(typeof(GuildCombatPowerRankData), 193);
    knownTypes.Add(typeof(GuildPvpPointRankData), 193);
    knownTypes.Add(typeof(GuildWinPointRankData), 193);
    knownTypes.Add(typeof(GuildBattleFieldRankData), 193);
    knownTypes.Add(typeof(GuildWorldBossRankData), 193);
    knownTypes.Add(typeof(GuildWarRankData), 193);
    knownTypes.Add(typeof(ItemEquipInfo), 194);
    knownTypes.Add(typeof(LandEventHistoryPcInfo), 195);
    knownTypes.Add(typeof(LandEventHistory), 196);
    // These four types return to number 140, already given to SimplePcData and FriendData above. A
    // lookup of any of these six types therefore yields 140.
    knownTypes.Add(typeof(TownPcData), 140);
    knownTypes.Add(typeof(GuildMemberInfo), 140);
    knownTypes.Add(typeof(TownBattleHistory), 140);
    knownTypes.Add(typeof(BreakInEnemyHistory), 140);
    knownTypes.Add(typeof(ServerCommonInfo), 197);
    knownTypes.Add(typeof(ServerListInfo), 198);
    knownTypes.Add(typeof(VendorUserInfo), 199);
    knownTypes.Add(typeof(GroupData), 200);
    knownTypes.Add(typeof(ServerData), 201);
    knownTypes.Add(typeof(SharedConfigInfo), 202);
    knownTypes.Add(typeof(LandProduceInfo), 203);
    knownTypes.Add(typeof(SimpleRewardItem), 204);
    knownTypes.Add(typeof(LvExp), 205);
    knownTypes.Add(typeof(GuildSkillValue), 206);
    knownTypes.Add(typeof(RewardItemData), 207);
    knownTypes.Add(typeof(EpicHeroRewardItemData), 208);
    knownTypes.Add(typeof(OperationEventInfo), 209);
    // Interfaces can be keys too. The closed generic IEquatable<OperationEventInfo> is a distinct
    // Type from OperationEventInfo, but it gets the same number, 209.
    knownTypes.Add(typeof(IEquatable<OperationEventInfo>), 209);
    knownTypes.Add(typeof(PcOperationEventProgress), 210);
    knownTypes.Add(typeof(ICOperationEventInfo), 211);
    knownTypes.Add(typeof(ICBingoEventInfo), 212);
    knownTypes.Add(typeof(ICPhoneNumberEventInfo), 213);
    knownTypes.Add(typeof(ICWorldBossEventInfo), 214);
    knownTypes.Add(typeof(ICEpicHeroEventInfo), 215);
    knownTypes.Add(typeof(BingoRewardInfo), 216);
    knownTypes.Add(typeof(ICRoleListResult), 217);
    knownTypes.Add(typeof(PlayerAssetInfo), 218);
    knownTypes.Add(typeof(CouponInfoReward), 219);
    knownTypes.Add(typeof(AdditionalBonusData), 220);
    knownTypes.Add(typeof(GuildEventLog), 221);
    knownTypes.Add(typeof(SpotRewardInfo), 222);
    // ChatInfo, ChatUser, PrevChatPacketMessage and WhisperChatUserInfo share 223.
    knownTypes.Add(typeof(ChatInfo), 223);
    knownTypes.Add(typeof(ChatUser), 223);
    knownTypes.Add(typeof(PrevChatPacketMessage), 223);
    knownTypes.Add(typeof(WhisperChatUserInfo), 223);
    // Six sale data types, SaleDataBase through SaleCoinPackageData, share 224.
    knownTypes.Add(typeof(SaleDataBase), 224);
    knownTypes.Add(typeof(SaleCoinData), 224);
    knownTypes.Add(typeof(SaleCashData), 224);
    knownTypes.Add(typeof(SalePackageDataBase), 224);
    knownTypes.Add(typeof(SalePackageData), 224);
    knownTypes.Add(typeof(SaleCoinPackageData), 224);
    // Number 225 collects ICDataSequence here and sixteen …Sequence types added below, seventeen
    // keys in all. ICNotifySequenceData (226), ICSequenceData (227), LobbyIconData (228),
    // PVPTimeData (229) and RaidTimeData (230) are mixed in among them with numbers of their own.
    knownTypes.Add(typeof(ICDataSequence), 225);
    knownTypes.Add(typeof(ICNotifySequenceData), 226);
    knownTypes.Add(typeof(ICSequenceData), 227);
    knownTypes.Add(typeof(SaleCoinDataSequence), 225);
    knownTypes.Add(typeof(SaleCashDataSequence), 225);
    knownTypes.Add(typeof(SalePackageDataSequence), 225);
    knownTypes.Add(typeof(OperationEventSequence), 225);
    knownTypes.Add(typeof(BingoEventSequence), 225);
    knownTypes.Add(typeof(PhoneNumberEventSequence), 225);
    knownTypes.Add(typeof(WorldBossEventSequence), 225);
    knownTypes.Add(typeof(EpicHeroEventSequence), 225);
    knownTypes.Add(typeof(ProhibitedWordSequence), 225);
    knownTypes.Add(typeof(LobbyIconDataSequence), 225);
    knownTypes.Add(typeof(LobbyIconData), 228);
    knownTypes.Add(typeof(LoginBonusDataSequence), 225);
    knownTypes.Add(typeof(ConnecitonTimeDataSequence), 225);
    knownTypes.Add(typeof(SaleCoinPackageDataSequence), 225);
    knownTypes.Add(typeof(PVPTimeData), 229);
    knownTypes.Add(typeof(PVP1TimeDataSequence), 225);
    knownTypes.Add(typeof(PVP3TimeDataSequence), 225);
    knownTypes.Add(typeof(RaidTimeData), 230);
    knownTypes.Add(typeof(RaidTimeDataSequence), 225);
    knownTypes.Add(typeof(ShopFunctionData), 231);
    knownTypes.Add(typeof(BattlePlayerData), 232);
    knownTypes.Add(typeof(BattlePlayerCacheData), 233);
    knownTypes.Add(typeof(ComboAttackResult), 234);
    knownTypes.Add(typeof(BattlePlayerInfo), 235);
    knownTypes.Add(typeof(BattleObjectInfo), 236);
    knownTypes.Add(typeof(PartyRoomData), 237);
    knownTypes.Add(typeof(TinyPartyPcClassInfo), 238);
    knownTypes.Add(typeof(TinyPartyNpcClassInfo), 239);
    knownTypes.Add(typeof(TinyPartyPcDataInfo), 240);
    knownTypes.Add(typeof(GuildWarDeck), 241);
    knownTypes.Add(typeof(PartyPlayRoomDataInfo), 242);
    knownTypes.Add(typeof(BeforeConfirmItemInfo), 243);
    knownTypes.Add(typeof(BaseCustomizeData), 244);
    knownTypes.Add(typeof(ProudRank), 245);
    knownTypes.Add(typeof(ReadAllMailResultInfo), 246);
    knownTypes.Add(typeof(BattleVerifyInfo), 247);
    knownTypes.Add(typeof(BattleVerifyUseSkillInfos), 248);
    knownTypes.Add(typeof(BattleVerifyUseSkillInfo), 249);
    knownTypes.Add(typeof(BattleVerifyDamageInfo), 250);
    knownTypes.Add(typeof(BattleVerifyAffectSkillInfo), 251);
    knownTypes.Add(typeof(BattleVerifyGather), 252);
    knownTypes.Add(typeof(ProvideCount), 253);
    knownTypes.Add(typeof(LandEventOccurInfo), 254);
    knownTypes.Add(typeof(AttackTargetInfo), 255);
    // EndBattleResultData and four End…ResultData types share 256.
    knownTypes.Add(typeof(EndBattleResultData), 256);
    knownTypes.Add(typeof(EndBattleFieldResultData), 256);
    knownTypes.Add(typeof(EndPvpBattleResultData), 256);
    knownTypes.Add(typeof(EndPveBattleResultData), 256);
    knownTypes.Add(typeof(EndGuildWarResultData), 256);
    knownTypes.Add(typeof(WeeklyGoods), 257);
    knownTypes.Add(typeof(RandomGoods), 258);
    knownTypes.Add(typeof(BattleAbuseInfoCln), 259);
    knownTypes.Add(typeof(RemainBattleObjectInfoData), 260);
    knownTypes.Add(typeof(PaymentCountItem), 261);
    // PacketBase is given 319, not a value near its neighbours. That is the number the packet
    // types near the end also receive.
    knownTypes.Add(typeof(PacketBase), 319);
    // RelayData and the seven …PacketData types after it share 262.
    knownTypes.Add(typeof(RelayData), 262);
    knownTypes.Add(typeof(ReturnToMainPacketData), 262);
    knownTypes.Add(typeof(NotifyTownBattleAnsPacketData), 262);
    knownTypes.Add(typeof(LandEventFinishNotifyPacketData), 262);
    knownTypes.Add(typeof(FriendFinishLandEventNotiPacketData), 262);
    knownTypes.Add(typeof(SendMailNotifyPacketData), 262);
    knownTypes.Add(typeof(LandEventOccurInfoNotifyPacketData), 262);
    knownTypes.Add(typeof(LandEventNotifyPacketData), 262);
    knownTypes.Add(typeof(PlunderInfo), 263);
    knownTypes.Add(typeof(TutorialRewardResultInfo), 264);
    knownTypes.Add(typeof(CreatePlayerCharacterInfo), 265);
    knownTypes.Add(typeof(ShopCondAccumulate), 266);
    knownTypes.Add(typeof(IncShopCondAccumulate), 267);
    knownTypes.Add(typeof(PlunderAmountInfo), 268);
    knownTypes.Add(typeof(WorldBossOpenTimeData), 269);
    knownTypes.Add(typeof(GuildWorldBossData), 270);
    knownTypes.Add(typeof(DispatchProgressInfo), 271);
    knownTypes.Add(typeof(PlayerDispatchData), 272);
    knownTypes.Add(typeof(GuildNpcCacheData), 273);
    knownTypes.Add(typeof(GuildShareNpcData), 274);
    knownTypes.Add(typeof(GuildShareNpcReuseTimeData), 275);
    knownTypes.Add(typeof(GuildShareNpcReuseTimeUpdateData), 276);
    knownTypes.Add(typeof(IllustratedNpcVotedInfo), 277);
    knownTypes.Add(typeof(IllustratedNpcCommentInfo), 278);
    knownTypes.Add(typeof(IllustratedNpcAccessInfo), 279);
    knownTypes.Add(typeof(PurchaseItem), 280);
    knownTypes.Add(typeof(SimpleBattleObjItemInfo), 281);
    // SimpleBattleObjInfo and RealtimeSimpleBattleObjInfo share 282. RealtimeBattlePlayerInfo,
    // further down, keeps its own 284.
    knownTypes.Add(typeof(SimpleBattleObjInfo), 282);
    knownTypes.Add(typeof(RealtimeSimpleBattleObjInfo), 282);
    knownTypes.Add(typeof(AsyncBattlePlayerInfo), 283);
    knownTypes.Add(typeof(RealtimeBattlePlayerInfo), 284);
    knownTypes.Add(typeof(MatchingCondition), 285);
    knownTypes.Add(typeof(ForcedResurrectInfo), 286);
    knownTypes.Add(typeof(UserRoleListInfo), 287);
    knownTypes.Add(typeof(DeleteUserInfo), 288);
    knownTypes.Add(typeof(Event7DaysShopItem), 289);
    knownTypes.Add(typeof(Event7DayCashCharge), 290);
    knownTypes.Add(typeof(RewardTableIdAmountInfo), 291);
    knownTypes.Add(typeof(BattleFieldRankGuildInfo), 292);
    knownTypes.Add(typeof(GroupDate), 293);
    knownTypes.Add(typeof(HonorTitleData), 294);
    knownTypes.Add(typeof(NpcAlbumData), 295);
    knownTypes.Add(typeof(InvenTownSetInfo), 296);
    knownTypes.Add(typeof(PurchaseLitmitGoods), 297);
    knownTypes.Add(typeof(WhisperChatData), 298);
    knownTypes.Add(typeof(WhisperChatUserData), 299);
    knownTypes.Add(typeof(BingoData), 300);
    knownTypes.Add(typeof(BanUserData), 301);
    knownTypes.Add(typeof(PhoneNumberUserData), 302);
    knownTypes.Add(typeof(PickGuildWarData), 303);
    knownTypes.Add(typeof(GuildWarInfoData), 304);
    // MyGuildWarInfoData shares 304 with GuildWarInfoData.
    knownTypes.Add(typeof(MyGuildWarInfoData), 304);
    knownTypes.Add(typeof(ContentsGuide), 305);
    knownTypes.Add(typeof(UnicodeSkipArray), 306);
    knownTypes.Add(typeof(BoyerMoore), 307);
    knownTypes.Add(typeof(SharedCountStatSet), 308);
    knownTypes.Add(typeof(SharedBonusStatSet), 309);
    knownTypes.Add(typeof(SharedStat), 310);
    knownTypes.Add(typeof(SharedAdditionalStatList), 311);
    knownTypes.Add(typeof(SharedAdditionalStatKey), 312);
    // SharedAdditionalStatKeyComparer and the interface IEqualityComparer<SharedAdditionalStatKey>
    // both get 313. As with IEquatable above, the closed interface type is its own key, and the
    // comparer class is not found through it.
    knownTypes.Add(typeof(SharedAdditionalStatKeyComparer), 313);
    knownTypes.Add(typeof(IEqualityComparer<SharedAdditionalStatKey>), 313);
    knownTypes.Add(typeof(SharedAdditionalStatData), 314);
    knownTypes.Add(typeof(BaseApplyEffectSkillInfo), 315);
    // Number 316 covers BaseEffectResult, the IEffectResult interface and five …EffectResult
    // types, seven keys in all.
    knownTypes.Add(typeof(BaseEffectResult), 316);
    knownTypes.Add(typeof(IEffectResult), 316);
    knownTypes.Add(typeof(InstantEffectResult), 316);
    knownTypes.Add(typeof(TeleportEffectResult), 316);
    knownTypes.Add(typeof(InstantBuffEffectResult), 316);
    knownTypes.Add(typeof(TemporalEffectResult), 316);
    knownTypes.Add(typeof(FailureEffectResult), 316);
    // MersenneTwister and LinearRandom each get a number of their own, 317 and 318, like any other
    // listed type.
    knownTypes.Add(typeof(MersenneTwister), 317);
    knownTypes.Add(typeof(LinearRandom), 318);
    // From here, TraceablePacketBase, four request and answer base types and twenty-four CF… and
    // FC… packet types all map to 319. With PacketBase, thirty types share that number, the
    // largest group in the table, so a lookup cannot distinguish one packet type from another.
    knownTypes.Add(typeof(TraceablePacketBase), 319);
    knownTypes.Add(typeof(EnterStageReqBase), 319);
    knownTypes.Add(typeof(FinishStageAnsBase), 319);
    knownTypes.Add(typeof(FinishStageReqBase), 319);
    knownTypes.Add(typeof(PartyPlayAnsBase), 319);
    knownTypes.Add(typeof(CFLoginReqPacket), 319);
    knownTypes.Add(typeof(FCLoginAnsPacket), 319);
    knownTypes.Add(typeof(CFReconnectReqPacket), 319);
    knownTypes.Add(typeof(FCReconnectAnsPacket), 319);
    knownTypes.Add(typeof(CFSendMessageReqPacket), 319);
    knownTypes.Add(typeof(FCSendMessageAnsPacket), 319);
    knownTypes.Add(typeof(CFSendMessageToUserReqPacket), 319);
    knownTypes.Add(typeof(FCSendMessageToUserAnsPacket), 319);
    knownTypes.Add(typeof(FCSendMessageToUserNotifyPacket), 319);
    knownTypes.Add(typeof(FCLoginAnsNotifyPacket), 319);
    knownTypes.Add(typeof(FCSendMessageArrayNotifyPacket), 319);
    knownTypes.Add(typeof(CFOutpostPositionReqPacket), 319);
    knownTypes.Add(typeof(FCOutpostPositionAnsPacket), 319);
    knownTypes.Add(typeof(FCOutpostInfoAnsPacket), 319);
    knownTypes.Add(typeof(FCOutpostInfoNotifyPacket), 319);
    knownTypes.Add(typeof(FCOutpostLeaveNotifyPacket), 319);
    knownTypes.Add(typeof(CFDeleteWhisperUserReqPacket), 319);
    knownTypes.Add(typeof(FCDeleteWhisperUserAnsPacket), 319);
    knownTypes.Add(typeof(CFWhisperUserChatDataReqPacket), 319);
    knownTypes.Add(typeof(FCOutpostKickedNotifyPacket), 319);
    knownTypes.Add(typeof(FCWhisperUserChatDataAnsPacket), 319);
    knownTypes.Add(typeof(CFOutpostSocialMotionReqPacket), 319);
    knownTypes.Add(typeof(FCOutpostSocialMotionAnsPacket), 319);
    knownTypes.Add(typeof(FCDiconnectNotifyPacket), 319);
    // From here each entry gets its own number, rising by one per statement from 320 to 417, with
    // no sharing. The entries are a mix of named types and closed KeyValuePair types.
    knownTypes.Add(typeof(BattleResult), 320);
    knownTypes.Add(typeof(AdminLevel), 321);
    knownTypes.Add(typeof(Faction), 322);
    knownTypes.Add(typeof(Gender), 323);
    // Each closed KeyValuePair is a separate Type, so KeyValuePair<GreetingType, string> (324) and
    // KeyValuePair<string, string> (353) are separate keys with separate numbers. This entry comes
    // before GreetingType itself (413), which typeof allows because no entry depends on another
    // being added first.
    knownTypes.Add(typeof(KeyValuePair<GreetingType, string>), 324);
    knownTypes.Add(typeof(GuildPosition), 325);
    knownTypes.Add(typeof(KeyValuePair<int, bool>), 326);
    knownTypes.Add(typeof(ClassAttribute), 327);
    knownTypes.Add(typeof(SkillTreeType), 328);
    knownTypes.Add(typeof(ItemPeriodType), 329);
    knownTypes.Add(typeof(ItemRarity), 330);
    knownTypes.Add(typeof(BuildingCategory), 331);
    knownTypes.Add(typeof(BuildingState), 332);
    knownTypes.Add(typeof(KeyValuePair<int, BuildingDataBase>), 333);
    knownTypes.Add(typeof(TownBattleHistoryResultType), 334);
    knownTypes.Add(typeof(MailTabCategory), 335);
    knownTypes.Add(typeof(MailPurpose), 336);
    knownTypes.Add(typeof(ItemCategory), 337);
    knownTypes.Add(typeof(AssetUpdateReason), 338);
    knownTypes.Add(typeof(RewardType), 339);
    knownTypes.Add(typeof(SpawnEventKind), 340);
    knownTypes.Add(typeof(UserLoginType), 341);
    knownTypes.Add(typeof(StageActionType), 342);
    knownTypes.Add(typeof(AttackResult), 343);
    knownTypes.Add(typeof(CombatType), 344);
    knownTypes.Add(typeof(StageEffectEventType), 345);
    knownTypes.Add(typeof(StageObjectKind), 346);
    knownTypes.Add(typeof(LandEventStageType), 347);
    knownTypes.Add(typeof(QuestObjectiveType), 348);
    knownTypes.Add(typeof(RandomQuestRankType), 349);
    knownTypes.Add(typeof(QuestType), 350);
    knownTypes.Add(typeof(QuestSubType), 351);
    knownTypes.Add(typeof(CheckValidSpaceType), 352);
    knownTypes.Add(typeof(KeyValuePair<string, string>), 353);
    knownTypes.Add(typeof(AnnoucementMessageKind), 354);
    knownTypes.Add(typeof(BroadCastObjectType), 355);
    knownTypes.Add(typeof(RealtimeMatchType), 356);
    knownTypes.Add(typeof(SpawnEventType), 357);
    knownTypes.Add(typeof(ShopPurchaseCountType), 358);
    knownTypes.Add(typeof(PackageCondRewardType), 359);
    knownTypes.Add(typeof(KeyValuePair<byte, SimpleBattleObjItemInfo>), 360);
    knownTypes.Add(typeof(SharedVector3), 361);
    knownTypes.Add(typeof(TownBattleObjectType), 362);
    knownTypes.Add(typeof(ServerCondition), 363);
    knownTypes.Add(typeof(ServerTag), 364);
    knownTypes.Add(typeof(VisibleType), 365);
    knownTypes.Add(typeof(ServerStateType), 366);
    knownTypes.Add(typeof(ServerType), 367);
    knownTypes.Add(typeof(GameConfigType), 368);
    knownTypes.Add(typeof(OperationEventCategory), 369);
    knownTypes.Add(typeof(OperationEventType), 370);
    knownTypes.Add(typeof(OperationEventRecycleType), 371);
    knownTypes.Add(typeof(OperationEventReqType), 372);
    knownTypes.Add(typeof(OperationEventMenuType), 373);
    knownTypes.Add(typeof(OperationEventLabelType), 374);
    knownTypes.Add(typeof(ContentsErrorCode), 375);
    knownTypes.Add(typeof(AdditionalEventType), 376);
    knownTypes.Add(typeof(AdditionalBonusType), 377);
    knownTypes.Add(typeof(KeyValuePair<long, string>), 378);
    knownTypes.Add(typeof(GuildLogType), 379);
    knownTypes.Add(typeof(ChatChannelType), 380);
    knownTypes.Add(typeof(ChattingType), 381);
    knownTypes.Add(typeof(UI_EffectType), 382);
    knownTypes.Add(typeof(ShopType), 383);
    knownTypes.Add(typeof(TodayNoMore), 384);
    knownTypes.Add(typeof(ShopCategoryType), 385);
    knownTypes.Add(typeof(PackageType), 386);
    knownTypes.Add(typeof(KeyValuePair<string, bool>), 387);
    knownTypes.Add(typeof(KeyValuePair<DayOfWeek, StageType>), 388);
    // Array type arguments are part of the key: KeyValuePair<int[], int[]> is matched only by that
    // exact closed type, not by other pairs of arrays.
    knownTypes.Add(typeof(KeyValuePair<int[], int[]>), 389);
    knownTypes.Add(typeof(KeyValuePair<DayOfWeek, int>), 390);
    knownTypes.Add(typeof(ShopFunctionCheckType), 391);
    knownTypes.Add(typeof(ShopFunctionType), 392);
    knownTypes.Add(typeof(ShopFunctionProcessType), 393);
    knownTypes.Add(typeof(KeyValuePair<NpcCacheData, int>), 394);
    knownTypes.Add(typeof(KeyValuePair<PcCacheData, int>), 395);
    knownTypes.Add(typeof(BattleTeamType), 396);
    knownTypes.Add(typeof(PvpSearchDirection), 397);
    knownTypes.Add(typeof(UserRankType), 398);
    knownTypes.Add(typeof(LandEventBroadcastType), 399);
    knownTypes.Add(typeof(RandomShopCategory), 400);
    knownTypes.Add(typeof(PaymentCountType), 401);
    knownTypes.Add(typeof(ReturnToMainReason), 402);
    knownTypes.Add(typeof(KeyValuePair<BuildingCategory, DateTime>), 403);
    knownTypes.Add(typeof(AccumulateType), 404);
    // DayOfWeek is the System enum. It is added as its own key with 405, separate from the
    // KeyValuePair<DayOfWeek, …> entries above that use it as a type argument.
    knownTypes.Add(typeof(DayOfWeek), 405);
    knownTypes.Add(typeof(KeyValuePair<GuildNpcContentsType, DateTime>), 406);
    knownTypes.Add(typeof(RealTimeConfirmType), 407);
    knownTypes.Add(typeof(BanReason), 408);
    knownTypes.Add(typeof(KeyValuePair<int, SharedBonusStat>), 409);
    knownTypes.Add(typeof(StageFinishReason), 410);
    // A nested generic argument still makes a single Type. KeyValuePair<StageFinishRewardType,
    // List<StageRewardItem>> gets 411, while StageRewardItem alone keeps 162.
    knownTypes.Add(typeof(KeyValuePair<StageFinishRewardType, List<StageRewardItem>>), 411);
    knownTypes.Add(typeof(SocialMotionType), 412);
    knownTypes.Add(typeof(GreetingType), 413);
    knownTypes.Add(typeof(StageType), 414);
    knownTypes.Add(typeof(GuildNpcContentsType), 415);
    knownTypes.Add(typeof(SharedBonusStat), 416);
    // This is the last entry and the highest number, 417. With it the count reaches 418, matching
    // the initial capacity. The table holds 418 keys but far fewer distinct numbers, because of
    // the shared groups above.
    knownTypes.Add(typeof(StageFinishRewardType), 417);
  }
}
