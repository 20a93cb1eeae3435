/*
 * Turns live operation events into numbers and holds this player's current party, matching and
 * local display settings. Each private GetOperationEventValue_* method fetches the events of one
 * type through GetOperationEvent, keeps those whose Param2/Param3 match a shop item, class, item
 * id, building category or content, and sums their Param1. GetOperationEventCalculatedValue picks
 * a logic type through GOperationEventHelper and sends the original value to a *_Calculated
 * helper, which applies that sum as a percent increase, a percent decrease with a floor of 1, or a
 * flat addition. The party members are cleared by ResetPartyData and then filled by the
 * Update*PartyData methods, which then derive IsFirstPlayStage and CurrentStageType.
 * Look-equipment hiding and illustrated-book sort flags live in dictionaries written to per-user
 * binary files as a count followed by key/value pairs.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using System.IO;
using M2Share;
using System.Linq;
using M2Client;
using static M2TableDB;
using M2;
using OperationEventInfo = M2Client.OperationEventInfo;

public partial class BasePlayer
{
    /// <summary>
    /// Adds up Param1 of each event whose Param2 equals the shop type and whose Param3 equals the
    /// product key. For example, two matching events with Param1 10 and 5 give 15. No match gives
    /// 0. Null data is logged and also gives 0.
    /// </summary>
    private int GetOperationEventValue_ShopGoods(OperationEventType eventType, SaleDataBase data)
    {
        if (data == null)
        {
            Debug.LogErrorFormat("GetOperationEventValue Error - null SaleDataBase. OPerationEventType : {0}",
                eventType);
            return 0;
        }

        int value = 0;
        List<OperationEventInfo> operationEventList = GetOperationEvent(eventType);
        for (int i = 0; i < operationEventList.Count; ++i)
        {
            // Param2 is converted to long and then narrowed to int before it is compared with the
            // shop type's integer value. Param3 is compared directly with the product key.
            if ((int) (long) operationEventList[i].Param2 == (int) data.ShopType &&
                (int) operationEventList[i].Param3 == data.ProductKey)
            {
                value += (int) operationEventList[i].Param1;
            }
        }

        return value;
    }

    /// <summary>
    /// Works like the goods lookup, but Param3 holds a shop category compared with the data's
    /// UICategory, so one event covers every product shown in that category of that shop type.
    /// </summary>
    private int GetOperationEventValue_ShopCategory(OperationEventType eventType, SaleDataBase data)
    {
        if (data == null)
        {
            Debug.LogErrorFormat("GetOperationEventValue Error - null SaleDataBase. OPerationEventType : {0}",
                eventType);
            return 0;
        }

        int value = 0;
        List<OperationEventInfo> operationEventList = GetOperationEvent(eventType);
        for (int i = 0; i < operationEventList.Count; ++i)
        {
            // Param3 is narrowed to int and read as a ShopCategoryType so it can be compared with
            // the enum on the sale data.
            var tableCategory = (ShopCategoryType) (int) operationEventList[i].Param3;
            if ((int) (long) operationEventList[i].Param2 == (int) data.ShopType && tableCategory == data.UICategory)
            {
                value += (int) operationEventList[i].Param1;
            }
        }

        return value;
    }

    /// <summary>
    /// Param2 of each event is read as a PC type mask and checked by exact equality, not by bit
    /// test. NPC-family classes accept only the NPC or ALL masks, and PCCLASS accepts only PC or
    /// ALL. Any other mask value adds nothing.
    /// </summary>
    private int GetOperationEventValue_Character(OperationEventType eventType, BaseClassEnum classType)
    {
        int value = 0;
        List<OperationEventInfo> operationEventList = GetOperationEvent(eventType);
        for (int i = 0; i < operationEventList.Count; ++i)
        {
            OperationEventPcTypeMask pcTypeMask =
                (OperationEventPcTypeMask) (int) (long) operationEventList[i].Param2;
            switch (classType)
            {
                // NPC, NPCSTORAGE and NPCSOULSTONE share one branch, so an NPC-masked event
                // applies to all three.
                case BaseClassEnum.NPC:
                case BaseClassEnum.NPCSTORAGE:
                case BaseClassEnum.NPCSOULSTONE:
                    if (pcTypeMask == OperationEventPcTypeMask.NPC ||
                        pcTypeMask == OperationEventPcTypeMask.ALL)
                    {
                        value += (int) operationEventList[i].Param1;
                    }

                    break;

                case BaseClassEnum.PCCLASS:
                    if (pcTypeMask == OperationEventPcTypeMask.PC ||
                        pcTypeMask == OperationEventPcTypeMask.ALL)
                    {
                        value += (int) operationEventList[i].Param1;
                    }

                    break;

                // Any other class logs once per event in the list and adds nothing. With three
                // events there are three log lines, and with no events there are none.
                default:

                    Debug.LogErrorFormat(
                        "GetOperationEventValue Error - invalid BaseClassEnum. OperationEventType : {0} / BaseClassEnum : {1}",
                        eventType, classType);
                    break;
            }
        }

        return value;
    }

    /// <summary>
    /// Param2 is compared as a long with the widened item table id. Param1 of each match is summed,
    /// so two events for item 7 with values 10 and 20 give 30.
    /// </summary>
    private int GetOperationEventValue_EventKey(OperationEventType eventType, int itemTableId)
    {
        int value = 0;
        List<OperationEventInfo> operationEventList = GetOperationEvent(eventType);
        for (int i = 0; i < operationEventList.Count; i++)
        {
            if ((long) operationEventList[i].Param2 == itemTableId)
            {
                value += (int) operationEventList[i].Param1;
            }
        }

        return value;
    }

    /// <summary>
    /// Param2 is read as a building type mask. ALL counts for every category, and the continue
    /// makes sure such an event is added only once.
    /// </summary>
    private int GetOperationEventValue_Building(OperationEventType eventType, BuildingCategory buildingCategory)
    {
        int value = 0;
        List<OperationEventInfo> operationEventList = GetOperationEvent(eventType);
        for (int i = 0; i < operationEventList.Count; i++)
        {
            OperationEventBuildingTypeMask buildingCategoryMask= (OperationEventBuildingTypeMask)(int)(long)operationEventList[i].Param2;
            if (buildingCategoryMask == OperationEventBuildingTypeMask.ALL)
            {
                value += (int)operationEventList[i].Param1;
                continue;
            }
                
            // 건물 카테고리에 명시된 값과 타입이 같으면 적용
            if (buildingCategoryMask.ToString() == buildingCategory.ToString())
            {
                value += (int)operationEventList[i].Param1;
            }
        }

        return value;
    }

    /// <summary>
    /// Sums Param1 of events whose content check passes and, for faction-checked types, whose
    /// Param3 faction matches. A null info is logged and gives 0.
    /// </summary>
    private int GetOperationEventValue_Content(OperationEventType eventType, ContentInfo info)
    {
        if (info == null)
        {
            Debug.LogErrorFormat("GetOperationEventValue Error - ContentInfo is null. OperationEventType : {0}",
                eventType);
            return 0;
        }

        int value = 0;
        List<OperationEventInfo> operationEventList = GetOperationEvent(eventType);
        for (int i = 0; i < operationEventList.Count; i++)
        {
            bool isValidEvent = false;
            // The switch is on eventType, which does not change inside the loop, so every event
            // follows the same branch and only Param2 and Param3 vary.
            switch (eventType)
            {
                // For the two monster HP types the spot type is fixed, so Param2 is not read and
                // every event of that type gets the same validity result.
                case OperationEventType.LAND_EVENT_MONSTER_HP_MAX:
                    isValidEvent = GOperationEventHelper.CheckValidEvent(eventType,
                        OperationEventSpotType.CONTENT,
                        info);
                    break;

                case OperationEventType.LAND_EVENT_MONSTER_HP_MIN:
                    isValidEvent = GOperationEventHelper.CheckValidEvent(eventType,
                        OperationEventSpotType.LAND_EVENT,
                        info);
                    break;

                case OperationEventType.BATTLE_START_GATHER_CRAFT:
                    // 수집 아이템 체크해서 이벤트 발동
                    isValidEvent = GOperationEventHelper.CheckValidEvent(eventType,
                        (int) (long) operationEventList[i].Param2,
                        info);
                    break;

                case OperationEventType.BATTLE_START_GATHER_CRAFT_CATEGORY:
                case OperationEventType.BATTLE_START_GATHER_CRAFT_REWARD:
                    isValidEvent = GOperationEventHelper.CheckValidEvent(eventType,
                        (int) (long) operationEventList[i].Param2,
                        info);
                    break;

                default:
                    // Any other content type reads Param2 as an OperationEventSpotType through
                    // uint.
                    OperationEventSpotType spotType =
                        (OperationEventSpotType) (uint) (long) operationEventList[i].Param2;
                    isValidEvent = GOperationEventHelper.CheckValidEvent(eventType, spotType,
                        info);
                    break;
            }

            if (isValidEvent)
            {
                // 이벤트 발동 왔을 때 진영 타입 추가 체크 유무
                if (GOperationEventHelper.IsCheckFactionEventType(eventType))
                {
                    // Param3 holds the event's faction. ALL accepts any content faction, and any
                    // other value must equal info.Faction.
                    Faction eventFaction = (Faction) (int) operationEventList[i].Param3;
                    if (eventFaction == Faction.ALL ||
                        info.Faction == eventFaction)
                    {
                        value += (int) operationEventList[i].Param1;
                    }
                }
                else
                {
                    value += (int) operationEventList[i].Param1;
                }
            }
        }

        return value;
    }

    // TB OperationEvent를 체크해서 계산된 값을 반환
    public int GetOperationEventCalculatedValue(OperationEventType eventType, int originalValue,
        OperationEventParam param = null)
    {
        // Stays 0 unless a branch computes a value. So COMMON, SHOP_*, NOT_USE, NOT_DEFINED, any
        // unlisted logic type and a missing or mismatched param all return 0, not originalValue.
        int retValue = 0;

        OperationEventLogicType logicType = GOperationEventHelper.GetOperationEventLogicType(eventType);
        switch (logicType)
        {
            case OperationEventLogicType.COMMON:
                // 계산이 필요 없는 타입인데 잘못 호출
                Debug.LogErrorFormat("GetOperationEventCalculatedValue Error - 계산이 필요없는 타입 : {0}",
                    eventType);
                break;

            case OperationEventLogicType.COMMON_INCREASE:
                // The param's Type tag is checked before the downcast, and the subtype gives the
                // extra key (category, class, item id, building category or content).
                if (param == null || param.Type != OperationEventParam.ParamType.INCREASE)
                {
                    Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}",
                        eventType);
                }
                else
                {
                    retValue = GetOperationEventCalculatedValue_Increase_Common(
                        eventType,
                        originalValue,
                        ((IncreaseOperationEventParam) param).Category);
                }

                break;

            case OperationEventLogicType.COMMON_DECREASE:
                // The common decrease needs no extra key, so any param passed in is ignored.
                retValue = GetOperationEventCalculatedValue_Decrease_Common(eventType, originalValue);
                break;

            case OperationEventLogicType.SHOP_GOODS:
            case OperationEventLogicType.SHOP_CATEGORY:
                // 계산이 필요 없는 타입인데 잘못 호출
                Debug.LogErrorFormat("GetOperationEventCalculatedValue Error - 계산이 필요없는 타입 : {0}",
                    eventType);
                break;

            case OperationEventLogicType.CHARACTER:

                if (param == null || param.Type != OperationEventParam.ParamType.CHARACTER)
                {
                    Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}",
                        eventType);
                }
                else
                {
                    retValue = GetOperationEventCalculatedValue_Character(eventType, originalValue,
                        ((CharacterOperationEventParam) param).ClassEnum);
                }

                break;

            case OperationEventLogicType.EVENTKEY:
                if (param == null || param.Type != OperationEventParam.ParamType.EVENTKEY)
                {
                    Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}",
                        eventType);
                }
                else
                {
                    retValue = GetOperationEventCalculatedValue_EventKey(eventType, originalValue,
                        ((EventKeyOperationEventParam) param).ItemTableId);
                }

                break;

            case OperationEventLogicType.BUILDING:
                if (param == null || param.Type != OperationEventParam.ParamType.BUILDING)
                {
                    Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}",
                        eventType);
                }
                else
                {
                    retValue = GetOperationEventCalculatedValue_Building(eventType, originalValue,
                        ((BuildingOperationEventParam) param).Category);
                }

                break;

            case OperationEventLogicType.CONTENT:
                if (param == null || param.Type != OperationEventParam.ParamType.CONTENT)
                {
                    Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}",
                        eventType);
                }
                else
                {
                    retValue = GetOperationEventCalculatedValue_Content(eventType, originalValue,
                        ((ContentOperationEventParam) param).Info);
                }

                break;

            case OperationEventLogicType.NOT_USE:
                // 계산이 필요 없는 타입인데 잘못 호출
                Debug.LogErrorFormat(
                    "GetOperationEventValue Warning - 호출이 필요없는 타입 : {0}",
                    eventType);
                break;

            case OperationEventLogicType.NOT_DEFINED:
                Debug.LogErrorFormat("GetOperationEventValue Error - 정의되지 않은 타입 : {0}", eventType);
                break;
        }

        return retValue;
    }

    /// <summary>
    /// Raises the value by the summed percent, using integer math. For example, 250 with 20 gives
    /// 250 + 250*20/100 = 300, and 33 with 10 gives 33 + 3 = 36 because the division truncates. A
    /// sum of 0 or less leaves the value unchanged.
    /// </summary>
    private int GetOperationEventCalculatedValue_Increase_Common(OperationEventType eventType, int originValue,
        ItemCategory category)
    {
        int retValue = originValue;
        int opValue = GetOperationEventValue_Common(eventType, category);
        if (opValue > 0)
        {
            retValue += retValue * opValue / 100;
        }

        return retValue;
    }
    /* 이벤트타입 리스트
     * 
    - OperationEventType.DISCOUNT_SHOP_SELLING_PRICE          // 상점 판매 금액 할인
    - OperationEventType.DISCOUNT_SHOP_BUY_PRICE              // 상점 구매 금액 할인
    - OperationEventType.DISCOUNT_GAMBLE_PRICE                // 봄 복불 재료 감소
    - OperationEventType.GAMBLE                               // 봄 복불 감소
    - OperationEventType.DISCOUNT_WORLD_BOSS_CHALLENGE_COST   // 세계 보스 도전 재료 할인(%)
    - OperationEventType.DISCOUNT_VOTE_COST                   // 제단 투표 할인(%)
    - OperationEventType.DISCOUNT_BATTLE_COST                 // 컨텐츠 도전 재화 할인(%)
    - OperationEventType.DISCOUNT_ENCHANT_COST                // 인챈트 할인(%)  
    - OperationEventType.DISCOUNT_LAND_COST                   // 거점 창설비 최초 구매비용 할인(%)

    */
    private int GetOperationEventCalculatedValue_Decrease_Common(OperationEventType eventType, int originValue)
    {
        // Returning early keeps a zero cost at zero. Without it, the Max floor below would turn it
        // into 1.
        if (originValue == 0)
        {
            return 0;
        }

        int retValue = originValue;
        int value = GetOperationEventValue_Common(eventType);
        if (value > 0)
        {
            // Takes the summed percent off and never goes below 1. For example, 200 with 30 gives
            // 140, and 3 with 90 gives 30/100 = 0, which becomes 1. The sum of several events can
            // pass 100, and then the result also becomes 1.
            retValue = Mathf.Max(retValue * (100 - value) / 100, 1);
        }

        return retValue;
    }
    /* 이벤트타입 리스트
     * OperationEventType.CHARACTER_DISCOUNT

	 */
    private int GetOperationEventCalculatedValue_Character(OperationEventType eventType, int originValue,
        BaseClassEnum classType)
    {
        // The zero check keeps a free value free, as in the common decrease.
        if (originValue == 0)
        {
            return 0;
        }

        int retValue = originValue;
        int value = GetOperationEventValue_Character(eventType, classType);
        if (value > 0)
        {
            // Same formula as the common decrease, but the percent is summed only from events
            // whose mask fits this class, for example a PC-only event does not lower an NPC value.
            retValue = Mathf.Max(retValue * (100 - value) / 100, 1);
        }

        return retValue;
    }
    /* 이벤트타입 리스트
    - OperationEventType.EVENTKEY_USE_DECREASE               // 특정 아이템 사용 요구 수량 감소(%)
    - OperationEventType.USE_EVENTKEY_ENHANCEMASTERY_CHECK   // 성블원소 강화보조제 차감 수치 추가
    */
    private int GetOperationEventCalculatedValue_EventKey(OperationEventType eventType, int originValue,
        int itemTableId)
    {
        // Only two event types are handled. Any other type returns originValue unchanged.
        int retValue = originValue;
        if (eventType == OperationEventType.USE_EVENTKEY_ENHANCEMASTERY_CHECK)
        {
            // The enhance-mastery type adds a flat amount, not a percent. For example, 5 plus
            // summed events of 2 gives 7. This also applies when originValue is 0.
            int addValue = GetOperationEventValue_EventKey(eventType, itemTableId);
            if (addValue > 0)
            {
                retValue = originValue + addValue;
            }
        }
        else if (eventType == OperationEventType.EVENTKEY_USE_DECREASE)
        {
            // The use-decrease type keeps zero at zero and otherwise applies the percent cut with
            // a floor of 1, for example 10 with 50 gives 5.
            if (originValue != 0)
            {
                int value = GetOperationEventValue_EventKey(eventType, itemTableId);
                if (value > 0)
                {
                    retValue = Mathf.Max(retValue * (100 - value) / 100, 1);
                }
            }
        }

        return retValue;
    }
    /* 이벤트타입 리스트
    - OperationEventType.DISCOUNT_BUILDING_CRAFT_DURATION    // 생산시간 할인
    - OperationEventType.DISCOUNT_BUILDING_GATHER_DURATION   // 수집시간 할인

    */
    private int GetOperationEventCalculatedValue_Building(OperationEventType eventType, int originValue,
        BuildingCategory buildingCategory)
    {
        // Shortens a building duration by the summed percent of ALL-mask events and events
        // matching this category. For example, 60 with 25 gives 45, and a zero duration stays 0.
        if (originValue == 0)
        {
            return 0;
        }

        int retValue = originValue;
        int value = GetOperationEventValue_Building(eventType, buildingCategory);
        if (value > 0)
        {
            retValue = Mathf.Max(retValue * (100 - value) / 100, 1);
        }

        return retValue;
    }

    /* 이벤트타입 리스트
     * OperationEventType.INCREASE_BATTLE_RESULT_AMOUNT      // %비례 컨텐츠 획득량 증가
	 */
    private int GetOperationEventCalculatedValue_Content(OperationEventType eventType, int originValue,
        ContentInfo info)
    {
        // Raises a content amount by the summed percent of valid events. For example, 120 with 15
        // gives 120 + 18 = 138. A zero amount stays 0 without any lookup.
        if (originValue == 0)
        {
            return 0;
        }

        int retValue = originValue;
        int value = GetOperationEventValue_Content(eventType, info);
        if (value > 0)
        {
            retValue += retValue * value / 100;
        }

        return retValue;
    }

    // 건물 정보(CraftList)에서 제작이 모두 끝나는 시간을 반환
    // 단, 건물 정보가 없을 때는 MinValue 반환
    public DateTime GetOperationEventCalculatedValue_CraftAll_EndTime(BuildingData buildingData)
    {
        // DateTime.MinValue is the "no building" answer, so callers must check for it before
        // subtracting from it.
        DateTime retTime = DateTime.MinValue;
        if (buildingData != null)
        {
            retTime = buildingData.AllCraftFinishTime;
        }

        return retTime;
    }

    // 건물 정보(CraftList)에서 제작이 모두 끝나는 시간을 반환
    // 걸리는 시간을 반환
    // 단, 건물 정보가 없으면 0 반환
    public int GetOperationEventCalculatedValue_CraftAll_TotalMinute(BuildingData buildingData)
    {
        int retTotalMinute = 0;
        // Needs at least one craft entry because the span starts at CraftList[0].
        if (buildingData != null && buildingData.CraftList != null && buildingData.CraftList.Count > 0)
        {
            // Measures from the BeginTime of CraftList[0] to AllCraftFinishTime. The int cast
            // drops partial minutes, so 90.9 minutes becomes 90.
            TimeSpan remainTime = buildingData.AllCraftFinishTime - buildingData.CraftList[0].BeginTime;
            retTotalMinute = (int) remainTime.TotalMinutes;
        }

        return retTotalMinute;
    }

    // 건물 정보(CraftList)에서 가장 빨리 끝나는 예약의 종료 시간을 반환
    // 만일 건물 정보가 Null인 경우 MinTime 반환
    public DateTime GetOperationEventCalculatedValue_CraftOnce_EndTime(BuildingData buildingData)
    {
        DateTime retTime = DateTime.MinValue;
        if (buildingData != null)
        {
            // Reads the building's CraftOnceEndTime. A null building gives MinValue.
            retTime = buildingData.CraftOnceEndTime;
        }

        return retTime;
    }

    // 건물 정보(CraftList)에서 가장 빨리 끝나는 예약의 종료 시간을 반환
    // 걸리는 시간을 반환
    // 단, 건물 정보가 없으면 0 반환
    public int GetOperationEventCalculatedValue_CraftOnce_TotalMinute(BuildingData buildingData)
    {
        int retTotalMinute = 0;
        if (buildingData != null && buildingData.CraftList != null && buildingData.CraftList.Count > 0)
        {
            // Same as the all-craft total, but it ends at CraftOnceEndTime. It is still measured
            // from CraftList[0].BeginTime.
            TimeSpan remainTime = buildingData.CraftOnceEndTime - buildingData.CraftList[0].BeginTime;
            retTotalMinute = (int) remainTime.TotalMinutes;
        }

        return retTotalMinute;
    }

    // 입력으로 들어온 건물 예약 Data의 종료 시간을 반환
    // 단, 예약 Data가 없으면 MinValue 반환
    public DateTime GetOperationEventCalculatedValue_CraftOnce_EndTime(BuildingProduction productData)
    {
        DateTime retTime = DateTime.MinValue;
        if (productData != null)
        {
            retTime = productData.EndTime;
        }

        return retTime;
    }

    // 입력으로 들어온 건물 예약 Data의 종료 시간을 반환
    // 걸리는 시간을 반환
    // 단, 예약 Data가 없으면 0 반환
    public int GetOperationEventCalculatedValue_CraftOnce_TotalMinute(BuildingProduction productData)
    {
        int retTotalMinute = 0;
        if (productData != null)
        {
            // Uses the production's own begin and end times. A 90-minute span gives 90, and
            // partial minutes are dropped.
            TimeSpan remainTime = productData.EndTime - productData.BeginTime;
            retTotalMinute = (int) remainTime.TotalMinutes;
        }

        return retTotalMinute;
    }

    // 컨텐츠의 스테이지(또는 스팟의 스테이지 중 하나)가 보상량 이벤트 대상인지 체크한다.
    public bool HasOperationEventOfContent_GatherAmount(ContentInfo info, OperationEventType eventType)
    {
        // Only the food and resource reward-amount types can match. Any other type returns false
        // before info is touched. Info itself must be non-null.
        if (eventType != OperationEventType.BATTLE_STAGE_FOOD_REWARD_AMOUNT &&
            eventType != OperationEventType.BATTLE_STAGE_RESOUCE_REWARD_AMOUNT)
        {
            return false;
        }

        Stage_Data stageTableData = info.GetStageTableData();
        bool hasEvent = false;
        // When the content has no stage of its own, each non-empty stage name of its spot is
        // checked in order, and the search stops at the first stage with the matching reward info.
        if (stageTableData == null)
        {
            Spot_Data spotTableData = info.GetSpotTableData();
            if (spotTableData != null)
            {
                for (int i = 0; i < spotTableData.STAGE_.Length; i++)
                {
                    if (spotTableData.STAGE_[i].IsNullOrEmtpyOrZero() == false)
                    {
                        // The stage row is looked up by name and its reward info is read right
                        // away.
                        stageTableData = Stage.GetDataByNAME(spotTableData.STAGE_[i]);
                        if (eventType == OperationEventType.BATTLE_STAGE_FOOD_REWARD_AMOUNT &&
                            (int) stageTableData.FOOD_REWARD_INFO > 0)
                        {
                            hasEvent = true;
                            break;
                        }
                        else if (eventType == OperationEventType.BATTLE_STAGE_RESOUCE_REWARD_AMOUNT &&
                                 (int) stageTableData.RESOURCE_REWARD_INFO > 0)
                        {
                            hasEvent = true;
                            break;
                        }
                   }
                }
            }

            // Returns false when no spot stage has the matching reward, including when the spot is
            // missing too.
            return hasEvent;
        }

        // With a direct stage, a positive FOOD_REWARD_INFO or RESOURCE_REWARD_INFO decides the
        // result for the matching event type.
        if (eventType == OperationEventType.BATTLE_STAGE_FOOD_REWARD_AMOUNT && (int) stageTableData.FOOD_REWARD_INFO > 0)
        {
            return true;
        }
        else if (eventType == OperationEventType.BATTLE_STAGE_RESOUCE_REWARD_AMOUNT &&
                 (int) stageTableData.RESOURCE_REWARD_INFO > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Walks GOperationEventHelper.ContentEventTypes in order, then each event of that type. It
    /// returns on the first event that passes the validity, faction and reward-category checks.
    /// </summary>
    public bool HasOperationEventOfContent(ContentInfo info)
    {
        for (int i = 0; i < GOperationEventHelper.ContentEventTypes.Length; i++)
        {
            OperationEventType eventType = GOperationEventHelper.ContentEventTypes[i];
            List<OperationEventInfo> operationEventList = GetOperationEvent(eventType);
            for (int j = 0; j < operationEventList.Count; j++)
            {
                bool valid = false;
                // Mirrors the validity switch of GetOperationEventValue_Content, except that
                // LAND_EVENT_MONSTER_HP_MIN has no case here, so it takes the default branch and
                // reads Param2 as a spot type.
                switch (eventType)
                {
                    case OperationEventType.LAND_EVENT_MONSTER_HP_MAX:
                        valid = GOperationEventHelper.CheckValidEvent(
                            eventType,
                            OperationEventSpotType.CONTENT,
                            info);
                        break;

                    case OperationEventType.BATTLE_START_GATHER_CRAFT:
                        valid = GOperationEventHelper.CheckValidEvent(
                            eventType,
                            (int) (long) operationEventList[j].Param2,
                            info);
                        break;

                    case OperationEventType.BATTLE_START_GATHER_CRAFT_CATEGORY:
                    case OperationEventType.BATTLE_START_GATHER_CRAFT_REWARD:
                        valid = GOperationEventHelper.CheckValidEvent(
                            eventType,
                            (int) (long) operationEventList[j].Param2,
                            info);
                        break;

                    default:
                        OperationEventSpotType spotType = (OperationEventSpotType) (uint) (long) operationEventList[j].Param2;
                        valid = GOperationEventHelper.CheckValidEvent(
                            eventType,
                            spotType,
                            info);
                        break;
                }

                if (valid)
                {
                    // Only faction-checked types can fail here. Param3 must be ALL or equal the
                    // content's faction.
                    bool checkFaction = true;
                    if (GOperationEventHelper.IsCheckFactionEventType(eventType))
                    {
                        Faction eventFaction = (Faction) (int) operationEventList[j].Param3;
                        if (eventFaction != Faction.ALL && info.Faction != eventFaction)
                        {
                            checkFaction = false;
                        }
                    }

                    // For reward-category types, the stage must actually give a positive amount of
                    // the matching reward category. A category-checked type not listed in the
                    // switch keeps true.
                    bool checkCategory = true;
                    if (GOperationEventHelper.IsCheckRewardCategoryEventType(eventType))
                    {
                        switch (eventType)
                        {
                            case OperationEventType.BATTLE_MEAT_REWARD_CATEGORY_AMOUNT:
                                checkCategory = GStageHelper.GetStageRewardAmount(ItemCategory.STAGEREWARD_MEAT, info) > 0;
                                break;

                            case OperationEventType.BATTLE_VEGETABLE_REWARD_CATEGORY_AMOUNT:
                                checkCategory = GStageHelper.GetStageRewardAmount(ItemCategory.STAGEREWARD_VEGETABLESEED, info) > 0;
                                break;

                            case OperationEventType.BATTLE_STAGE_FOOD_REWARD_AMOUNT:
                                checkCategory = GStageHelper.GetStageRewardAmount(ItemCategory.STAGEREWARD_FOOD, info) > 0;
                                break;

                            case OperationEventType.BATTLE_STAGE_RESOUCE_REWARD_AMOUNT:
                                checkCategory = GStageHelper.GetStageRewardAmount(ItemCategory.STAGEREWARD_RESOURCE, info) > 0;
                                break;
                        }
                    }

                    // Returns true on the first valid event that also passes the faction and
                    // reward-category checks; otherwise later events and types are checked.
                    if (checkFaction && checkCategory)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    #region 시스템 메시지

    /// <summary>
    /// Stays null until SetHighestProudRank runs and after ClearHighestProudRank. Its value is
    /// whatever GOutpostHelper picks from the list given.
    /// </summary>
    public ProudRank HighestProudRank { get; private set; }

    public void SetHighestProudRank(List<ProudRank> proudRankList)
    {
        HighestProudRank = GOutpostHelper.GetHighestProudRank(proudRankList);
    }

    public void ClearHighestProudRank()
    {
        HighestProudRank = null;
    }

    #endregion

    #region Member

    public bool IsFirstPlayStage { get; private set; } // 스테이지 첫클리어여부
    public int CurrentPartyStageId { get; private set; } // 파티별 현재 스테이지 아이디
    public int CurrentPartySpotId { get; private set; } // 파티별 현재 스팟 아이디
    public SpawnEventType CurrentPartySpawnEventType { get; private set; } // 파티별 현재 스폰이벤트 타입
    public StageType CurrentStageType { get; private set; } // 현재 컨텐츠의 타입
    public TownBattleRevengeType CurrentRevengeType { get; private set; } // 본진 습격 타입
    public int CurrentAbyssalDailyId { get; private set; } // 현재 어비셜 타워 DailyId 
    public int CurrentAbyssalChallengeLevel { get; private set; } // 현재 어비셜 난이도
    public LandEventStageType CurrentLandEventStageType { get; private set; } // 현재 거점 컨텐츠타입
    public long CurrentPartyLandOwnerId { get; private set; } // 파티별 지역 점령자 ID
    public long CurrentPartyLandEventSequence { get; private set; } // 파티별 지역 이벤트 시퀀스
    public int CurrentPartyLandTableId { get; private set; } // 파티별 지역 테이블 아이디
    public int CurrentPartyLandLevel { get; private set; } // 파티별 지역 레벨
    public int CurrentPartyLandEventLevel { get; private set; } // 파티별 지역 이벤트 레벨

    /// <summary>
    /// Puts every party field back to its "no party" default. The spot id becomes -1 while the
    /// other ids become 0, and the stage type falls back to SPOT.
    /// </summary>
    public void ResetPartyData()
    {
        IsFirstPlayStage = false;
        CurrentPartyStageId = 0;
        CurrentPartySpotId = -1;
        CurrentPartySpawnEventType = SpawnEventType.NORMAL;
        CurrentLandEventStageType = LandEventStageType.NONE;
        CurrentPartyLandOwnerId = 0;
        CurrentPartyLandEventSequence = 0;
        CurrentPartyLandTableId = 0;
        CurrentPartyLandEventLevel = 0;
        CurrentAbyssalDailyId = 0;
        CurrentAbyssalChallengeLevel = 0;
        CurrentStageType = StageType.SPOT;
        CurrentRevengeType = TownBattleRevengeType.NONE;
    }
    // 파티 데이터를 설정한 후에 공통적으로 해야할 일들
    private void PostUpdatePartyData()
    {
        // Must run after CurrentPartyStageId is set, because it asks IsClearStage about that id.
        // An uncleared stage makes this a first play.
        IsFirstPlayStage = !IsClearStage(CurrentPartyStageId);
    }
    /// <summary>
    /// Every Update*PartyData method first resets, so fields not set by that mode keep their
    /// defaults. The normal, PvP and real-time PvP versions run the same steps.
    /// </summary>
    public void UpdateNormalPartyData(int stageId, int spotId, SpawnEventType spawnEventType)
    {
        ResetPartyData();
        CurrentPartyStageId = stageId;
        CurrentPartySpotId = spotId;
        CurrentPartySpawnEventType = spawnEventType;
        PostUpdatePartyData();

        // Runs after PostUpdatePartyData. A stage id of 0 leaves the SPOT type set by the reset.
        SetCurrentStageType(CurrentPartyStageId);
    }

    public void UpdatePvpBattlePartyData(int stageId, int spotId, SpawnEventType spawnEventType)
    {
        ResetPartyData();
        CurrentPartyStageId = stageId;
        CurrentPartySpotId = spotId;
        CurrentPartySpawnEventType = spawnEventType;
        PostUpdatePartyData();
        SetCurrentStageType(CurrentPartyStageId);
    }

    public void UpdateRealTimePvpBattlePartyData(int stageId, int spotId, SpawnEventType spawnEventType)
    {
        ResetPartyData();
        CurrentPartyStageId = stageId;
        CurrentPartySpotId = spotId;
        CurrentPartySpawnEventType = spawnEventType;
        PostUpdatePartyData();
        SetCurrentStageType(CurrentPartyStageId);
    }

    public void UpdateTownBattlePartyData(SpawnEventType spawnEventType, TownBattleRevengeType revengeType)
    {
        // Town battle has no stage id, so the type is set directly to TOWNBATTLE. IsFirstPlayStage
        // stays false from the reset because PostUpdatePartyData is not called.
        ResetPartyData();
        CurrentPartySpawnEventType = spawnEventType;
        CurrentRevengeType = revengeType;

        SetCurrentStageType(StageType.TOWNBATTLE);
    }

    public void UpdateLandEventPartyData(int stageId, long landEventSequence, SpawnEventType spawnEventType,
        long landOwnerId, int landTableId,int landEventLevel, LandEventStageType landEventStageType)
    {
        // Besides the stage, it stores the land event sequence, owner, table id, event level and
        // land stage type. The land level is not set here.
        ResetPartyData();
        CurrentPartyStageId = stageId;
        CurrentPartyLandEventSequence = landEventSequence;
        CurrentPartySpawnEventType = spawnEventType;
        CurrentPartyLandOwnerId = landOwnerId;
        CurrentPartyLandTableId = landTableId;
        CurrentPartyLandEventLevel = landEventLevel;
        CurrentLandEventStageType = landEventStageType;
        PostUpdatePartyData();

        SetCurrentStageType(CurrentPartyStageId);
    }

    public void UpdateAbyssalTowerPartyData(int stageId, SpawnEventType spawnEventType,int DailyId, int challengeLevel)
    {
        ResetPartyData();
        CurrentPartyStageId = stageId;
        CurrentPartySpawnEventType = spawnEventType;
        CurrentAbyssalDailyId = DailyId;
        CurrentAbyssalChallengeLevel = challengeLevel;
        PostUpdatePartyData();

        SetCurrentStageType(CurrentPartyStageId);
    }

    /// <summary>
    /// World boss skips PostUpdatePartyData, so IsFirstPlayStage stays false whatever the stage's
    /// clear state is.
    /// </summary>
    public void UpdateWorldBossPartyData(int stageId, int spotId, SpawnEventType spawnEventType)
    {
        ResetPartyData();
        CurrentPartyStageId = stageId;
        CurrentPartySpotId = spotId;
        CurrentPartySpawnEventType = spawnEventType;
        SetCurrentStageType(CurrentPartyStageId);
    }

    public void UpdatePracticePvPPartyData(int stageId)
    {
        // Practice PvP always uses the NORMAL spawn type, and IsFirstPlayStage stays false.
        ResetPartyData();
        CurrentPartyStageId = stageId;
        CurrentPartySpawnEventType = SpawnEventType.NORMAL;
        SetCurrentStageType(CurrentPartyStageId);
    }

    // 현재 플레이 중인 스테이지 ID만 변경
    public void UpdateCurrentStageId(int stageId)
    {
        // Changes only the stage, without a reset, so the spot, land and abyssal fields of the
        // current party are kept while the first-play flag and stage type are worked out again.
        CurrentPartyStageId = stageId;
        PostUpdatePartyData();
        SetCurrentStageType(CurrentPartyStageId);
    }

    public Dictionary<string, bool> GetLastUsedStageBuffList()
    {
        // Returns the dictionary itself, not a copy, so a change made by the caller changes the
        // stored buff choices.
        return mLastUsedStageBuffDic;
    }

    public void UpdateLastUsedStageBuffDic(Dictionary<string, bool> list)
    {
        // Merges the input: each key is added or overwritten with the new value, and keys missing
        // from the input keep their old values.
        Dictionary<string, bool>.Enumerator e = list.GetEnumerator();
        while (e.MoveNext())
        {
            if (mLastUsedStageBuffDic.ContainsKey(e.Current.Key) == false)
            {
                mLastUsedStageBuffDic.Add(e.Current.Key, e.Current.Value);
            }

            mLastUsedStageBuffDic[e.Current.Key] = e.Current.Value;
        }

        return;
    }

    public void ClearLastUsedStageBuffDic()
    {
        mLastUsedStageBuffDic.Clear();
    }

    public void SetCurrentStageType(StageType type)
    {
        CurrentStageType = type;
    }

    public void SetCurrentStageType(int stageId)
    {
        // A stage id of 0 means no stage, and the current type is kept.
        if (stageId == 0)
        {
            return;
        }

        CurrentStageType = GStageHelper.GetStageTypeByStageId(stageId);
    }

    #endregion

    #region PvP 매칭 관련

    public void SetMatchingType(RealtimeMatchType matchType)
    {
        // Stores the match type first, because HasMatchingQueue below reads it.
        mMatchType = matchType;

        // The UI is refreshed only when PageSystem exists. Leaving the queue also clears the PvP
        // battle NPC list.
        if (PageSystem.Instance != null)
        {
            bool onQuickPvP = HasMatchingQueue();
            PageSystem.Instance.QuickPVP.UpdateIcon(onQuickPvP);
            if (!onQuickPvP)
            {
                GPvpBattleHelper.ClearPvPBattleNpcList();
            }
        }
    }

    // 매칭 대기열에 들어가 있는가?
    public bool HasMatchingQueue()
    {
        // None, PracticeMatch and AdventIgnilith do not count as waiting in the queue. Any other
        // match type does.
        return mMatchType != RealtimeMatchType.None &&
               mMatchType != RealtimeMatchType.PracticeMatch &&
               mMatchType != RealtimeMatchType.AdventIgnilith;
    }

    public RealtimeMatchType GetMatchingType()
    {
        return mMatchType;
    }

    public void SetMatchingTime(DateTime time)
    {
        mLastMatchingTime = time;
    }

    // 이전 매칭 시작 타임에 REALTIME_PVP_MATCHINGTIMER + 10초 이내인 경우
    // 성공했는지 실패했는지 확인되지 않았으면 매칭 잡기를 허용하지 않는다.
    // 클라이언트에서 미리 차단하는데 실패해도 클라이언트에서 과거 값을 이용해 MatchingTime을
    // 보내므로 기존에 이미 발급된 매칭은 실패하고 새로 발급된 매칭이 성공한다.

    public bool CanRegisterMatchingWithoutTime(bool showDialog)
    {
        // While queued, a new registration is refused. With showDialog set, a real-time PvP
        // matching notice is queued and shown immediately.
        if (HasMatchingQueue())
        {
            if (showDialog)
            {
                var dataPopup = new SystemRealTimePVPMatchingData(DateTime.MinValue, MatchingBattleType.Pvp);
                NotifyMgr.Instance.AddNotifyData(dataPopup);
                NotifyMgr.Instance.UpdateImmedeately();
            }

            return false;
        }

        return true;
    }

    public bool CanRegisterMatching(bool showDialog = true)
    {
        if (!CanRegisterMatchingWithoutTime(showDialog))
            return false;

        // Blocks new matching until REALTIME_PVP_MATCHINGTIMER + 10 seconds after the last
        // matching time. For example, with a timer of 30 the window ends 40 seconds after
        // mLastMatchingTime.
        DateTime blockTime = mLastMatchingTime.AddSeconds((int) M2SharedConfig.Instance.REALTIME_PVP_MATCHINGTIMER + 10);
        TimeSpan blockRemainTime = TimeUtil.GetDiffRemainTime(blockTime);
        // The remaining span is cut to whole seconds, and only a positive count blocks, so 0.6
        // seconds left becomes 0 and is allowed.
        int sec = (int) blockRemainTime.TotalSeconds;

        if (sec > 0)
        {
            if (showDialog)
            {
                // The remaining seconds go into the QUICK_PVP_CANT_MATCH message shown in a
                // one-button dialog.
                string content = M2Util.OutputStringFormat(M2StrID.QUICK_PVP_CANT_MATCH, sec);
                SystemDialogData.Create(content, DialogButtonType.ONE_BUTTON).Show();
            }

            return false;
        }

        return true;
    }


    #endregion

    #region 파티 저장

    /// <summary>
    /// 파티 저장 타입
    /// </summary>
    public enum SAVE_PARTY_SETTING_TYPE
    {
        NORMAL, // 일반 스테이지 타입
        TOWER, // 타워 타입
    }

    public SAVE_PARTY_SETTING_TYPE GetSavePartyType(StageType stageType)
    {
        // Only TOWER stages use the tower party setting. Every other stage type uses NORMAL.
        if (stageType == StageType.TOWER)
        {
            return SAVE_PARTY_SETTING_TYPE.TOWER;
        }

        return SAVE_PARTY_SETTING_TYPE.NORMAL;
    }

    #endregion

    public void AddLandEventSequence(long eventSequence)
    {
        // A sequence of 0 or less is ignored. Accepted ones are added to Player.Instance's list,
        // not to a field of this object.
        if (eventSequence > 0)
        {
            Player.Instance.LandEventEnterLandSequenceList.Add((M2Int64) eventSequence);
        }
    }

    #region  <<SAVE INFO>> 외형 보기 설정, 도감 정렬 설정

    /// <summary>
    /// PcClass의 ID에 해당되는 캐릭터가 공개 되어야 하는지에 대한 정보를 반환한다.
    /// </summary>
    public bool IsPcClassVisibleLookEquipment(int pcClassId)
    {
        // The opposite of the hide flag, so a class with no stored setting is visible.
        return !IsPcClassHideLookEquipment(pcClassId);
    }

    public bool IsPcClassHideLookEquipment(int pcClassId)
    {
        bool ret = false;
        // TryGetValue leaves ret false for a missing key, so classes are visible by default.
        mPcClassHideLookEquipment.TryGetValue(pcClassId, out ret);
        return ret;
    }

    /// <summary>
    /// PcClass의 ID에 해당되는 캐릭터가 보여져야 하는지에 대한 정보를 저장한다.
    /// </summary>
    public void SetPcClassHideLookEquipment(int pcClassId, bool hide)
    {
        // Setting the same value again does nothing: there is no refresh and no file write.
        if (this.IsPcClassHideLookEquipment(pcClassId) == hide)
            return;

        if (TownController.Instance != null)
        {
            // Queues a look refresh for this class's PC database id before the flag is stored and
            // saved.
            TownController.Instance.AddRefreshParts((long) Player.Instance.ConvertPcClassIdToClassDbId(pcClassId),
                EquipOwnerType.PC);
        }

        mPcClassHideLookEquipment[pcClassId] = hide;

        SavePcClassHideLookEquipment();
    }

    /// <summary>
    /// 파일로 부터 PcClass의 ID에 해당되는 캐릭터가 보여져야 하는지에 대한 정보를 읽는다.
    /// </summary>
    public void LoadPcClassHideLookEquipment()
    {
        // The file name is resolved through GetSaveUserFilePath, so each user has a separate file.
        string path = GetSaveUserFilePath("PcClassHideLookEquipment");
        // With no file, the dictionary is emptied, so every class is visible.
        if (System.IO.File.Exists(path) == false)
        {
            // 기본은 보이는거다
            mPcClassHideLookEquipment.Clear();
            return;
        }

        // The format is an Int32 count followed by that many pairs of Int32 key and Boolean value.
        using (FileStream s = new FileStream(path, FileMode.Open))
        {
            try
            {
                var reader = new BinaryReader(s);
                var loaded = new Dictionary<int, bool>();
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    int key = reader.ReadInt32();
                    loaded[key] = reader.ReadBoolean();
                }

                // The read goes into a fresh dictionary that replaces the current one only after
                // every entry is read, so a read error keeps the previous settings and the error
                // is dropped.
                mPcClassHideLookEquipment = loaded;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                s.Close();
            }
        }
    }

    /// <summary>
    /// 파일에 PcClass의 ID에 해당되는 캐릭터가 보여져야 하는지에 대한 정보를 저장한다.
    /// </summary>
    private void SavePcClassHideLookEquipment()
    {
        string path = GetSaveUserFilePath("PcClassHideLookEquipment");

        // OpenOrCreate does not truncate, so bytes from a longer earlier file can remain after the
        // new data. The loader reads only the stored count of pairs, so those bytes are never
        // read.
        using (FileStream s = new FileStream(path, FileMode.OpenOrCreate))
        {
            try
            {
                var writer = new BinaryWriter(s);
                writer.Write(mPcClassHideLookEquipment.Count);
                foreach (KeyValuePair<int, bool> pair in mPcClassHideLookEquipment)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value);
                }

                writer.Flush();
                s.Flush();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                s.Close();
            }
        }
    }


    /// <summary>
    /// PcClass의 IllustratedBookInitem 정렬 설정을 변경
    /// </summary>
    /// <param name="type">IllustratedBoookInitem의 타입</param>
    /// <param name="enable">활성화 할지 여부</param>
    public void SetIllustratedInItemSort(IllustrationType type, bool enable)
    {
        // Stores the flag for this illustration type and writes the whole dictionary to disk right
        // away.
        mIllustratedInItemSortDic[(int) type] = enable;
        SaveIllustratedInItemSort();
    }

    public bool GetIllustratedInItemSort(IllustrationType type)
    {
        // A type with no stored entry counts as false.
        return mIllustratedInItemSortDic.ContainsKey((int) type) && mIllustratedInItemSortDic[(int) type] == true;
    }

    /// <summary>
    /// 파일로 부터 PcClass의 IllustratedBook_Type=0(장비), 1(장식) 정렬타입을 읽는다.
    /// </summary>
    public void LoadIllustratedInItemSort()
    {
        // With no file, both the EQUIPMENT and DECORATION entries take
        // DEFAULT_ILLUSTRATED_BOOK_INITEM_SORT, and the file is written so the next load reads it.
        string path = GetSaveUserFilePath("IllustratedInItemSort");
        if (File.Exists(path) == false)
        {
            // 기본은 설정값을 따른다.
            mIllustratedInItemSortDic[(int) IllustrationType.EQUIPMENT] =
                (bool) M2SharedConfig.Instance.DEFAULT_ILLUSTRATED_BOOK_INITEM_SORT;
            mIllustratedInItemSortDic[(int) IllustrationType.DECORATION] =
                (bool) M2SharedConfig.Instance.DEFAULT_ILLUSTRATED_BOOK_INITEM_SORT;
            SaveIllustratedInItemSort();
            return;
        }

        using (FileStream s = new FileStream(path, FileMode.Open))
        {
            try
            {
                // Same count-then-pairs format as the look-equipment file, with the same swap
                // after a full read and the same dropped errors.
                var reader = new BinaryReader(s);
                var loaded = new Dictionary<int, bool>();
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    int key = reader.ReadInt32();
                    loaded[key] = reader.ReadBoolean();
                }

                mIllustratedInItemSortDic = loaded;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                s.Close();
            }
        }
    }

    /// <summary>
    /// 파일에 PcClass의 IllustratedBook_Type=0(장비), 1(장식) 정렬타입을 저장한다.
    /// </summary>
    private void SaveIllustratedInItemSort()
    {
        string path = GetSaveUserFilePath("IllustratedInItemSort");

        using (FileStream s = new FileStream(path, FileMode.OpenOrCreate))
        {
            try
            {
                var writer = new BinaryWriter(s);
                // Writes the count first so the loader knows how many Int32/Boolean pairs follow.
                writer.Write(mIllustratedInItemSortDic.Count);
                foreach (KeyValuePair<int, bool> pair in mIllustratedInItemSortDic)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value);
                }

                writer.Flush();
                s.Flush();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                s.Close();
            }
        }
    }

    #endregion

    #region 강제탈착장비 관련 메소드

    public void AddPcClassForcePresetUnequipment(long dbId, byte presetId)
    {
        // Adds the (dbId, presetId) pair only when it is absent, then saves either way.
        if (!mPcClassForcePresetUnequipmentList.Contains(dbId, presetId))
            mPcClassForcePresetUnequipmentList.Add(dbId, presetId);

        SavePcClassForcePresetUnequipment();
    }

    public void RemovePcClassForcePresetUnequipment(long dbId, byte presetId)
    {
        // Removes the pair and saves the list even when nothing was removed.
        mPcClassForcePresetUnequipmentList.Remove(dbId, presetId);

        SavePcClassForcePresetUnequipment();
    }

    /// <summary>
    /// 강제 탈착 프리셋에 들어가 있는 지 여부를 반환한다.
    /// </summary>    
    public bool IsPcClassForcePresetUnequipment(long dbId, byte presetId)
    {
        return mPcClassForcePresetUnequipmentList.Contains(dbId, presetId);
    }

    #endregion

}
