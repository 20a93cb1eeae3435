/*
 * Holds one operation event received from the server and turns it into what the client shows and
 * checks. SetSeverData copies the packet fields, and an OperationEventProgress assigned later
 * through EventProgress supplies the per-player count, limit, flags and reset time. IsComplete,
 * IsRecvReward and ProgressCount read that progress but treat it as cleared once its ResetTime has
 * passed in server local time, while a few event types are judged directly from Player.Instance
 * state instead. GetEventGoal and GetEventProgress build the goal sentence and the progress text
 * from a localized format string chosen by event type, filled with Param1, Param2 and Param3.
 */
using SytaVia;
using System.Collections.Generic;
using System;
using M2;

namespace M2Client
{
    /// <summary>
    /// Param1, Param2 and Param3 mean different things per EventType; the cases in GetEventGoal
    /// show which one each type uses as a count, a target value, a product key, a shop category, a
    /// spot, a faction or a class or building mask.
    /// </summary>
    public class OperationEventInfo : ICloneable
    {
        public string Title;
        public DateTime StartTime;
        public DateTime EndTime;
        public OperationEventCategory EventCategory;
        public OperationEventType EventType;
        public M2Int Id;
        /// <summary>
        /// GroupId is passed to Player.Instance.GetICOperationEvent for NEW_ICON events, whose goal
        /// in GetEventProgress is the number of other events in that group.
        /// </summary>
        public M2Int GroupId;
        public M2Int GroupIndex;
        /// <summary>
        /// Limit count from the event packet; LimitCount returns it only while no EventProgress has
        /// been assigned.
        /// </summary>
        M2Int mLimitCount;
        /// <summary>
        /// In most event types Param1 is the target count shown after the progress count; discount
        /// types pass it to ConvertDiscount instead.
        /// </summary>
        public M2Int Param1;
        /// <summary>
        /// Param2 is 64-bit and is cast to int, long or an enum depending on the type; for
        /// SMART_DEALS_NEED_REWARD_DT it and Param3 are minutes since midnight bounding the reward
        /// window.
        /// </summary>
        public M2Int64 Param2;
        public M2Int Param3;
        public OperationEventRecycleType RecycleType;
        public OperationEventReqType ReqType;
        public M2Int ReqValue;
        /// <summary>
        /// Starts empty and is never null; SetSeverData appends to it, so the entries of every
        /// packet it receives accumulate here.
        /// </summary>
        public List<SytaVia.RewardItemData> RewardInfoList = new List<SytaVia.RewardItemData>();

        /// <summary>
        /// EventProgress stays null after construction, so the progress properties return their
        /// defaults until it is assigned.
        /// </summary>
        public OperationEventInfo(SytaVia.OperationEventInfo packetData)
        {
            SetSeverData(packetData);
        }

        /// <summary>
        /// Called in this class only by Clone; it leaves every field at its default and
        /// RewardInfoList empty.
        /// </summary>
        private OperationEventInfo() { }

        /// <summary>
        /// Prefers the limit carried by the server progress once EventProgress is set, and falls
        /// back to the packet value otherwise.
        /// </summary>
        public M2Int LimitCount
        {
            get
            {
                if (EventProgress == null)
                    return mLimitCount;
                else
                    return EventProgress.LimitCount;
            }
        }

        /// <summary>
        /// The first six checks are the same six types that IsClientCheck returns true for, and
        /// they ignore EventProgress entirely, so the two lists have to be kept in step. Every
        /// other type needs EventProgress and reports false when it is absent or its ResetTime has
        /// passed.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                if (EventType == OperationEventType.SMART_DEALS_NEED_REWARD_DT)
                    return IsCompleteToGetRewardTimeLimit();

                // Param2 is the item table id and Param1 the required count; for example Param1 =
                // 5 with an asset count of 7 is complete, while an item id of 0 gives a count of
                // 0.
                if (EventType == OperationEventType.USE_ITEM)
                    return GetTotalItemCount((int)Param2) >= (int)Param1;

                // Param2 is the required total combat power of the current deck, summed over its
                // PC slots and NPCs.
                if (EventType == OperationEventType.CLEAR_DECK_COMBAT_POWER)
                    return GetDeckTotalCombatPower() >= Param2;

                // TownLevel is narrowed to short and then compared as a long against Param2.
                if (EventType == OperationEventType.ARRIVED_AT_TOWN_LEVEL)
                    return (short)Player.Instance.TownLevel >= (long)Param2;

                if (EventType == OperationEventType.CLEAR_PC_CLASS_LEVEL)
                    return Player.Instance.GetHighestPcClassLevel() >= (long)Param2;

                if (EventType == OperationEventType.NOTICE)
                    return true;

                if (EventProgress == null)
                    return false;
                
                // A passed ResetTime means the stored flag belongs to an earlier cycle, so the
                // event reads as not complete until EventProgress carries a later ResetTime.
                return IsResetTime() == false ? EventProgress.IsComplete : false;
            }
        }

        /// <summary>
        /// Returns true for the six types whose completion IsComplete computes from live client
        /// data; every type not listed falls to default and returns false.
        /// </summary>
        public bool IsClientCheck()
        {
            bool isClientCheck = false;

            switch (EventType)
            {
                case OperationEventType.ARRIVED_AT_TOWN_LEVEL:
                case OperationEventType.CLEAR_PC_CLASS_LEVEL:
                case OperationEventType.SMART_DEALS_NEED_REWARD_DT:
                case OperationEventType.USE_ITEM:
                case OperationEventType.NOTICE:
                case OperationEventType.CLEAR_DECK_COMBAT_POWER:
                    isClientCheck = true;
                    break;
                default:
                    break;
            }

            return isClientCheck;
        }

        /// <summary>
        /// Follows the same reset rule as IsComplete: without progress, or after ResetTime has
        /// passed, the reward counts as not received.
        /// </summary>
        public bool IsRecvReward 
        { 
            get
            {
                if (EventProgress == null)
                    return false;
                
                return IsResetTime() == false ? EventProgress.IsRecvReward : false;
            }
        }

        /// <summary>
        /// Returns 0 both when no progress exists and after the reset time, so progress text
        /// restarts from zero until fresh progress arrives.
        /// </summary>
        public int ProgressCount
        {
            get
            {
                if (EventProgress == null)
                    return 0;
                
                return IsResetTime() ? 0 : EventProgress.ProgressCount;
            }
        }

        /// <summary>
        /// Unlike the properties above, this is not filtered by IsResetTime; it returns
        /// DateTime.MinValue only when no progress has been assigned.
        /// </summary>
        public DateTime ResetTime
        {
            get
            {
                if (EventProgress == null)
                    return DateTime.MinValue;

                return EventProgress.ResetTime;
            }
        }

        /// <summary>
        /// The comparison is strictly earlier-than, so a ResetTime equal to the current server
        /// local time does not yet count as passed. Without progress it returns false, though each
        /// caller in this class has already returned before reaching it in that case.
        /// </summary>
        bool IsResetTime()
        {
            if (EventProgress == null)
                return false;
            
            DateTime now = TimeUtil.GetCurrentServerLocalDateTime();
            return EventProgress.ResetTime < now ? true : false;
        }

        /// <summary>
        /// Assigned from outside after construction; null means no per-player progress, and
        /// LimitCount, IsComplete, IsRecvReward, ProgressCount and ResetTime then use their
        /// fallbacks.
        /// </summary>
        public OperationEventProgress EventProgress { get; set; }

        /// <summary>
        /// Copies the packet fields in place. For GROWTH_ACHIEVEMENTS it reads
        /// Player.Instance.CreationTime, so the player must be loaded before this is called.
        /// </summary>
        public void SetSeverData(SytaVia.OperationEventInfo packetData)
        {
            Title = packetData.Title;
            StartTime = packetData.StartTime;
            EndTime = packetData.EndTime;

            if (packetData.EventType == OperationEventType.GROWTH_ACHIEVEMENTS)
            {
                // Example: with the player created 10 days before EndTime and Param2 = 7, EndTime
                // moves to creation plus 7 days; with Param2 = 30 the computed date is later than
                // EndTime and is ignored.
                System.DateTime lastDate = Player.Instance.CreationTime.AddDays(packetData.Param2);
                // A Param2 of 0 leaves EndTime unchanged; without this check the end would
                // collapse to the creation time itself.
                if (packetData.Param2 != 0 && lastDate < EndTime)
                    EndTime = lastDate;
            }

            EventCategory = packetData.EventCategory;
            EventType = packetData.EventType;
            Id = packetData.Id;
            GroupId = packetData.GroupId;
            GroupIndex = packetData.GroupIndex;
            mLimitCount = packetData.LimitCount;
            Param1 = packetData.Param1;
            Param2 = packetData.Param2;
            Param3 = packetData.Param3;
            RecycleType = packetData.RecycleType;
            ReqType = packetData.ReqType;
            ReqValue = packetData.ReqValue;

            // A null reward list in the packet is skipped rather than added.
            if (packetData.RewardInfoList != null)
                RewardInfoList.AddRange(packetData.RewardInfoList);
        }

        /// <summary>
        /// The active window is half-open: StartTime is inclusive and EndTime exclusive, checked
        /// against TimeUtil.GetCurrentDateTime. With checkVip set, only ReqType VIP is filtered
        /// here; other requirement types pass on to the date check.
        /// </summary>
        public bool IsUsing(bool checkVip, int vipLevel)
        {
            DateTime now = TimeUtil.GetCurrentDateTime();
            
            //VIP 이벤트는 조건에 안맞으면 아예 제외.
            if (true == checkVip && OperationEventReqType.NONE != ReqType)
            {
                // Example: ReqValue 5 with vipLevel 4 returns false at once; vipLevel 5 or higher
                // moves on to the date check.
                if (OperationEventReqType.VIP == ReqType && ReqValue > (M2Int)vipLevel)
                    return false;
            }

            if (StartTime <= now && EndTime > now)
                return true;

            return false;
        }

        public object Clone()
        {
            return new OperationEventInfo();
        }

        /// <summary>
        /// Looks up STR_OPERATION_ followed by the EventType name and fills the placeholders that
        /// type needs, in the order the template expects. When a key is missing it logs and returns
        /// eventGoal as that lookup left it; types without a case, and cases whose data lookup
        /// fails, return the template unformatted.
        /// </summary>
        public string GetEventGoal()
        {
            string eventGoal = string.Empty;

            // For example EventType USE_GOLD gives the key STR_OPERATION_USE_GOLD.
            string str = string.Format("STR_OPERATION_{0}", EventType.ToString());

            if (false == M2Util.TryOutputString(str, StringType.NORMAL, ref eventGoal))
            {
                Debug.LogErrorFormat("operation event string does not exist - {0}", str);
                return eventGoal;
            }
            
            switch (EventType)
            {
                case OperationEventType.CLEAR_DECK_COMBAT_POWER:
                case OperationEventType.SMART_DEALS_NEED_POINT_DIS:
                case OperationEventType.ARRIVED_AT_TOWN_LEVEL:
                case OperationEventType.CLEAR_PC_CLASS_LEVEL:
                    {
                        // These four types use Param2 as their single target value, the same value
                        // that IsComplete and GetEventProgress compare against.
                        eventGoal = string.Format(eventGoal, Param2);
                    }
                    break;
                case OperationEventType.SHOP_BUY_ITEM_DISCOUNT_DT:
                    {
                        SaleDataBase saleData = null;
                        // Param2 picks the shop table and Param3 is matched against ProductKey in
                        // a linear scan where the first match wins; shop types other than CashShop
                        // and Gold leave saleData null.
                        ShopType type = (ShopType)(long)Param2;
                        if (type == ShopType.CashShop)
                        {
                            foreach (KeyValuePair<int, SaleCashData> data in TableDataMgr.Instance.SaleCashTable)
                            {
                                if (data.Value.ProductKey == Param3)
                                {
                                    saleData = data.Value;
                                    break;
                                }
                            }
                        }
                        else if (type == ShopType.Gold)
                        {
                            foreach (KeyValuePair<int, SaleCoinData> data in TableDataMgr.Instance.SaleCoinTable)
                            {
                                if (data.Value.ProductKey == Param3)
                                {
                                    saleData = data.Value;
                                    break;
                                }
                            }
                        }

                        // On a missing product or empty name the error is logged and eventGoal
                        // stays the unformatted template.
                        if (saleData == null || saleData.Name.IsNullOrEmtpyOrZero())
                        {
                            Debug.LogErrorFormat("GetEventGoal Error - not Find Data(EventType : {0}, ItemName : {1})", this.EventType, Param3);
                        }
                        else
                        {
                            var ShopName = GShopHelper.GetUIShopNameByCategory(saleData.UICategory);
                            string discount = SDKBinderManager.Instance.ConvertDiscount(Param1);
                            // Placeholders are filled as shop name, product string and discount
                            // text, in that order.
                            eventGoal = string.Format(eventGoal, ShopName, saleData.String, discount);                            
                        }
                    }
                    break;
                case OperationEventType.SHOP_DISCOUNT:
                    {
                        // Here Param3 is a shop category value, not a product key, and it is used
                        // both for the shop name and for the CODE_SHOP_CATEGORY_ text key.
                        ShopCategoryType categoryType = (ShopCategoryType)(int)Param3;
                        var ShopName = GShopHelper.GetUIShopNameByCategory(categoryType);
                        var ListName = string.Format("CODE_SHOP_CATEGORY_{0}", categoryType);
                        string ListCodeText = M2Util.OutputString(ListName);
                        string discount = SDKBinderManager.Instance.ConvertDiscount(Param1);
                        eventGoal = string.Format(eventGoal, ShopName, ListCodeText, discount);
                    }
                    break;
                case OperationEventType.USE_COMPENSATE_POINT:
                case OperationEventType.CLEAR_STAGE_DIFFICULTY_COUNT:
                case OperationEventType.BOOST_SUBJUGATION_BP:
                case OperationEventType.BOOST_EXPLORATION_BP:
                case OperationEventType.BOOST_SUPPORT_BP:
                case OperationEventType.BOOST_PROMOTIONS_BP:
                case OperationEventType.DAMAGE_BOSS_STAGE:
                    {
                        // These types put Param2 first and Param1 second, so their templates must
                        // expect the target before the count.
                        eventGoal = string.Format(eventGoal, Param2, Param1);
                    }
                    break;
                case OperationEventType.OPERATION_REGISTER_DAY:
                case OperationEventType.OPERATION_LOGIN_AT_DAY:
                case OperationEventType.OPERATION_LOGIN_CONTINUOUS:
                case OperationEventType.LOGIN:
                    {
                        // A Param2 of 0 switches to the STR_OPERATION_<type>_ALL key, which takes
                        // only Param1; any other value fills Param2 then Param1 into the base
                        // template.
                        if (Param2 == 0)
                        {
                            //근원의 땅(전체)에 로그인 N회 등의 모든 스테이지를 포함하는 문구 추가
                            str = string.Format("STR_OPERATION_{0}_ALL", EventType.ToString());
                            if (false == M2Util.TryOutputString(str, StringType.NORMAL, ref eventGoal))
                            {
                                Debug.LogErrorFormat("operation event string does not exist - {0}", str);
                                return eventGoal;
                            }

                            eventGoal = string.Format(eventGoal, Param1);
                        }
                        else
                        {
                            eventGoal = string.Format(eventGoal, Param2, Param1);
                        }
                    }
                    break;
                case OperationEventType.DROP_ITEM_RARITY_COUNT:
                    {                        
                        // Param3 is the rarity, whose name text comes from
                        // CODE_COMMON_TEXT_ITEM_RARITY_ followed by the rarity enum name.
                        var rarity = (ItemRarity)(int)Param3;
                        eventGoal = string.Format(eventGoal, M2Util.OutputString(string.Format("CODE_COMMON_TEXT_ITEM_RARITY_{0}", rarity)), Param2, Param1);
                    }
                    break;
                case OperationEventType.DROP_ITEM_RARITY_ALL_COUNT:
                    {
                        var rarity = (ItemRarity)(int)Param3;
                        eventGoal = string.Format(eventGoal, M2Util.OutputString(string.Format("CODE_COMMON_TEXT_ITEM_RARITY_{0}", rarity)), Param1);
                    }
                    break;
                case OperationEventType.USE_CHANGE_NEW_SPOT:
                case OperationEventType.CHANGE_STAGE_SPOT_NORMAL_DT:
                case OperationEventType.CHANGE_STAGE_SPOT_STARTER_DT:
                    {
                        // Param2 is the spot enum, and its name text is looked up as
                        // STR_OPERATION_ followed by that enum name.
                        OperationEventSpotType spot = (OperationEventSpotType)(long)Param2;
                        string spotName = M2Util.OutputString(string.Format("STR_OPERATION_{0}", spot.ToString()), StringType.NORMAL);
                        eventGoal = string.Format(eventGoal, spotName, Param1);
                    }
                    break;
                case OperationEventType.PLAY_STAGE_COUNT:
                    {
                        // Param2 is the stage id passed to GStageHelper.GetStageName.
                        string stageName = GStageHelper.GetStageName((int)Param2);
                        eventGoal = string.Format(eventGoal, stageName, Param1);
                    }
                    break;
                case OperationEventType.OPERATION_CLEAR_BIOLAB:
                case OperationEventType.CLEAR_BATTLE_MODE:
                case OperationEventType.ENCHANT_ITEM_COUNT:
                case OperationEventType.COMPOSE_ITEM_COUNT:
                case OperationEventType.GROWTH_ACHIEVEMENTS:
                case OperationEventType.USE_GOLD:
                case OperationEventType.USE_CASH:
                case OperationEventType.GACHA_COUNT:
                case OperationEventType.DISPATCH_SUCCESS_COUNT:
                case OperationEventType.CLEAR_QUEST_COUNT:
                case OperationEventType.PC_CLASS_LEVEL_UP_COUNT:
                case OperationEventType.NPC_LEVEL_UP_COUNT:
                case OperationEventType.BUILDING_UPGRADE_COUNT:
                case OperationEventType.COLLECT_RESOURCE_COUNT:
                case OperationEventType.CLEAR_DAILY_QUEST_COUNT:
                case OperationEventType.OPERATION_LOGIN_TOTAL:
                case OperationEventType.OPERATION_PLAY_TIME:
                case OperationEventType.INVITE_FRIEND_COUNT:
                case OperationEventType.ARENA_PLAY_COUNT:
                case OperationEventType.DISPATCH_START_COUNT:
                case OperationEventType.GUILD_DONATION_COUNT:
                case OperationEventType.SMART_DEALS_NEED_CASH_DT:
                case OperationEventType.SMART_DEALS_BONUS_REWARD_DT:
                case OperationEventType.SMART_DEALS_BONUS_GOLD_DT:
                case OperationEventType.SMART_DEALS_BONUS_EXP_DT:
                case OperationEventType.SMART_DEALS_BONUS_ITEM_DT:
                    // These types take Param1 as their only placeholder.
                    eventGoal = string.Format(eventGoal, Param1);
                    break;
                case OperationEventType.SMART_DEALS_GOLD_DT:
                case OperationEventType.SMART_DEALS_EXP_DT:
                case OperationEventType.SMART_DEALS_DISPATCH_TIME_DT:
                case OperationEventType.SMART_DEALS_BUILDING_TIME_DT:
                case OperationEventType.SMART_DEALS_RESEARCH_TIME_DT:
                case OperationEventType.SMART_DEALS_ENCHANT_COST_DT:
                case OperationEventType.SMART_DEALS_COMPOSE_COST_DT:
                case OperationEventType.SMART_DEALS_GACHA_COST_DT:
                case OperationEventType.SMART_DEALS_SHOP_COST_DT:
                case OperationEventType.SMART_DEALS_STAGE_DROP_DT:
                case OperationEventType.SMART_DEALS_STAGE_GOLD_DT:
                case OperationEventType.SMART_DEALS_STAGE_EXP_DT:
                case OperationEventType.SMART_DEALS_NPC_LEVEL_UP_DT:
                case OperationEventType.SMART_DEALS_PC_CLASS_LEVEL_UP_DT:
                    {
                        // The only placeholder is the discount text converted from Param1.
                        string discount = SDKBinderManager.Instance.ConvertDiscount(Param1);
                        eventGoal = string.Format(eventGoal, discount);
                    }
                    break;
                case OperationEventType.OPERATION_SHARED_DMG:
                    // The goal is scaled by RAID_DAMAGE_SPLIT_VALUE, the same factor
                    // GetEventProgress applies; for example Param1 = 10 with a split value of 1000
                    // shows 10000.
                    eventGoal = string.Format(eventGoal, (int)Param1 * (int)M2SharedConfig.Instance.RAID_DAMAGE_SPLIT_VALUE);
                    break;
                case OperationEventType.CLEAR_STAGE_COUNT:
                case OperationEventType.SMART_DEALS_NEED_ITEM_DT:
                {
                    // Param2 is the item id; an ID of 0 on the returned row is treated as not
                    // found, leaving the template unformatted. The display name comes from the
                    // Event_Key row keyed by the item NAME.
                    Item_Data Data = M2TableDB.Item.GetDataByID((int)Param2);
                    if (Data.ID != 0)
                    {
                        Event_Key_Data eventKeyData = M2TableDB.Event_Key.GetDataByKEY_ITEM(Data.NAME);
                        string ItemName = M2Util.OutputString(eventKeyData.STRING, StringType.NORMAL);
    
                        if (false == ItemName.IsNullOrEmtpyOrZero())
                        {
                            // The discount type fills the converted discount after the item name,
                            // the stage count type fills Param1.
                            if(EventType == OperationEventType.SMART_DEALS_NEED_ITEM_DT)
                                eventGoal = string.Format(eventGoal, ItemName, SDKBinderManager.Instance.ConvertDiscount(Param1));
                            else
                                eventGoal = string.Format(eventGoal, ItemName, Param1);
                        }
                    }
                }
                break;
                case OperationEventType.USE_ITEM:
                {
                    Item_Data Data = M2TableDB.Item.GetDataByID((int)Param2);
                    if (Data.ID != 0)
                    {
                        // Unlike the case above, the name comes from GItemHelper.GetName rather
                        // than the Event_Key table; an empty name leaves the template unformatted.
                        string ItemName = GItemHelper.GetName(Data);
                        if (false == ItemName.IsNullOrEmtpyOrZero())
                            eventGoal = string.Format(eventGoal, ItemName, Param1);
                    }
                }
                break;
                case OperationEventType.CLEAR_PC_CLASS:
                case OperationEventType.SMART_DEALS_PC_CLASS_STATUP_DT:
                case OperationEventType.SMART_DEALS_PC_CLASS_SKILL_UP_DT:
                {
                    var ClassName = string.Empty;
                    // Param2 is cast to the class mask, and its enum name forms the key
                    // STR_OPERATION_CHARACTER_ followed by that name.
                    OperationEventPcTypeMask classType = (OperationEventPcTypeMask)(long)Param2;
                    ClassName = M2Util.OutputString(string.Format("STR_OPERATION_CHARACTER_{0}", classType.ToString()), StringType.NORMAL);

                    if (EventType == OperationEventType.SMART_DEALS_PC_CLASS_STATUP_DT || EventType == OperationEventType.SMART_DEALS_PC_CLASS_SKILL_UP_DT)
                        eventGoal = string.Format(eventGoal, ClassName, SDKBinderManager.Instance.ConvertDiscount(Param1));
                    else
                        eventGoal = string.Format(eventGoal, ClassName, Param1);
                }
                break;
                case OperationEventType.CREATE_BUILD_COUNT:
                case OperationEventType.SMART_DEALS_BUILDING_ACTIVE_SPEED_DT:
                    {
                        string buildName = string.Empty;
                        OperationEventBuildingTypeMask BuildingTpe = (OperationEventBuildingTypeMask)(long)Param2;
                        // A mask value of 65535 takes its name from the STR_OPERATION_BUILDING_
                        // text key; any other value looks up the Building table row by the enum
                        // name and uses that row's STRING key.
                        if ((int)BuildingTpe == 65535)
                            buildName = M2Util.OutputString(string.Format("STR_OPERATION_BUILDING_{0}", BuildingTpe.ToString()), StringType.NORMAL);
                        else
                        {
                            Building_Data Data = M2TableDB.Building.GetDataByNAME(BuildingTpe.ToString());
                            buildName = M2Util.OutputString(Data.STRING, StringType.NORMAL);
                        }

                        eventGoal = string.Format(eventGoal, buildName, Param1);
                    }
                    break;
                case OperationEventType.SHOP_BUY_ITEM_COUNT:
                    {
                        SaleDataBase saleData = null;
                        // Same product lookup as the discount case, but here the category text
                        // comes from the found product's UICategory and the four placeholders are
                        // shop name, category text, product string and Param1.
                        ShopType type = (ShopType)(long)Param2;
                        if (type == ShopType.CashShop)
                        {
                            foreach (KeyValuePair<int, SaleCashData> data in TableDataMgr.Instance.SaleCashTable)
                            {
                                if (data.Value.ProductKey == Param3)
                                {
                                    saleData = data.Value;
                                    break;
                                }
                            }
                        }
                        else if (type == ShopType.Gold)
                        {
                            foreach (KeyValuePair<int, SaleCoinData> data in TableDataMgr.Instance.SaleCoinTable)
                            {
                                if (data.Value.ProductKey == Param3)
                                {
                                    saleData = data.Value;
                                    break;
                                }
                            }
                        }

                        if (saleData == null)
                        {
                            Debug.LogErrorFormat("GetEventGoal Error - not Find Data(EventType : {0}, ItemName : {1})", this.EventType, Param3);
                        }
                        else
                        {
                            string ShopName = GShopHelper.GetUIShopNameByCategory(saleData.UICategory);
                            string ListName = string.Format("CODE_SHOP_CATEGORY_{0}", saleData.UICategory);
                            string ListCodeText = M2Util.OutputString(ListName);
                            eventGoal = string.Format(eventGoal, ShopName, ListCodeText, saleData.String, Param1);
                        }
                    }
                    break;
                case OperationEventType.SHOP_BUY_CATEGORY_COUNT:
                {
                    // Param3 is the category value; placeholders are shop name, category text and
                    // Param1.
                    ShopCategoryType categoryType = (ShopCategoryType)(int)Param3;
                    string ShopName = GShopHelper.GetUIShopNameByCategory(categoryType);
                    var ListName = string.Format("CODE_SHOP_CATEGORY_{0}", categoryType);
                    string ListCodeText = M2Util.OutputString(ListName);

                    eventGoal = string.Format(eventGoal, ShopName, ListCodeText, Param1);
                }
                break;
                case OperationEventType.DISPATCH_SUCCESS_STAGE_ID_COUNT:
                    {
                        // Param2 is the dispatch stage id. A Param3 of zero or less switches to
                        // the _ALL template taking stage name and Param1; otherwise Param3 is
                        // filled first, then stage name and Param1.
                        string stageName = GDispatchHelper.GetStageName((int)Param2);                        

                        if (Param3 <= 0)
                        {
                            // Appends _ALL to the base key, for example
                            // STR_OPERATION_DISPATCH_SUCCESS_STAGE_ID_COUNT_ALL.
                            str = string.Format("{0}{1}", str, "_ALL");
                            if (false == M2Util.TryOutputString(str, StringType.NORMAL, ref eventGoal))
                            {
                                Debug.LogErrorFormat("operation event string does not exist - {0}", str);
                                return eventGoal;
                            }
                            eventGoal = string.Format(eventGoal, stageName, Param1);

                        }
                        else
                            eventGoal = string.Format(eventGoal, Param3, stageName, Param1);
                    }
                    break;
                case OperationEventType.PLAY_STAGE_SPOT_COUNT:
                    {
                        // A Param2 of zero or less uses the _ALL template with only Param1;
                        // otherwise Param2 is filled before Param1.
                        if (Param2 <= 0)
                        {
                            str = string.Format("{0}{1}", str, "_ALL");
                            if (false == M2Util.TryOutputString(str, StringType.NORMAL, ref eventGoal))
                            {
                                Debug.LogErrorFormat("operation event string does not exist - {0}", str);
                                return eventGoal;
                            }
                            eventGoal = string.Format(eventGoal, Param1);
                        }
                        else
                            eventGoal = string.Format(eventGoal, Param2, Param1);

                    }
                    break;
                case OperationEventType.CHARGE_CASH:
                {
                    // The count is shown as a fraction of CASH_CHARGE_SPLIT_VALUE; for example
                    // Param1 = 1050 with a split value of 100 shows 10.5.
                    float valueConvertToFloat = (int)Param1 / (float)M2SharedConfig.Instance.CASH_CHARGE_SPLIT_VALUE;
                    eventGoal = string.Format(eventGoal, valueConvertToFloat);
                }
                    break;
                case OperationEventType.SMART_DEALS_NEED_REWARD_DT:
                    // Param2 and Param3 are minutes since midnight shown as hours and minutes; for
                    // example 570 gives 09:30 and 1320 gives 22:00, the same window
                    // IsCompleteToGetRewardTimeLimit checks.
                    eventGoal = string.Format(eventGoal, string.Format("{0:00}:{1:00}", Param2 / 60, Param2 % 60), string.Format("{0:00}:{1:00}", Param3 / 60, Param3 % 60));
                    break;
                case OperationEventType.OPERATION_AGGRO_STORY_BATTLE:
                case OperationEventType.OPERATION_AGGRO_NEW_BATTLE:
                case OperationEventType.OPERATION_AGGRO_TRIAL_BATTLE:
                case OperationEventType.OPERATION_AGGRO:
                case OperationEventType.OPERATION_SKY_DROP:
                    {
                        // Param3 is the faction and Param2 the spot; placeholders are faction
                        // text, spot text and Param1.
                        Faction faction = (Faction)(int)Param3;
                        OperationEventSpotType spot = (OperationEventSpotType)(long)Param2;
                        string FactionName = M2Util.OutputString(string.Format("STR_FACTION_{0}_DESC", faction.ToString()), StringType.NORMAL);
                        string spotName = M2Util.OutputString(string.Format("STR_OPERATION_{0}", spot.ToString()), StringType.NORMAL);
                        eventGoal = string.Format(eventGoal, FactionName, spotName, Param1);
                    }
                    break;
                case OperationEventType.OPERATION_SPOT_DMG:
                case OperationEventType.PLAY_SPOT_COUNT:
                case OperationEventType.CLEAR_SPOT_COUNT:
                    // Param2 is the spot id passed to GStageHelper.GetSpotName, followed by
                    // Param1.
                    eventGoal = string.Format(eventGoal, GStageHelper.GetSpotName((int)Param2), Param1);
                    break;
            }

            return eventGoal;
        }

        /// <summary>
        /// Notice events and completed events return early; otherwise the text is ProgressCount
        /// over Param1, with per-type overrides that mirror the live checks in IsComplete and the
        /// scaling used in GetEventGoal.
        /// </summary>
        public string GetEventProgress()
        {
            if (EventCategory == OperationEventCategory.Notice)
                return string.Empty;

            // Checked before any count so that a completed event, including the client-checked
            // types, shows the completion text instead of numbers.
            if (IsComplete)
                return M2Util.OutputString(M2StrID.OPERATION_EVENT_COMPLETE);
            
            Int64 goalCount = Param1;
            int progressCount = ProgressCount;

            switch (EventType)
            {
                case OperationEventType.OPERATION_SHARED_DMG:
                    // Both sides are scaled by the same factor as the goal text, so the ratio is
                    // unchanged.
                    progressCount = progressCount * (int)M2SharedConfig.Instance.RAID_DAMAGE_SPLIT_VALUE;
                    goalCount = goalCount * (int)M2SharedConfig.Instance.RAID_DAMAGE_SPLIT_VALUE;
                    break;
                case OperationEventType.CHARGE_CASH:
                    {
                        // Example: progress 250 and goal 1000 with a split value of 100 show 2.5
                        // and 10.
                        float progress = progressCount / (float)M2SharedConfig.Instance.CASH_CHARGE_SPLIT_VALUE;
                        float goal = goalCount / (float)M2SharedConfig.Instance.CASH_CHARGE_SPLIT_VALUE;
                        return M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_HUNDREDTH_PROGRESS, progress, goal);
                    }
                case OperationEventType.SMART_DEALS_NEED_REWARD_DT:
                case OperationEventType.NOTICE:
                    return string.Empty;
                case OperationEventType.USE_ITEM:
                    progressCount = GetTotalItemCount((int)Param2);
                    break;
                // The goal is the number of events in the same group that are not NEW_ICON
                // themselves, and is 0 when the group is not found; for example a group of 5 with
                // one NEW_ICON gives 4. The progress count stays ProgressCount.
                case OperationEventType.NEW_ICON:
                    {
                        goalCount = 0;
                        ICOperationEventInfo data = Player.Instance.GetICOperationEvent((int)GroupId);
                        if (data != null)
                        {
                            for (int i = 0; i < data.EventInfoList.Count; ++i)
                            {
                                if (data.EventInfoList[i].EventType == OperationEventType.NEW_ICON)
                                    continue;

                                ++goalCount;
                            }
                        }

                        return M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_PROGRESS, progressCount, goalCount);
                    }
                case OperationEventType.CLEAR_DECK_COMBAT_POWER:
                    progressCount = GetDeckTotalCombatPower();
                    goalCount = Param2;
                    break;
                case OperationEventType.SMART_DEALS_NEED_POINT_DIS:
                    // Only the goal comes from Param2 here; the progress count stays the server
                    // ProgressCount.
                    goalCount = Param2;
                    break;
                case OperationEventType.ARRIVED_AT_TOWN_LEVEL:
                    progressCount = (short)Player.Instance.TownLevel;
                    goalCount = Param2;
                    break;
                case OperationEventType.CLEAR_PC_CLASS_LEVEL:
                    progressCount = Player.Instance.GetHighestPcClassLevel();
                    goalCount = Param2;
                    break;
            }

            return M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_PROGRESS, progressCount, goalCount);
        }

        /// <summary>
        /// Sums the three PC slots, where 0 means empty, and every NPC in the deck list. A nonzero
        /// PC slot is looked up directly, so its class must be present in PcClassDic, while NPC ids
        /// missing from NpcDic are skipped.
        /// </summary>
        private int GetDeckTotalCombatPower()
        {
            int combatPower = 0;
            DeckData deckData = Player.Instance.DeckData;

            if (deckData.PcDbId0 != 0)
            {
                int classId = Player.Instance.ConvertPcClassDbIdToClassId(deckData.PcDbId0);
                combatPower += Player.Instance.PcClassDic[(M2Int)classId].GetCombatPower();
            }
            if (deckData.PcDbId1 != 0)
            {
                int classId = Player.Instance.ConvertPcClassDbIdToClassId(deckData.PcDbId1);
                combatPower += Player.Instance.PcClassDic[(M2Int)classId].GetCombatPower();
            }
            if (deckData.PcDbId2 != 0)
            {
                int classId = Player.Instance.ConvertPcClassDbIdToClassId(deckData.PcDbId2);
                combatPower += Player.Instance.PcClassDic[(M2Int)classId].GetCombatPower();
            }

            foreach (Int64 npcDbId in deckData.NpcDbIdList)
            {
                if (false == Player.Instance.NpcDic.ContainsKey(npcDbId))
                    continue;

                NpcClassData npcClassData = Player.Instance.NpcDic[npcDbId];
                combatPower += npcClassData.GetCombatPower();
            }

            return combatPower;
        }

        /// <summary>
        /// An item id of 0 returns 0 without asking the player; otherwise the count is
        /// Player.Instance.GetAsset for that id.
        /// </summary>
        private int GetTotalItemCount(int itemTableId)
        {
            if (itemTableId == 0)
                return 0;

            int totalCount = 0;

            totalCount = Player.Instance.GetAsset(itemTableId);

            return totalCount;
        }

        /// <summary>
        /// True when the current server local minute of the day lies in the half-open window from
        /// Param2 to Param3. Example: Param2 = 540 and Param3 = 1080 at 10:15 gives 615, so true.
        /// Param3 must be greater than Param2; a window that wraps past midnight yields false at
        /// every minute.
        /// </summary>
        private bool IsCompleteToGetRewardTimeLimit()
        {
            DateTime dateTime = TimeUtil.GetCurrentServerLocalDateTime();
            int curMinute = dateTime.Hour * 60 + dateTime.Minute;

            return Param2 <= curMinute && curMinute < Param3;
        }
    }
}
