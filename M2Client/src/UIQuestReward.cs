/*
 * Fills a three-slot reward strip for one quest and shows an item tooltip when a slot is pressed.
 * SetData looks up the quest row, clears the pooled slots, then SetPoints picks a layout by quest
 * type. Weekly quests show experience and a rank-based reward. World quests place each reward at
 * its own table index. Other quests pack town experience and rewards into the first free slots.
 * Slots come from the UI pool the first time they are read.
 */
using SytaVia;
using UnityEngine;

public class UIQuestReward : UseUIPool
{
  public UITownExp TownExp;

  public UIGrid RewardGoodsGrid;

  //임의로 고정 3칸
  private UISlot[] mSlots;
  /// <summary>
  /// Reading Slots builds the pool on demand, so Init and SetPoints can run before SetPool has been
  /// called elsewhere.
  /// </summary>
  public UISlot[] Slots
  {
    get
    {
      if (mSlots.IsEmpty())
      {
        SetPool();
      }
      return mSlots;
    }
  }

  #region UseUIPool
  
  public override void SetPool()
  {
    UIMgr.Instance.SetPools<UISlot, UIQuestReward>(ref mSlots, this, RewardGoodsGrid, 3, SetSlotPostProcess);
  }

  private void SetSlotPostProcess(UISlot slot, int i)
  {
    // Each pooled slot sends its presses to the reward tooltip handler.
    slot.Listener.onPress
        = OnPressQuestReward;
    slot.gameObject.SafeGetComponent<UIDragScrollView>();
  }

  public override void FreePool()
  {
    UIMgr.FreePools(ref mSlots);
  }

  /// <summary>
  /// Resets and hides every slot, so rewards from a quest shown earlier do not stay in slots that
  /// the new quest leaves unused.
  /// </summary>
  private void Init()
  {
    for (int i = 0; i < Slots.Length; i++)
    {
      Slots[i].ResetSlot();
      Slots[i].SafeSetActive(false);
    }
  }
  #endregion UseUIPool

  //주간의퀘스트의 종류나 랭킹에 따라 보상이 달라지는 부분을 중간에 끼워넣음
  public void SetData(int questTableId)
  {
    Quest_Data data = M2TableDB.Quest.GetDataByID(questTableId);
    SetData(data);
  }
  public void SetData(Quest_Data questData)
  {
    Init();

    int stageTableId = 0;
    Stage_Data stageData = null;
    // Only weekly quests have a player-specific stage; for every other quest type stageData stays
    // null.
    if (GQuestHelper.GetQuestType(questData.TYPE) == QuestType.Weekly)
    {
      stageTableId = Player.Instance.GetRandomQuestStageTableId((int)questData.ID);
    }

    if (stageTableId > 0)
    {
      stageData = M2TableDB.Stage.GetDataByID(stageTableId);
    }

    SetPoints(questData, stageData);
  }

  public void SetPoints(Quest_Data questTableData, Stage_Data stageTableData)
  {
    QuestType questType = GQuestHelper.GetQuestType(questTableData.TYPE);
    int point = 0;
    string itemName = string.Empty;

    Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.Town_Cash);
    if (questType == QuestType.Weekly)
    {
      int exp = 0;
      var randomQuestData = Player.Instance.GetRandomQuestData((int)questTableData.ID);//찍은 난이도에 따라 보상을 다르게 가야한다

      // Point, item name and experience depend on the difficulty the player picked and the rank
      // reached. The experience goes in slot 0 under the town-cash item name, and the rank reward
      // goes in slot 1.
      GQuestHelper.SetRandomQuestValue(randomQuestData.FirstLevel, randomQuestData.Rank, out point, out itemName, out exp);
      GUIHelper.SetQuestRewardPoint(Slots[0], exp, itemData.NAME);
      GUIHelper.SetQuestRewardPoint(Slots[1], point, itemName);
    }
    else if (questType == QuestType.WORLD_QUEST)
    {
      // World quest rewards map one-to-one onto slots by table index, so a reward index of 3 or
      // more has no slot and is not shown.
      for (int i = 0; i < questTableData.REWARD_.Length; i++)
      {
        if (questTableData.REWARD_[i].IsNullOrEmtpyOrZero() == true)
        {
          continue;
        }
        if (i >= Slots.Length)
        {
          continue;
        }

        point = (int)questTableData.REWARD_VALUE_[i];
        itemName = GQuestHelper.GetQuestRewardItemName(questTableData.REWARD_TYPE_[i], questTableData.REWARD_[i],
            Player.Instance.GetDeckMainPcClassData().ClassId);
        GUIHelper.SetQuestRewardPoint(Slots[i], point, itemName);
      }
    }
    else
    {
      // Rewards are packed in order. With TOWN_EXP 50 and non-empty rewards at table indices 1, 3
      // and 4, slot 0 gets the experience, slot 1 gets reward 1 and slot 2 gets reward 3. Reward 4
      // is skipped because slotIndex has reached 3.
      int slotIndex = 0;
      if (questTableData.TOWN_EXP > 0)
      {
        GUIHelper.SetQuestRewardPoint(Slots[slotIndex++], (int)questTableData.TOWN_EXP, itemData.NAME);
      }

      for (int i = 0; i < questTableData.REWARD_.Length; i++)
      {
        if (questTableData.REWARD_[i].IsNullOrEmtpyOrZero() == true)
        {
          continue;
        }
        if (slotIndex >= Slots.Length)
        {
          continue;
        }
        point = (int)questTableData.REWARD_VALUE_[i];
        itemName = GQuestHelper.GetQuestRewardItemName(questTableData.REWARD_TYPE_[i], questTableData.REWARD_[i],
            Player.Instance.GetDeckMainPcClassData().ClassId);
        GUIHelper.SetQuestRewardPoint(Slots[slotIndex++], point, itemName);
      }
    }

    // The grid layout is refreshed at once, so the filled slots are placed in the same frame.
    RewardGoodsGrid.RepositionImmediately();
  }

  //보상 물품에 마우스 오버 됐을 때
  private void OnPressQuestReward(GameObject obj, bool state)
  {
    UISlot slot = obj.GetComponent<UISlot>();
    // The slot's Key is used as the item table id for the tooltip.
    int id = (int)slot.Key;

    M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, id, state, true));
  }
}
