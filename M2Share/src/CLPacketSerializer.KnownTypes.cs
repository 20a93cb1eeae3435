/*
 * Builds a static table that maps each listed CLR type to an integer, inside a partial class that
 * derives from protobuf-net's TypeModel. The static constructor fills the table once, before the
 * class is first used, and nothing else in this code changes it afterward. One run of entries
 * gives consecutive numbers from 107 to 400, one number per type. A separate group of entries,
 * listed first, reuses numbers that already belong to a type in that run, so several types can map
 * to the same value. Keys must be unique, but values may repeat.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using SytaVia;
using M2Share;
using M2Share.Packet.CLPacket;

public sealed partial class CLPacketSerializer : TypeModel {
    /// <summary>
    /// Maps a Type to its number. The initial capacity of 401 equals the number of Add calls in the
    /// static constructor, so the table is filled without growing. Adding more entries still works,
    /// because Dictionary grows past its initial capacity on its own. The readonly modifier only
    /// stops the field from being reassigned; the dictionary's contents can still change.
    /// </summary>
    static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(401);

    /// <summary>
    /// The runtime runs this static constructor once, before the first access to the class.
    /// Dictionary.Add throws ArgumentException if a key is already present. A duplicate Type
    /// anywhere in this list would therefore fail type initialization with a
    /// TypeInitializationException and leave the class unusable for the rest of the process. The
    /// order of the Add calls does not affect lookups, only which call throws first.
    /// </summary>
    static CLPacketSerializer() {
        // Both entries map to 113, which is the number BaseClassData gets in the consecutive run
        // further down. A lookup for either of these types therefore returns the same value as
        // BaseClassData.
        knownTypes.Add(typeof(PcClassData), 113);
        knownTypes.Add(typeof(NpcClassData), 113);
        // EquipItem reuses 115, the number SimpleEquipItem gets in the consecutive run.
        knownTypes.Add(typeof(EquipItem), 115);
        // These five types all map to 122, which SimplePcData also holds in the run below. That
        // makes six keys with one value.
        knownTypes.Add(typeof(FriendData), 122);
        knownTypes.Add(typeof(TownPcData), 122);
        knownTypes.Add(typeof(GuildMemberInfo), 122);
        knownTypes.Add(typeof(TownBattleHistory), 122);
        knownTypes.Add(typeof(BreakInEnemyHistory), 122);
        // Seven types share 126 with RewardObject. They are RewardItem, RewardEquipment,
        // RewardNpc, RewardNpcInven, RewardLand, RewardEquipmentDetail and RewardHonorTitle.
        knownTypes.Add(typeof(RewardItem), 126);
        knownTypes.Add(typeof(RewardEquipment), 126);
        knownTypes.Add(typeof(RewardNpc), 126);
        knownTypes.Add(typeof(RewardNpcInven), 126);
        knownTypes.Add(typeof(RewardLand), 126);
        knownTypes.Add(typeof(RewardEquipmentDetail), 126);
        knownTypes.Add(typeof(RewardHonorTitle), 126);
        // The four spawn instance types map to 128, the value SpawnInstance holds in the run.
        knownTypes.Add(typeof(SpawnMonsterInstance), 128);
        knownTypes.Add(typeof(SpawnGatheringInstance), 128);
        knownTypes.Add(typeof(SpawnEnemyInstance), 128);
        knownTypes.Add(typeof(SpawnEnvObjectInstance), 128);
        // Eight stage action types, from StageSkillCastAction through StageHpRegenAction, share
        // 136 with StageAction.
        knownTypes.Add(typeof(StageSkillCastAction), 136);
        knownTypes.Add(typeof(StageSkillAction), 136);
        knownTypes.Add(typeof(StageEffectAction), 136);
        knownTypes.Add(typeof(StageGatheringAction), 136);
        knownTypes.Add(typeof(StageSpawnNpcAction), 136);
        knownTypes.Add(typeof(StageChangePcClassAction), 136);
        knownTypes.Add(typeof(StageChangeBurstAction), 136);
        knownTypes.Add(typeof(StageHpRegenAction), 136);
        // BattleRoomObjectKey and StageObjectKey both map to 139, the number of ObjectKey.
        knownTypes.Add(typeof(BattleRoomObjectKey), 139);
        knownTypes.Add(typeof(StageObjectKey), 139);
        // Three quest types reuse 152, which SimpleQuestData holds in the run.
        knownTypes.Add(typeof(SimpleRandomQuestData), 152);
        knownTypes.Add(typeof(QuestData), 152);
        knownTypes.Add(typeof(RandomQuestData), 152);
        // Seven broadcast types share 158 with BroadCastObject.
        knownTypes.Add(typeof(BroadCastRewardObject), 158);
        knownTypes.Add(typeof(BroadCastVoice), 158);
        knownTypes.Add(typeof(BroadCastShareItem), 158);
        knownTypes.Add(typeof(BroadCastGuildPromotion), 158);
        knownTypes.Add(typeof(BroadCastMatchInvite), 158);
        knownTypes.Add(typeof(BroadCastProudRank), 158);
        knownTypes.Add(typeof(BroadCastLandEvent), 158);
        // Six town battle object types map to 172, the value of TownBattleObjectBase.
        knownTypes.Add(typeof(TownBattleObjectPc), 172);
        knownTypes.Add(typeof(TownBattleObjectNpc), 172);
        knownTypes.Add(typeof(TownBattleObjectBuilding), 172);
        knownTypes.Add(typeof(TownBattleObjectGolemObject), 172);
        knownTypes.Add(typeof(TownBattleObjectCannon), 172);
        knownTypes.Add(typeof(TownBattleObjectTutorialMonster), 172);
        // Six guild rank types share 175 with BaseGuildRankData.
        knownTypes.Add(typeof(GuildCombatPowerRankData), 175);
        knownTypes.Add(typeof(GuildPvpPointRankData), 175);
        knownTypes.Add(typeof(GuildWinPointRankData), 175);
        knownTypes.Add(typeof(GuildBattleFieldRankData), 175);
        knownTypes.Add(typeof(GuildWorldBossRankData), 175);
        knownTypes.Add(typeof(GuildWarRankData), 175);
        // OperationEventInfo maps to 191. That is the same number the interface type
        // IEquatable<OperationEventInfo> gets in the run, so a class and a constructed interface
        // type can share a value here.
        knownTypes.Add(typeof(OperationEventInfo), 191);
        // These three types reuse 205, the number of ChatUser.
        knownTypes.Add(typeof(ChatInfo), 205);
        knownTypes.Add(typeof(PrevChatPacketMessage), 205);
        knownTypes.Add(typeof(WhisperChatUserInfo), 205);
        // These five types share 206 with SaleDataBase. SalePackageDataBase is one of them, so it
        // gets 206 too and has no number of its own.
        knownTypes.Add(typeof(SaleCoinData), 206);
        knownTypes.Add(typeof(SaleCashData), 206);
        knownTypes.Add(typeof(SalePackageDataBase), 206);
        knownTypes.Add(typeof(SalePackageData), 206);
        knownTypes.Add(typeof(SaleCoinPackageData), 206);
        // The largest shared group: sixteen sequence types, from SaleCoinDataSequence through
        // RaidTimeDataSequence, all map to 207, the number ICDataSequence holds in the run.
        knownTypes.Add(typeof(SaleCoinDataSequence), 207);
        knownTypes.Add(typeof(SaleCashDataSequence), 207);
        knownTypes.Add(typeof(SalePackageDataSequence), 207);
        knownTypes.Add(typeof(OperationEventSequence), 207);
        knownTypes.Add(typeof(BingoEventSequence), 207);
        knownTypes.Add(typeof(PhoneNumberEventSequence), 207);
        knownTypes.Add(typeof(WorldBossEventSequence), 207);
        knownTypes.Add(typeof(EpicHeroEventSequence), 207);
        knownTypes.Add(typeof(ProhibitedWordSequence), 207);
        knownTypes.Add(typeof(LobbyIconDataSequence), 207);
        knownTypes.Add(typeof(LoginBonusDataSequence), 207);
        knownTypes.Add(typeof(ConnecitonTimeDataSequence), 207);
        knownTypes.Add(typeof(SaleCoinPackageDataSequence), 207);
        knownTypes.Add(typeof(PVP1TimeDataSequence), 207);
        knownTypes.Add(typeof(PVP3TimeDataSequence), 207);
        knownTypes.Add(typeof(RaidTimeDataSequence), 207);
        // Four battle result types share 238 with EndBattleResultData.
        knownTypes.Add(typeof(EndBattleFieldResultData), 238);
        knownTypes.Add(typeof(EndPvpBattleResultData), 238);
        knownTypes.Add(typeof(EndPveBattleResultData), 238);
        knownTypes.Add(typeof(EndGuildWarResultData), 238);
        // Seven notify and relay data types map to 244, the number of RelayData.
        knownTypes.Add(typeof(ReturnToMainPacketData), 244);
        knownTypes.Add(typeof(NotifyTownBattleAnsPacketData), 244);
        knownTypes.Add(typeof(LandEventFinishNotifyPacketData), 244);
        knownTypes.Add(typeof(FriendFinishLandEventNotiPacketData), 244);
        knownTypes.Add(typeof(SendMailNotifyPacketData), 244);
        knownTypes.Add(typeof(LandEventOccurInfoNotifyPacketData), 244);
        knownTypes.Add(typeof(LandEventNotifyPacketData), 244);
        // RealtimeSimpleBattleObjInfo reuses 264, the value of SimpleBattleObjInfo.
        knownTypes.Add(typeof(RealtimeSimpleBattleObjInfo), 264);
        // MyGuildWarInfoData reuses 286, the value of GuildWarInfoData.
        knownTypes.Add(typeof(MyGuildWarInfoData), 286);
        // SharedAdditionalStatKeyComparer maps to 295. The interface type
        // IEqualityComparer<SharedAdditionalStatKey> gets the same number in the run.
        knownTypes.Add(typeof(SharedAdditionalStatKeyComparer), 295);
        // Six effect result types, BaseEffectResult included, share 298 with IEffectResult.
        knownTypes.Add(typeof(BaseEffectResult), 298);
        knownTypes.Add(typeof(InstantEffectResult), 298);
        knownTypes.Add(typeof(TeleportEffectResult), 298);
        knownTypes.Add(typeof(InstantBuffEffectResult), 298);
        knownTypes.Add(typeof(TemporalEffectResult), 298);
        knownTypes.Add(typeof(FailureEffectResult), 298);
        // Eleven packet types, from TraceablePacketBase through LCSelectPcAnsPacket, map to 301,
        // the number of PacketBase. This is the last shared group; the consecutive run follows.
        knownTypes.Add(typeof(TraceablePacketBase), 301);
        knownTypes.Add(typeof(EnterStageReqBase), 301);
        knownTypes.Add(typeof(FinishStageAnsBase), 301);
        knownTypes.Add(typeof(FinishStageReqBase), 301);
        knownTypes.Add(typeof(PartyPlayAnsBase), 301);
        knownTypes.Add(typeof(CLRetrieveGameServerReqPacket), 301);
        knownTypes.Add(typeof(LCRetrieveGameServerAnsPacket), 301);
        knownTypes.Add(typeof(CLGetRepresentPcServerGroupReqPacket), 301);
        knownTypes.Add(typeof(LCGetRepresentPcServerGroupAnsPacket), 301);
        knownTypes.Add(typeof(CLSelectPcReqPacket), 301);
        knownTypes.Add(typeof(LCSelectPcAnsPacket), 301);
        // Starts the consecutive run. Each entry from here on is one higher than the entry before,
        // from Test at 107 to SDKType at 400, which is 294 entries with no gaps. The smallest
        // value in the whole table is 107, because no entry above goes lower.
        knownTypes.Add(typeof(Test), 107);
        knownTypes.Add(typeof(GuildWarPlace), 108);
        knownTypes.Add(typeof(UserCommonData), 109);
        knownTypes.Add(typeof(DeckId), 110);
        knownTypes.Add(typeof(PcData), 111);
        knownTypes.Add(typeof(BasicInfo), 112);
        // BaseClassData takes 113 in the run. PcClassData and NpcClassData were already given 113
        // above, so three keys now map to 113.
        knownTypes.Add(typeof(BaseClassData), 113);
        knownTypes.Add(typeof(ItemSubStatInfo), 114);
        knownTypes.Add(typeof(SimpleEquipItem), 115);
        knownTypes.Add(typeof(BaseSkillData), 116);
        knownTypes.Add(typeof(StageHistory), 117);
        knownTypes.Add(typeof(SiteData), 118);
        knownTypes.Add(typeof(BuildingDataBase), 119);
        knownTypes.Add(typeof(LandData), 120);
        knownTypes.Add(typeof(TownData), 121);
        // SimplePcData takes 122, joining the five types that were already given that value above.
        knownTypes.Add(typeof(SimplePcData), 122);
        knownTypes.Add(typeof(DeleteFriendData), 123);
        knownTypes.Add(typeof(MailData), 124);
        knownTypes.Add(typeof(MailInfo), 125);
        knownTypes.Add(typeof(RewardObject), 126);
        knownTypes.Add(typeof(SpawnPoint), 127);
        knownTypes.Add(typeof(SpawnInstance), 128);
        knownTypes.Add(typeof(GatheringItem), 129);
        knownTypes.Add(typeof(LoginBonusData), 130);
        knownTypes.Add(typeof(LoginBonusWeekData), 131);
        knownTypes.Add(typeof(LoginBonusWeekInfo), 132);
        knownTypes.Add(typeof(LoginBonusWeekRewardItem), 133);
        knownTypes.Add(typeof(ConnectionTimeBonusInfo), 134);
        knownTypes.Add(typeof(ConnectionTimeBonusItem), 135);
        // The run reaches 136 with StageAction and 139 with ObjectKey. These are the values the
        // earlier stage action and object key groups reuse.
        knownTypes.Add(typeof(StageAction), 136);
        knownTypes.Add(typeof(PcCacheData), 137);
        knownTypes.Add(typeof(NpcCacheData), 138);
        knownTypes.Add(typeof(ObjectKey), 139);
        knownTypes.Add(typeof(StagePcData), 140);
        knownTypes.Add(typeof(StageNpcData), 141);
        knownTypes.Add(typeof(BreakInPcData), 142);
        knownTypes.Add(typeof(BreakInNpcData), 143);
        knownTypes.Add(typeof(StageRewardItem), 144);
        knownTypes.Add(typeof(GuildNpcData), 145);
        knownTypes.Add(typeof(LandEventStageCln), 146);
        knownTypes.Add(typeof(EventData), 147);
        knownTypes.Add(typeof(GuildEmblem), 148);
        knownTypes.Add(typeof(GuildInfo), 149);
        knownTypes.Add(typeof(RankUser), 150);
        knownTypes.Add(typeof(AchievementData), 151);
        knownTypes.Add(typeof(SimpleQuestData), 152);
        knownTypes.Add(typeof(QuestMissionData), 153);
        knownTypes.Add(typeof(QuestAccumulateData), 154);
        knownTypes.Add(typeof(AchievementGroupData), 155);
        knownTypes.Add(typeof(CheckCharacterOption), 156);
        knownTypes.Add(typeof(AnnouncementMessageData), 157);
        knownTypes.Add(typeof(BroadCastObject), 158);
        knownTypes.Add(typeof(StateSnapshot), 159);
        knownTypes.Add(typeof(SaleCashItemPurchase), 160);
        knownTypes.Add(typeof(VIPPackagePurchase), 161);
        knownTypes.Add(typeof(FirstPaymentPurchase), 162);
        knownTypes.Add(typeof(FreePaymentPurchase), 163);
        knownTypes.Add(typeof(ChangeCostPurchase), 164);
        knownTypes.Add(typeof(PackageCheckData), 165);
        knownTypes.Add(typeof(RechargeAsset), 166);
        knownTypes.Add(typeof(RenderInfo), 167);
        knownTypes.Add(typeof(RankRobTarget), 168);
        knownTypes.Add(typeof(CombatPowerInfo), 169);
        knownTypes.Add(typeof(NpcStorageData), 170);
        knownTypes.Add(typeof(DeckData), 171);
        knownTypes.Add(typeof(TownBattleObjectBase), 172);
        knownTypes.Add(typeof(BuildingProduction), 173);
        knownTypes.Add(typeof(CombatRankData), 174);
        knownTypes.Add(typeof(BaseGuildRankData), 175);
        knownTypes.Add(typeof(ItemEquipInfo), 176);
        knownTypes.Add(typeof(LandEventHistoryPcInfo), 177);
        knownTypes.Add(typeof(LandEventHistory), 178);
        knownTypes.Add(typeof(ServerCommonInfo), 179);
        knownTypes.Add(typeof(ServerListInfo), 180);
        knownTypes.Add(typeof(VendorUserInfo), 181);
        knownTypes.Add(typeof(GroupData), 182);
        knownTypes.Add(typeof(ServerData), 183);
        knownTypes.Add(typeof(SharedConfigInfo), 184);
        knownTypes.Add(typeof(LandProduceInfo), 185);
        knownTypes.Add(typeof(SimpleRewardItem), 186);
        knownTypes.Add(typeof(LvExp), 187);
        knownTypes.Add(typeof(GuildSkillValue), 188);
        knownTypes.Add(typeof(RewardItemData), 189);
        knownTypes.Add(typeof(EpicHeroRewardItemData), 190);
        // The key here is the constructed interface type IEquatable<OperationEventInfo>, which is
        // a different Type from OperationEventInfo itself. The two keys do not collide, even
        // though both map to 191.
        knownTypes.Add(typeof(IEquatable<OperationEventInfo>), 191);
        knownTypes.Add(typeof(PcOperationEventProgress), 192);
        knownTypes.Add(typeof(ICOperationEventInfo), 193);
        knownTypes.Add(typeof(ICBingoEventInfo), 194);
        knownTypes.Add(typeof(ICPhoneNumberEventInfo), 195);
        knownTypes.Add(typeof(ICWorldBossEventInfo), 196);
        knownTypes.Add(typeof(ICEpicHeroEventInfo), 197);
        knownTypes.Add(typeof(BingoRewardInfo), 198);
        knownTypes.Add(typeof(ICRoleListResult), 199);
        knownTypes.Add(typeof(PlayerAssetInfo), 200);
        knownTypes.Add(typeof(CouponInfoReward), 201);
        knownTypes.Add(typeof(AdditionalBonusData), 202);
        knownTypes.Add(typeof(GuildEventLog), 203);
        knownTypes.Add(typeof(SpotRewardInfo), 204);
        knownTypes.Add(typeof(ChatUser), 205);
        knownTypes.Add(typeof(SaleDataBase), 206);
        // ICDataSequence takes 207, the value shared by the sixteen sequence types listed earlier.
        // That gives seventeen keys for 207.
        knownTypes.Add(typeof(ICDataSequence), 207);
        knownTypes.Add(typeof(ICNotifySequenceData), 208);
        knownTypes.Add(typeof(ICSequenceData), 209);
        knownTypes.Add(typeof(LobbyIconData), 210);
        knownTypes.Add(typeof(PVPTimeData), 211);
        knownTypes.Add(typeof(RaidTimeData), 212);
        knownTypes.Add(typeof(ShopFunctionData), 213);
        knownTypes.Add(typeof(BattlePlayerData), 214);
        knownTypes.Add(typeof(BattlePlayerCacheData), 215);
        knownTypes.Add(typeof(ComboAttackResult), 216);
        knownTypes.Add(typeof(BattlePlayerInfo), 217);
        knownTypes.Add(typeof(BattleObjectInfo), 218);
        knownTypes.Add(typeof(PartyRoomData), 219);
        knownTypes.Add(typeof(TinyPartyPcClassInfo), 220);
        knownTypes.Add(typeof(TinyPartyNpcClassInfo), 221);
        knownTypes.Add(typeof(TinyPartyPcDataInfo), 222);
        knownTypes.Add(typeof(GuildWarDeck), 223);
        knownTypes.Add(typeof(PartyPlayRoomDataInfo), 224);
        knownTypes.Add(typeof(BeforeConfirmItemInfo), 225);
        knownTypes.Add(typeof(BaseCustomizeData), 226);
        knownTypes.Add(typeof(ProudRank), 227);
        knownTypes.Add(typeof(ReadAllMailResultInfo), 228);
        knownTypes.Add(typeof(BattleVerifyInfo), 229);
        knownTypes.Add(typeof(BattleVerifyUseSkillInfos), 230);
        // The run continues one per entry. At this point BattleVerifyUseSkillInfo is at 231, so
        // each type in this stretch sits 124 above its position count from Test's 107 start.
        knownTypes.Add(typeof(BattleVerifyUseSkillInfo), 231);
        knownTypes.Add(typeof(BattleVerifyDamageInfo), 232);
        knownTypes.Add(typeof(BattleVerifyAffectSkillInfo), 233);
        knownTypes.Add(typeof(BattleVerifyGather), 234);
        knownTypes.Add(typeof(ProvideCount), 235);
        knownTypes.Add(typeof(LandEventOccurInfo), 236);
        knownTypes.Add(typeof(AttackTargetInfo), 237);
        knownTypes.Add(typeof(EndBattleResultData), 238);
        knownTypes.Add(typeof(WeeklyGoods), 239);
        knownTypes.Add(typeof(RandomGoods), 240);
        knownTypes.Add(typeof(BattleAbuseInfoCln), 241);
        knownTypes.Add(typeof(RemainBattleObjectInfoData), 242);
        knownTypes.Add(typeof(PaymentCountItem), 243);
        // RelayData takes 244, the number already used by the seven notify and relay entries
        // above.
        knownTypes.Add(typeof(RelayData), 244);
        knownTypes.Add(typeof(PlunderInfo), 245);
        knownTypes.Add(typeof(TutorialRewardResultInfo), 246);
        knownTypes.Add(typeof(CreatePlayerCharacterInfo), 247);
        knownTypes.Add(typeof(ShopCondAccumulate), 248);
        knownTypes.Add(typeof(IncShopCondAccumulate), 249);
        knownTypes.Add(typeof(PlunderAmountInfo), 250);
        knownTypes.Add(typeof(WorldBossOpenTimeData), 251);
        knownTypes.Add(typeof(GuildWorldBossData), 252);
        knownTypes.Add(typeof(DispatchProgressInfo), 253);
        knownTypes.Add(typeof(PlayerDispatchData), 254);
        knownTypes.Add(typeof(GuildNpcCacheData), 255);
        knownTypes.Add(typeof(GuildShareNpcData), 256);
        knownTypes.Add(typeof(GuildShareNpcReuseTimeData), 257);
        knownTypes.Add(typeof(GuildShareNpcReuseTimeUpdateData), 258);
        knownTypes.Add(typeof(IllustratedNpcVotedInfo), 259);
        knownTypes.Add(typeof(IllustratedNpcCommentInfo), 260);
        knownTypes.Add(typeof(IllustratedNpcAccessInfo), 261);
        knownTypes.Add(typeof(PurchaseItem), 262);
        knownTypes.Add(typeof(SimpleBattleObjItemInfo), 263);
        knownTypes.Add(typeof(SimpleBattleObjInfo), 264);
        knownTypes.Add(typeof(AsyncBattlePlayerInfo), 265);
        knownTypes.Add(typeof(RealtimeBattlePlayerInfo), 266);
        knownTypes.Add(typeof(MatchingCondition), 267);
        knownTypes.Add(typeof(ForcedResurrectInfo), 268);
        knownTypes.Add(typeof(UserRoleListInfo), 269);
        knownTypes.Add(typeof(DeleteUserInfo), 270);
        knownTypes.Add(typeof(Event7DaysShopItem), 271);
        knownTypes.Add(typeof(Event7DayCashCharge), 272);
        knownTypes.Add(typeof(RewardTableIdAmountInfo), 273);
        knownTypes.Add(typeof(BattleFieldRankGuildInfo), 274);
        knownTypes.Add(typeof(GroupDate), 275);
        knownTypes.Add(typeof(HonorTitleData), 276);
        knownTypes.Add(typeof(NpcAlbumData), 277);
        knownTypes.Add(typeof(InvenTownSetInfo), 278);
        knownTypes.Add(typeof(PurchaseLitmitGoods), 279);
        knownTypes.Add(typeof(WhisperChatData), 280);
        knownTypes.Add(typeof(WhisperChatUserData), 281);
        knownTypes.Add(typeof(BingoData), 282);
        knownTypes.Add(typeof(BanUserData), 283);
        knownTypes.Add(typeof(PhoneNumberUserData), 284);
        knownTypes.Add(typeof(PickGuildWarData), 285);
        // GuildWarInfoData takes 286, which MyGuildWarInfoData also holds.
        knownTypes.Add(typeof(GuildWarInfoData), 286);
        knownTypes.Add(typeof(ContentsGuide), 287);
        knownTypes.Add(typeof(UnicodeSkipArray), 288);
        knownTypes.Add(typeof(BoyerMoore), 289);
        knownTypes.Add(typeof(SharedCountStatSet), 290);
        knownTypes.Add(typeof(SharedBonusStatSet), 291);
        knownTypes.Add(typeof(SharedStat), 292);
        knownTypes.Add(typeof(SharedAdditionalStatList), 293);
        knownTypes.Add(typeof(SharedAdditionalStatKey), 294);
        // The key is the constructed IEqualityComparer<SharedAdditionalStatKey> type, mapped to
        // 295. SharedAdditionalStatKeyComparer shares that number, and SharedAdditionalStatKey
        // itself is separate at 294.
        knownTypes.Add(typeof(IEqualityComparer<SharedAdditionalStatKey>), 295);
        knownTypes.Add(typeof(SharedAdditionalStatData), 296);
        knownTypes.Add(typeof(BaseApplyEffectSkillInfo), 297);
        // IEffectResult takes 298, the value of the six effect result types above.
        knownTypes.Add(typeof(IEffectResult), 298);
        knownTypes.Add(typeof(MersenneTwister), 299);
        knownTypes.Add(typeof(LinearRandom), 300);
        // PacketBase takes 301, the value of the eleven packet types listed earlier.
        knownTypes.Add(typeof(PacketBase), 301);
        knownTypes.Add(typeof(BattleResult), 302);
        knownTypes.Add(typeof(AdminLevel), 303);
        knownTypes.Add(typeof(Faction), 304);
        knownTypes.Add(typeof(Gender), 305);
        // Each closed KeyValuePair construction is its own key, and its number does not follow its
        // type arguments. KeyValuePair<GreetingType, string> is 306, while GreetingType alone is
        // 395. Both may be listed because the two Types differ.
        knownTypes.Add(typeof(KeyValuePair<GreetingType, string>), 306);
        knownTypes.Add(typeof(GuildPosition), 307);
        // KeyValuePair<int, bool> at 308 and KeyValuePair<string, bool> further down at 369 are
        // distinct Types, so they sit side by side without an ArgumentException.
        knownTypes.Add(typeof(KeyValuePair<int, bool>), 308);
        knownTypes.Add(typeof(ClassAttribute), 309);
        knownTypes.Add(typeof(SkillTreeType), 310);
        knownTypes.Add(typeof(ItemPeriodType), 311);
        knownTypes.Add(typeof(ItemRarity), 312);
        knownTypes.Add(typeof(BuildingCategory), 313);
        knownTypes.Add(typeof(BuildingState), 314);
        // A KeyValuePair whose value type argument is itself in this table still gets its own
        // number. Here that is 315, while BuildingDataBase stays at 119.
        knownTypes.Add(typeof(KeyValuePair<int, BuildingDataBase>), 315);
        knownTypes.Add(typeof(TownBattleHistoryResultType), 316);
        knownTypes.Add(typeof(MailTabCategory), 317);
        knownTypes.Add(typeof(MailPurpose), 318);
        knownTypes.Add(typeof(ItemCategory), 319);
        knownTypes.Add(typeof(AssetUpdateReason), 320);
        knownTypes.Add(typeof(RewardType), 321);
        knownTypes.Add(typeof(SpawnEventKind), 322);
        knownTypes.Add(typeof(UserLoginType), 323);
        knownTypes.Add(typeof(StageActionType), 324);
        knownTypes.Add(typeof(AttackResult), 325);
        knownTypes.Add(typeof(CombatType), 326);
        knownTypes.Add(typeof(StageEffectEventType), 327);
        knownTypes.Add(typeof(StageObjectKind), 328);
        knownTypes.Add(typeof(LandEventStageType), 329);
        knownTypes.Add(typeof(QuestObjectiveType), 330);
        knownTypes.Add(typeof(QuestType), 331);
        knownTypes.Add(typeof(RandomQuestRankType), 332);
        knownTypes.Add(typeof(QuestSubType), 333);
        knownTypes.Add(typeof(CheckValidSpaceType), 334);
        // KeyValuePair<string, string> maps to 335. Changing either type argument would make a new
        // key that needs its own entry.
        knownTypes.Add(typeof(KeyValuePair<string, string>), 335);
        knownTypes.Add(typeof(AnnoucementMessageKind), 336);
        knownTypes.Add(typeof(BroadCastObjectType), 337);
        knownTypes.Add(typeof(RealtimeMatchType), 338);
        knownTypes.Add(typeof(SpawnEventType), 339);
        knownTypes.Add(typeof(ShopPurchaseCountType), 340);
        knownTypes.Add(typeof(PackageCondRewardType), 341);
        knownTypes.Add(typeof(KeyValuePair<byte, SimpleBattleObjItemInfo>), 342);
        knownTypes.Add(typeof(SharedVector3), 343);
        knownTypes.Add(typeof(TownBattleObjectType), 344);
        knownTypes.Add(typeof(ServerCondition), 345);
        knownTypes.Add(typeof(ServerTag), 346);
        knownTypes.Add(typeof(VisibleType), 347);
        knownTypes.Add(typeof(ServerStateType), 348);
        knownTypes.Add(typeof(ServerType), 349);
        knownTypes.Add(typeof(GameConfigType), 350);
        knownTypes.Add(typeof(OperationEventCategory), 351);
        knownTypes.Add(typeof(OperationEventType), 352);
        knownTypes.Add(typeof(OperationEventRecycleType), 353);
        knownTypes.Add(typeof(OperationEventReqType), 354);
        knownTypes.Add(typeof(OperationEventMenuType), 355);
        knownTypes.Add(typeof(OperationEventLabelType), 356);
        knownTypes.Add(typeof(ContentsErrorCode), 357);
        knownTypes.Add(typeof(AdditionalEventType), 358);
        knownTypes.Add(typeof(AdditionalBonusType), 359);
        knownTypes.Add(typeof(KeyValuePair<long, string>), 360);
        knownTypes.Add(typeof(GuildLogType), 361);
        knownTypes.Add(typeof(ChatChannelType), 362);
        knownTypes.Add(typeof(ChattingType), 363);
        knownTypes.Add(typeof(UI_EffectType), 364);
        knownTypes.Add(typeof(ShopType), 365);
        knownTypes.Add(typeof(TodayNoMore), 366);
        knownTypes.Add(typeof(ShopCategoryType), 367);
        knownTypes.Add(typeof(PackageType), 368);
        knownTypes.Add(typeof(KeyValuePair<string, bool>), 369);
        knownTypes.Add(typeof(KeyValuePair<DayOfWeek, StageType>), 370);
        // Array type arguments count as part of the constructed type. KeyValuePair<int[], int[]>
        // is a single key at 371.
        knownTypes.Add(typeof(KeyValuePair<int[], int[]>), 371);
        knownTypes.Add(typeof(KeyValuePair<DayOfWeek, int>), 372);
        knownTypes.Add(typeof(ShopFunctionCheckType), 373);
        knownTypes.Add(typeof(ShopFunctionType), 374);
        knownTypes.Add(typeof(ShopFunctionProcessType), 375);
        // The pairs keyed on NpcCacheData and on PcCacheData are separate Types at 376 and 377.
        // Their argument types are at 138 and 137.
        knownTypes.Add(typeof(KeyValuePair<NpcCacheData, int>), 376);
        knownTypes.Add(typeof(KeyValuePair<PcCacheData, int>), 377);
        knownTypes.Add(typeof(BattleTeamType), 378);
        knownTypes.Add(typeof(PvpSearchDirection), 379);
        knownTypes.Add(typeof(UserRankType), 380);
        knownTypes.Add(typeof(LandEventBroadcastType), 381);
        knownTypes.Add(typeof(RandomShopCategory), 382);
        knownTypes.Add(typeof(PaymentCountType), 383);
        knownTypes.Add(typeof(ReturnToMainReason), 384);
        knownTypes.Add(typeof(KeyValuePair<BuildingCategory, DateTime>), 385);
        knownTypes.Add(typeof(AccumulateType), 386);
        // DayOfWeek comes from System and is keyed directly at 387. It also appears as a type
        // argument in two pairs with their own numbers, 370 and 372.
        knownTypes.Add(typeof(DayOfWeek), 387);
        knownTypes.Add(typeof(KeyValuePair<GuildNpcContentsType, DateTime>), 388);
        knownTypes.Add(typeof(RealTimeConfirmType), 389);
        knownTypes.Add(typeof(BanReason), 390);
        knownTypes.Add(typeof(KeyValuePair<int, SharedBonusStat>), 391);
        knownTypes.Add(typeof(StageFinishReason), 392);
        // Nested constructed types work as keys too. This pair, whose value argument is
        // List<StageRewardItem>, is one Type at 393.
        knownTypes.Add(typeof(KeyValuePair<StageFinishRewardType, List<StageRewardItem>>), 393);
        knownTypes.Add(typeof(KeyValuePair<SDKType, string>), 394);
        knownTypes.Add(typeof(GreetingType), 395);
        knownTypes.Add(typeof(StageType), 396);
        knownTypes.Add(typeof(GuildNpcContentsType), 397);
        knownTypes.Add(typeof(SharedBonusStat), 398);
        knownTypes.Add(typeof(StageFinishRewardType), 399);
        // SDKType at 400 ends the run and is the largest value in the table. The last seven
        // entries give the type arguments GreetingType, StageType, GuildNpcContentsType,
        // SharedBonusStat, StageFinishRewardType and SDKType their own numbers, from 395 to 400.
        knownTypes.Add(typeof(SDKType), 400);
    }
}
