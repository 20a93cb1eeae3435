/*
 * Fills one mission row: the name, the start or end description, the reward slot, a line naming
 * the stage still to clear, and the progress or receive button or the complete overlay. Three
 * reward slots are pooled lazily under RewardGrid, and only the first is filled. SetData resets
 * the row before reading the player's mission progress. A mission is open when the page's lowIndex
 * is at least its table index, and the progress button also needs the condition stage cleared.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using static M2ToolTip;
using QuestMissionData = M2Client.QuestMissionData;

public class UIQuestMissionBundleData : UseUIPool
{
    public UILabel QuestName;
    public UILabel QuestDescription;
    public UILabel QuestConditionDescription;
    public UIGrid RewardGrid;

    public GameObject BackgroundArea;
    public GameObject Complete;

    public UIEventListener ConfirmListener;
    public UIEventListener ProgressListener;
    public UIEventListener ReceiveListener;

    public UIIndicator ProgressListenerIndicator;
    public UIIndicator ReceiveListenerIndicator;

    [System.NonSerialized]
    public int TableId;

    private UISlot[] mSlots;
    /// <summary>
    /// The three slots are created on first access when the array is still empty.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
                SetPool();
            return mSlots;
        }
    }

    private int mLowIndex;

    public override void SetPool()
    {
        UIMgr.Instance.SetPools(ref mSlots, this, RewardGrid, 3, SetSlotPostProcess);
    }

    public void SetSlotPostProcess(UISlot slot, int index)
    {
        slot.Listener.onPress = OnPressQuestReward;
        slot.gameObject.SafeGetComponent<UIDragScrollView>();
    }

    public override void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    private void Awake()
    {
        ProgressListenerIndicator.UpdateIndicatorPos(ProgressListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        ProgressListenerIndicator.SetVisible(true);

        ReceiveListenerIndicator.UpdateIndicatorPos(ReceiveListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        ReceiveListenerIndicator.SetVisible(true);
    }

    public void SetData(Quest_Mission_Data data, int lowIndex)
    {
        if (data == null)
            return;

        // A recycled row is reset first, so overlays, buttons and text from the previous mission
        // do not carry over.
        ResetUI();

        mLowIndex = lowIndex;
        TableId = (int)data.ID;
        QuestName.text = GQuestHelper.GetMissionName(data);

        SetRewardData(data);

        M2Client.QuestMissionData questMissionData = Player.Instance.GetQuestMissionData((int)data.ID);
        // Without player progress for the mission, only the name and rewards are shown; the
        // description stays blank and all buttons stay hidden.
        if (questMissionData == null)
            return;

        string desc = string.Empty;
        if (questMissionData.Complete)
        {
            desc = data.STRING_END;
        }
        else
        {
            desc = data.STRING_START;
        }
        QuestDescription.text = M2Util.OutputString(desc, StringType.NORMAL, true);

        // With lowIndex 4, a mission at table index 5 is not open and is greyed; one at index 4 or
        // below is open.
        bool isOpenMission = IsOpenMission(mLowIndex, questMissionData.TableIndex);
        if (!isOpenMission)
        {
            BackgroundArea.SetActive(true);
        }

        bool isClearRequireStage = Player.Instance.IsClearStage(questMissionData.ConditionStageId);

        SetButtons(questMissionData, isClearRequireStage, isOpenMission);
        SetDescription(questMissionData, isClearRequireStage);
    }

    private void ResetUI()
    {
        BackgroundArea.SetActive(false);
        Complete.SetActive(false);
        QuestDescription.text = string.Empty;
        QuestConditionDescription.gameObject.SetActive(false);
        HideAllButton();
    }

    // 버튼들을 모두 비활성화 해준다.
    public void HideAllButton()
    {
        ConfirmListener.gameObject.SetActive(false);
        ProgressListener.gameObject.SetActive(false);
        ReceiveListener.gameObject.SetActive(false);
    }

    /// <summary>
    /// All slots are cleared and hidden first. Only slot 0 is filled, and only when REWARD is set
    /// and nonzero.
    /// </summary>
    public void SetRewardData(Quest_Mission_Data data)
    {
        for (int i = 0; i < Slots.Length; ++i)
        {
            Slots[i].ResetSlot();
            Slots[i].SafeSetActive(false);
        }

        if (!data.REWARD.IsNullOrEmtpyOrZero())
        {
            GUIHelper.SetQuestRewardPoint(Slots[0], (int)data.REWARD_VALUE, data.REWARD);
        }
    }

    private void OnPressQuestReward(GameObject obj, bool state)
    {
        UISlot info = obj.GetComponent<UISlot>();
        // The slot's Key is taken as the item table id for the tooltip.
        int tableID = (int)info.Key;
        M2.UI.OnPress(new ItemTableIdData(obj, Player.Instance, tableID, state, true, 0, ToolTipType.ITEM_TABLEID));
    }

    // 버튼등을 셋팅해준다..놔둔 이유는 완료된 미션이라는것을 확인하기 위함이다.
    private void SetButtons(QuestMissionData questMissionData, bool isClearRequireStage, bool isOpenMission)
    {
        // Completed missions ignore whether the mission is open or its stage is cleared; only the
        // reward state decides what they show.
        if (questMissionData.Complete)
        {
            UpdateCompleteMissionActive(questMissionData);
        }
        else
        {
            if (isOpenMission)
            {
                if (isClearRequireStage)
                    ProgressListener.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The condition line appears only while the required stage is uncleared and names that stage
    /// with its difficulty.
    /// </summary>
    private void SetDescription(QuestMissionData questMissionData, bool isClearRequireStage)
    {
        if (!isClearRequireStage)
        {
            QuestConditionDescription.gameObject.SetActive(true);
            QuestConditionDescription.text = M2Util.OutputStringFormat(M2StrID.PAGE_QUESTMISSION_CONDITION_INFO, GStageHelper.GetStageNameWithDifficulty(questMissionData.ConditionStageId));
        }
    }

    // 완료된 미션들은 보상을 아직 안받았을 경우 보상 받기 버튼을 보여준다.
    private void UpdateCompleteMissionActive(M2Client.QuestMissionData questMissionData)
    {
        // An unclaimed reward clears the grey background even if SetData set it for a mission that
        // is not open, so the receive button always looks active.
        if (!questMissionData.ReceiveReward)
        {
            BackgroundArea.SetActive(false);
            this.ReceiveListener.gameObject.SetActive(true);
        }
        else
        {
            BackgroundArea.SetActive(true);
            this.Complete.SetActive(true);
        }
    }
    
    private bool IsOpenMission(int lowIndex, int targetIndex)
    {
        return lowIndex >= targetIndex;
    }

}
