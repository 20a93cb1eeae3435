/*
 * Builds and plays the reward box of a battle result. SetResultBox collects obtained clear items
 * and placeholders for rewards not obtained, sorts them by box type, sets the box material from
 * the first entry and fills one pooled slot per entry, dimming the ones not obtained. Box type
 * comes from an item's FORCE_CHEST value or from thresholds in the stage or land event table. The
 * queued Co_OpenBox cut scene opens the box, reveals slots one by one with a background effect
 * each, then hides the panel; OnDisable stops those effects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 결과창 보상아이템 list 페이지 슬롯 로직
/// </summary>
public class UIBattleZoneResultRewardBoxSlot : UIBattleZoneResultBaseSlot, IUseUIPool
{
    #region Variable
    UISlot[] mSlots;
    /// <summary>
    /// Slots are borrowed from the UI pool on first access, one per RewardSlot transform, each
    /// starting hidden through SetSlotsPostProcess.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty()) SetPool();
            return mSlots;
        }
    }
    public UIResultRewardBox RewardBox;
    public Transform FxRoot;

    public Transform[] RewardSlot;
    [System.NonSerialized]
    public List<SytaVia.StageRewardItem, bool> BoxRewardItemList = new List<SytaVia.StageRewardItem, bool>();
    List<Fx> mFxList = new List<Fx>();
    #endregion

    #region Function
    public void SetPool()
    {
        UIMgr.Instance.SetPools(ref mSlots, this, RewardSlot, SetSlotsPostProcess);
    }

    void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.SafeSetActive(false);
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    void OnDisable()
    {
        // StopImmediately takes a ref, so each effect is copied into a local first; the list is
        // then emptied for the next run.
        for (int i = 0; i < mFxList.Count; i++)
        {
            Fx fx = mFxList[i];
            Fx.StopImmediately(ref fx); 
        }

        mFxList.Clear();
    }

    public override void Initialize()
    {
        //init gameobject
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i].SafeSetActive(false);
        }

        SetResultBox();
    }

    void SetResultBox()
    {
        // Cleared first so a repeated Initialize does not add the rewards twice.
        BoxRewardItemList.Clear();
        #region 깐 보상 아이템 리스트
		if (GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(SytaVia.StageFinishRewardType.CLEAR_ITEM))
		{
			List<SytaVia.StageRewardItem> rewardItemList = GBattleZoneHelper.BattleResultData.RewardObjectListDic[SytaVia.StageFinishRewardType.CLEAR_ITEM];

			for (int i = 0; i < rewardItemList.Count; i++)
			{
				BoxRewardItemList.Add(rewardItemList[i], true);
			}
		}
        #endregion

        #region 깨지지 못한 아이템들 리스트
        List<KeyValuePair<SytaVia.StageFinishRewardType, int>> rewardFailItemList = GBattleZoneHelper.BattleResultData.RewardFailItemList;
        for (int i = 0; i < rewardFailItemList.Count; i++)
        {
            // A reward not obtained becomes a placeholder with category -1 and amount 0 that keeps
            // only its reward id.
            SytaVia.StageRewardItem createdItem = new SytaVia.StageRewardItem();
            createdItem.ItemCategory = (SytaVia.ItemCategory)(-1);
            createdItem.RewardId = rewardFailItemList[i].Value;
            createdItem.RewardAmount = 0;
            BoxRewardItemList.Add(createdItem, false);
        }
        #endregion


        // With no entries the box is left uninitialised and Co_OpenBox does nothing.
        if (BoxRewardItemList.Count <= 0)
        {
            return;
        }

        // Comparison puts greater box types first, so index 0 decides the box material.
        BoxRewardItemList.Sort(Comparison);

        #region 최초 타입을 기준으로 박스 재질 셋팅(박스 정렬 시 타입 기준은 가장 우선순위인 보상 아이템)
		Item_Data itemTableData = GetItemDataByRewardObject(BoxRewardItemList[0].Key);

        RewardBoxType type = GetRewardBoxType(itemTableData, BoxRewardItemList[0].Key.RewardAmount);
        RewardBox.InitBox(type);
        #endregion

        for (int i = 0; i < BoxRewardItemList.Count; i++)
        {
            SytaVia.StageRewardItem stageRewardItem = BoxRewardItemList[i].Key;

            // RewardId is a player NPC storage id for soldier storage, an equipment db id for
            // character class, and otherwise an item table id, where 0 falls back to the
            // category's first table id.
            if (stageRewardItem.ItemCategory == SytaVia.ItemCategory.SOLDIER_STORAGE)
            {
                //NPC DB Id
                long npcClassId = stageRewardItem.RewardId;
                M2Client.NpcStorageData data = Player.Instance.GetNpcStorageData(npcClassId);
                Slots[i].SetClassByClassData(data);
            }
            else if (stageRewardItem.ItemCategory == SytaVia.ItemCategory.CHARACTER_CLASS)
            {
                //장비아이템 DB Id
                long dbId = stageRewardItem.RewardId;
                M2Client.EquipItem data = Player.Instance.GetEquipDataByEquipItemDbId(dbId);
                Slots[i].SetItemByEquipDbData(data);
            }
            else
            {
                int tableId = stageRewardItem.RewardId != 0 ? (int)stageRewardItem.RewardId : GItemHelper.GetFirstItemTableIdByCategory(stageRewardItem.ItemCategory);
                Item_Data data = M2TableDB.Item.GetDataByID(tableId);
                int rewardItemAmount = stageRewardItem.RewardAmount;
                Slots[i].SetItemByItemTableData(data, rewardItemAmount);
            }

			if (!BoxRewardItemList[i].Value)
			{
				Slots[i].SetDimmed(true);
				Slots[i].SetDimmedColor(150, 10, 10, 127);
			}
        }     
    }

    #region Cut_Scene
    public void SetCutSceneData()
    {
        CutSceneBaseData data = new CutSceneBaseData(Co_OpenBox(), PriorityType.RESULT_BOX_OPEN);
        data.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        data.SetContinuousCutSceneImmedeately(true);
        NotifyMgr.Instance.AddNotifyData(data);
    }

    IEnumerator Co_OpenBox()
    {
        if (BoxRewardItemList.Count <= 0)
        {
            yield break;
        }

        SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_05_REWARDGET);
        // The box opening finishes before the slots appear; after a 1.5 s real-time pause the
        // panel hides itself so OnDisable can stop the slot effects.
        yield return RewardBox.Co_OpenBox(FxRoot);
        yield return Co_MoveSlot();
        yield return new WaitForSecondsRealtime(1.5f);
        gameObject.SafeSetActive(false);
    }

    IEnumerator Co_MoveSlot()
    {
        for (int i = 0; i < BoxRewardItemList.Count; i++)
        {
            Slots[i].SafeSetActive(true);

            //슬롯 트위닝 
            UITweenReset.Reset(RewardSlot[i].gameObject);
            // Slots appear one at a time, 0.1 s apart in scaled time, each after its RewardSlot
            // tweens are reset.
            yield return new WaitForSeconds(0.1f);

            #region when end tween add background Fx & Item Fx
            // The effect is picked from the first sorted entry's box type, so every slot gets the
            // same background effect; each is kept in mFxList for OnDisable.
            Item_Data itemTableData = GetItemDataByRewardObject(BoxRewardItemList[0].Key);
            RewardBoxType rewardBoxType = GetRewardBoxType(itemTableData, BoxRewardItemList[0].Key.RewardAmount);
            string fxName = GetSlotBackgroundFxName(rewardBoxType);
            Fx fx = Fx.CreateAndPlay(fxName, Slots[i].transform, FxUsage.UI);

            UIAutoRenderQueue.SetAutoRenderQueueWidgetBackward(Slots[i].Background, fx.gameObject);
            mFxList.Add(fx);
            #endregion
        }
    }
    #endregion

    /// <summary>
    /// Returns 1 when x's box type is smaller, which puts y first; the sort runs from the greater
    /// box type down, and equal types compare as 0.
    /// </summary>
    int Comparison(KeyValuePair<SytaVia.StageRewardItem, bool> x, KeyValuePair<SytaVia.StageRewardItem, bool> y)
    {
        Item_Data itemX = GetItemDataByRewardObject(x.Key);
        Item_Data itemY = GetItemDataByRewardObject(y.Key);

        RewardBoxType xRewardBoxType = GetRewardBoxType(itemX, x.Key.RewardAmount);
        RewardBoxType yRewardBoxType = GetRewardBoxType(itemY, y.Key.RewardAmount);

        if (xRewardBoxType < yRewardBoxType)
        {
            return 1;
        }
        else if (xRewardBoxType > yRewardBoxType)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Soldier storage rewards go through the NPC's class row to the item named by its CLASS,
    /// character class rewards through the equipment's ItemTableId, and all others use RewardId
    /// directly. Missing player data logs an error and returns null.
    /// </summary>
    Item_Data GetItemDataByRewardObject(SytaVia.StageRewardItem rewardItem)
    {
        Item_Data itemTableData = null;

        if (rewardItem.ItemCategory == SytaVia.ItemCategory.SOLDIER_STORAGE)
        {
            long dbId = rewardItem.RewardId;
            M2Client.NpcStorageData data = Player.Instance.GetNpcStorageData(dbId);
            if (data == null)
            {
                Debug.LogErrorFormat("NpcStorageData Is Null npcDbId : {0}", dbId);
                return null;
            }
            NPC_Class_Data npcClassTableData = M2TableDB.NPC_Class.GetDataByID(data.ClassId);
            itemTableData = M2TableDB.Item.GetDataByNAME(npcClassTableData.CLASS);
        }
        else if (rewardItem.ItemCategory == SytaVia.ItemCategory.CHARACTER_CLASS)
        {
            M2Client.EquipItem data = Player.Instance.GetEquipDataByEquipItemDbId(rewardItem.RewardId);
            if (data == null)
            {
                Debug.LogErrorFormat("ItemData Is Null ItemDbId : {0}", rewardItem.RewardId);
                return null;
            }
            itemTableData = M2TableDB.Item.GetDataByID((int)data.ItemTableId);
        }
        else
        {
            itemTableData = M2TableDB.Item.GetDataByID((int)rewardItem.RewardId);
        }

        return itemTableData;
    }

    RewardBoxType GetRewardBoxType(Item_Data itemTableData, int rewardItemAmount)
    {
        RewardBoxType type = RewardBoxType.BRONZE;

        // A non-empty FORCE_CHEST overrides the thresholds: GOLD, SILVER and WOOD give gold,
        // silver and bronze, and any other text logs an error and stays bronze.
        if (itemTableData.FORCE_CHEST.IsNullOrEmtpyOrZero() == false)
        {
            if (itemTableData.FORCE_CHEST == "GOLD")
            {
                type = RewardBoxType.GOLD;
            }
            else if (itemTableData.FORCE_CHEST == "SILVER")
            {
                type = RewardBoxType.SLIVER;
            }
            else if (itemTableData.FORCE_CHEST == "WOOD")
            {
                type = RewardBoxType.BRONZE;
            }
            else
            {
                Debug.LogError("Force_Chest Is Null");
            }
        }
        else
        {
            int silverChest = 0;
            int goldChest = 0;
            int finalValue = 0;

            // RUBIT rewards are ranked by amount against the RUBIT thresholds, all other items by
            // GRADE against the item thresholds.
            if (M2Util.GetItemCategory(itemTableData.CATEGORY) == SytaVia.ItemCategory.RUBIT)
            {
                SetRewardRubitChest(out silverChest, out goldChest);
                finalValue = rewardItemAmount;
            }
            else
            {
                SetRewardItemChest(out silverChest, out goldChest);
                finalValue = (int)itemTableData.GRADE;
            }


            // E.g. with a silver threshold of 3 and gold of 5, grade 5 or more gives GOLD, 3 or 4
            // gives SLIVER and below 3 gives BRONZE.
            if (finalValue >= goldChest)
            {
                type = RewardBoxType.GOLD;
            }
            else if (finalValue >= silverChest)
            {
                type = RewardBoxType.SLIVER;
            }
            else
            {
                type = RewardBoxType.BRONZE;
            }
        }

        return type;
    }

    void SetRewardItemChest(out int silverChest, out int goldChest)
    {
        // Land events read thresholds from the Land_Event row for the player's highest PC class
        // level and land event stage type; every other stage reads the current party stage row.
        if (Player.Instance.CurrentStageType == SytaVia.StageType.LANDEVENT)
        {
            Land_Event_Data currentLandEventData = M2TableDB.Land_Event.GetDataByLEVELTYPEPair(Player.Instance.GetHighestPcClassLevel(), Player.Instance.CurrentLandEventStageType.ToString());
            silverChest = (int)currentLandEventData.SILVER_CHEST;
            goldChest = (int)currentLandEventData.GOLD_CHEST;
        }
        else
        {
            Stage_Data currentStage = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
            silverChest = (int)currentStage.SILVER_CHEST;
            goldChest = (int)currentStage.GOLD_CHEST;
        }
    }

    /// <summary>
    /// Same row lookup as SetRewardItemChest, but returns the RUBIT amount thresholds.
    /// </summary>
    void SetRewardRubitChest(out int silverChest, out int goldChest)
    {
        if (Player.Instance.CurrentStageType == SytaVia.StageType.LANDEVENT)
        {
            Land_Event_Data currentLandEventData = M2TableDB.Land_Event.GetDataByLEVELTYPEPair(Player.Instance.GetHighestPcClassLevel(), Player.Instance.CurrentLandEventStageType.ToString());
            silverChest = (int)currentLandEventData.SILVER_CHEST_RUBIT;
            goldChest = (int)currentLandEventData.GOLD_CHEST_RUBIT;
        }
        else
        {
            Stage_Data currentStage = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
            silverChest = (int)currentStage.SILVER_CHEST_RUBIT;
            goldChest = (int)currentStage.GOLD_CHEST_RUBIT;
        }
    }

    string GetSlotBackgroundFxName(RewardBoxType type)
    {
        switch (type)
        {
            case RewardBoxType.BRONZE:
                return "UI_EFFECT@BOX_BG_01_SILVER";
            case RewardBoxType.SLIVER:
                return "UI_EFFECT@BOX_BG_01_SILVER";
            case RewardBoxType.GOLD:
                return "UI_EFFECT@BOX_BG_01_GOLD";
        }

        // A type outside the switch yields an empty effect name.
        return string.Empty;
    }
    #endregion
}
