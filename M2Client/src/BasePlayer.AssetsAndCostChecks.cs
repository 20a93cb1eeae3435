/*
 * Tracks the player's wallet-like holdings on the client and answers whether an action can be paid
 * for. Holdings live in a two-level map from item category to item table id to amount, except AP,
 * which is computed from a stored base time, a regen interval, a cap and an over-charge value.
 * Category-based overloads resolve a category to its first item table id and forward to the
 * id-based overloads, which do the real lookup. Cost checks (CheckGoods, CheckCost, CheckAp,
 * CheckStorageCost) sit on top of these lookups, return false on the first shortfall and
 * optionally queue a localized dialog or shop page for the player.
 */
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using PacketCG = M2Share.Packet.CGPacket;
using M2;

public partial class BasePlayer
{
    /// <summary>
    /// 접속 중 로그인 보상 - 최초 1회 수령 보상 시간
    /// </summary>
    public bool HasAdditionalLoginWeekBonus()
    {
        // The current week's bonus data wins over the last one; when both are null idx stays 0,
        // and the method then depends on whether the table holds a key of 0.
        int idx = 0;
        if (AdditionalLoginBonusWeekData != null)
        {
            idx = AdditionalLoginBonusWeekData.Id;
        }
        else if (LastAdditionalLoginBonusWeekData != null)
        {
            idx = LastAdditionalLoginBonusWeekData.Id;
        }

        // ContainsKey guards the indexer, so an unknown id falls through to the final return false
        // instead of throwing.
        if (TableDataMgr.Instance.LoginBonusWeekTable.ContainsKey(idx))
        {
            var const_loginbonusweek = TableDataMgr.Instance.LoginBonusWeekTable[idx];
            if (const_loginbonusweek != null)
            {
                // Only NEW and RETURN login types qualify; any other type is logged as an error
                // and treated as no bonus.
                if (const_loginbonusweek.LoginType != UserLoginType.NEW && 
                    const_loginbonusweek.LoginType != UserLoginType.RETURN)
                {
                    Debug.LogErrorFormat("AdditionalLoginBonusWeekData LoginType is not NEW or RETURN.");
                    return false;
                }

                // Both bounds are inclusive: a current time exactly equal to StartTime or EndTime
                // still counts as inside the bonus window.
                var currentTime = TimeUtil.GetCurrentDateTime();
                if (currentTime < const_loginbonusweek.StartTime ||
                    currentTime > const_loginbonusweek.EndTime)
                    return false;

                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Stores the packet as given; IsOfflineBattleRewardDataEnable later decides whether it holds a
    /// usable reward.
    /// </summary>
    public void SetOfflineBattleRewardData(PacketCG.GCOfflineBattleRewardAnsPacket packet)
    {
        OfflineBattleRewardPacket = packet;
    }
    /// <summary>
    /// 해당 유저 오프라인 전투 보상 정보가 쓸수있는 정보가 인지 검토 - 2018.1.26
    /// </summary>
    public bool IsOfflineBattleRewardDataEnable()
    {
        // null이 아니라 쓸수 있는 정보라는 것을 판단.
        if ( OfflineBattleRewardPacket == null
            || OfflineBattleRewardPacket.ErrorCode == ContentsErrorCode.OFFLINE_BATTLE_NOT_REWARD) return false;

        // Every error code other than OFFLINE_BATTLE_NOT_REWARD, including a success code, counts
        // as usable data here.
        return true;
    }

    #region Ap

    /// <summary>
    /// 현재 AP
    /// </summary>
    public int CurrentAp
    {
        get
        {
            // Regenerated AP is the whole number of regen intervals elapsed since ApStandardTime,
            // capped at MaxAp, and ApOverChargePoint is added after the cap, so the result can
            // exceed MaxAp. Example: MaxAp 50, regen 5 minutes, 102.5 minutes elapsed gives
            // 102.5/5 = 20.5, truncated to 20, and with 3 over-charge points CurrentAp is 23.
            return Mathf.Min(mPcData.MaxAp, (int)((TimeUtil.GetCurrentDateTime() - mPcData.ApStandardTime).TotalMinutes / (int)M2SharedConfig.Instance.AP_REGEN_TIME)) + mPcData.ApOverChargePoint;
        }
    }

    /// <summary>
    /// 현재 MaxAP
    /// </summary>
    public int MaxAp
    {
        get
        {
            return mPcData.MaxAp;
        }
    }

    /// <summary>
    /// 다음 AP 회복 시각
    /// </summary>
    public DateTime NextApRegenTime
    {
        get
        {
            // Counts one interval past CurrentAp from ApStandardTime. Example: CurrentAp 20 and a
            // 5-minute regen give ApStandardTime plus 105 minutes. Because CurrentAp includes
            // ApOverChargePoint, over-charge shifts this time as well.
            return mPcData.ApStandardTime.AddMinutes((CurrentAp + 1) * (int)M2SharedConfig.Instance.AP_REGEN_TIME);
        }
    }

    /// <summary>
    /// 만충되는 시각
    /// </summary>
    public DateTime FullApRegenTime
    {
        get
        {
            // GetMaxAsset(ItemCategory.AP) resolves to mPcData.MaxAp, so the full time is MaxAp
            // intervals after ApStandardTime. Example: MaxAp 50 and a 5-minute regen give
            // ApStandardTime plus 250 minutes.
            return mPcData.ApStandardTime.AddMinutes(GetMaxAsset(ItemCategory.AP) * (int)M2SharedConfig.Instance.AP_REGEN_TIME);
        }
    }

    #endregion

    #region asset

    /// <summary>
    /// 해당 카테고리의 보관용 딕셔너리가 없을 경우 만들어준다.
    /// </summary>
    private void CheckAssetDic(ItemCategory category)
    {
        // Lazily creates the inner item-id-to-amount map, so later reads and writes can index
        // mAssetDic[category] without a missing-key exception.
        if (!mAssetDic.ContainsKey(category))
        {
            mAssetDic.Add(category, new Dictionary<M2Int, M2Int>());
        }
    }

    /// <summary>
    /// Lists the categories whose holdings are spread over many item table ids. The category-only
    /// overloads refuse these categories because picking the first table id would read the wrong
    /// entry.
    /// </summary>
    private bool IsMultipleAsset(ItemCategory category)
    {
        switch (category)
        {
            case ItemCategory.ATTENDANCE:
            case ItemCategory.ATTENDANCE_ACC_0:
            case ItemCategory.ATTENDANCE_PERIOD:
            case ItemCategory.ATTENDANCE_ACC_1:
            case ItemCategory.ATTENDANCE_ACC_2:
            case ItemCategory.ATTENDANCE_ACC_3:
            case ItemCategory.ATTENDANCE_ACC_4:
            case ItemCategory.ATTENDANCE_ACC_5:
            case ItemCategory.ATTENDANCE_ACC_6:
            case ItemCategory.ATTENDANCE_ACC_7:
            case ItemCategory.INVENTORY:
            case ItemCategory.ITEM:
            case ItemCategory.RUNE:
            case ItemCategory.SOULSTONE:
            case ItemCategory.EVENT_DISCOUNT:
            case ItemCategory.EVENT_MULTIPLE:
            case ItemCategory.SALE:
            case ItemCategory.SEEKING:
                return true;
            default:
                // CUBE, CARD and MATERIAL are also multi-item categories; they are handled in the
                // default branch, but the result is the same as for the case labels above.
                if (category == ItemCategory.CUBE ||
                    category == ItemCategory.CARD ||
                    category == ItemCategory.MATERIAL
                    )
                    return true;

                return false;
        }
    }

    /// <summary>
    /// 속한 리스트가 같은 카테고리의 보유량을 리턴. (itemcategory.item.const_item.use_type)
    /// </summary>
    public int GetAsset(ItemCategory category)
    {
        // For a multi-item category this logs an error and returns 0 rather than guessing an item.
        if (IsMultipleAsset(category))
        {
            Debug.LogErrorFormat("해당 카테고리는 ItemTableId가 필요합니다. : {0}", category);
            return 0;
        }
        else
        {
            // A single-item category has one representative item, so its first table id stands for
            // the whole category.
            var itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
            return GetAsset(itemTableId);
        }
    }

    /// <summary>
    /// 아이템 ItemTableId를 통해 재화를 구해주는 함수.
    /// </summary>
    public int GetAsset(int itemTableId)
    {
        // An id whose category cannot be resolved returns this initial 0. For a resolved id,
        // TryGetValue always assigns asset through its out parameter, so the initial value does
        // not survive a miss.
        M2Int asset = 0;
        ItemCategory category = (ItemCategory)(-1);
        if (GItemHelper.TryGetItemCategoryById(itemTableId, out category))
        {
            // AP is never stored in mAssetDic; it is recomputed from time on every read, which is
            // why SetAsset rejects it.
            if (category == ItemCategory.AP)
            {
                //AP는 특별하게 처리.
                asset = CurrentAp;
                return asset;
            }

            // Reading also creates an empty inner map for the category, so even a lookup that
            // finds nothing leaves the category present in mAssetDic.
            CheckAssetDic(category);
                mAssetDic[category].TryGetValue(itemTableId, out asset);
        }

        return asset;
    }

    /// <summary>
    /// itemcategory.item.use_type
    /// item_tableid & amount
    /// </summary>
    public Dictionary<M2Int, M2Int> GetAllAssetByItemCategory(ItemCategory category)
    {
        // For a known category the live stored map is returned, so changes made by the caller edit
        // the player's holdings directly.
        if(mAssetDic.ContainsKey(category))
            return mAssetDic[category];

        // A missing category returns a fresh map that is not stored, so anything the caller adds
        // to it is lost.
        return new Dictionary<M2Int, M2Int>();
    }

    /// <summary>
    /// 해당 카테고리의 재화 설정
    /// </summary>
    public void SetAsset(ItemCategory category, int amount, bool initialize = true)
    {
        // As in GetAsset, a multi-item category needs an explicit item table id; this overload
        // logs an error and changes nothing.
        if (IsMultipleAsset(category))
        {
            Debug.LogErrorFormat("해당 카테고리는 ItemTableId가 필요합니다. : {0}", category);
            return;
        }

        // The category's first item table id receives the amount, matching the id that
        // GetAsset(ItemCategory) reads back.
        var itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
        SetAsset(itemTableId, amount, initialize);
    }

    /// <summary>
    /// itemcategory.item.use_type
    /// item_tableid & amount
    /// </summary>
    public void SetAsset(int itemTableId, int amount, bool initialize = true)
    {
        // The amount replaces the stored value rather than adding to it. An id whose category
        // cannot be resolved is ignored without any log.
        ItemCategory category = (ItemCategory)(-1);
        if (GItemHelper.TryGetItemCategoryById(itemTableId, out category))
        {
            // AP is derived from time and cannot be assigned; the call is logged and dropped.
            if (category == ItemCategory.AP)
            {
                Debug.LogErrorFormat("{0}는 SetAsset을 사용할 수 없습니다.", category);
                return;
            }

            CheckAssetDic(category);

            // With initialize true (bulk loading) no indicator is raised. Otherwise the indicator
            // fires only for a new entry or a strictly larger amount: stored 10 set to 15 fires,
            // set to 8 or to 10 does not.
            if (!initialize)
            {
                // 결과가 증가한 경우에만 인디케이터에 추가한다.
                if (!mAssetDic[category].ContainsKey(itemTableId) || mAssetDic[category][itemTableId] < amount)
                {
                    IndicatorMgr.Instance.AddItemInventory_NormalItem(category, itemTableId);
                }
            }

            // Writes after the indicator check, because the check has to compare against the old
            // value.
            mAssetDic[category][itemTableId] = amount;
        }
    }

    /// <summary>
    /// 재화 충분한지 검사
    /// </summary>
    public bool IsEnoughAsset(ItemCategory category, int requireAmount)
    {
        // A multi-item category is reported as not enough, so a caller that passes one sees a
        // failure along with the error log.
        if (IsMultipleAsset(category))
        {
            Debug.LogErrorFormat("해당 카테고리는 ItemTableId가 필요합니다. : {0}", category);
            return false;
        }

        var itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
        return IsEnoughAsset(itemTableId, requireAmount);
    }

    /// <summary>
    /// 아이템 ItemTableId를 통해 재화 충분한지 검사해주는 함수.
    /// </summary>
    public bool IsEnoughAsset(int itemTableId, int requireAmount)
    {
        var currentAsset = GetAsset(itemTableId);
        // Equal counts as enough; a requireAmount of 0 or less always passes.
        return currentAsset >= requireAmount;
    }

    /// <summary>
    /// 가득찼는지 검사
    /// </summary>
    public bool IsMaxAsset(ItemCategory category)
    {
        // A multi-item category is reported as not full and logs an error.
        if (IsMultipleAsset(category))
        {
            Debug.LogErrorFormat("해당 카테고리는 ItemTableId가 필요합니다. : {0}", category);
            return false;
        }

        var itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
        return IsMaxAsset(itemTableId);
    }

    /// <summary>
    /// 아이템 ItemTableId를 통해 가득찼는지 검사해주는 함수.
    /// </summary>
    public bool IsMaxAsset(int itemTableId)
    {
        var currentAsset = GetAsset(itemTableId);
        var maxAsset = GetMaxAsset(itemTableId);

        // Delegates with addAmount 0, so the result is simply whether the current amount has
        // reached the cap.
        return IsMaxAsset(itemTableId, 0);
    }

    /// <summary>
    /// 가득찼는지 검사 - addAmount만큼 추가하면 가득차는지 검사
    /// </summary>
    public bool IsMaxAsset(ItemCategory category, int addAmount)
    {
        if (IsMultipleAsset(category))
        {
            Debug.LogErrorFormat("해당 카테고리는 ItemTableId가 필요합니다. : {0}", category);
            return false;
        }

        var itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
        return IsMaxAsset(itemTableId, addAmount);
    }

    /// <summary>
    /// 가득찼는지 검사 - addAmount만큼 추가하면 가득차는지 검사
    /// </summary>
    public bool IsMaxAsset(int itemTableId, int addAmount)
    {
        var currentAsset = GetAsset(itemTableId);
        var maxAsset = GetMaxAsset(itemTableId);

        // Reaching the cap counts as full. Example: current 90, addAmount 10, max 100 gives 100 >=
        // 100, so true. For uncapped categories the max is int.MaxValue.
        return currentAsset + addAmount >= maxAsset;
    }

    /// <summary>
    /// category의 재화가 max까지 도달하려면 어느정도 여유분이 남아있는지
    /// </summary>
    public int GetRemainAssetToMax(ItemCategory category)
    {
        if (IsMultipleAsset(category))
        {
            Debug.LogErrorFormat("해당 카테고리는 ItemTableId가 필요합니다. : {0}", category);
            return 0;
        }

        var itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
        return GetRemainAssetToMax(itemTableId);
    }

    /// <summary>
    /// itemTableId의 재화가 max까지 도달하려면 어느정도 여유분이 남아있는지
    /// </summary>
    public int GetRemainAssetToMax(int itemTableId)
    {
        var currentAsset = GetAsset(itemTableId);
        var maxAsset = GetMaxAsset(itemTableId);

        // Clamped at 0, because AP with over-charge can sit above its cap. Example: max 50 and
        // current 53 give -3, returned as 0.
        return Math.Max(0, maxAsset - currentAsset);
    }

    /// <summary>
    /// 최대 재화량 리턴
    /// </summary>
    public int GetMaxAsset(ItemCategory category)
    {
        if (IsMultipleAsset(category))
        {
            Debug.LogErrorFormat("해당 카테고리는 ItemTableId가 필요합니다. : {0}", category);
            return 0;
        }

        var itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
        return GetMaxAsset(itemTableId);
    }

    /// <summary>
    /// 아이템 ItemTableId를 통해 최대 재화량 리턴 해주는 함수.
    /// </summary>
    public int GetMaxAsset(int itemTableId)
    {
        // int.MaxValue is the result for unresolved ids and for every category not listed below,
        // which treats those holdings as uncapped.
        int maxAsset = int.MaxValue;

        ItemCategory category = (ItemCategory)(-1);
        if (GItemHelper.TryGetItemCategoryById(itemTableId, out category))
        {
            // AP takes its cap from player data; food, resources and friendship points take theirs
            // from the town data.
            switch (category)
            {
                case ItemCategory.AP:
                    maxAsset = mPcData.MaxAp;
                    break;
                case ItemCategory.FOOD:
                    maxAsset = mPcData.TownData.MaxFood;
                    break;
                case ItemCategory.RESOURCES:
                    maxAsset = mPcData.TownData.MaxResources;
                    break;
                case ItemCategory.FRIENDSHIP_POINT:
                    maxAsset = mPcData.TownData.MaxFriendshipPoint;
                    break;
                // EVENT_MULTIPLE is a multi-item category, so this branch is reached only through
                // the id overload; its cap comes from that item's event key data.
                case ItemCategory.EVENT_MULTIPLE:
                    var info = GetEventKeyData(itemTableId);
                    maxAsset = info.CurrentMaxCount;
                    break;
                default:
                    break;
            }
        }

        return maxAsset;
    }

    /// <summary>
    /// Passes straight through to the user record; SetChargedTotalCash writes the same field.
    /// </summary>
    public int ChargedTotalCash
    {
        get
        {
            return mUser.ChargedTotalCash;
        }
    }

    public void SetChargedTotalCash(int value)
    {
        mUser.ChargedTotalCash = value;
    }

    #endregion

    /// <summary>
    /// AP가 충분한지 리턴
    /// </summary>
    public bool IsEnoughAp(int apCost)
    {
        // Uses the time-derived CurrentAp including over-charge; a cost of 0 or less always
        // passes.
        return apCost <= CurrentAp;
    }

    /// <summary>
    /// 재화 충분한지 검사
    /// </summary>
    public bool CheckGoods(ItemCategory type, long value, bool showDialog = false)
    {
        // Wraps a single category and amount into a ValueInfo; showDialog only selects between the
        // silent and the dialog path.
        if (showDialog == true)
            return CheckGoodsWithDialog(new ValueInfo(type, value));
        else
            return CheckGoods(new ValueInfo(type, value));
    }

    /// <summary>
    /// 재화 충분한지 검사
    /// </summary>
    public bool CheckGoods(params ValueInfo[] goods)
    {
        // Silent check: the not-enough message key is passed but is used only when a dialog is
        // shown.
        return CheckGood(false, M2StrID.MESSAGE_NOT_ENOUGH_GOODS, goods);
    }

    /// <summary>
    /// 재화 충분한지 검사하고 부족할 경우 메시지 출력
    /// </summary>
    public bool CheckGoodsWithDialog(params ValueInfo[] goods)
    {
        // Same check as CheckGoods, but a shortfall queues the default not-enough-goods message or
        // a shop prompt.
        return CheckGood(true, M2StrID.MESSAGE_NOT_ENOUGH_GOODS, goods);
    }

    /// <summary>
    /// With showDialog false the custom key is carried along but never shown, because CheckGood
    /// skips every dialog branch.
    /// </summary>
    public bool CheckGoodsWithDialogCustomize(ItemCategory type, long value, M2StrID dialogKey, bool showDialog = true)
    {
        if (showDialog == true)
            return CheckGoodsWithDialogCustomize(dialogKey, new ValueInfo(type, value));
        else
            return CheckGood(false, dialogKey, new ValueInfo(type, value));
    }

    /// <summary>
    /// 재화 충분한지 검사하고 부족할 경우 입력된 메시지 출력
    /// </summary>
    public bool CheckGoodsWithDialogCustomize(M2StrID dialogKey, params ValueInfo[] goods)
    {
        return CheckGood(true, dialogKey, goods);
    }

    /// <summary>
    /// Checks each ValueInfo and stops at the first shortfall, so at most one dialog is raised per
    /// call. An empty array returns true. Categories without a case below pass unchecked, and each
    /// Value is cast to int before comparison.
    /// </summary>
    private bool CheckGood(bool showDialog, M2StrID dialogKey, params ValueInfo[] goods)
    {
        // Sorting by enum value fixes which shortfall is reported first when several goods are
        // short. Array.Sort reorders the array it is given in place, which is the caller's own
        // array when one is passed explicitly.
        Array.Sort(goods, delegate (ValueInfo x, ValueInfo y) { return ((int)x.ItemCategory).CompareTo((int)y.ItemCategory); });

        // The single-category IsEnoughAsset is used, so every category handled here is a
        // single-item one; none of them is in IsMultipleAsset's list.
        for (int i = 0; i < goods.Length; i++)
        {
            switch (goods[i].ItemCategory)
            {
                // The CASH dialog uses a fixed asset name and the GEM_A shop tab; dialogKey is not
                // used in this branch.
                case ItemCategory.CASH: // 재화: 자수정
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_MAGICSTONE, StringType.UI, true);
                                GUIHelper.CreateGoodsNotEnoughDialog(assetname, ShopCategoryType.GEM_A).Show(false);
                            }
                            return false;
                        }
                        break;
                    }
                // The DIA prompt goes through CheckShopCondAccumulateWithPostProcess with
                // LV_BLACKSMITH_STATUE, and the shop dialog is built inside the callback it
                // receives. The false result is returned regardless of what that callback does.
                case ItemCategory.DIA: // 재화: 다이아
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                /* 2016. 4월 변경 - 상점 정상 오픈 전까진 다이아 클릭 시 스타터 팩. 다이아 이름을 가져오기전에 체크. */
                                Player.Instance.CheckShopCondAccumulateWithPostProcess(AccumulateType.LV_BLACKSMITH_STATUE, () =>
                                {
                                    string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_RUBIT, StringType.UI, true);
                                    GUIHelper.CreateGoodsNotEnoughDialog(assetname, ShopCategoryType.GEM, M2TablesExt.GetPaymentIndex(ShopCategoryType.GEM, ItemCategory.DIA)).SetMultiShow(true).Show(false);
                                }
                                );
                            }
                            return false;
                        }
                        break;
                    }
                case ItemCategory.FOOD:// 재화: 식량
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                // The food sale entry is found by matching the configured name
                                // against SaleCoinTable and is cached in mFoodSaleData. Once
                                // found, later calls skip the scan. If no row matches, the field
                                // stays null and the scan repeats on the next shortfall; an empty
                                // or zero configured name skips the scan entirely.
                                if (mFoodSaleData == null && StringExt.IsNullOrEmtpyOrZero(M2SharedConfig.Instance.FOOD_SHOP_ITEM_NAME) == false)
                                {
                                    foreach (var item in TableDataMgr.Instance.SaleCoinTable)
                                    {
                                        var data = item.Value;
                                        if (data.Name == M2SharedConfig.Instance.FOOD_SHOP_ITEM_NAME)
                                        {
                                            mFoodSaleData = data;
                                            break;
                                        }
                                    }
                                }

                                // Without a matching sale entry the player gets a plain one-button
                                // notice built from dialogKey; with one, a coin-shop dialog opens
                                // at that entry's payment index. Both are gated by the
                                // CLEAR_STORY_PROLOG condition.
                                if (mFoodSaleData == null)
                                {
                                    Player.Instance.CheckShopCondAccumulateWithPostProcess(AccumulateType.CLEAR_STORY_PROLOG, () =>
                                    {
                                        string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_FOOD, StringType.UI, true);
                                        string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                        var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                        dialogData.SetMultiShow(true);
                                        NotifyMgr.Instance.AddNotifyData(dialogData);
                                    });
                                }
                                else
                                {
                                    Player.Instance.CheckShopCondAccumulateWithPostProcess(AccumulateType.CLEAR_STORY_PROLOG, () =>
                                    {
                                        string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_FOOD, StringType.UI, true);
                                        GUIHelper.CreateGoodsNotEnoughDialog(assetname, ShopCategoryType.COIN, M2TablesExt.GetPaymentIndex(ShopCategoryType.COIN, mFoodSaleData.Id)).SetMultiShow(true).Show(false);
                                    });
                                }
                            }
                            return false;
                        }
                        break;
                    }
                case ItemCategory.RESOURCES:
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                // Resources follow the same lookup, cache and fallback as food,
                                // using RESOURCES_SHOP_ITEM_NAME and the mResourcesSaleData field.
                                if (mResourcesSaleData == null && StringExt.IsNullOrEmtpyOrZero(M2SharedConfig.Instance.RESOURCES_SHOP_ITEM_NAME) == false)
                                {
                                    foreach (var item in TableDataMgr.Instance.SaleCoinTable)
                                    {
                                        var data = item.Value;
                                        if (data.Name == M2SharedConfig.Instance.RESOURCES_SHOP_ITEM_NAME)
                                        {
                                            mResourcesSaleData = data;
                                            break;
                                        }
                                    }
                                }

                                if (mResourcesSaleData == null)
                                {
                                    Player.Instance.CheckShopCondAccumulateWithPostProcess(AccumulateType.CLEAR_STORY_PROLOG, () =>
                                    {
                                        string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_RESOURCE, StringType.UI, true);
                                        string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                        var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                        dialogData.SetMultiShow(true);
                                        NotifyMgr.Instance.AddNotifyData(dialogData);
                                    });
                                }
                                else
                                {
                                    Player.Instance.CheckShopCondAccumulateWithPostProcess(AccumulateType.CLEAR_STORY_PROLOG, () =>
                                    {
                                        string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_RESOURCE, StringType.UI, true);
                                        GUIHelper.CreateGoodsNotEnoughDialog(assetname, ShopCategoryType.COIN, M2TablesExt.GetPaymentIndex(ShopCategoryType.COIN, mResourcesSaleData.Id)).SetMultiShow(true).Show(false);
                                    });
                                }
                            }
                            return false;
                        }
                        break;
                    }
                // Friendship points and each coin category below use one pattern: a localized
                // asset name is inserted into dialogKey's text and a one-button notice is queued
                // on NotifyMgr. No shop is opened for them.
                case ItemCategory.FRIENDSHIP_POINT://우정 포인트 
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_FP, StringType.UI, true);
                                string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                dialogData.SetMultiShow(true);
                                NotifyMgr.Instance.AddNotifyData(dialogData);
                            }
                            return false;
                        }
                        break;
                    }
                case ItemCategory.WORLD_RAID_PVP_POINT://PVPP 
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_PVPP, StringType.UI, true);
                                string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                dialogData.SetMultiShow(true);
                                NotifyMgr.Instance.AddNotifyData(dialogData);
                            }
                            return false;
                        }
                        break;
                    }
                case ItemCategory.COIN_MILEAGE:
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_COIN_MILEAGE, StringType.UI, true);
                                string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                dialogData.SetMultiShow(true);
                                NotifyMgr.Instance.AddNotifyData(dialogData);
                            }
                            return false;
                        }
                        break;
                    }
                case ItemCategory.COIN_LAND:
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_COIN_LAND, StringType.UI, true);
                                string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                dialogData.SetMultiShow(true);
                                NotifyMgr.Instance.AddNotifyData(dialogData);
                            }
                            return false;
                        }
                        break;
                    }
                case ItemCategory.COIN_PARTYDUNGEON:
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_COIN_PARTYDUNGEON, StringType.UI, true);
                                string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                dialogData.SetMultiShow(true);
                                NotifyMgr.Instance.AddNotifyData(dialogData);
                            }
                            return false;
                        }
                        break;
                    }
                // This case and COIN_SKYDUNGEON use the same check and notice as the braced cases
                // around them; the missing braces do not change the behaviour.
                case ItemCategory.COIN_GUILD:
                    if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                    {
                        if (showDialog)
                        {
                            string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_GC, StringType.UI, true);
                            string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                            var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                            dialogData.SetMultiShow(true);
                            NotifyMgr.Instance.AddNotifyData(dialogData);
                        }
                        return false;
                    }
                    break;
                case ItemCategory.COIN_SKYDUNGEON:
                    if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                    {
                        if (showDialog)
                        {
                            string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_ABYSSALTOWER, StringType.UI, true);
                            string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                            var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                            dialogData.SetMultiShow(true);
                            NotifyMgr.Instance.AddNotifyData(dialogData);
                        }
                        return false;
                    }
                    break;
                case ItemCategory.COIN_TOWN_LORD:
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_GOODS_COIN_TOWN_BATTLE, StringType.UI, true);
                                string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                dialogData.SetMultiShow(true);
                                NotifyMgr.Instance.AddNotifyData(dialogData);
                            }
                            return false;
                        }
                        break;
                    }
                case ItemCategory.COIN_RETIRE:
                    {
                        if (IsEnoughAsset(goods[i].ItemCategory, (int)goods[i].Value) == false)
                        {
                            if (showDialog)
                            {
                                string assetname = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_NPC_RETIRE_COIN, StringType.UI, true);
                                string text = Korean.ReplaceJosa(M2Util.OutputStringFormat(dialogKey, assetname));
                                var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                                dialogData.SetMultiShow(true);
                                NotifyMgr.Instance.AddNotifyData(dialogData);
                            }
                            return false;
                        }
                        break;
                    }

            }
        }

        // Reached only when every handled category had enough, or when no goods were given.
        return true;
    }

    /// <summary>
    /// StageData에 설정된 CostType으로 충분한지 검사
    /// </summary>
    public bool CheckCost(Stage_Data stageData, int multiple = 1, bool checkEvent = true)
    {
        // A stage id of 0 or less is rejected before the cost is looked at.
        if ((int)stageData.ID <= 0)
        {
            return false;
        }

        // A multiplier of 0 or less is treated as 1, so the cost is never scaled to nothing.
        if (multiple <= 0)
            multiple = 1;

        // An empty or zero cost name means the stage is free.
        if (StringExt.IsNullOrEmtpyOrZero(stageData.COST_NAME))
            return true;

        // Only the exact name "AP_01" is paid in AP; any other cost name is handed to
        // CheckEventKey as an event key item, with the same multiplier.
        if (stageData.COST_NAME == "AP_01")
        {
            return CheckAp(stageData, M2Util.GetStageType(stageData.TYPE), multiple, checkEvent);
        }
        else
        {
            // The true argument is passed through to CheckEventKey together with the multiplier
            // for the event key cost.
            return CheckEventKey(stageData.COST_NAME, true, multiple);
        }
    }

    /// <summary>
    /// stageData에 설정된 ap, stageType에 의해 ap 소모량이 충분한지 검사
    /// </summary>
    public bool CheckAp(Stage_Data stageData, StageType stageType, int multiple = 1, bool checkEvent = true)
    {
        // Computes the AP needed and, when it is short, always queues a dialog; unlike CheckGood
        // there is no silent mode. Example: COST_NUM 8, an AP_ALL event that yields 4 and multiple
        // 3 give a need of 12, which fails when CurrentAp is 10.
        int need = stageData.COST_NUM;

        if (checkEvent)
        {
            // With checkEvent on, any active AP_CHALLENGE event makes a CHALLENGE stage free, and
            // this return skips the shortfall dialog as well.
            var test = Player.Instance.GetOperationEvent(OperationEventType.AP_CHALLENGE);

            if (test.Count >= 1 && stageType == StageType.CHALLENGE)
            {
                return true;
            }

            // The event-adjusted cost replaces COST_NUM. With checkEvent false the raw cost is
            // used, so 8 with multiple 3 needs 24.
            need = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.AP_ALL, stageData.COST_NUM);
        }

        // The multiplier is applied after any event adjustment, so the discount scales with the
        // number of runs.
        need *= multiple;
        if (CurrentAp < need)
        {
            // If there is no AP recovery item on sale, a plain notice is queued; otherwise a
            // two-button dialog offers the purchase. Both are gated by the LEVEL condition.
            var recoverySale = GShopHelper.GetApRecoverySaleData();
            if (recoverySale == null)
            {
                Player.Instance.CheckShopCondAccumulateWithPostProcess(AccumulateType.LEVEL, () =>
                {
                    string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_AP, StringType.UI, true);
                    string text = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.MESSAGE_NOT_ENOUGH_GOODS, assetname));
                    var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
                    dialogData.SetMultiShow(true);
                    NotifyMgr.Instance.AddNotifyData(dialogData);
                });
            }
            else
            {
                // The purchase dialog's confirm callback opens the buy page for the recovery sale
                // entry captured here.
                Player.Instance.CheckShopCondAccumulateWithPostProcess(AccumulateType.LEVEL, () =>
                {
                    string assetname = M2Util.OutputString(M2StrID.COMMON_TEXT_AP, StringType.UI, true);
                    string text = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.MESSAGE_NOT_ENOUGH_GOODS_PURCHASE_POPUP, assetname));
                    var dialogData = new SystemDialogData(text, DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                        delegate
                        {
                            // Any open buy page and cash-shop page are popped before the buy page
                            // is pushed again with the recovery sale, so the purchase page opens
                            // fresh on top.
                            M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
                            M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);
                            M2.UI.PushAdditivePage(UIPageKind.Page_BuyShopItem, new PageBuyShopItem.PageData(recoverySale));
                        });

                    dialogData.SetMultiShow(true);
                    NotifyMgr.Instance.AddNotifyData(dialogData);
                });
            }

            // False is returned right away; the dialogs are queued and do not change the result.
            return false;
        }

        return true;
    }

    /// <summary>
    /// 인벤토리,스토리지,npc스톨,npc보관함에 저장 가능한지 여부를 체크.
    /// </summary>
    /// <param name="type">인벤토리,스토리지,npc스톨,npc보관함</param>
    /// <param name="checkFull">true = 인벤토리,스토리지가 꽉 차있을때 체크, false = 물건이 하나라도 있는지 체크</param>
    /// <param name="stageEnter">true 인 경우 경고창 출력 후 스테이지 입장 가능</param>
    /// <param name="stageEnterAction">경고창 확인 후 실행되는 함수.. stageEnter -> true</param>
    /// <returns>다 찼거나 비어있으면 false</returns>
    public bool CheckStorageCost(StorageType type, bool checkFull = false, bool stageEnter = false, Action stageEnterAction = null)
    {
        // Dispatches on the storage kind; checkFull, stageEnter and stageEnterAction are forwarded
        // only to the helpers that take them.
        switch (type)
        {
            case StorageType.STORAGE:
                return CheckStorage(checkFull);
            case StorageType.INVENTORY:
                return CheckInventory(checkFull, stageEnter, stageEnterAction);
            case StorageType.NPC_STORAGE:
                return CheckNpcStorage(checkFull, stageEnter, stageEnterAction);
            case StorageType.NPC_INVENTORY:
                return CheckNpcInventory(checkFull);
        }

        // Storage kinds without a case count as available.
        return true;
    }

    /// <summary>
    /// 스토리지 보관 가능 체크
    /// </summary>
    /// <param name="checkFull">true = 스토리지가 꽉차있을때 체크, false = 물건이 하나라도 있는지 체크</param>
    /// <returns>다 찬 경우 false</returns>
    private bool CheckStorage(bool checkFull = false)
    {
        // Only the first STORAGE building-function row is read, so at least one such row must
        // exist; its USE_TYPE is parsed, with NONE as the fallback for unknown text.
        var dataArray = M2TableDB.Building_Function.SelectByFUNCTION(BuildingFunctionKind.STORAGE.ToString());
        // When the storage needs a building and the player has none, there is nothing to check
        // yet, so the result is true.
        var useType = M2EnumHelper.ToEnumFast<BuildingFunction_StorageType>(dataArray[0].USE_TYPE, BuildingFunction_StorageType.NONE);

        //스토리지는 건물을 지어야 이용할 수 있음. 
        if (useType == BuildingFunction_StorageType.BUILDING && !HasBuilding(BuildingCategory.STORAGE))
            return true;

        // With checkFull false fullness is never consulted: the method always shows the extend
        // flow and returns false. With checkFull true it does so only when the storage is full.
        if (checkFull == false || IsStorageFull() == true)
        {
            // 확장 불가능 시 메시지 처리만 표시.
            bool isCanExtend = IsCanExtendStorage();
            // At the extension limit only a message is shown, and the expand page is not opened.
            if (isCanExtend == false)
            {
                //최대치 도달.
                SystemDialogData.Create(M2StrID.MESSAGE_CANNOT_EXTEND_STORAGE_IS_ALREADY_MAX, DialogButtonType.ONE_BUTTON).Show(false);
                return false;
            }

            // isCanExtend is always true here, because the false case returned above; the page
            // opens with the extend button enabled for item storage.
            PageInventoryExpand.PageData pageData = new PageInventoryExpand.PageData(M2Util.OutputString(M2StrID.EXTEND_STORAGE_TITLE, StringType.UI, true),
                                                  M2Util.OutputString(M2StrID.EXTEND_INVENTORY_DESC_BOTTOM, StringType.UI, true),
                                                  useExtendBtn: isCanExtend, extendType: PageInventoryExpand.EXTEND_TYPE.ITEM_STORAGE);
            M2.UI.PushAdditivePage(UIPageKind.Page_InventoryExpand, pageData);
            return false;
        }

        // Reached only with checkFull true and a storage that is not full.
        return true;
    }
}
