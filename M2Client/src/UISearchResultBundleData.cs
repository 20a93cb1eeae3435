/*
 * Fills one row of a search result list from a RewardObject. It sets the price or free marker, the
 * sale badge, the slot icon and name chosen by reward type, and the sold-out overlay. The slot is
 * taken from a pool on demand: the Slot property calls SetPool on first access, and FreePool hands
 * the slot back and clears the field through ref.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using NpcStorageData = M2Client.NpcStorageData;

public class UISearchResultBundleData : UseUIPool {
    //slot
    private UISlot mSlot;
    public GameObject SlotRoot;
    public UILabel Name;
    public UIPoint Cost;
    public GameObject Sale;
    public UILabel SaleLabel;
    //Free
    public GameObject FreeGet;
    //Select
    public GameObject Select;
    //SoldOut
    public GameObject SoldOut;
    public UILabel SoldOutLabel;

    public UIEventListener Listener;

    /// <summary>
    /// Lazily creates the pooled slot under SlotRoot, so SetData can use Slot without an explicit
    /// SetPool call beforehand.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
                SetPool();
            return mSlot;
        }
    }
    
    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UISearchResultBundleData>(ref mSlot, this, SlotRoot);
    }
    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    public void SetData(RewardObject data, BuildingCategory type, int index)
    {
        if (data.PriceType == ItemCategory.NONE)//무료재화
        {
            // Free items get focus index 0. Paid items use index + 1, so the row at index 2 gets
            // focus index 3.
            UIFocusInfo.SetFocusInfo(Listener, UIFocusKind.SEARCH_RESULT_FREE_ITEM, 0, false);
            FreeGet.SafeSetActive(true);
            Cost.SafeSetActive(false);
        }
        else
        {
            UIFocusInfo.SetFocusInfo(Listener, UIFocusKind.SEARCH_RESULT_ITEM, index + 1, false);
            FreeGet.SafeSetActive(false);
            Cost.SafeSetActive(true);
            // The price icon comes from the first item-table row of the price category; Cost then
            // shows that category with data.Price.
            Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(data.PriceType);
            Cost.SetValue(itemData.CATEGORY, data.Price);
        }
        int saleRate = data.SaleRate;
        Sale.SetActive(saleRate > 0);
        // The label text is written only when the badge is shown, so a hidden badge keeps whatever
        // text it had before.
        if (saleRate > 0)
        {
            string discount = SDKBinderManager.Instance.ConvertDiscount(saleRate);
            SaleLabel.text = M2Util.OutputStringFormat(M2StrID.TOWNMAP_SEARCH_RESULT_BUNDLE_SALE, discount);
        }

        // The selection highlight is cleared on every SetData call.
        Select.SetActive(false);

        // Each branch casts with `as` to the subclass matching data.Type. A reward type not listed
        // here leaves the slot and name from the previous SetData call.
        if (data.Type == RewardType.ITEM)
        {
            RewardItem item = data as RewardItem;
            int tableId = item.ItemTableId;

            Item_Data itemData = M2TableDB.Item.GetDataByID(tableId);
            Slot.SetItemByItemTableData(itemData, item.ItemAmount);
            Name.text = GItemHelper.GetName(tableId);            
        }
        else if (data.Type == RewardType.CUBE)
        {
            RewardItem item = data as RewardItem;
            int tableId = item.ItemTableId;

            Item_Data itemData = M2TableDB.Item.GetDataByID(tableId);
            Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemData.NAME);
            // CUBE rewards are shown like ITEM rewards, from their item-table row and amount.
            Slot.SetItemByItemTableData(itemData, item.ItemAmount);
            Name.text = GItemHelper.GetName(tableId);
        }
        else if (data.Type == RewardType.NPC)
        {
            RewardNpc npc = data as RewardNpc;
            int npcClassId = npc.NpcClassId;
            // NPC rewards have no item row, so a storage-data object is built from the class id to
            // drive both the slot and the name.
            NpcStorageData npcData = new NpcStorageData(npcClassId);
            Slot.SetClassByClassData(npcData);
            Name.text = GClassHelper.GetNpcClassName(npcData);
        }
        else if (data.Type == RewardType.LAND)
        {
            RewardLand land = data as RewardLand;
            int landId = land.LandTableId;
            Land_Data landData = M2TableDB.Land.GetDataByID(landId);
            // A land row is mapped to an item row with the same NAME so the slot can render it as
            // an item; the amount is fixed at 0.
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(landData.NAME);
            Slot.SetItemByItemTableData(itemData, 0);
            Name.text = GLandHelper.GetName(landData);
        }
        else if (data.Type == RewardType.WEAPON || data.Type == RewardType.ARMOR)
        {
            RewardEquipmentDetail equip = data as RewardEquipmentDetail;
            int itemId = equip.EquipItemBaseData.ItemTableId;            
            // Weapons and armor fill the slot from the full equipment detail. The name also uses
            // the base data, not only the table id.
            Slot.SetItemByRewardEquipmentDetail(equip);

            Name.text = GItemHelper.GetName(itemId, equip.EquipItemBaseData);
        }

        if (data.SoldOut)
        {
            SoldOut.SetActive(true);
            SoldOutLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUY_COMPLETE, StringType.UI);
        }
        else
        {
            SoldOut.SetActive(false);
        }
    }
}
