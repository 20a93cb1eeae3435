/*
 * Sorts shop categories into shop kinds and UI labels, and finds sale rows by name or id in the
 * cash and coin sale tables. It also turns a reward object into a name, reward data, slot
 * contents, a detail page or a tooltip by switching on the reward type. The four public category
 * arrays at the end are the shared lists that the category checks scan, so moving a category
 * between arrays changes both the shop kind it maps to and the shop filter it passes. The
 * random-goods refresh time is kept in PlayerPrefs per user id. A coin-package purchase runs its
 * checks, shows a confirmation page, then sends a server request.
 */
using SytaVia;
using M2Client;
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using M2Share.Packet;
using M2Network;
public static class GShopHelper
{
    /// <summary>
    /// Picks a shop name and resolves the key built from it to a UI string. For example,
    /// CASHSHOP_HOT scans to CashShop, giving the key CODE_SHOP_TYPE_CASHSHOP. A category found in
    /// no array becomes None, giving CODE_SHOP_TYPE_NONE.
    /// </summary>
    public static string GetUIShopNameByCategory(ShopCategoryType category)
    {
        string name = string.Empty;
        // These checks must run before the array scan. Both gacha categories are also in
        // COIN_SHOP_CATEGORY and would otherwise be named CoinShop, and COINPACKAGE_DEFAULT would
        // otherwise map to PackageShop.
        if (IsVipShopData(category))
            name = ShopType.CoinPackageShop.ToString();
        else if (IsGachaShopData(category))
            name = "GACHASHOP";
        else
            name = GetUIShopTypeByCategory(category).ToString();

        // The name is upper-cased so that enum names such as CoinPackageShop fit the uppercase key
        // pattern.
        string strID = string.Format("CODE_SHOP_TYPE_{0}", name.ToUpper());
        return M2Util.OutputString(strID, StringType.UI);
    }

    /// <summary>
    /// Scans the arrays in the order cash, coin, package, coin package and returns the first match,
    /// so a category listed in two arrays takes the earlier array's type. Categories in the coin
    /// package array also resolve to PackageShop here, not CoinPackageShop.
    /// </summary>
    private static ShopType GetUIShopTypeByCategory(ShopCategoryType category)
    {
        // 유료아이템상점 필터
        for (int i = 0; i < CASH_SHOP_CATEGORY.Length; ++i)
            if (CASH_SHOP_CATEGORY[i] == category)
                return ShopType.CashShop;

        // 재화아이템상점 필터
        for (int i = 0; i < COIN_SHOP_CATEGORY.Length; ++i)
            if (COIN_SHOP_CATEGORY[i] == category)
                return ShopType.CoinShop;

        // 유료꾸러미상점 필터
        for (int i = 0; i < PACKAGE_SHOP_CATEGORY.Length; ++i)
            if (PACKAGE_SHOP_CATEGORY[i] == category)
                return ShopType.PackageShop;

        // 꾸러미재화 상점
        for (int i = 0; i < COIN_PACKAGE_SHOP_CATEGORY.Length; ++i)
            if (COIN_PACKAGE_SHOP_CATEGORY[i] == category)
                return ShopType.PackageShop;

        return ShopType.None;
    }

    /// <summary>
    /// Selects the category array for the requested shop type. A sale row passes only when its
    /// UICategory is in that array. Here CoinPackageShop uses COIN_PACKAGE_SHOP_CATEGORY, and any
    /// other type, including None, returns false before any scan.
    /// </summary>
    public static bool IsCorrectCategoryShopData(ShopType type, SytaVia.SaleDataBase data)
    {
        // 카테고리별 타입 필터
        ShopCategoryType[] conditionArray = null;
        switch (type)
        {
            case ShopType.CashShop:
                conditionArray = CASH_SHOP_CATEGORY;
                break;
            case ShopType.CoinShop:
                conditionArray = COIN_SHOP_CATEGORY;
                break;
            case ShopType.PackageShop:
                conditionArray = PACKAGE_SHOP_CATEGORY;
                break;
            case ShopType.CoinPackageShop:
                conditionArray = COIN_PACKAGE_SHOP_CATEGORY;
                break;
            default:
                return false;
        }

        for (int i = 0; i < conditionArray.Length; ++i)
            if (data.UICategory == conditionArray[i])
                return true;

        return false;
    }

    /// <summary>
    /// These two categories are also in COIN_SHOP_CATEGORY, so a gacha row passes the CoinShop
    /// filter of IsCorrectCategoryShopData as well.
    /// </summary>
    public static bool IsGachaShopData(SytaVia.ShopCategoryType categoryType)
    {
        if (categoryType == ShopCategoryType.MEDALSHOP_GACHA_MEDAL
            || categoryType == ShopCategoryType.MEDALSHOP_GACHA_MAGIC_STONE)
            return true;
        return false;
    }

    /// <summary>
    /// Only COINPACKAGE_DEFAULT counts as VIP. Every other coin package category returns false,
    /// COINPACKAGE_VIP included.
    /// </summary>
    public static bool IsVipShopData(SytaVia.SaleDataBase data) { return IsVipShopData(data.UICategory); }
    private static bool IsVipShopData(SytaVia.ShopCategoryType category)
    {
        if (category == ShopCategoryType.COINPACKAGE_DEFAULT)
            return true;

        return false;
    }



    /// <summary>
    /// This list is kept apart from the category arrays, so a category added to an array is not
    /// full size unless it is also added here. Some array members fall through to false, for
    /// example PACKAGESHOP_COSTUME, PACKAGESHOP_WEEK and COINPACKAGE_DEFAULT.
    /// </summary>
    public static bool IsFullSizeShopCategory(ShopCategoryType type)
    {
        switch (type)
        {
            case ShopCategoryType.PACKAGESHOP_PREMIUM:
            case ShopCategoryType.PACKAGESHOP_QUEST_NUBER_2:
            case ShopCategoryType.PACKAGESHOP_CLASS:
            case ShopCategoryType.PACKAGESHOP_BATTLE:
            case ShopCategoryType.PACKAGESHOP_SPECIAL_PACKAGE:
            case ShopCategoryType.PACKAGESHOP_LEVELUP:
            case ShopCategoryType.PACKAGESHOP_QUEST_NUBER_5:
            case ShopCategoryType.PACKAGESHOP_QUEST_NUBER_4:
            case ShopCategoryType.PACKAGESHOP_WELFARE_NUBER_1:
            case ShopCategoryType.PACKAGESHOP_VIP:


            case ShopCategoryType.COINPACKAGE_EVENT:
            case ShopCategoryType.COINPACKAGE_DAILY:
            case ShopCategoryType.COINPACKAGE_2:
            case ShopCategoryType.COINPACKAGE_4:
            case ShopCategoryType.COINPACKAGE_6:
            case ShopCategoryType.COINPACKAGE_VIP:
            case ShopCategoryType.COINPACKAGE_GACHA:
            case ShopCategoryType.COINPACKAGE_STAGE:
            case ShopCategoryType.COINPACKAGE_VIP_EVENT_4:
            case ShopCategoryType.COINPACKAGE_VIP_EVENT_6:
            case ShopCategoryType.COINPACKAGE_NATIONWAR:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Same membership test as the CoinPackageShop branch of IsCorrectCategoryShopData, applied to
    /// a bare category instead of a sale row.
    /// </summary>
    public static bool IsCoinPackageShopCategory(ShopCategoryType type)
    {
        for (int i = 0; i < COIN_PACKAGE_SHOP_CATEGORY.Length; ++i)
        {
            if (COIN_PACKAGE_SHOP_CATEGORY[i] == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// In any lock state other than UNLOCK this returns false, so the item is hidden even when its
    /// name matches. Once unlocked, the row is matched by exact name against the configured AP item
    /// name, not by category.
    /// </summary>
    public static bool IsApRecoveryShopItem(SaleDataBase data)
    {
        // AP회복 컨텐츠가 잠겨 있다면 AP회복 상점에 아이템을 보여주지 않음.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.AP_RECOVERY) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return false;

        return data.Name == M2SharedConfig.Instance.AP_RECOVERY_SHOP_ITEM_NAME;
    }

    /// <summary>
    /// Returns null while the content is not unlocked. It also returns null when no coin sale row
    /// has the configured name, because the cash table is not searched.
    /// </summary>
    public static SaleDataBase GetApRecoverySaleData()
    {
        // AP회복 컨텐츠가 잠겨 있다면 AP회복 아이템을 보여주지 않음.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.AP_RECOVERY) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return null;

        return GetSaleCoinDataByName(M2SharedConfig.Instance.AP_RECOVERY_SHOP_ITEM_NAME);
    }

    /// <summary>
    /// The cash table is searched first, so if both tables hold a row with the same name the cash
    /// row wins. Returns null only when neither table has it.
    /// </summary>
    public static SaleDataBase GetSaleDataByName(string name)
    {
        SaleDataBase data = GetSaleCashDataByName(name);
        if (data != null)
            return data;

        return GetSaleCoinDataByName(name);
    }

    /// <summary>
    /// Walks every entry of the cash sale table and returns the first row whose Name equals name
    /// exactly. Returns null when none match or the table is empty.
    /// </summary>
    public static SaleDataBase GetSaleCashDataByName(string name)
    {
        foreach (var piece in TableDataMgr.Instance.SaleCashTable)
        {
            SaleCashData data = piece.Value;
            if (data.Name == name) return data;
        }
        return null;
    }

    /// <summary>
    /// Looks up by dictionary key, so an absent id returns null instead of throwing.
    /// </summary>
    public static SaleDataBase GetSaleCoinDataById(int id)
    {
        if (TableDataMgr.Instance.SaleCoinTable.ContainsKey(id))
            return TableDataMgr.Instance.SaleCoinTable[id];
        return null;
    }

    /// <summary>
    /// Same linear name match as the cash search, over the coin sale table.
    /// </summary>
    public static SaleDataBase GetSaleCoinDataByName(string name)
    {
        foreach (var piece in TableDataMgr.Instance.SaleCoinTable)
        {
            SaleCoinData data = piece.Value;
            if (data.Name == name) return data;
        }
        return null;
    }

    /// <summary>
    /// The remaining count is the player's purchase maximum for this row minus what they have
    /// already bought, capped by the configured coin shop limit. For example, a maximum of 10 with
    /// 3 bought and a limit of 5 gives min(7, 5) = 5. If the purchased count exceeds the maximum,
    /// the negative difference is returned as is.
    /// </summary>
    public static int GetPurchasableMaxCount(SytaVia.SaleDataBase data)
    {
        int remainCount = Player.Instance.GetPurchaseMaxCount(data) - Player.Instance.GetPurchasedCount(data);
        return Mathf.Min(remainCount, M2SharedConfig.Instance.MAX_COINSHOP_PURCHASE_COUNT);
    }

    /// <summary>
    /// Each branch casts the reward to its concrete type and reads the display name from the item
    /// or NPC class table. Unhandled types log an error and return null.
    /// </summary>
    public static string GetRewardNameByRewardObject(SytaVia.RewardObject reward)
    {
        switch (reward.Type)
        {
            case RewardType.MiscEquip:
                RewardEquipmentDetail equipReward = reward as RewardEquipmentDetail;
                var equipData = M2TableDB.Item.GetDataByID(equipReward.EquipItemBaseData.ItemTableId);
                return equipData.NAME;

            case RewardType.Item:
            case RewardType.GemStone:
            case RewardType.Cube:
                RewardItem itemReward = reward as RewardItem;
                var itemData = M2TableDB.Item.GetDataByID(itemReward.ItemTableId);
                return itemData.NAME;

            case RewardType.TownLand:
                // Land names take two lookups: the land row's NAME is used as the key into the
                // item table, and that item row's NAME is returned.
                RewardLand landReward = reward as RewardLand;
                var landData = M2TableDB.Land.GetDataByID(landReward.LandTableId);
                var fulllandData = M2TableDB.Item.GetDataByNAME(landData.NAME);
                return fulllandData.NAME;
            case RewardType.ClassStorage:
                RewardNpc classReward = reward as RewardNpc;
                NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(classReward.NpcClassId);
                return npcClassData.NAME_STRING;
        }

        Debug.LogError("RewardObject.Type is wrong.");
        return null;
    }

    /// <summary>
    /// Equipment data is built from rewardId alone, while item-like and land rewards are rebuilt
    /// from item table IDs. ClassStorage is not handled here, so it logs and returns null, unlike
    /// the name lookup above.
    /// </summary>
    public static IRewardData GetRewardDataByRewardObject(SytaVia.RewardObject reward, long rewardId)
    {
        switch (reward.Type)
        {
            case RewardType.MiscEquip:
                return new RewardEquipItemData(rewardId);

            case RewardType.Item:
            case RewardType.GemStone:
            case RewardType.Cube:
                RewardItem rewardItem = reward as RewardItem;
                Item_Data itemData = M2TableDB.Item.GetDataByID(rewardItem.ItemTableId);
                return new RewardItemData((int)itemData.ID, rewardItem.ItemAmount);

            case RewardType.TownLand:
                RewardLand landReward = reward as RewardLand;
                var landData = M2TableDB.Land.GetDataByID(landReward.LandTableId);
                var fulllandData = M2TableDB.Item.GetDataByNAME(landData.NAME);
                // A land reward always counts as one item.
                return new RewardItemData((int)fulllandData.ID, 1);
        }

        Debug.LogError("RewardObject.Type is wrong.");
        return null;
    }

    /// <summary>
    /// Sets slot.Key to the item or NPC class table ID, then fills the slot content. The optional
    /// rewardName label gets the name, and passing null skips only the label.
    /// </summary>
    public static void SetRewardSlotByRewardObject(SytaVia.RewardObject reward, UISlot slot, UILabel rewardName = null)
    {
        switch (reward.Type)
        {
            case RewardType.MiscEquip:
                RewardEquipmentDetail equipReward = reward as RewardEquipmentDetail;
                var equipData = M2TableDB.Item.GetDataByID(equipReward.EquipItemBaseData.ItemTableId);
                slot.Key = (int)equipData.ID;
                slot.SetItemByRewardEquipmentDetail(equipReward);
                {
                    if (rewardName != null)
                    {
                        rewardName.text = GItemHelper.GetName(equipData);
                    }
                }
                break;

            case RewardType.Item:
            case RewardType.GemStone:
                RewardItem itemReward = reward as RewardItem;
                var itemData = M2TableDB.Item.GetDataByID(itemReward.ItemTableId);
                slot.Key = (int)itemData.ID;
                slot.SetItemByItemTableData(itemData, itemReward.ItemAmount);
                {
                    if (rewardName != null)
                    {
                        rewardName.text = GItemHelper.GetName(itemData);
                    }
                }
                break;
            case RewardType.Cube:
                RewardItem cubeReward = reward as RewardItem;
                var itemDataCube = M2TableDB.Item.GetDataByID(cubeReward.ItemTableId);
                var cubeData = M2TableDB.Cube.GetDataByNAME(itemDataCube.NAME);
                slot.Key = (int)itemDataCube.ID;
                slot.SetItemByItemTableData(itemDataCube, cubeReward.ItemAmount);
                {
                    if (rewardName != null)
                    {
                        rewardName.text = GItemHelper.GetName(itemDataCube);
                    }
                }
                break;

            // The slot shows the item row found by the land's name, with amount 0. The label
            // instead uses the land row's own name through GLandHelper.
            case RewardType.TownLand:
                RewardLand landReward = reward as RewardLand;
                var landData = M2TableDB.Land.GetDataByID(landReward.LandTableId);
                var itemDataLand = M2TableDB.Item.GetDataByNAME(landData.NAME);
                slot.Key = (int)itemDataLand.ID;
                slot.SetItemByItemTableData(itemDataLand, 0);
                {
                    if (rewardName != null)
                    {
                        rewardName.text = GLandHelper.GetName(landData);
                    }
                }
                break;

            // A class reward fills the slot from an NpcStorageData built from the class table ID,
            // not from an item row.
            case RewardType.ClassStorage:
                RewardNpc classReward = reward as RewardNpc;
                NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(classReward.NpcClassId);
                M2Client.NpcStorageData classData = new M2Client.NpcStorageData((int)npcClassData.ID);
                slot.Key = (int)npcClassData.ID;
                slot.SetClassByClassData(classData);
                {
                    if (rewardName != null)
                    {
                        rewardName.text = GClassHelper.GetNpcClassName(npcClassData);
                    }
                }
                break;

            default:
                Debug.LogError("RewardObject.Type is wrong.");
                break;
        }
    }

    /// <summary>
    /// Pushes an additive detail page chosen by reward type. Land uses Page_LandInfo, class rewards
    /// use Page_ClassInfo, and every other handled type uses Page_Reward. Each page's buy callback
    /// pops the page kind it was pushed as, so the page closes after the buy action.
    /// </summary>
    public static void ShowPageRewardByRewardObject(SytaVia.RewardObject reward, System.Action onClickBuy)
    {
        switch (reward.Type)
        {
            case RewardType.MiscEquip:
                RewardEquipmentDetail equipReward = reward as RewardEquipmentDetail;
                var equipData = M2TableDB.Item.GetDataByID(equipReward.EquipItemBaseData.ItemTableId);
                {
                    PageReward.MarketEquipPageData data = new PageReward.MarketEquipPageData(equipReward, 
                        () => {
                            // onClickBuy runs before the pop, so it executes while this page is
                            // still open.
                            onClickBuy();
                            M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
                        }, false);
                    M2.UI.PushAdditivePage(UIPageKind.Page_Reward, data);
                }
                break;

            case RewardType.Item:
            case RewardType.GemStone:
            case RewardType.Cube:
                RewardItem itemReward = reward as RewardItem;
                {
                    PageReward.MarketItemPageData data = new PageReward.MarketItemPageData(itemReward,
                        () => {
                            onClickBuy();
                            M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
                        }, false);
                    M2.UI.PushAdditivePage(UIPageKind.Page_Reward, data);
                }
                break;

            case RewardType.TownLand:
                RewardLand landReward = reward as RewardLand;
                {
                    // The land page's callback takes the pressed GameObject but does not read it.
                    // It still calls onClickBuy and then pops Page_LandInfo.
                    PageLandInfo.PopupLandInfoMarketData data = new PageLandInfo.PopupLandInfoMarketData(null, 
                        new M2Client.LandData(landReward),
                        (GameObject obj) => {
                            onClickBuy();
                            M2.UI.PopAdditivePage(UIPageKind.Page_LandInfo);
                        },null);
                    M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, data);
                }
                break;

            case RewardType.ClassStorage:
                RewardNpc classReward = reward as RewardNpc;
                M2Client.NpcStorageData classData = new M2Client.NpcStorageData(classReward.NpcClassId);
                {
                    PageClassInfo.MarketNpcStoragePageData data = new PageClassInfo.MarketNpcStoragePageData(classData, 
                        () => {
                            onClickBuy();
                            M2.UI.PopAdditivePage(UIPageKind.Page_ClassInfo);
                        }, false);
                    M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, data);
                }
                break;

            default:
                Debug.LogError("RewardObject.Type is wrong.");
                break;
        }
    }

    /// <summary>
    /// Equipment tooltips are built from the reward's equip base data, and class rewards from the
    /// NPC class table ID. Every other type, land included, falls back to an item-table tooltip
    /// keyed by reward.GetRewardId(). state is passed on unchanged to M2.UI.OnPress.
    /// </summary>
    public static void ShowToolTipByRewardObject(GameObject target, bool state, SytaVia.RewardObject reward)
    {
        if(reward.Type == RewardType.MiscEquip)
        {
            RewardEquipmentDetail equipReward = reward as RewardEquipmentDetail;
            var equipData = M2TableDB.Item.GetDataByID(equipReward.EquipItemBaseData.ItemTableId);           
            M2.UI.OnPress(new M2ToolTip.EquipDbIdData(target, Player.Instance, new M2Client.EquipItem(equipReward.EquipItemBaseData), state));
        }
        else if (reward.Type == RewardType.ClassStorage)
        {
            RewardNpc classReward = reward as RewardNpc;

            NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(classReward.NpcClassId);

            M2.UI.OnPress(new M2ToolTip.NpcTableIdData(target, Player.Instance, (int)npcClassData.ID, state, ClassAttribute.NONE));
        }
        else
        {
            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(target, Player.Instance, reward.GetRewardId(), state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
        }
    }

    /// <summary>
    /// The key ends with the user id, so each account on the device keeps its own value. The end
    /// time is stored as a tick-count string, which LoadRandomGoodsRefreshTicks reads back under
    /// the same key.
    /// </summary>
    public static void SaveRandomGoodsRefreshTicks()
    {
        string key = string.Format("randomshop{0}", User.Instance.Id);
        PlayerPrefs.SetString(key, Player.Instance.RandomGoodsEndTime.Ticks.ToString());
    }

    /// <summary>
    /// With no saved value the default is the tick count of DateTime.MinValue, which is 0.
    /// long.Parse throws if the stored string is not a number.
    /// </summary>
    public static long LoadRandomGoodsRefreshTicks()
    {
        string key = string.Format("randomshop{0}", User.Instance.Id);
        string value = PlayerPrefs.GetString(key, DateTime.MinValue.Ticks.ToString());
        return long.Parse(value);
    }

    /// <summary>
    /// Runs a purchasability check, then a cost check, then a confirmation page whose accept sends
    /// the buy request. data is cast with as, so it needs to be a SaleCoinPackageData for the field
    /// reads below.
    /// </summary>
    public static void TryBuySaleCoinPackage(SalePackageDataBase data, System.Action<RecvedPacketMessage> handler)
    {
        SaleCoinPackageData coinPackageData = data as SaleCoinPackageData;

        if (!Player.Instance.IsPurchaseableShopItem(coinPackageData))
        {
            // Of all the reasons a package cannot be bought, only a VIP level below the package
            // limit shows a dialog. Every other refusal returns silently.
            if (Player.Instance.VipLevel < coinPackageData.VipLevelLimit)
            {
                string messageFormat = M2Util.OutputStringFormat(M2StrID.VIP_PACKAGE_REQUIRE_LEVEL_FORMAT, coinPackageData.VipLevelLimit);

                SystemDialogData.Create(messageFormat,DialogButtonType.ONE_BUTTON).Show();
            }
            return;
        }

        // 마석이 충분한지 확인
        if (!Player.Instance.CheckGoodsWithDialog(new ValueInfo(coinPackageData.CostItem, coinPackageData.CostAmount)))
            return;

        // Reached only after both checks pass. The confirmation page shows the same CostAmount
        // that was just checked.
        string desc = M2Util.OutputString(M2StrID.VIP_SHOP_BUY_DESC, StringType.UI);
        string title = M2Util.OutputString(M2StrID.VIP_SHOP_BUY_TITLE, StringType.UI);
        GUIHelper.ShowMagicStoneConfirmPage(() =>
        {
            // VIP 패키지 아이템 구매 요청
            M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket packet = new M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket();
            // The packet carries only the package id, and the server's reply is delivered to
            // handler. The confirmation page is popped right after sending, without waiting for
            // the reply.
            packet.PackageId = coinPackageData.Id;
            GGameServer.Instance.Send(packet, handler);
            M2.UI.PopAdditivePage();
        }, coinPackageData.CostAmount, desc, title);

    }
    #region PUBLIC Member Variables

    /// <summary>
    /// Membership lists read by GetUIShopTypeByCategory, IsCorrectCategoryShopData and
    /// IsCoinPackageShopCategory. The arrays are public, static and writable, so a change to their
    /// contents affects every caller.
    /// </summary>
    public static SytaVia.ShopCategoryType[] CASH_SHOP_CATEGORY = new SytaVia.ShopCategoryType[]
    {
        ShopCategoryType.CASHSHOP_FIRST_BUY, ShopCategoryType.CASHSHOP_HOT,
        ShopCategoryType.CASHSHOP_CHALLENGER, ShopCategoryType.CASHSHOP_CONVENIENCE,
        ShopCategoryType.CASHSHOP_PURCHASING, ShopCategoryType.CASHSHOP_ETC,
    };

    /// <summary>
    /// Includes RANDOMSHOP_CASH and the two MEDALSHOP_GACHA categories, so the array scan maps
    /// those to CoinShop.
    /// </summary>
    public static SytaVia.ShopCategoryType[] COIN_SHOP_CATEGORY = new SytaVia.ShopCategoryType[]
    {
        ShopCategoryType.COINSHOP_NEW_MONSTER, ShopCategoryType.RANDOMSHOP_CASH,
        ShopCategoryType.COINSHOP_ITEM_BUYING, ShopCategoryType.COINSHOP_SOUL_STONE,
        ShopCategoryType.COINSHOP_LAND, ShopCategoryType.COINSHOP_NEW_CLASS,
        ShopCategoryType.COINSHOP_FOODIE, ShopCategoryType.COINSHOP_LVUP, ShopCategoryType.COINSHOP_CHAMPION,
        ShopCategoryType.MEDALSHOP_GACHA_MEDAL, ShopCategoryType.MEDALSHOP_GACHA_MAGIC_STONE
    };

    /// <summary>
    /// Every PACKAGESHOP category that the array scan maps to PackageShop. Only some of them also
    /// appear in the full-size list.
    /// </summary>
    public static SytaVia.ShopCategoryType[] PACKAGE_SHOP_CATEGORY = new SytaVia.ShopCategoryType[]
    {
        ShopCategoryType.PACKAGESHOP_PREMIUM, ShopCategoryType.PACKAGESHOP_REMAIN_QUEST,
        ShopCategoryType.PACKAGESHOP_QUEST_NUBER_2, ShopCategoryType.PACKAGESHOP_COSTUME,
        ShopCategoryType.PACKAGESHOP_CLASS, ShopCategoryType.PACKAGESHOP_CASH,
        ShopCategoryType.PACKAGESHOP_BATTLE,ShopCategoryType.PACKAGESHOP_ITEM,
        ShopCategoryType.PACKAGESHOP_SPECIAL_PACKAGE, ShopCategoryType.PACKAGESHOP_WEEK,
        ShopCategoryType.PACKAGESHOP_LEVELUP, ShopCategoryType.PACKAGESHOP_FIRST_TIME_PACKAGE,
        ShopCategoryType.PACKAGESHOP_QUEST_NUBER_5, ShopCategoryType.PACKAGESHOP_STORY,
        ShopCategoryType.PACKAGESHOP_QUEST_NUBER_4, ShopCategoryType.PACKAGESHOP_QUEST_NUBER_1,
        ShopCategoryType.PACKAGESHOP_WELFARE_NUBER_1, ShopCategoryType.PACKAGESHOP_START_PAKAGE
    };

    /// <summary>
    /// Scanned after PACKAGE_SHOP_CATEGORY, so these also map to PackageShop in the scan.
    /// COINPACKAGE_DEFAULT here is the one category IsVipShopData treats as VIP.
    /// </summary>
    public static SytaVia.ShopCategoryType[] COIN_PACKAGE_SHOP_CATEGORY = new SytaVia.ShopCategoryType[]
    {
        ShopCategoryType.COINPACKAGE_DEFAULT, ShopCategoryType.COINPACKAGE_EVENT, ShopCategoryType.COINPACKAGE_BUNDLE_EVENT,
        ShopCategoryType.COINPACKAGE_DAILY, ShopCategoryType.COINPACKAGE_1, ShopCategoryType.COINPACKAGE_2,
        ShopCategoryType.COINPACKAGE_3, ShopCategoryType.COINPACKAGE_4, ShopCategoryType.COINPACKAGE_5, 
        ShopCategoryType.COINPACKAGE_6, ShopCategoryType.COINPACKAGE_ECONOMY, ShopCategoryType.COINPACKAGE_VIP,
        ShopCategoryType.COINPACKAGE_FIRST, ShopCategoryType.COINPACKAGE_GACHA, ShopCategoryType.COINPACKAGE_ERAND,
        ShopCategoryType.COINPACKAGE_STAGE, ShopCategoryType.COINPACKAGE_ETC, ShopCategoryType.COINPACKAGE_VIP_EVENT_4,
        ShopCategoryType.COINPACKAGE_VIP_EVENT_5, ShopCategoryType.COINPACKAGE_VIP_EVENT_6, ShopCategoryType.COINPACKAGE_VIP_EVENT_7,
        ShopCategoryType.COINPACKAGE_NATIONWAR
    };
    #endregion
}
