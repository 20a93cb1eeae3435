/*
 * Shows the story quests of one sub-type, with buttons that step to the previous and next
 * sub-type. InitStoryContentUI stores the quest type and the selected quest and derives the
 * sub-type from it. It then refreshes the sub-title row, the recycled quest list and the
 * accumulated-progress panel. The sub-title and scroll updates both read mSubType, so it must be
 * set first. The previous and next buttons find the neighbouring sub-type in the player's story
 * quest dictionary and rerun InitStoryContentUI with it.
 */
using SytaVia;
using M2Client;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIQuestStory : MonoBehaviour
{
  public UILabel PreSubTitleInfo;
  public UIEventListener PreSubTitleButton;
  public GameObject PreSubTitleIndicatorRoot;
  public UIIndicator PreSubTitleIndicator;

  public UILabel CurrentSubTitleInfo;
  public UIIndicator CurrentSubTitleIndicator;

  public UILabel NextSubTitleInfo;
  public UIEventListener NextSubTitleButton;
  public GameObject NextSubTitleIndicatorRoot;
  public UIIndicator NextSubTitleIndicator;

  public UIRecyclingContent RecyclingContent;
  public UIAccumulateInfo QuestAccumulateInfo;

  [NonSerialized]
  public List<ISortableQuestData> StoryQuestList = new List<ISortableQuestData>();

  [NonSerialized]
  public Quest_Data SelectQuestData;

  [NonSerialized]
  public QuestType CurrentQuestType;
  /// <summary>
  /// Sub-type of SelectQuestData; InitStoryContentUI keeps the two in step.
  /// </summary>
  QuestSubType mSubType;


  #region Mono
  private void Awake()
  {
    PreSubTitleButton.onClick = OnClickPreSubTitle;
    NextSubTitleButton.onClick = OnClickNextSubTitle;

    IndicatorMgr.Instance.QuestPreSubTitleIndicator = PreSubTitleIndicator;
    IndicatorMgr.Instance.QuestNextSubTitleIndicator = NextSubTitleIndicator;
    IndicatorMgr.Instance.QuestCurrentSubTitleIndicator = CurrentSubTitleIndicator;

    // The previous and next indicators sit at the edge of their roots, and the current one sits
    // inside its label.
    PreSubTitleIndicator.UpdateIndicatorPos(PreSubTitleIndicatorRoot.transform, UIIndicator.INDICATOR_POS_TYPE.ETC_EDGE, false);
    NextSubTitleIndicator.UpdateIndicatorPos(NextSubTitleIndicatorRoot.transform, UIIndicator.INDICATOR_POS_TYPE.ETC_EDGE, false);
    CurrentSubTitleIndicator.UpdateIndicatorPos(CurrentSubTitleInfo.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
  }
  #endregion Mono

  public void InitStoryContentUI(QuestType questType, bool resetPosition, Quest_Data currentSubTypeQuestData)
  {
    CurrentQuestType = questType;
    SelectQuestData = currentSubTypeQuestData;
    mSubType = GQuestHelper.GetQuestSubType(SelectQuestData.SUB_TYPE);

    UpdateSubTitleUI();

    UpdateScroll(resetPosition);

    QuestAccumulateInfo.InitQuestAccumulateInfoUI(CurrentQuestType, mSubType);
  }

  public void UpdateSubTitleUI()
  {
    var questDic = Player.Instance.GetStoryQuestDic(CurrentQuestType);

    // With no dictionary for this quest type, the labels keep whatever they showed before.
    if (questDic == null)
    {
      return;
    }

    Quest_Data preStorySubTypeData = GQuestHelper.GetPreStoryQuestSubTypeData(questDic, SelectQuestData);
    Quest_Data nextStorySubTypeData = GQuestHelper.GetNextStoryQuestSubTypeData(questDic, SelectQuestData);

    UpdateQuestSubTitleInfo(PreSubTitleButton, PreSubTitleInfo, PreSubTitleIndicator, preStorySubTypeData);
    UpdateQuestSubTitleInfo(NextSubTitleButton, NextSubTitleInfo, NextSubTitleIndicator, nextStorySubTypeData);

    CurrentSubTitleInfo.text = GQuestHelper.GetStoryQuestSubTypeInfo(mSubType.ToString());
    CurrentSubTitleIndicator.SetVisible(IndicatorMgr.Instance.IsQuestStorySubTitle(CurrentQuestType, mSubType));
  }

  public void UpdateScroll(bool resetPosition = true)
  {
    StoryQuestList = Player.Instance.GetStoryQuestList(CurrentQuestType, mSubType);

    // The list is sorted only while some story quest is still uncleared. The keys, in priority
    // order, are: current quest first, then reward received, completion and table index. Once
    // every quest is cleared, the order returned by the player data is kept.
    if (Player.Instance.IsAllClearStoryQuest(CurrentQuestType) == false)
    {
      StoryQuestList.Sort(
        Player.Instance.GetQuestComparison(CurrentQuestType,

            QuestSortType.CurrentStoryQuest,
            QuestSortType.ReceivedReward,
            QuestSortType.Complete,
            QuestSortType.TableIndex));
    }

    // True scrolls the list back to its start; false rebuilds the visible rows at the current
    // position.
    if (resetPosition == true)
    {
      //reset Position
      RecyclingContent.SortAlphabetically();
    }
    else
    {
      RecyclingContent.ResetChild();
    }
  }

  public void UpdateQuestSubTitleInfo(UIEventListener listener, UILabel label, 
      UIIndicator indicator, Quest_Data data)
  {
    // A missing neighbour hides the whole button, so the player cannot step past the first or last
    // sub-type.
    if (data == null)
    {
      listener.gameObject.SetActive(false);
    }
    else
    {
      listener.gameObject.SetActive(true);
      label.text = GQuestHelper.GetStoryQuestSubTypeInfo(data.SUB_TYPE);
      QuestSubType subType = GQuestHelper.GetQuestSubType(data.SUB_TYPE);
      indicator.SafeSetActive(IndicatorMgr.Instance.IsQuestStorySubTitle(CurrentQuestType, subType));
    }
  }

  #region Events
  void OnClickPreSubTitle(GameObject obj)
  {
    var dic = Player.Instance.GetStoryQuestDic(CurrentQuestType);

    if (dic == null)
    {
      return;
    }

    Quest_Data storySubTypeData
        = GQuestHelper.GetPreStoryQuestSubTypeData(dic, SelectQuestData);

    if (storySubTypeData == null)
    {
      return;
    }

    // Moving to another sub-type always scrolls the new list back to the top.
    InitStoryContentUI(CurrentQuestType, true, storySubTypeData);
  }

  void OnClickNextSubTitle(GameObject obj)
  {
    var dic = Player.Instance.GetStoryQuestDic(CurrentQuestType);

    if (dic == null)
    {
      return;
    }

    Quest_Data storySubTypeData
        = GQuestHelper.GetNextStoryQuestSubTypeData(dic, SelectQuestData);

    if (storySubTypeData == null)
    {
      return;
    }

    InitStoryContentUI(CurrentQuestType, true, storySubTypeData);
  }


  #endregion Events

  #region UpdateHandler

  /// <summary>
  /// Rebuilds only the accumulated-progress panel, for the current type and sub-type, when an
  /// accumulate answer packet arrives.
  /// </summary>
  void UpdateQuestAccumulateAnsPacketHandler(PacketBase recvedPacket)
  {
    QuestAccumulateInfo.InitQuestAccumulateInfoUI(CurrentQuestType, mSubType);
  }
  #endregion

  public void UpdateIndicator()
  {
    // Refreshes only the current sub-title indicator; the neighbour indicators are updated in
    // UpdateSubTitleUI.
    CurrentSubTitleIndicator.SetVisible(IndicatorMgr.Instance.IsQuestStorySubTitle(CurrentQuestType, mSubType));
  }
}
