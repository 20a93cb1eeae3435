namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Message ids shared by client and server. Both sides must agree on every number, so an
    /// existing value must never change. Each member has an explicit value, so moving lines does
    /// not renumber anything.
    /// </summary>
    public enum CGPacketId
    {
        /// <summary>
        /// Group start and end markers are range bounds, not messages. The usable ids lie strictly
        /// between them: 2..127 here, 126 values per block.
        /// </summary>
        AbyssalTowerPacketGroupStart = 1,
        CG_AbyssalEnterStageReqPacketId = 2, // 심연의 탑 진행 시작 요청 패킷 id
        GC_AbyssalEnterStageAnsPacketId = 3, // 심연의 탑 진행 시작 응답 패킷 id
        CG_AbyssalFinishStageReqPacketId = 4, // 심연의 탑 진행 종료 요청 패킷 id
        GC_AbyssalFinishStageAnsPacketId = 5, // 심연의 탑 진행 종료 응답 패킷 id
        CG_AbyssalInfoReqPacketId = 6, // 심연의 탑 정보 요청 패킷 id
        GC_AbyssalInfoAnsPacketId = 7, // 심연의 탑 정보 응답 패킷 id
        CG_AbyssalMopUpReqPacketId = 8, // 심연의 탑 소탕 요청 패킷 id
        GC_AbyssalMopUpAnsPacketId = 9, // 심연의 탑 소탕 응답 패킷 id
        CG_AbyssalResetMopUpCountReqPacketId = 10, // 심연의 탑 소탕 초기화 요청 패킷 id
        GC_AbyssalResetMopUpCountAnsPacketId = 11, // 심연의 탑 소탕 초기화 응답 패킷 id
        GC_AbyssalMoveLevelNotifyPacketId = 12, // 심연의 탑 이동 Notify 패킷 id
        /// <summary>
        /// This end value is also the last value of block 0, so the next block starts one above it,
        /// at 129.
        /// </summary>
        AbyssalTowerPacketGroupEnd = 128,
        /// <summary>
        /// This block spans 129..256.
        /// </summary>
        AdminCommandPacketGroupStart = 129,
        CG_AdminCommandReqPacketId = 130, // 관리자 커맨드 요청 패킷 id
        GC_AdminCommandAnsPacketId = 131, // 관리자 커맨드 응답 패킷 id
        CG_AdminCommandNoTraceableReqPacketId = 132, // 관리자 커맨드 추적 불가 요청 패킷 id
        GC_PrintMessageNotifyPacketId = 133, // 공지 메시지 노티파이 패킷 id
        AdminCommandPacketGroupEnd = 256,
        /// <summary>
        /// This block spans 257..384.
        /// </summary>
        BattleFieldPacketGroupStart = 257,
        CG_SelectBattleFieldReqPacketId = 258, // 전장 차원 선택 요청 패킷 id
        GC_SelectBattleFieldAnsPacketId = 259, // 전장 차원 선택 응답 패킷 id
        CG_LoadBattleFieldSpotGuildCountReqPacketId = 260, // 전장 지역 선택시 접속인원 요청 패킷 id
        GC_LoadBattleFieldSpotGuildCountAnsPacketId = 261, // 전장 지역 선택시 접속인원 응답 패킷 id
        CG_SelectRandomBattleFieldReqPacketId = 262, // 통합 랜덤 던전 요청 패킷 id
        GC_SelectRandomBattleFieldAnsPacketId = 263, // 통합 랜덤 던전 응답 패킷 id
        GC_SelectBattleFieldNotiPacketId = 264, // 전장 차원 선택 노티 패킷 id
        BattleFieldPacketGroupEnd = 384,
        /// <summary>
        /// This block spans 385..512. The two request ids come first (386, 387) and their replies
        /// follow (388, 389), so here a request and its reply are two apart, not one.
        /// </summary>
        BillingPacketGroupStart = 385,
        CG_IosBillingReqPacketId = 386, // 애플 결재 요청 패킷 id
        CG_GoogleBillingReqPacketId = 387, // 구글 결재 요청 패킷 id
        GC_IosBillingAnsPacketId = 388, // 애플 결재 응답 패킷 id
        GC_GoogleBillingAnsPacketId = 389, // 구글 결재 응답 패킷 id
        CG_BillingResultReqPacketId = 390, // 결재 결과 요청 패킷 id
        GC_BillingResultAnsPacketId = 391, // 결재 결과 응답 패킷 id
        CG_BillingPurchaseReqPacketId = 392, // 결재 처리 요청 패킷 id
        GC_BillingPurchaseAnsPacketId = 393, // 결재 처리 응답 패킷 id
        BillingPacketGroupEnd = 512,
        /// <summary>
        /// This block spans 513..640.
        /// </summary>
        BuildingPacketGroupStart = 513,
        CG_HarvestMineReqPacketId = 514, // 광산 수확 요청 패킷 id
        GC_HarvestMineAnsPacketId = 515, // 광산 수확 응답 패킷 id
        GC_GenerateNotifyPacketId = 516, // 광산 적출량 갱신 노티파이 패킷 id
        CG_StartBuildingReqPacketId = 517, // 건물 건립 시작 요청 패킷 id
        GC_StartBuildingAnsPacketId = 518, // 건물 건립 시작 응답 패킷 id
        CG_EndBuildingReqPacketId = 519, // 건물 건립 종료 요청 패킷 id
        GC_EndBuildingAnsPacketId = 520, // 건물 건립 종료 응답 패킷 id
        CG_StartSearchReqPacketId = 521, // 건물 탐색 시작 요청 패킷 id
        GC_StartSearchAnsPacketId = 522, // 건물 탐색 시작 응답 패킷 id
        CG_EndSearchReqPacketId = 523, // 건물 탐색 종료 요청 패킷 id
        GC_EndSearchAnsPacketId = 524, // 건물 탐색 종료 응답 패킷 id
        CG_ChangeBuildingColorReqPacketId = 525, // 건물 색칠 요청 패킷 id
        GC_ChangeBuildingColorAnsPacketId = 526, // 건물 색칠 응답 패킷 id
        CG_MoveBuildingReqPacketId = 527, // 건물 이동 요청 패킷 id
        GC_MoveBuildingAnsPacketId = 528, // 건물 이동 응답 패킷 id
        CG_EraseBuildingReqPacketId = 529, // 건물 철거 요청 패킷 id
        GC_EraseBuildingAnsPacketId = 530, // 건물 철거 응답 패킷 id
        GC_MaxBuildingLevelNotifyPacketId = 531, // 건물 최대 레벨 알림 노티파이 패킷 id
        CG_SellBuildingReqPacketId = 532, // 건물 판매 요청 패킷 id
        GC_SellBuildingAnsPacketId = 533, // 건물 판매 응답 패킷 id
        BuildingPacketGroupEnd = 640,
        /// <summary>
        /// This block spans 641..768. It holds 642..681, so 682..767 are still free.
        /// </summary>
        CashPacketGroupStart = 641,
        CG_BuyCashItemReqPacketId = 642, // 캐쉬 아이템 구매 요청 패킷 id
        GC_BuyCashItemAnsPacketId = 643, // 캐쉬 아이템 구매 응답 패킷 id
        CG_CheckCashItemCountReqPacketId = 644, // 캐시 아이템 구매 정보 요청 패킷 id
        GC_CheckCashItemCountAnsPacketId = 645, // 캐시 아이템 구매 정보 응답 패킷 id
        CG_CashItemGameOrderNoReqPacketId = 646, // 캐시 인앱 상점 결재 요청 패킷 id
        GC_CashItemGameOrderNoAnsPacketId = 647, // 캐시 인앱 상점 결재 응답 패킷 id
        CG_UseCouponReqPacketId = 648, // 쿠폰 사용 요청 패킷 id
        GC_UseCouponAnsPacketId = 649, // 쿠폰 사용 응답 패킷 id
        GC_RecoveryApCountAnsPacketId = 650, // ap 회복량 구매 응답 패킷 id
        GC_NotifyBuyMagicStoneInfoPacketId = 651, // 매직스톤 충전소 매직스톤 구매 데이터 노티파이 패킷 id
        GC_NotifyUncompletedPurchaseItemId = 652, // 매직스톤 충전소 ios 이전 구매 데이터 노티파이 패킷 id
        CG_BuyCoinItemReqPacketId = 653, // 골드코인 구매 요청 패킷 id
        GC_BuyCoinItemAnsPacketId = 654, // 골드코인 구매 응답 패킷 id
        GC_BuyPackageItemAnsPacketId = 655, // 패키지 아이템 구매 응답 패킷 id
        CG_PackageItemCondRewardReqPacketId = 656, // 번들 아이템 달성 조건 리워드 요청 패킷 id
        GC_PackageItemCondRewardAnsPacketId = 657, // 번들 아이템 달성 조건 리워드 응답 패킷 id
        CG_RandomShopItemListReqPacketId = 658, // 랜덤 상점 정보 요청 패킷 id
        GC_RandomShopItemListAnsPacketId = 659, // 랜덤 상점 정보 응답 패킷 id
        CG_BuyRandomShopItemReqPacketId = 660, // 랜덤 상점 아이템 구매 요청 id
        GC_BuyRandomShopItemAnsPacketId = 661, // 랜덤 상점 아이템 구매 응답 id
        CG_ResetRandomShopReqPacketId = 662, // 랜덤 상점 아이템 구매 초기화
        /// <summary>
        /// Several entries from here on have no per-line comment. Their CG_/GC_ pairs still run
        /// request then reply, one apart.
        /// </summary>
        GC_ResetRandomShopAnsPacketId = 663,
        CG_CoinMapInfoReqPacketId = 664,
        GC_CoinMapInfoAnsPacketId = 665,
        CG_CashMapInfoReqPacketId = 666,
        GC_CashMapInfoAnsPacketId = 667,
        CG_PackageMapInfoReqPacketId = 668,
        GC_PackageMapInfoAnsPacketId = 669,
        CG_VIPMapInfoReqPacketId = 670, // VIP 상점 패키지 정보 요청
        GC_VIPMapInfoAnsPacketId = 671,  // VIP 상점 패키지 정보 응답
        CG_UpdateProvideRuleRewardReqPacketId = 672, // 상품 정책 리워드 요청 패킷 id
        GC_UpdateProvideRuleRewardAnsPacketId = 673, // 상품 정책 리워드 응답 패킷 id
        CG_PackageCondBuyItemCountReqPacketId = 674, // 패키지 구매 조건 수량 요청
        GC_PackageCondBuyItemCountAnsPacketId = 675, // 패키지 구매 조건 수량 응답
        CG_BuyItemCountReqPacketId = 676, // 구매 횟수 요청
        GC_BuyItemCountAnsPacketId = 677, // 구매 횟수 응답
        CG_EventShop7DayBuyReqPacketId = 678, // 7일 상점 구매
        GC_EventShop7DayBuyAnsPacketId = 679,
        CG_EventShop7DayItemListReqPacketId = 680,
        GC_EventShop7DayItemListAnsPacketId = 681,
        CashPacketGroupEnd = 768,
        /// <summary>
        /// This block spans 769..896.
        /// </summary>
        ChatMessagePacketGroupStart = 769,
        CG_ChangePublicChannelReqPacketId = 770, // 채팅 공용 채널 입장 요청 패킷 id
        GC_ChangePublicChannelAnsPacketId = 771, // 채팅 공용 채널 입장 응답 패킷 id
        CG_ChangeOutpostChannelReqPacketId = 772, // 채팅 초소 채널 입장 요청 패킷 id
        GC_ChangeOutpostChannelAnsPacketId = 773, // 채팅 초소 채널 입장 응답 패킷 id
        GC_LoginAnsNotifyPacketId = 774, // 초소 채널 로그인 완료 알림 패킷 id
        GC_SendMessageArrayNotifyPacketId = 775, // 배열형 메시지 노티파이 패킷 id
        GC_StartRankCalcNotifyPacketId = 776, // 랭킹 계산시작 노티파이 패킷 id
        GC_EndRankCalcNotifyPacketId = 777, // 랭킹 계산종료 노티파이 패킷 id
        GC_EnterGuildChannelNotiPacketId = 778,
        CG_OutpostLoginReqPacketId = 779, // 초소 채널 로그인 요청 패킷 id
        GC_OutpostLoginAnsPacketId = 780, // 초소 채널 로그인 응답 패킷 id
        CG_OutpostLogoutReqPacketId = 781, // 초소 채널 로그아웃 요청 패킷 id
        GC_ChatRestrictPlayerLevelAnsPacketId = 782, // 채팅 가능 레벨 응답 패킷 id
        CG_SearchWhisperUserReqPacketId = 783, // 귓속말 상대방 찾기 요청 패킷 id
        GC_SearchWhisperUserAnsPacketId = 784, // 귓속말 상대방 찾기 응답 패킷 id
        CG_ReconnectChatServerInfoReqPacketId = 785, // 채팅서버 재연결을 위한 정보 요청 패킷 id
        GC_ReconnectChatServerInfoAnsPacketId = 786, // 채팅서버 재연결을 위한 정보 응답 패킷 id
        ChatMessagePacketGroupEnd = 896,
        /// <summary>
        /// This block spans 897..1024.
        /// </summary>
        DevelopPacketGroupStart = 897,
        CG_DevelopDonateReqPacketId = 898, // 발전 기부 요청 패킷 id
        GC_DevelopDonateAnsPacketId = 899, // 발전 기부 응답 패킷 id
        CG_DevelopDonateResetReqPacketId = 900, // 발전 기부 초기화 요청 패킷 id
        GC_DevelopDonateResetAnsPacketId = 901, // 발전 기부 초기화 응답 패킷 id
        CG_DevelopGetRewardReqPacketId = 902, // 발전 보상 획득 요청 패킷 id
        GC_DevelopGetRewardAnsPacketId = 903, // 발전 보상 획득 응답 패킷 id
        GC_DevelopRewardRecvNotifyPacketId = 904, // 발전 보상 획득 가능 나티파이 패킷 id
        DevelopPacketGroupEnd = 1024,
        /// <summary>
        /// This block spans 1025..1152.
        /// </summary>
        DispatchPacketGroupStart = 1025,
        CG_LoadDispatchReqPacketId = 1026, // 도전 정보 요청 패킷 id
        GC_LoadDispatchAnsPacketId = 1027, // 도전 정보 응답 패킷 id
        CG_StartDispatchReqPacketId = 1028, // 도전 시작 요청 패킷 id
        GC_StartDispatchAnsPacketId = 1029, // 도전 시작 응답 패킷 id
        CG_EndDispatchReqPacketId = 1030, // 도전 완료 요청 패킷 id
        GC_EndDispatchAnsPacketId = 1031, // 도전 완료 응답 패킷 id
        CG_CancelDispatchReqPacketId = 1032, // 도전 취소 요청 패킷 id
        GC_CancelDispatchAnsPacketId = 1033, // 도전 취소 응답 패킷 id
        DispatchPacketGroupEnd = 1152,
        /// <summary>
        /// This block spans 1153..1280. All requests 1154..1164 come first and the replies start at
        /// 1165, so a request's reply is not its id plus one. For example, search is 1154 and its
        /// reply is 1165.
        /// </summary>
        FriendPacketGroupStart = 1153,
        CG_SearchFriendReqPacketId = 1154, // 친구 찾기 요청 패킷 id
        CG_RequestFriendReqPacketId = 1155, // 친구 신청 요청 패킷 id
        CG_ApprovalFriendReqPacketId = 1156, // 친구 승인 요청 패킷 id
        CG_RefuseFriendReqPacketId = 1157, // 친구 거절 요청 패킷 id
        CG_DeleteFriendReqPacketId = 1158, // 친구 삭제 요청 패킷 id
        CG_SendFriendListReqPacketId = 1159, // 친구리스트 받기 요청 패킷 id
        CG_SendApprovalFriendListReqPacketId = 1160, // 친구승인 리스트 받기 요청 패킷 id
        CG_NewFriendMarkReqPacketId = 1161, // 새 친구 마크 요청 패킷 id
        CG_VisitReqPacketId = 1162, // 친구마을 방문 요청 패킷 id
        CG_PcInfoReqPacketId = 1163, // 상대방 정보 요청 패킷 id
        CG_FriendRecommendListReqPacketId = 1164, // 친구 추천 리스트 요청 패킷 id
        /// <summary>
        /// The replies start here and follow the request order above, sometimes with an extra data
        /// message in between. For example, 1165 and 1166 both answer the search request 1154.
        /// </summary>
        GC_SearchFriendAnsPacketId = 1165, // 친구 찾기 응답 패킷 id
        GC_SearchFriendDataAnsPacketId = 1166, // 친구 찾기 응답 패킷 id
        GC_RequestFriendAnsPacketId = 1167, // 친구 신청 응답 패킷 id
        GC_ApprovalFriendAnsPacketId = 1168, // 친구 승인 응답 패킷 id
        GC_ApprovalFriendDataAnsPacketId = 1169, // 친구 승인 응답 패킷 id
        GC_RefuseFriendAnsPacketId = 1170, // 친구 거절 응답 패킷 id
        GC_RefuseFriendDataAnsPacketId = 1171, // 친구 거절 응답 패킷 id
        GC_DeleteFriendAnsPacketId = 1172, // 친구 삭제 응답 패킷 id
        GC_SendFriendListDataAnsPacketId = 1173, // 친구리스트 받기 응답 패킷 id
        GC_SendApprovalFriendListDataAnsPacketId = 1174, // 친구승인 리스트 받기 응답 패킷 id
        GC_NewFriendMarkAnsPacketId = 1175, // 새 친구 마크 응답 패킷 id
        GC_VisitAnsPacketId = 1176, // 친구마을 방문 응답 패킷 id
        GC_PcInfoAnsPacketId = 1177, // 상대방 정보 응답 패킷 id
        GC_UpdateFriendInfoNotifyPacketId = 1178, // 상대방 정보 갱신 notify 패킷 id
        /// <summary>
        /// From here, request and reply sit next to each other again.
        /// </summary>
        CG_TownPcDataListReqPacketId = 1179, // 마을에 입장해있는 Pc Data 리스트 요청 패킷 id
        GC_TownPcDataListNotifyPacketId = 1180, // 마을에 입장해있는 Pc Data 리스트 요청 반환 노티 패킷 id
        GC_GiveLandBlessAnsPacketId = 1181,
        GC_FriendRecommendListAnsPacketId = 1182, // 친구 추천 요청
        CG_GiveFriendShipPointReqPacketId = 1183,
        GC_GiveFriendShipPointAnsPacketId = 1184,
        CG_GiveAllFriendShipPointReqPacketId = 1185,
        GC_GiveAllFriendShipPointAnsPacketId = 1186,
        GC_RefuseFriendNotifyPacketId = 1187,
        CG_FriendNpcCacheDataReqPacketId = 1188, // 다른 사용자의 Npc 캐시 데이터 요청 패킷 id
        GC_FriendNpcCacheDataAnsPacketId = 1189, // 다른 사용자의 Npc 캐시 데이터 응답 패킷 id
        CG_FriendPcCacheDataReqPacketId = 1190, // 다른 사용자의 Pc 캐시 데이터 요청 패킷 id
        GC_FriendPcCacheDataAnsPacketId = 1191, // 다른 사용자의 Pc 캐시 데이터 응답 패킷 id
        GC_ReceiveFriendShipNotifyPacketId = 1192, // 친애도 받음 알림 패킷 id
        GC_ApprovalFriendNotifyPacketId = 1193, // 친구 성사 알림 패킷 id
        FriendPacketGroupEnd = 1280,
        /// <summary>
        /// This block spans 1281..1408. Only one id is used.
        /// </summary>
        GoddessPacketGroupStart = 1281,
        GC_UpdateGoddessExpireTimeAnsPacketId = 1282,
        GoddessPacketGroupEnd = 1408,
        /// <summary>
        /// This block spans 1409..1536.
        /// </summary>
        GuildLandPacketGroupStart = 1409,
        CG_AskHelpLandProduceReqPacketId = 1410,
        GC_AskHelpLandProduceAnsPacketId = 1411,
        CG_GetHelpLandListReqPacketId = 1412,
        GC_GetHelpLandListAnsPacketId = 1413,
        CG_AcceptHelpLandProduceReqPacketId = 1414,
        GC_AcceptHelpLandProduceAnsPacketId = 1415,
        CG_AcceptAllHelpLandProduceReqPacketId = 1416,
        GC_AcceptAllHelpLandProduceAnsPacketId = 1417,
        GuildLandPacketGroupEnd = 1536,
        /// <summary>
        /// This block spans 1537..1664.
        /// </summary>
        GuildNpcPacketGroupStart = 1537,
        CG_GuildShareNpcInfoReqPacketId = 1538,
        GC_GuildShareNpcInfoAnsPacketId = 1539,
        CG_GuildShareNpcListReqPacketId = 1540,
        GC_GuildShareNpcListAnsPacketId = 1541,
        CG_GuildShareNpcRegisterMyNpcReqPacketId = 1542,
        GC_GuildShareNpcRegisterMyNpcAnsPacketId = 1543,
        GC_GuildNpcUseNotifyPacketId = 1544,
        GuildNpcPacketGroupEnd = 1664,
        /// <summary>
        /// This block spans 1665..1792.
        /// </summary>
        GuildPacketGroupStart = 1665,
        CG_GuildCreateReqPacketId = 1666, // 길드 생성 요청 패킷 id
        GC_GuildCreateAnsPacketId = 1667, // 길드 생성 응답 패킷 id
        CG_GuildSearchReqPacketId = 1668, // 길드 검색 요청 패킷 id
        GC_GuildSearchAnsPacketId = 1669, // 길드 검색 응답 패킷 id
        CG_GuildJoinReqPacketId = 1670, // 길드 가입 요청 패킷 id
        GC_GuildJoinAnsPacketId = 1671, // 길드 가입 응답 패킷 id
        CG_GuildWantJoinReqPacketId = 1672, // 길드 가입 신청 요청 패킷 id
        GC_GuildWantJoinAnsPacketId = 1673, // 길드 가입 신청 응답 패킷 id
        CG_GuildJoinCancelReqPacketId = 1674, // 길드 가입 신청 취소 요청 패킷 id
        GC_GuildJoinCancelAnsPacketId = 1675, // 길드 가입 신청 취소 응답 패킷 id
        CG_GuildJoinRequestListReqPacketId = 1676, // 길드 가입 신청 리스트 요청 패킷 id
        GC_GuildJoinRequestListAnsPacketId = 1677, // 길드 가입 신청 리스트 응답 패킷 id
        CG_GuildJoinDecisionReqPacketId = 1678, // 길드 가입 승인/거절 요청 패킷 id
        GC_GuildJoinDecisionAnsPacketId = 1679, // 길드 가입 승인/거절 응답 패킷 id
        CG_GuildLeaveReqPacketId = 1680, // 길드 탈퇴 요청 패킷 id
        GC_GuildLeaveAnsPacketId = 1681, // 길드 탈퇴 응답 패킷 id
        CG_GuildKickReqPacketId = 1682, // 길드 추방 요청 패킷 id
        GC_GuildKickAnsPacketId = 1683, // 길드 추방 응답 패킷 id
        CG_GuildChangeMasterReqPacketId = 1684, // 길드 길드장 변경 요청 패킷 id
        GC_GuildChangeMasterAnsPacketId = 1685, // 길드 길드장 변경 응답 패킷 id
        GC_GuildChangeMasterNotifyPacketId = 1686, // 길드장 변경 노티파이 패킷 id
        GC_GuildChangeNameNotifyPacketId = 1687, // 길드명 변경 노티파이 패킷 id
        CG_GuildDismissReqPacketId = 1688, // 길드 해체 요청 패킷 id
        GC_GuildDismissAnsPacketId = 1689, // 길드 해체 응답 패킷 id
        CG_GuildGetInfoReqPacketId = 1690, // 길드 정보 요청 패킷 id
        GC_GuildGetInfoAnsPacketId = 1691, // 길드 정보 응답 패킷 id
        CG_GuildUpdateIntroReqPacketId = 1692, // 길드 소개문 변경 요청 패킷 id
        GC_GuildUpdateIntroAnsPacketId = 1693, // 길드 소개문 변경 응답 패킷 id
        CG_GuildChangeNameReqPacketId = 1694, // 길드명 변경 요청 패킷 id
        GC_GuildChangeNameAnsPacketId = 1695, // 길드 이름 변경 응답 패킷 id
        CG_GuildUpdateNoticeReqPacketId = 1696, // 길드 공지 변경 요청 패킷 id
        GC_GuildUpdateNoticeAnsPacketId = 1697, // 길드 공지 변경 응답 패킷 id
        GC_GuildJoinAcceptedNotifyPacketId = 1698, // 길드 가입 승인 노티파이 패킷 id
        GC_GuildJoinRefusedNotifyPacketId = 1699, // 길드 가입 거절 노티파이 패킷 id
        GC_GuildKickedNotifyPacketId = 1700, // 길드 추방 노티파이 패킷 id
        GC_GuildNewPositionNotifyPacketId = 1701, // 길드 직급 변경 노티파이 패킷 id
        CG_GuildNewMarkReqPacketId = 1702, // 길드 마크 변경 요청 패킷 id
        GC_GuildNewMarkAnsPacketId = 1703, // 길드 마크 변경 응답 패킷 id
        CG_GuildRecommendListReqPacketId = 1704, // 추천 길드 리스트 요청 패킷 id
        GC_GuildRecommendListAnsPacketId = 1705, // 추천 길드 리스트 응답 패킷 id
        CG_GuildLogReqPacketId = 1706, // 길드 로그 요청 패킷 id
        GC_GuildLogAnsPacketId = 1707, // 길드 로그 응답 패킷 id
        GC_GuildLevelNotifyPacketId = 1708, // 길드 레벨 변경 노티파이 패킷 id
        CG_MyGuildGetInfoReqPacketId = 1709, // 내 길드 정보 요청 패킷 id
        GC_MyGuildGetInfoAnsPacketId = 1710, // 내 길드 정보 응답 패킷 id
        GC_GuildSkillLevelNotifyPacketId = 1711, // 길드 스킬 레벨 변경 노티파이 패킷 id
        CG_GuildWorldBossReqPacketId = 1712, // 보스전 시작 요청
        CG_PickGuildWarReqPacketId = 1713, // 연맹전 선발
        GC_PickGuildWarAnsPacketId = 1714,
        GuildPacketGroupEnd = 1792,
        /// <summary>
        /// This block spans 1793..1920.
        /// </summary>
        GuildSkillPacketGroupStart = 1793,
        CG_GuildSkillInfoReqPacketId = 1794, // 길드 스킬 정보 요청 패킷 id
        GC_GuildSkillInfoAnsPacketId = 1795, // 길드 스킬 정보 응답 패킷 id
        CG_GuildDonateSkillReqPacketId = 1796, // 길드 스킬 기부 요청 패킷 id
        GC_GuildDonateSkillAnsPacketId = 1797, // 길드 스킬 기부 응답 패킷 id
        CG_GuildDonateRefillReqPacketId = 1798, // 길드 스킬 기부 초기화 요청 패킷 id
        GC_GuildDonateRefillAnsPacketId = 1799, // 길드 스킬 기부 초기화 응답 패킷 id
        GuildSkillPacketGroupEnd = 1920,
        /// <summary>
        /// This block spans 1921..2048.
        /// </summary>
        GuildWarPacketGroupStart = 1921,
        CG_GuildWarGetStageInfoReqPacketId = 1922, // 길드전 스테이지 정보 요청 패킷 id
        GC_GuildWarGetStageInfoAnsPacketId = 1923, // 길드전 스테이지 정보 응답 패킷 id
        CG_GuildWarSelectStageReqPacketId = 1924, // 길드전 스테이지 선택 요청 패킷 id
        /// <summary>
        /// The reply to 1924 is 1937, at the end of the list, not 1925.
        /// </summary>
        CG_GuildWarGetStageBoardReqPacketId = 1925, // 길드전 스테이지 참가 상황 정보 요청 패킷 id
        GC_GuildWarGetStageBoardAnsPacketId = 1926, // 길드전 스테이지 참가 상황 정보 응답 패킷 id
        CG_GuildWarGetTargetReqPacketId = 1927, // 길드전 대전 상대방 정보 요청 패킷 id
        GC_GuildWarGetTargetAnsPacketId = 1928, // 길드전 대전 상대방 정보 응답 패킷 id
        GC_GuildWarInvitationNotifyPacketId = 1929, // 길드전 초청장 도착 노티파이 패킷 id
        CG_GuildWarInvitationAcceptReqPacketId = 1930, // 길드전 초청장 수락 요청 패킷 id
        GC_GuildWarInvitationAcceptAnsPacketId = 1931, // 길드전 초청장 수락 응답 패킷 id
        CG_GuildWarInvitationRefuseReqPacketId = 1932, // 길드전 초청장 거절 요청 패킷 id
        GC_GuildWarInvitationRefuseAnsPacketId = 1933, // 길드전 초청장 거절 응답 패킷 id
        GC_EndGuildWarNotiPacketId = 1934, // 길드전 종료 노티파이 패킷 id
        CG_GuildWarInfoDataReqPacketId = 1935, // 길드전 정보 요청 패킷 id
        GC_GuildWarInfoDataAnsPacketId = 1936, // 길드전 정보 응답 패킷 id
        /// <summary>
        /// This is the reply to the stage-select request 1924.
        /// </summary>
        GC_GuildWarSelectStageAnsPacketId = 1937, // 길드전 스테이지 선택 응답 패킷 id
        GuildWarPacketGroupEnd = 2048,
        /// <summary>
        /// This block spans 2049..2176. It holds 2050..2131, which leaves 2132..2175 free.
        /// </summary>
        ItemPacketGroupStart = 2049,
        /// <summary>
        /// Requests 2050..2052 come first and their replies are 2057..2059, in the same order, so
        /// each reply is 7 above its request.
        /// </summary>
        CG_UpgradeEquipLevelReqPacketId = 2050, // 아이템 레벨 강화 요청 패킷 id
        CG_UpgradeEquipGradeReqPacketId = 2051, // 아이템 속성 강화 요청 패킷 id
        CG_SellItemListReqPacketId = 2052, // 아이템 판매 요청 패킷 id
        GC_SyncEquipItemNotifyPacketId = 2053, // 아이템 갱신 노티파이 패킷 id
        GC_DeleteItemNotifyPacketId = 2054, // 아이템 삭제 노티파이 패킷 id
        CG_InvenItemDetailInfoReqPacketId = 2055, // 아이템 세부 정보 요청 패킷 id
        GC_InvenItemDetailInfoAnsPacketId = 2056, // 아이템 세부 정보 응답 패킷 id
        GC_UpgradeEquipLevelAnsPacketId = 2057, // 아이템 레벨 강화 응답 패킷 id
        GC_UpgradeEquipGradeAnsPacketId = 2058, // 아이템 기능 강화 응답 패킷 id
        GC_SellItemListAnsPacketId = 2059, // 아이템 판매 응답 패킷 id
        CG_EquipItemReqPacketId = 2060, // 아이템 착용 요청 패킷 id
        GC_EquipItemAnsPacketId = 2061, // 아이템 착용 응답 패킷 id
        CG_EquipItemListReqPacketId = 2062, // 착용 중인 아이템 리스트 요청 패킷 id
        GC_EquipItemListAnsPacketId = 2063, // 착용 중인 아이템 리스트 응답 패킷 id
        CG_UnequipItemReqPacketId = 2064, // 아이템 착용 해제 요청 패킷 id
        GC_UnequipItemAnsPacketId = 2065, // 아이템 착용 해제 응답 패킷 id
        CG_UseManyCubeItemReqPacketId = 2066, // 큐브 조합 요청 패킷 id
        GC_UseManyCubeItemAnsPacketId = 2067, // 큐브 조합 응답 패킷 id
        GC_CubeResultAnsPacketId = 2068, // 큐브 조합 결과 응답 패킷 id
        CG_ExtendInventoryReqPacketId = 2069, // 인벤토리 확장 요청 패킷 id
        GC_ExtendInventoryAnsPacketId = 2070, // 인벤토리 확잔 응답 패킷 id
        CG_MoveToDepotReqPacketId = 2071, // 보관함 이동 요청 패킷 id
        GC_MoveToDepotAnsPacketId = 2072, // 보관함 이동 응답 패킷 id
        CG_ReplaceItemSetReqPacketId = 2073, // 세트 번호 변경 요청 패킷 id
        GC_ReplaceItemSetAnsPacketId = 2074, // 세트 번호 변경 응답 패킷 id
        CG_CastEtherealBoxReqPacketId = 2075, // 에테리얼 박스 캐스팅 요청 패킷 id
        GC_CastEtherealBoxAnsPacketId = 2076, // 에테리얼 박스 캐스팅 응답 패킷 id
        CG_CombineAttributePieceReqPacketId = 2077, // 옵션 조각 조합 요청 패킷 id
        GC_CombineAttributePieceAnsPacketId = 2078, // 옵션 조각 조합 응답 패킷 id
        CG_CombineAssetReqPacketId = 2079, // 재화 조합 요청 패킷 id
        GC_CombineAssetAnsPacketId = 2080, // 재화 조합 응답 패킷 id
        CG_ItemPowerUpReqPacketId = 2081, // 아이템 파워업 요청 패킷 id
        GC_ItemPowerUpAnsPacketId = 2082, // 아이템 파워업 응답 패킷 id
        CG_UnequipItemAllReqPacketId = 2083, // 아이템 전부 착용 해제 요청 패킷 id
        GC_UnequipItemAllAnsPacketId = 2084, // 아이템 전부 착용 해제 응답 패킷 id
        CG_ComposeSoulStoneAssetReqPacketId = 2085, // 소울스톤 조합 및 강화 요청 패킷 id
        GC_ComposeSoulStoneAssetAnsPacketId = 2086, // 소울스톤 조합 및 강화 응답 패킷 id
        CG_SellAssetReqPacketId = 2087, // 에셋 판매 요청 패킷 id
        GC_SellAssetAnsPacketId = 2088, // 에셋 판매 응답 패킷 id
        CG_ItemBreakLimitReqPacketId = 2089, // 아이템 한계 돌파 요청패킷 id
        GC_ItemBreakLimitAnsPacketId = 2090, // 아이템 한계 돌파 응답패킷 id
        CG_ItemComposeReqPacketId = 2091, // 아이템 조합 요청 패킷 id
        GC_ItemComposeAnsPacketId = 2092, // 아이템 조합 응답 패킷 id
        CG_ChangeRarityReqPacketId = 2093, // 아이템 등급업 요청 패킷 id
        GC_ChangeRarityAnsPacketId = 2094, // 아이템 등급업 응답 패킷 id
        CG_ConfirmChangeRarityReqPacketId = 2095, // 아이템 등급업 최종 결과 요청 패킷 id
        GC_ConfirmChangeRarityAnsPacketId = 2096, // 아이템 등급업 최종 결과 응답 패킷 id
        CG_DetermineLevelItemReqPacketId = 2097, // 아이템 결정 요청 패킷 id
        GC_DetermineLevelItemAnsPacketId = 2098, // 아이템 결정 응답 패킷 id
        CG_UseLockSubStatItemReqPacketId = 2099, // 아이템 보조스텟 잠금 요청 패킷 id
        GC_UseLockSubStatItemAnsPacketId = 2100, // 아이템 보조스텟 잠금 응답 패킷 id
        CG_ConfirmItemReqPacketId = 2101,
        GC_ConfirmItemAnsPacketId = 2102,
        GC_RefreshSaleShopDataNotifyPacketId = 2103, // 유효 기간 바뀐 세일 상품 갱신 노티파이 패킷 id
        GC_RefreshOperationEventNotifyPacketId = 2104, // 유효 기간 바뀐 운영 이벤트 갱신 노티파이 패킷 id
        GC_RefreshBingoEventNotifyPacketId = 2105, // 유효 기간 바뀐 빙고 이벤트 갱신 노티파이 패킷 id
        GC_RefreshPhoneNumberEventNotifyPacketId = 2106, // 유효 기간 바뀐 전화번호 이벤트 갱신 노티파이 패킷 id
        GC_RefreshLobbyIconDataNotifyPacketId = 2107, // 유효 기간 바뀐 로비 아이콘 갱신 노티파이 패킷 id
        GC_RefreshLoginBonusNotifyPacketId = 2108, // 유효 기간 바뀐 로그인 보너스 갱신 노티파이 패킷 id
        GC_RefreshConnectionTimeBonusNotifyPacketId = 2109, // 유효 기간 바뀐 연속 접속 보너스 갱신 노티파이 패킷 id
        GC_RefreshEventOpenTimeNotifyPacketId = 2110, // 각종 이벤트, 행운, 세일 상품 등 유효 기간 갱신 노티파이 패킷 id
        CG_LoadEquipItemByPageIndexReqPacketId = 2111, // 페이지별 아이템 정보 요청 패킷 id
        GC_LoadEquipItemByPageIndexAnsPacketId = 2112, // 페이지별 아이템 정보 응답 패킷 id
        CG_UseItemReqPacketId = 2113, // 아이템 사용 요청 패킷 id
        GC_UseItemAnsPacketId = 2114, // 아이템 사용 응답 패킷 id
        CG_CheckPeriodItemReqPacketId = 2115, // 기간제 아이템 상태 확인 요청 패킷 id
        GC_CheckPeriodItemAnsPacketId = 2116, // 기간제 아이템 상태 확인 응답 패킷 id
        GC_ExpireItemListNotifyPacketId = 2117, // 만기된 아이템 목록 노티파이 패킷 id
        GC_HonorTitleNotifyPacketId = 2118, // 명예 칭호 획득 노티파이 패킷 id
        GC_ExpireHonorTitleNotifyPacketId = 2119, // 명예 칭호 만료 노티파이 패킷 id
        CG_SelectHonorTitleReqPacketId = 2120, // 명예 칭호 착용 요청 패킷 id
        GC_SelectHonorTitleAnsPacketId = 2121, // 명예 칭호 착용 응답 패킷 id
        CG_HonorTitleListReqPacketId = 2122, // 명예 칭호 목록 요청 패킷 id
        GC_HonorTitleListAnsPacketId = 2123, // 명예 칭호 목록 응답 패킷 id
        CG_CheckHonorTitleExpireReqPacketId = 2124, // 명예 칭호 만료 확인 요청 패킷 id
        GC_CheckHonorTitleExpireAnsPacketId = 2125, // 명예 칭호 만료 확인 응답 패킷 id
        CG_ExchangeShopBonusPointReqPacketId = 2126, // 장수 상점 보너스 포인트 교환 요청 패킷 id
        GC_ExchangeShopBonusPointAnsPacketId = 2127, // 장수 상점 보너스 포인트 교환 응답 패킷 id
        CG_ContentsGuideRewardReqPacketId = 2128, // 콘텐츠 가이드 보상 요청 패킷 id
        GC_ContentsGuideRewardAnsPacketId = 2129, // 콘텐츠 가이드 보상 응답 패킷 id
        CG_ContentsGuideReqPacketId = 2130, // 콘텐츠 가이드 요청 패킷 id
        GC_ContentsGuideAnsPacketId = 2131, // 콘텐츠 가이드 응답 패킷 id
        ItemPacketGroupEnd = 2176,
        /// <summary>
        /// This block spans 2177..2304.
        /// </summary>
        LandPacketGroupStart = 2177,
        GC_LoadLandDataAnsPacketId = 2178, // 토지 정보 응답 패킷 id
        /// <summary>
        /// The create and delete ids carry neither Req nor Ans. They are server-to-client messages
        /// with no request of their own, apart from the delete request 2180.
        /// </summary>
        GC_CreateLandPacketId = 2179, // 토지 생성 패킷 id
        CG_DeleteLandReqPacketId = 2180, // 토지 삭제 요청 패킷 id
        GC_DeleteLandPacketId = 2181, // 토지 삭제 패킷 id
        CG_TakeLandProductReqPacketId = 2182, // 토지 적출량 획득 요청 패킷 id
        GC_TakeLandProductAnsPacketId = 2183, // 토지 적출량 획득 응답 패킷 id
        GC_LandUpdatePacketId = 2184, // 토지 갱신 패킷 id
        GC_NotifyHelpAnsPacketId = 2185, // 알림 메시지 응답 패킷 id
        CG_LandGetInstantCostReqPacketId = 2186,
        GC_LandGetInstantCostAnsPacketId = 2187,
        CG_LandDetailInfoReqPacketId = 2188, // 토지 상세 정보 요청 패킷 id
        GC_LandDetailInfoAnsPacketId = 2189, // 토지 상세 정보 응답 패킷 id
        CG_DisassmbleLandReqPacketId = 2190, // 토지 분해 요청 패킷 id
        GC_DisassmbleLandAnsPacketId = 2191, // 토지 분해 응답 패킷 id
        CG_LoadMyLandEventReqPacketId = 2192, // 토지 이벤트 정보 요청 패킷 id
        GC_LandEventNotifyPacketId = 2193, // 토지 이벤트 정보 노티파이 패킷 id
        CG_LoadLandEventShareReqPacketId = 2194, // 토지 공개 이벤트 정보 요청 패킷 id
        GC_LoadLandEventShareAnsPacketId = 2195, // 토지 공개 이벤트 정보 응답 패킷 id
        CG_LoadLandEventShareOneReqPacketId = 2196, // 토지 공개 이벤트 단일 요청 패킷 id
        GC_LoadLandEventShareOneAnsPacketId = 2197, // 토지 공개 이벤트 단일 응답 패킷 id
        GC_LandRecvHelpNotifyPacketId = 2198, // 토지 도움 요청 데이터 변경 알림 패킷 id
        GC_LandEventFinishNotifyPacketId = 2199, // 토지 이벤트 마감 알림 패킷 id
        GC_LandEventOccurInfoNotifyPacketId = 2200, // 발생한 토지 이벤트 정보 알림 패킷 id
        CG_LoadLandEventHistoryReqPacketId = 2201, // 토지 이벤트 히스토리 요청 패킷 id
        GC_LoadLandEventHistoryAnsPacketId = 2202, // 토지 이벤트 히스토리 응답 패킷 id
        GC_FriendFinishLandEventNotiPacketId = 2203, // 토지 이벤트 마감 알림 패킷 id
        LandPacketGroupEnd = 2304,
        /// <summary>
        /// This block spans 2305..2432.
        /// </summary>
        LoginPacketGroupStart = 2305,
        /// <summary>
        /// The request ids 2306..2310 and 2312 come before their replies, which are scattered
        /// through 2311..2322. For example, login 2306 is answered by 2313 and PC creation 2309 by
        /// 2319.
        /// </summary>
        CG_LoginReqPacketId = 2306, // 로그인 요청 패킷 id
        CG_DevLoginReqPacketId = 2307, // 개발자 로그인 요청 패킷 id
        CG_ReconnectPacketId = 2308, // 재접속 요청 패킷 id
        CG_CreatePcReqPacketId = 2309, // PC 생성 요청 패킷 id
        CG_DeleteUserReqPacketId = 2310, // PC 삭제 요청 패킷 id
        GC_DeleteUserAnsPacketId = 2311, // PC 삭제 응답 패킷 id
        CG_CheckNameReqPacketId = 2312, // PC 이름 중복 확인 요청 패킷 id
        GC_LoginAnsPacketId = 2313, // 로그인 응답 패킷 id
        GC_ReconnectAnsPacketId = 2314, // 재접속 응답 패킷 id
        CG_LoginDataReqPacketId = 2315, // 로그인 정보 요청 패킷 id
        GC_LoginDataAnsPacketId = 2316, // 로그인 정보 응답 패킷 id
        CG_HistoryDataReqPacketId = 2317, // 최근 이용 정보 요청 패킷 id
        GC_HistoryDataAnsPacketId = 2318, // 최근 이용 정보 응답 패킷 id
        GC_CreatePcAnsPacketId = 2319, // PC 생성 응답 패킷 id
        GC_RequestAnsPacketId = 2320, // 요청 응답 패킷 id
        GC_DeletePcAnsPacketId = 2321, // PC 삭제 응답 패킷 id
        GC_CheckNameAnsPacketId = 2322, // PC 이름 중복 확인 응답 패킷 id
        GC_ReturnToMainPacketId = 2323, // 메인으로 돌아가기 요청 패킷 id
        GC_SendSimplePopupMessagePacketId = 2324, // 간단한 팝업창 메시지 노티파이 패킷 id
        GC_AnnouncementMessagePacketId = 2325, // 공지사항 메시지 노티파이 패킷 id
        GC_RemoveAnnouncementMessagePacketId = 2326, // 공지사항 메시지 삭제 노티파이 패킷 id
        CG_TerminateAppPacketId = 2327, // ios app 종료 패킷 id
        CG_ChangeVendorReqPacketId = 2328, // 벤더 변경 요청 패킷 id
        GC_ChangeVendorAnsPacketId = 2329, // 벤더 변경 응답 패킷 id
        CG_UpdateProfileImageUrlReqPacketId = 2330, // 프로필 이미지 Url 변경 요청 패킷 id
        GC_UpdateProfileImageUrlAnsPacketId = 2331, // 프로필 이미지 Url 변경 응답 패킷 id
        CG_UpdateServerTimeReqPacketId = 2332, // 서버 시간 갱신 요청 패킷 id
        CG_UpdateServerTimeNontraceableReqPacketId = 2333, // 서버 시간 갱신 요청 패킷 id (게임 맵에서 사용)
        GC_UpdateServerTimeAnsPacketId = 2334, // 서버 시간 갱신 응답 패킷 id
        GC_NotifyPatchPacketId = 2335,//패치 노티파이 패킷 id
        GC_NotifyChangeConfigPacketId = 2336, // 콘피그 변경사항 갱신 노티파이 패킷 id

        /// <summary>
        /// The blank lines only group related ids. The numbering runs on without a gap from 2336 to
        /// 2337.
        /// </summary>
        GC_SendConnectChatServerPacketId = 2337,//채팅서버 연결
        CG_TargetChatServerReqPacketId = 2338, // 채팅서버로 연결 요청
        GC_DisConnectChatServerPacketId = 2339, //채팅서버 연결 끊음

        CG_ProhibitedWordListPacketId = 2340, // 금칙어 리스트 요청 패킷 id
        GC_ProhibitedWordListPacketId = 2341, // 금칙어 리스트 응답 패킷 id
        GC_RefreshProhibitedWordPacketId = 2342, // 금칙어 리스트 변경 노티파이 패킷 id

        CG_ClientMarkReqPacketId = 2343, // 클라이언트 마크 요청 패킷 id
        GC_ClientMarkResPacketId = 2344, // 클라이언트 마크 응답 패킷 id

        CG_WorldBossTimeReqPacketId = 2345, // 보스전 남은 시간 요청 패킷 id
        GC_WorldBossTimeAnsPacketId = 2346, // 보스전 남은 시간 응답 패킷 id
        CG_WorldBossFinishUserNameReqPacketId = 2347, // 보스전 마지막 격파 사용자 이름 요청 패킷 id
        GC_WorldBossFinishUserNameAnsPacketId = 2348, // 보스전 마지막 격파 사용자 이름 응답 패킷 id

        CG_LoginQuestDataReqPacketId = 2349, //로그인했을 때 서버에 전송해주어야 하는 퀘스트 정보 패킷
        CG_LoginAssetDataReqPacketId = 2350, //로그인했을 때 서버에 전송해주어야 하는 에셋 정보 패킷

        CG_StartLatencyReqPacketId = 2351, // 핑 체크
        CG_LatencyReqPacketId = 2352, // 핑
        GC_LatencyAnsPacketId = 2353, // 핑 응답

        /// <summary>
        /// 2354 is the highest id used in this block, so 2355..2431 are free.
        /// </summary>
        GC_SecurityInfoNotifyPacketId = 2354,
        LoginPacketGroupEnd = 2432,
        /// <summary>
        /// This block spans 2433..2560. The read and delete requests 2436 and 2437 are answered by
        /// 2438 and 2439.
        /// </summary>
        MailPacketGroupStart = 2433,
        CG_LoadMailReqPacketId = 2434, // 메일 목록 요청 패킷 id
        GC_LoadMailAnsPacketId = 2435, // 메일 목록 응답 패킷 id
        CG_ReadMailReqPacketId = 2436, // 메일 읽기 요청 패킷 id
        CG_DeleteMailReqPacketId = 2437, // 메일 삭제 요청 패킷 id
        GC_ReadMailAnsPacketId = 2438, // 메일 읽기 응답 패킷 id
        GC_DeleteMailAnsPacketId = 2439, // 메일 삭제 응답 패킷 id
        GC_MailInfoNotifyPacketId = 2440, // 메일 정보 변경 알림 패킷 id
        CG_ReadMailTabAllReqPacketId = 2441, // 메일 전체 읽기 요청 패킷 id
        GC_ReadMailTabAllAnsPacketId = 2442, // 메일 전체 읽기 응답 패킷 id
        GC_DeleteMailNotifyPacketId = 2443, // 메일 삭제 알림 패킷 id
        GC_SendMailNotifyPacketId = 2444, // 메일 발송 알림 패킷 id
        MailPacketGroupEnd = 2560,
        /// <summary>
        /// This block spans 2561..2688.
        /// </summary>
        MatchPvpPacketGroupStart = 2561,
        CG_RealtimeMatchRegisterReqPacketId = 2562, // 실시간 매칭 등록 요청 패킷 id
        GC_RealtimeMatchRegisterAnsPacketId = 2563, // 실시간 매칭 등록 응답 패킷 id
        CG_RealtimeMatchRegisterCancelReqPacketId = 2564, // 실시간 매칭 등록 취소 요청 패킷 id
        GC_RealtimeMatchRegisterCancelAnsPacketId = 2565, // 실시간 매칭 등록 취소 응답 패킷 id
        GC_RealtimeMatchCompleteNotiPacketId = 2566, // 실시간 매칭 완료 알림 패킷 id
        GC_RealtimeMatchExpireTimePacketId = 2567, // 실시간 매칭 만료 알림 패킷 id
        CG_RealtimeMatchCreatePartyRoomReqPacketId = 2568, // 실시간 매칭 파티 생성 요청 패킷 id
        GC_RealtimeMatchCreatePartyRoomAnsPacketId = 2569, // 실시간 매칭 파티 생성 응답 패킷 id
        CG_RealtimeMatchInvitePartyRoomReqPacketId = 2570, // 실시간 매칭 파티 초대 요청 패킷 id
        GC_RealtimeMatchInvitePartyRoomAnsPacketId = 2571, // 실시간 매칭 파티 초대 응답 패킷 id
        GC_RealtimeMatchAskInvitePartyRoomAnsPacketId = 2572, // 실시간 매칭 파티 초대 받음 노티파이 패킷 id
        CG_RealtimeMatchAcceptPartyRoomReqPacketId = 2573, // 실시간 매칭 파티룸 입장 요청 패킷 id
        GC_RealtimeMatchAcceptPartyRoomAnsPacketId = 2574, // 실시간 매칭 파티룸 입장 응답 패킷 id
        GC_RealtimeMatchPartyRoomDataNotiPacketId = 2575, // 실시간 매칭 파티룸 입장 알리기 노티파이 패킷 id
        CG_RealtimeMatchRefusePartyInviteReqPacketId = 2576, // 실시간 매칭 버튼 초대 거절 요청 패킷 id
        GC_RealtimeMatchRefusePartyInviteAnsPacketId = 2577, // 실시간 매칭 버튼 초대 거절 응답 패킷 id
        CG_RealtimeMatchPartyReadyReqPacketId = 2578, // 실시간 매칭 파티룸 준비 여부 요청 패킷 id
        GC_RealtimeMatchPartyReadyAnsPacketId = 2579, // 실시간 매칭 파티룸 준비 여부 응답 패킷 id
        GC_RealtimeMatchPartyMemberNotiPacketId = 2580, // 실시간 매칭 파티원 리스트 노티파이 패킷 id
        CG_RealtimeMatchPartyKickUserReqPacketId = 2581, // 실시간 매칭 파티원 추방
        GC_RealtimeMatchPartyKickUserAnsPacketId = 2582,
        GC_RealtimeMatchPartyKickUserNotiPacketId = 2583,
        CG_RealtimeMatchExitPartyReqPacketId = 2584, // 실시간 매칭 파티룸 나가기 요청 패킷 id
        GC_RealtimeMatchExitPartyAnsPacketId = 2585, // 실시간 매칭 파티룸 나가기 응답 패킷 id
        CG_RealtimeMatchPartyInviteListReqPacketId = 2586, // 실시간 매칭 초대 리스트 요청 패킷 id
        GC_RealtimeMatchPartyInviteListAnsPacketId = 2587, // 실시간 매칭 초대 리스트 응답 패킷 id
        GC_RealtimeMatchErrorPacketId = 2588, // 실시간 매칭 에러 노티파이 패킷 id
        GC_RealtimeMatchMatchingNotiPacketId = 2589,
        CG_RealtimeMatchConfirmMatchingReqPacketId = 2590,
        GC_RealtimeMatchConfirmMatchingAnsPacketId = 2591,
        GC_RealtimeMatchReRegisterNotiPacketId = 2592,
        GC_RealtimeMatchStartMatchingNotiPacketId = 2593,
        CG_EventOpenDataReqPacketId = 2594,
        GC_EventOpenDataAnsPacketId = 2595,
        CG_StartAsyncPvpReqPacketId = 2596,
        GC_StartAsyncPvpAnsPacketId = 2597,
        CG_EndAsyncPvpReqPacketId = 2598,
        GC_EndAsyncPvpAnsPacketId = 2599,
        CG_RealtimeMatchChangeClassReqPacketId = 2600,
        GC_RealtimeMatchChangeClassAnsPacketId = 2601,
        GC_MatchingConditionNotiPacketId = 2602,
        GC_PveRewardNotiPacketId = 2603,
        GC_MatchingCancelForEventCloseAnsPacketId = 2604, // 이벤트 종료로 인한 매칭 취소 응답 패킷
        GC_EventOpenDataNotiPacketId = 2605,
        MatchPvpPacketGroupEnd = 2688,
        /// <summary>
        /// This block spans 2689..2816.
        /// </summary>
        MemberShipPacketGroupStart = 2689,
        CG_MemberShipInfoReqPacketId = 2690, // 멤버쉽 정보 요청 패킷 id
        GC_MemberShipInfoAnsPacketId = 2691, // 멤버쉽 정보 응답 패킷 id
        GC_UpdateMemberShipExpireTimeAnsPacketId = 2692, // 멤버쉽 만료시간 업데이트 응답 패킷 id
        MemberShipPacketGroupEnd = 2816,
        /// <summary>
        /// This block spans 2817..2944. Requests 2818..2822 come first and their replies are
        /// 2825..2829, in the same order.
        /// </summary>
        NpcPacketGroupStart = 2817,
        CG_DevelopNpcReqPacketId = 2818,
        CG_PromotionNpcReqPacketId = 2819,
        CG_RetireNpcReqPacketId = 2820,
        CG_SellNpcReqPacketId = 2821,
        CG_BreakLimitNpcReqPacketId = 2822,
        /// <summary>
        /// Create and update (2823, 2824) have no request in this block.
        /// </summary>
        GC_CreateNpcAnsPacketId = 2823,
        GC_UpdateNpcAnsPacketId = 2824,
        GC_DevelopNpcAnsPacketId = 2825,
        GC_PromotionNpcAnsPacketId = 2826,
        GC_RetireNpcAnsPacketId = 2827,
        GC_SellNpcAnsPacketId = 2828,
        GC_BreakLimitNpcAnsPacketId = 2829,
        GC_NpcLevelUpAnsPacketId = 2830,
        CG_SetLandNpcReqPacketId = 2831,
        GC_SetLandNpcAnsPacketId = 2832,
        GC_DeleteNpcAnsPacketId = 2833,
        GC_InsertNpcStorageAnsPacketId = 2834,
        CG_MoveNpcStorageToInvenReqPacketId = 2835,
        GC_MoveNpcStorageToInvenAnsPacketId = 2836,
        GC_DeleteNpcStorageAnsPacketId = 2837,
        CG_NpcDevelopSkillLevelReqPacketId = 2838,
        GC_NpcDevelopSkillLevelAnsPacketId = 2839,
        CG_NpcDetermineLevelReqPacketId = 2840,
        GC_NpcDetermineLevelAnsPacketId = 2841,
        CG_NpcDetermineSkillLevelReqPacketId = 2842,
        GC_NpcDetermineSkillLevelAnsPacketId = 2843,
        CG_LoadIllustratedNpcReqPacketId = 2844,
        GC_LoadIllustratedNpcAnsPacketId = 2845,
        CG_ManyMoveNpcStorageToInvenReqPacketId = 2846,
        GC_ManyMoveNpcStorageToInvenAnsPacketId = 2847,
        GC_NpcSkillListNotifyPacketId = 2848,
        CG_LoadNpcDataByPageIndexReqPacketId = 2849, // 페이지별 Npc 정보 요청 패킷 id
        GC_LoadNpcDataByPageIndexAnsPacketId = 2850, // 페이지별 Npc 정보 응답 패킷 id
        CG_LoadNpcStorageByPageIndexReqPacketId = 2851, // 페이지별 Npc 보관함 정보 요청 패킷 id
        GC_LoadNpcStorageByPageIndexAnsPacketId = 2852, // 페이지별 Npc 보관함 정보 응답 패킷 id
        CG_VoteIllustratedNpcReqPacketId = 2853, // 도감 NPC 투표 요청 패킷 id
        GC_VoteIllustratedNpcAnsPacketId = 2854, // 도감 NPC 투표 응답 패킷 id
        CG_LoadIllustratedNpcAccessInfoReqPacketId = 2855, // 도감 NPC 사용 정보 요청 패킷 id
        GC_LoadIllustratedNpcAccessInfoAnsPacketId = 2856, // 도감 NPC 사용 정보 응답 패킷 id
        CG_LoadAllIllustratedNpcVotedDataReqPacketId = 2857, // 도감 NPC 전체 투표 데이터 요청 패킷 id
        GC_LoadAllIllustratedNpcVotedDataAnsPacketId = 2858, // 도감 NPC 전체 투표 데이터 응답 패킷 id
        CG_WriteIllustratedNpcCommentReqPacketId = 2859, // 도감 NPC 한줄입력 요청 패킷 id
        GC_WriteIllustratedNpcCommentAnsPacketId = 2860, // 도감 NPC 한줄입력 응답 패킷 id
        CG_LoadIllustratedNpcCommentPageReqPacketId = 2861, // 도감 NPC 한줄입력 데이터 페이징 정보 요청 패킷 id
        GC_LoadIllustratedNpcCommentPageAnsPacketId = 2862, // 도감 NPC 한줄입력 데이터 페이징 정보 응답 패킷 id
        CG_RecomandIllustratedNpcCommentReqPacketId = 2863, // 도감 NPC 한줄입력 추천 요청 패킷 id
        GC_RecomandIllustratedNpcCommentAnsPacketId = 2864, // 도감 NPC 한줄입력 추천 응답 패킷 id
        GC_LoadIllustratedNpcMyCommentNotiPacketId = 2865, // 도감 NPC 한줄입력 내가 추천한 데이터 Idx 노티파이 패킷 id
        CG_ForcedAddIllustratedNpcReqPacketId = 2866, // 도감 NPC 강제 등록 요청 패킷 id
        GC_ForcedAddIllustratedNpcAnsPacketId = 2867, // 도감 NPC 강제 등록 응답 패킷 id
        CG_NpcUndoBreakLimitReqPacketId = 2868,
        GC_NpcUndoBreakLimitAnsPacketId = 2869,
        CG_NpcComposeReqPacketId = 2870,
        GC_NpcComposeAnsPacketId = 2871,
        CG_NpcComposeInfoReqPacketId = 2872,
        GC_NpcComposeInfoAnsPacketId = 2873,
        CG_NpcAlbumProgressReqPacketId = 2874,
        GC_NpcAlbumProgressAnsPacketId = 2875,
        GC_NpcAlbumDataListAnsPacketId = 2876,
        CG_ReceiveNpcAlbumRewardReqPacketId = 2877,
        GC_ReceiveNpcAlbumRewardAnsPacketId = 2878,
        CG_NpcExchangeReqPacketId = 2879,
        GC_NpcExchangeAnsPacketId = 2880,
        NpcPacketGroupEnd = 2944,
        /// <summary>
        /// This block spans 2945..3072.
        /// </summary>
        OperationEventPacketGroupStart = 2945,
        GC_OperationEventInfoNotifyPacketId = 2946,
        GC_OperationEventProgressNotifyPacketId = 2947,
        CG_OperationEventRewardReqPacketId = 2948,
        GC_OperationEventRewardAnsPacketId = 2949,
        CG_OperationEventDetailCheckReqPacketId = 2950,
        GC_OperationEventDetailCheckAnsPacketId = 2951,
        CG_WebVoteOperationEventReqPacketId = 2952, // 웹 투표 요청 패킷 id
        GC_WebVoteOperationEventAnsPacketId = 2953, // 웹 투표 응답 패킷 id
        CG_UseBingoRandomTicketReqPacketId = 2954, // 빙고판 지우개 요청 패킷 id
        GC_UseBingoRandomTicketAnsPacketId = 2955, // 빙고판 지우개 응답 패킷 id
        CG_UseBingoPickTicketReqPacketId = 2956, // 빙고판 번호 선택 요청 패킷 id
        GC_UseBingoPickTicketAnsPacketId = 2957, // 빙고판 번호 선택 응답 패킷 id
        CG_BingoRewardReqPacketId = 2958, // 빙고판 보상 요청 패킷 id
        GC_BingoRewardAnsPacketId = 2959, // 빙고판 보상 응답 패킷 id
        CG_BingoEventDataReqPacketId = 2960, // 빙고판 전체 요청 패킷 id
        GC_BingoEventDataAnsPacketId = 2961, // 빙고판 전체 응답 패킷 id
        CG_RefreshBingoEventDataReqPacketId = 2962, // 빙고판 갱신 요청 패킷 id
        GC_RefreshBingoEventDataAnsPacketId = 2963, // 빙고판 갱신 응답 패킷 id
        CG_PhoneNumberRewardReqPacketId = 2964, // 전화번호 이벤트 보상 요청 패킷 id
        GC_PhoneNumberRewardAnsPacketId = 2965, // 전화번호 이벤트 보상 응답 패킷 id
        CG_PhoneNumberEventDataReqPacketId = 2966, // 전화번호 이벤트 정보 요청 패킷 id
        GC_PhoneNumberEventDataAnsPacketId = 2967, // 전화번호 이벤트 정보 응답 패킷 id
        CG_EpicHeroEventDataReqPacketId = 2968, // 전설영웅 이벤트 전체 정보 요청
        GC_EpicHeroEventDataAnsPacketId = 2969, // 전설영웅 이벤트 전체 정보 응답
        CG_EpicHeroRewardReqPacketId = 2970,    // 전설영웅 이벤트 도감 보상 요청
        GC_EpicHeroRewardAnsPacketId = 2971,    // 전설영웅 이벤트 도감 보상 응답
        OperationEventPacketGroupEnd = 3072,
        /// <summary>
        /// This block spans 3073..3200. Requests 3074..3076 are answered by 3077..3079, in order.
        /// </summary>
        PcClassPacketGroupStart = 3073,
        CG_AcquirePcClassReqPacketId = 3074, // 직업 획득 요청 패킷 id
        CG_PromotionPcClassReqPacketId = 3075, // 전직 요청 패킷 id
        CG_ChangeRepresentClassReqPacketId = 3076, // 대표 직업 변경 요청 패킷 id
        GC_AcquirePcClassAnsPacketId = 3077, // 직업 획득 응답 패킷 id
        GC_PromotionPcClassAnsPacketId = 3078, // 전직 응답 패킷 id
        GC_ChangeRepresentClassAnsPacketId = 3079, // 대표 직업 변경 응답 패킷 id
        GC_LevelUpPcClassAnsPacketId = 3080, // 레벨업 응답 패킷 id
        GC_DeletePcClassAnsPacketId = 3081, // 직업 삭제 응답 패킷 id
        CG_ChangeCurrentClassReqPacketId = 3082, // 운영 중 직업 변경 요청 패킷 id
        GC_ChangeCurrentClassAnsPacketId = 3083, // 운영 중 직업 변경 응답 패킷 id
        CG_UpdateDeckReqPacketId = 3084, // 운영 'NPC,팔콘' 변경 요청 패킷 id
        GC_UpdateDeckAnsPacketId = 3085, // 운영 변경 응답 노티 패킷 id
        CG_GuildChatMessageReqPacketId = 3086, // 길드 채팅 메시지 요청 패킷 id
        GC_GuildChatMessageAnsPacketId = 3087, // 길드 채팅 메시지 응답 패킷 id
        CG_RebirthPcClassReqPacketId = 3088,
        GC_RebirthPcClassAnsPacketId = 3089,
        CG_DetailPcClassInfoReqPacketId = 3090,
        GC_DetailPcClassInfoAnsPacketId = 3091,
        PcClassPacketGroupEnd = 3200,
        /// <summary>
        /// This block spans 3201..3328.
        /// </summary>
        PlayerAssetPacketGroupStart = 3201,
        GC_PlayerAssetNotifyPacketId = 3202, //픽업 에셋 획득 알림 패킷 id
        GC_UpdateApPacketId = 3203, // ap 갱신 패킷 id
        GC_DungeonKeyNotifyPacketId = 3204, // 던전 입장열쇠 노티파이 패킷 id
        GC_UpdatePvpPointNotifyPacketId = 3205, // pvp 포인트 사용 노티파이 패킷 id
        GC_SendPlayerAssetPacketId = 3206, // 사용자 에셋 종합 패킷 id
        GC_ResetTimeCountDataNotifyPacketId = 3207,
        CG_ResetTimeCountDataReqPacketId = 3208,
        GC_ResetTimeCountDataAnsPacketId = 3209,
        PlayerAssetPacketGroupEnd = 3328,
        /// <summary>
        /// This block spans 3329..3456. Requests 3330 and 3331 are answered by 3332 and 3333.
        /// </summary>
        QuestPacketGroupStart = 3329,
        CG_RequestDailyAndRandomQuestListReqPacketId = 3330, // 일일/주간, 랜덤 퀘스트 정보 요청 패킷 id
        CG_ReceiveRewardReqPacketId = 3331, // 보상 수령 요청 패킷 id
        GC_RequestDailyAndRandomQuestListAnsPacketId = 3332, // 일일/주간, 랜덤 퀘스트 정보 응답 패킷 id
        GC_ReceiveRewardAnsPacketId = 3333, // 보상 수령 응답 패킷 id
        GC_NotifyCompleteQuestAnsPacketId = 3334, // 퀘스트 완료 알림 패킷 id
        GC_UpdateQuestObjectiveCountAnsPacketId = 3335, // 목표 수량 변경 응답 패킷 id
        GC_UpdateAchievementDataPacketId = 3336, // 업적 정보 변경 패킷 id
        GC_UpdateAchievementGroupPointPacketId = 3337, // 업적 분류 획득 포인트 갱신 패킷 id
        GC_UpdateQuestMissionPacketId = 3338, // 미션 정보 응답 패킷 id
        CG_ReceiveQuestMissionRewardReqPacketId = 3339, // 미션 보상 수령 요청 패킷 id
        GC_ReceiveQuestMissionRewardAnsPacketId = 3340, // 미션 보상 수령 응답 패킷 id
        GC_UpdateQuestAccumulateAnsPacketId = 3341,
        CG_ReceiveQuestAccumulateRewardReqPacketId = 3342,
        GC_ReceiveQuestAccumulateRewardAnsPacketId = 3343,
        GC_SendQuestAccumulateDataPacketId = 3344,
        GC_SendQuestMissionDataPacketId = 3345,
        CG_RefreshRandomQuestReqPacketId = 3346, // 랜덤 퀘스트 갱신 요청 패킷 id
        GC_RefreshRandomQuestAnsPacketId = 3347, // 랜덤 퀘스트 갱신 응답 패킷 id
        GC_UpdateRandomQuestInfoAnsPacketId = 3348, // 랜덤 퀘스트 갱신 응답 패킷 id
        CG_UpdateQuestConnectRewardReqPacketId = 3349, // 연속 보상 갱신 요청 패킷 id
        GC_UpdateQuestConnectRewardAnsPacketId = 3350, // 연속 보상 갱신 응답 패킷 id
        GC_NextStoryQeustAnsPacketId = 3351, // 다음 스토리 퀘스트 응답 패킷 id
        CG_QuestConnectTimeRewardReqPacketId = 3352, // 연속 접속 보상 수령 요청 패킷 id
        GC_QuestConnectTimeRewardAnsPacketId = 3353, // 연속 접속 보상 수령 응답 패킷 id
        GC_AchievementMapNotifyPacketId = 3354, // 업적 정보 노티파이 패킷 id
        CG_CompleteScenarioQuestReqPacketId = 3355, // 시나리오 퀘스트 보상 요청 패킷 id
        GC_CompleteScenarioQuestAnsPacketId = 3356, // 시나리오 퀘스트 보상 응답 패킷 id
        CG_AchievementObjectiveCountReqPacketId = 3357, // 업적 목표 수량 요청 패킷 id
        GC_AchievementObjectiveCountAnsPacketId = 3358, // 업적 목표 수량 응답 패킷 id
        CG_StartScenarioQuestReqPacketId = 3359,
        GC_StartScenarioQuestAnsPacketId = 3360,
        CG_Event7DayCashChargeInfoReqPacketId = 3361,
        GC_Event7DayCashChargeInfoAnsPacketId = 3362,
        CG_Event7DayCashChargeCompleteReqPacketId = 3363,
        GC_Event7DayCashChargeCompleteAnsPacketId = 3364,
        GC_Event7DayCashChargeCompleteNotifyPacketId = 3365,
        GC_FirstPaymentEventInfoAnsPacketId = 3366,
        CG_ReceiveManyRewardReqPacketId = 3367,
        GC_ReceiveManyRewardAnsPacketId = 3368,
        CG_RequestBingoQuestListReqPacketId = 3369,
        GC_RequestBingoQuestListAnsPacketId = 3370,
        /// <summary>
        /// 3371..3374 are not assigned here, so the numbering jumps from 3370 to 3375.
        /// </summary>
        CG_ResetOutPostQuestReqPacketId = 3375, //퀘스트 갱신 패킷 id
        GC_ResetOutPostQuestAnsPacketId = 3376,
        CG_FactionQuestGetBoardReqPacketId = 3377,
        GC_FactionQuestGetBoardAnsPacketId = 3378,
        CG_FactionQuestGetRewardReqPacketId = 3379,
        GC_FactionQuestGetRewardAnsPacketId = 3380,
        GC_FactionQuestRewardRecvNotifyPacketId = 3381,
        GC_SendEventQuestDataAnsPacketId = 3382,
        GC_ResetQuestAccumulateIdNotifyPacketId = 3383,
        GC_NotifyDeleteQuestNotifyPacketId = 3384, // 기연 퀘스트 변동 노티
        QuestPacketGroupEnd = 3456,
        /// <summary>
        /// This block spans 3457..3584.
        /// </summary>
        RankPacketGroupStart = 3457,
        CG_UserRankListReqPacketId = 3458, // 사용자 랭킹 리스트 요청 패킷 id
        GC_UserRankListAnsPacketId = 3459, // 사용자 랭킹 리스트 응답 패킷 id
        CG_RankRobRankListReqPacketId = 3460, // 무한의 탑 랭킹 리스트 요청 패킷 id
        GC_RankRobRankListAnsPacketId = 3461, // 무한의 탑 랭킹 리스트 응답 패킷 id
        CG_MyRankReqPacketId = 3462, // 내 랭킹 요청 패킷 id
        GC_MyRankAnsPacketId = 3463, // 내 랭킹 응답 패킷 id
        CG_RankRobMyRankReqPacketId = 3464, // 내 무한의 탑 랭킹 요청 패킷 id
        GC_RankRobMyRankAnsPacketId = 3465, // 내 무한의 탑 랭킹 응답 패킷 id
        CG_CombatPowerRankReqPacketId = 3466, // 전투력 랭킹  요청 패킷 id
        GC_CombatPowerRankAnsPacketId = 3467, // 전투력 랭킹 응답 패킷 id
        CG_GuildRankReqPacketId = 3468, // 길드 리스트 랭킹 요청 패킷 id
        GC_GuildRankAnsPacketId = 3469, // 길드 리스트 랭킹 응답 패킷 id
        CG_MyGuildRankReqPacketId = 3470, // 내 길드 랭킹 요청 패킷 id
        GC_MyGuildRankAnsPacketId = 3471, // 내 길드 랭킹 응답 패킷 id
        RankPacketGroupEnd = 3584,
        /// <summary>
        /// This block spans 3585..3712.
        /// </summary>
        RankRobPacketGroupStart = 3585,
        CG_StartRankRobReqPacketId = 3586, // 무한의 탑 도전 시작 요청 패킷 id
        GC_StartRankRobAnsPacketId = 3587, // 무한의 탑 도전 시작 응답 패킷 id
        CG_EndRankRobReqPacketId = 3588, // 무한의 탑 도전 종료 요청 패킷 id
        GC_EndRankRobAnsPacketId = 3589, // 무한의 탑 도전 종료 응답 패킷 id
        CG_GetTargetListRankRobReqPacketId = 3590, // 무한의 탑 대상 목록 요청 패킷 id
        GC_GetTargetListRankRobAnsPacketId = 3591, // 무한의 탑 대상 목록 응답 패킷 id
        CG_GetMyBestRankReqPacketId = 3592, // 무한의 탑 나의 최대 점수 요청 패킷
        GC_GetMyBestRankAnsPacketId = 3593, // 무한의 탑 나의 최대 점수 응답 패킷
        RankRobPacketGroupEnd = 3712,
        /// <summary>
        /// This block spans 3713..3840. Requests 3714 and 3715 are answered by 3717 and 3718, and
        /// 3716 is a list update in between.
        /// </summary>
        SkillPacketGroupStart = 3713,
        CG_DevelopSkillLevelReqPacketId = 3714, // 스킬 레벨 상승 요청 패킷 id
        CG_UseSkillBookReqPacketId = 3715, // 스킬 북 사용 요청 패킷 id
        GC_UpdateSkillListAnsPacketId = 3716, // 스킬 리스트 갱신 응답 패킷 id
        GC_PcDevelopSkillLevelAnsPacketId = 3717, // 스킬 레벨 상승 응답 패킷 id
        GC_UseSkillBookAnsPacketId = 3718, // 스킬 북 사용 응답 패킷 id
        CG_SelectSkillTreeReqPacketId = 3719, // 특성 선택 요청 패킷 id
        GC_SelectSkillTreeAnsPacketId = 3720, // 특성 선택 응답 패킷 id
        CG_ResetSkillTreeReqPacketId = 3721, // 특성 초기화 요청 패킷 id
        GC_ResetSkillTreeAnsPacketId = 3722, // 특성 초기화 응답 패킷 id
        CG_DetermineSkillLevelReqPacketId = 3723, // 스킬 레벨 상승 결정 요청 패킷 id
        GC_DetermineSkillLevelAnsPacketId = 3724, // 스킬 레벨 상승 결정 응답 패킷 id
        GC_PcSkillListNotifyPacketId = 3725, // 스킬 관련 보상 수령 후 스킬 리스트 동기화 노티파이 패킷 id
        SkillPacketGroupEnd = 3840,
        /// <summary>
        /// This block spans 3841..3968. Enter 3842, finish 3843 and history 3844 are answered by
        /// 3847, 3848 and 3850.
        /// </summary>
        StagePacketGroupStart = 3841,
        CG_EnterStageReqPacketId = 3842, // 스테이지 진입 요청 패킷 id
        CG_FinishStageReqPacketId = 3843, // 스테이지 완료 요청 패킷 id
        CG_FullStageHistoryReqPacketId = 3844, // 스테이지 완료 기록 요청 패킷 id
        CG_RefillDungeonKeyReqPacketId = 3845, // 입장 열쇠 충전 요청 패킷 id
        GC_RefillDungeonKeyAnsPacketId = 3846, // 입장 열쇠 충전 응답 패킷 id
        GC_EnterStageAnsPacketId = 3847, // 스테이지 진입 응답 패킷 id
        GC_FinishStageAnsPacketId = 3848, // 스테이지 완료 응답 패킷 id
        GC_FinishStageNotifyPacketId = 3849, // 스테이지 완료 노티파이 패킷 id
        GC_FullStageHistoryAnsPacketId = 3850, // 스테이지 완료 기록 응답 패킷 id
        GC_FullStageHistoryNotifyPacketId = 3851, // 스테이지 완료 기록 노티파이 패킷 id
        GC_StageProgressNotifyPacketId = 3852, // 스테이지 플레이 도중 노티파이할 패킷 id
        GC_NotifyDungeonKeyResetAnsPacketId = 3853, // 입장(스태미나) 초기화 알림 응답 패킷 id
        CG_GetSpotStarRewardReqPacketId = 3854,
        GC_GetSpotStarRewardAnsPacketId = 3855,
        GC_LoadSpotStarRewardAnsPacketId = 3856,
        CG_InstantClearReqPacketId = 3857, // 소탕
        GC_InstantClearAnsPacketId = 3858,
        CG_ClearedScenarioStageListReqPacketId = 3859, // 클리어한 스테이지 리스트 요청
        GC_ClearedScenarioStageListAnsPacketId = 3860,
        CG_EnterWorldBossReqPacketId = 3861, // 월드 보스 입장 요청
        GC_EnterWorldBossAnsPacketId = 3862,
        CG_FinishWorldBossReqPacketId = 3863, // 월드 보스 종료 요청
        GC_FinishWorldBossAnsPacketId = 3864,
        CG_WorldBossInfoReqPacketId = 3865, // 월드 보스 정보 요청
        GC_WorldBossInfoAnsPacketId = 3866,
        CG_PracticePvPReqPacketId = 3867,
        GC_PracticePvPAnsPacketId = 3868,
        CG_StartOfflineBattleReqPacketId = 3869,
        GC_StartOfflineBattleAnsPacketId = 3870,
        CG_OfflineBattleRewardReqPacketId = 3871, // 오프라인 보상 받기 요청 패킷 id
        GC_OfflineBattleRewardAnsPacketId = 3872, // 오프라인 보상 응답 패킷 id
        StagePacketGroupEnd = 3968,
        /// <summary>
        /// This block spans 3969..4096.
        /// </summary>
        TownBattlePacketGroupStart = 3969,
        CG_SearchTownBattleTargetReqPacketId = 3970, // 마을 점령전 마을 검색 요청 id
        GC_SearchTownBattleTargetAnsPacketId = 3971, // 마을 점령전 마을 검색 응답 id
        CG_StartTownBattleReqPacketId = 3972, // 마을 점령전 시작 요청 id
        GC_StartTownBattleAnsPacketId = 3973, // 마을 점령전 시작 응답 id
        CG_EndTownBattleReqPacketId = 3974, // 마을 점령전 종료 요청 id
        GC_EndTownBattleAnsPacketId = 3975, // 마을 점령전 종료 응답 id
        GC_NotifyTownBattleAnsPacketId = 3976, // 마을 점령전 일시 노티파이 응답 id
        CG_TownBattleHistoryReqPacketId = 3977, // 마을 점령전 기록 요청 id
        GC_TownBattleHistoryAnsPacketId = 3978, // 마을 점령전 기록 응답 id
        GC_TownBattleHistoryNotifyPacketId = 3979, // 마을 점령전 기록 노티파이 응답 id
        /// <summary>
        /// The three tutorial requests 3980..3982 have no GC_ reply id in this block.
        /// </summary>
        CG_SearchTownBattleTutorialReqPacketId = 3980, // 마을 점령전 마을 검색 튜토리얼 요청 id
        CG_StartTownBattleTutorialReqPacketId = 3981, // 마을 점령전 시작 튜토리얼 요청 id
        CG_EndTownBattleTutorialReqPacketId = 3982, // 마을 점력전 튜토리얼 요청 id
        CG_SaveTownBattleDefenseDeckReqPacketId = 3983, // 마을 점령전 방어 덱 저장 요청 id
        GC_SaveTownBattleDefenseDeckReqPacketId = 3984, // 마을 점령전 방어 덱 저장 응답 id
        GC_TownBattleDefenseDeckNotifyPacketId = 3985, // 마을 점령전 방어 덱 저장 알림 응답 id
        CG_BreakInEnemyHistoryReqPacketId = 3986,
        GC_BreakInEnemyHistoryAnsPacketId = 3987,
        GC_BreakInEnemyHistoryNotiPacketId = 3988,
        GC_BreakInEnemyRevengeDoneNotifyPacketId = 3989,
        CG_SearchTownBattlePracticeReqPacketId = 3990, // 마을 점령전 마을 검색 연습 요청 id
        GC_SearchTownBattlePracticeAnsPacketId = 3991, // 마을 점령전 마을 검색 연습 응답 id
        CG_StartTownBattlePracticeReqPacketId = 3992, // 마을 점령전 시작 연습 요청 id
        GC_StartTownBattlePracticeAnsPacketId = 3993, // 마을 점령전 시작 연습 응답 id
        TownBattlePacketGroupEnd = 4096,
        /// <summary>
        /// This block spans 4097..4224.
        /// </summary>
        TownPacketGroupStart = 4097,
        CG_SendGoodsListReqPacketId = 4098, // 상품 리스트 요청 패킷 id
        GC_SendGoodsListAnsPacketId = 4099, // 상품 리스트 응답 패킷 id
        CG_BuyGoodsReqPacketId = 4100, // 상품 구입 요청 패킷 id
        GC_BuyGoodsAnsPacketId = 4101, // 상품 구입 응답 패킷 id
        CG_GetGoodsReqPacketId = 4102, // 상품 주문한 물품 반환 요청 패킷 id
        GC_GetGoodsAnsPacketId = 4103, // 상품 주문한 물품 반환 응답 패킷 id
        GC_TownDataPacketId = 4104, // 마을 정보 패킷 id
        CG_TraderQuotationReqPacketId = 4105, // 기연상인 에셋별 호가 요청 패킷 id
        GC_TraderQuotationAnsPacketId = 4106, // 기연상인 에셋별 호가 응답 패킷 id
        CG_SellProductReqPacketId = 4107, // 판매 신청 요청 패킷 id
        GC_SellProductAnsPacketId = 4108, // 판매 신청 응답 패킷 id
        /// <summary>
        /// Entering a town has a request id here but no matching reply id in this block.
        /// </summary>
        CG_EnterTownPacketId = 4109, // 마을 입장 요청 패킷 id
        CG_MakeProductReqPacketId = 4110, // 제조 요청 패킷 id
        GC_MakeProductAnsPacketId = 4111, // 제조 응답 패킷 id
        CG_DailyUpdateReqPacketId = 4112, // 일일 갱신 요청 패킷 id
        GC_DailyUpdateAnsPacketId = 4113, // 일일 갱신 응답 패킷 id
        CG_MidnightDailyUpdateReqPacketId = 4114, // 자정 데일리 갱신 요청 패킷 id
        GC_MidnightDailyUpdateAnsPacketId = 4115, // 자정 데일리 갱신 응답 패킷 id
        CG_ChangeTownSetReqPacketId = 4116, // 마을 편성 변경 요청 패킷 id
        GC_ChangeTownSetAnsPacketId = 4117, // 마을 편성 변경 응답 패킷 id
        GC_BuildingNotifyPacketId = 4118, // 건물 갱신 정보 응답 패킷 id
        CG_EndRestoreBuildingReqPacketId = 4119, // 복구 완료 요청 패킷 id
        GC_EndRestoreBuildingAnsPacketId = 4120, // 복구 완료 응답 패킷 id
        CG_SyncTownNotifyPacketId = 4121, // 마을 전체 화폐 동기화 알림 요청 패킷 id
        GC_SyncTownNotifyPacketId = 4122, // 마을 전체 화폐 동기화 알림 응답 패킷 id
        CG_RefreashBuildingDataReqPacketId = 4123, // 마을 갱신 정보 요청 패킷 id
        GC_RefreashBuildingDataAnsPacketId = 4124, // 마을 갱신 정보 응답 패킷 id
        CG_UpdateGreetingMessageReqPacketId = 4125, // 방문자 인사말 변경 요청 패킷 id
        GC_UpdateGreetingMessageAnsPacketId = 4126, // 방문자 인사말 변경 응답 패킷 id
        GC_NewTownSetNotifyPacketId = 4127, // 새로운 마을 세트 알림 노티파이 패킷 id
        GC_TownLevelInfoNotifyPacketId = 4128, // 마을 레벨 정보 알림 노티파이 패킷 id
        GC_ExpiredTownSetNotiPacketId = 4129, // 만료된 마을 세트 리스트 아이디 노티파이 패킷 id
        CG_CheckExpiredTownSetReqPacketId = 4130, // 마을 세트 확인 요청 패킷 id
        GC_CheckExpiredTownSetAnsPacketId = 4131, // 마을 세트 확인 응답 패킷 id
        TownPacketGroupEnd = 4224,
        /// <summary>
        /// This block spans 4225..4352. Saving a tutorial step (4230) has no reply id.
        /// </summary>
        TutorialPacketGroupStart = 4225,
        CG_StartTutorialReqPacketId = 4226, // 튜토리얼 시작 요청 패킷 id
        GC_StartTutorialAnsPacketId = 4227, // 튜토리얼 시작 응답 패킷 id
        CG_FinishTutorialReqPacketId = 4228, // 튜토리얼 종료 요청 패킷 id
        GC_FinishTutorialAnsPacketId = 4229, // 튜토리얼 종료 응답 패킷 id
        CG_SaveTutorialStepReqPacketId = 4230, // 튜토리얼 단계 저장 요청 패킷 id
        TutorialPacketGroupEnd = 4352,
        /// <summary>
        /// This block spans 4353..4480.
        /// </summary>
        VerifyBattlePacketGroupStart = 4353,
        CG_VerifyBattleCheckStatReqPacketId = 4354, // 배틀 쌍둥이 스탯 검증 요청 패킷 id
        GC_VerifyBattleCheckStatAnsPacketId = 4355, // 배틀 쌍둥이 스탯 검증 응답 패킷 id
        GC_VerifyBattleAbuseLogNotifyPacketId = 4356, // 어뷰즈 로그 노티파이 패킷 id
        VerifyBattlePacketGroupEnd = 4480,
        /// <summary>
        /// This block spans 4481..4608 and is the last block.
        /// </summary>
        VIPPacketGroupStart = 4481,
        GC_UpdateVIPLevelAndExpAnsPacketId = 4482,
        CG_BuyVIPPackageReqPacketId = 4483,
        GC_BuyVIPPackageAnsPacketId = 4484,
        CG_UpdateVIPProfileReqPacketId = 4485,
        GC_UpdateVIPProfileAnsPacketId = 4486,
        GC_VIPPackageMapNotifyPacketId = 4487,
        GC_CS_ServerIsAliveAns = 4488,
        GCRealTimeBattleMatchConfirmAnsPacket = 4489,
        GCItemListConfirmAnsPacket = 4490,
        GCMassiveItemConditionConfirmAnsPacket = 4491,
        GCJoinBattleAckPacket = 4492,
        GCRealTimeBattleMatchFindAnsPacket = 4493,
        GC_CS_ReconnectAns = 4494,
        GCOpenStorageExpandAnsPacket = 4495,
        GCTownBattlePartyAutoMatchAnsPacket = 4496,
        GCTownBattleStartAnsPacket = 4497,
        GC_CS_ReconnectDenyAns = 4498,
        GC_StatusRetrieveAns = 4499,
        GC_SS_StatusRequestAns = 4500,
        GC_SS_ContraFromClientAns = 4501,
        GC_GameOutAns = 4502,
        GC_CS_ReconnectBadKeyAns = 4503,
        LoginResponseRequest = 4504,
        RejoinLoginSuccessRequest = 4505,
        DEF_PACKET_GC_LAND_GUILD_OCCUPATION_RENEWAL_EVENT_NOTIFY = 4506,
        DEF_PACKET_GC_LAND_OCCUPATION_STATE_CHANGE_EVENT_NOTIFY = 4507,
        GOPERATIONEVENTUPDATENOT = 4508,
        CG_CHAT_WHISPER_ANS = 4509,
        CG_CHAT_CHANNEL_NORMAL_ANS = 4510,
        CG_CHAT_DB_ANS = 4511,
        CGPacketId_GIVE_ITEM_SET_ANS = 4512,
        GCPCUSEITEMNOTIFY = 4513,
        GCPCRESETITEMANS = 4514,
        GCPCRESETITEMNOTIFY = 4515,
        GCEVENTLEAVETIMENOTIFY = 4516,
        UPDATE_AP_ANS = 4517,
        LCPROMOTIONCLASSINFOANS = GC_PromotionPcClassAnsPacketId,
        LCREBIRTHCLASSINFOANS = 4519,
        VIPPacketGroupEnd = 4608,
        /// <summary>
        /// Max is the start value the next block would have: 36 * 128 + 1 = 4609. Every id in use
        /// is below it. When a block is added after VIP, Max must move up by 128.
        /// </summary>
        Max = 4609
    }
}
