/*
 * Fills one achievement row. It has two pooled reward slots in a grid, the quest name and
 * description or a completion text, progress, and receive and shortcut buttons.
 * SetAchieveDetailData clears both slots, then branches: a fully completed achievement shows only
 * its completion string. Otherwise the current step's quest fills the texts, town-exp slot,
 * progress, buttons and optional reward-item slot. CompleteSendMessageType is set on that branch
 * to record whether completion is reported as a mail or a system message.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class UIAchieveDetailBundleData : UseUIPool
{
    /// <summary>
    /// Created lazily through the Slot property.
    /// </summary>
    private UISlot[]            mSlots;

    public UILabel              AchieveName;
    public UILabel              AchieveInfo;
    public UILabel              AchieveFinishInfo;

    public GameObject           CurrentInfo;
    public UISlider             Progress;
    public UILabel              ProgressLabel;
    public UITownExp            TownExp;
    public UIGrid               RewardGoodsGrid;
    public UIEventListener      ReceiveListener;
    public UIIndicator          ReceiveIndicator;
    public GameObject           CompleteRoot;
    public UIEventListener      ShortListener;

    [System.NonSerialized]
    public M2StrID              CompleteSendMessageType;
    [System.NonSerialized]
    public int                  CurrentAchieveQuestTableId;
    [System.NonSerialized]
    public int                  AchievementTableId;
    [System.NonSerialized]
    public int                  AchievementIndex;   // 서버용 인덱스. 0부터 시작.

    public UISlot[] Slot
    {
        get
        {
            if (mSlots == null)
                SetPool();
            
            return mSlots;
        }
    }

    public override void SetPool()
    {
        // Builds exactly two slots under the reward grid: index 0 for town exp and index 1 for an
        // optional reward item.
        UIMgr.Instance.SetPools<UISlot, UIAchieveDetailBundleData>(ref mSlots, this, RewardGoodsGrid, 2, SetSlotPostProcess);
    }

    public void SetSlotPostProcess(UISlot slot, int i)
    {
        slot.Listener.onPress = OnPressItemSlot;
        slot.gameObject.SafeGetComponent<UIDragScrollView>();
    }

    public override void FreePool()
    {
        UIMgr.FreePools<UISlot>(ref mSlots);
    }

    void Awake()
    {
        ReceiveIndicator.UpdateIndicatorPos(ReceiveListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        // Visibility is set once here, and this class does not change it again.
        ReceiveIndicator.SetVisible(true);
    }

    public void SetAchieveDetailData(AchievementDataInfo data)
    {
        CurrentAchieveQuestTableId = data.CurrentAchieveQuestTableId;
        AchievementTableId = data.AchievementTableId;

        // Both slots are reset on each call because rows are recycled and may still show a
        // previous achievement's rewards.
        for(int i = 0; i < Slot.Length; i++)
        {
            Slot[i].SafeSetActive(false);
            Slot[i].ResetSlot();
        }

        // The completion branch hides both buttons, and CompleteSendMessageType keeps whatever
        // value it had before.
        if (data.IsAllComplete == true)
        {            
            Achievement_Data tableData = M2TableDB.Achievement.GetDataByID(AchievementTableId);

            ReceiveListener.gameObject.SetActive(false);
            ShortListener.gameObject.SetActive(false);

            CurrentInfo.SafeSetActive(false);
            CompleteRoot.SetActive(true);

            AchieveName.text = string.Empty;
            AchieveInfo.text = string.Empty;
            AchieveFinishInfo.text = M2Util.OutputString(tableData.COMPLETE_STRING, StringType.NORMAL);
        }
        else
        {
            CompleteRoot.SetActive(false);

            Quest_Data questData = M2TableDB.Quest.GetDataByID((int)data.CurrentAchieveQuestTableId);

            AchieveName.text = GQuestHelper.GetQuestName(questData);
            AchieveInfo.text = GQuestHelper.GetQuestDesc(questData);
            AchieveFinishInfo.text = string.Empty;

            CurrentInfo.SafeSetActive(true);

            Item_Data ItemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.POINT);
            // Slot 0 shows the quest's town exp amount under the name of the first POINT-category
            // item.
            GUIHelper.SetQuestRewardPoint(Slot[0], (int)questData.TOWN_EXP, ItemData.NAME);            
            
            Progress.value = data.GetCalculatorAchievementValue();
            ProgressLabel.text = data.GetAchievementValue();            

            // The receive button shows only when the current step is finished; otherwise the
            // shortcut shows if the player can use shortcuts for this group.
            bool isCompleted = data.IsFinishCurrentStep();
            ReceiveListener.gameObject.SetActive(isCompleted);
            
            if(isCompleted == true)
            {
                ShortListener.gameObject.SetActive(false);
            }
            else
            {
                if (Player.Instance.UseAchievementShortCut(data.Group) == true)
                    ShortListener.gameObject.SetActive(true);
                else
                    ShortListener.gameObject.SetActive(false);
            }

            // Only quests with a reward item fill slot 1, using the first reward entry resolved
            // for the deck's main class, and switch the completion message to the mail variant.
            if(GQuestHelper.HasRewardItem(questData))
            {
                CompleteSendMessageType = M2StrID.QUEST_COMPLETE_SEND_MAIL_MESSAGE;

                string heirItemName = GQuestHelper.GetQuestRewardItemName(questData.REWARD_TYPE_[0], questData.REWARD_[0], Player.Instance.GetDeckMainPcClassData().ClassId);

                GUIHelper.SetQuestRewardPoint(Slot[1], (int)questData.REWARD_VALUE_[0], heirItemName);
            }
            else
            {
                CompleteSendMessageType = M2StrID.QUEST_COMPLETE_SYSTEM_MESSAGE;
            }
        }

        // Repositioned after slots are toggled so the grid closes gaps left by hidden slots.
        RewardGoodsGrid.RepositionImmediately();
    }

    /// <summary>
    /// Shows obj with the value as label text only when the value is non-empty and non-zero;
    /// otherwise obj is hidden and the label is left unchanged.
    /// </summary>
    public void SetRewardValue(UILabel label, string value, GameObject obj)
    {
        if(value.IsNullOrEmtpyOrZero() == false)
        {
            label.text = value;
            obj.SetActive(true);
        }
        else
        {
            obj.SetActive(false);
        }                
    }

    /// <summary>
    /// Opens the item tooltip using the slot key as the item table id.
    /// </summary>
    public void OnPressItemSlot(GameObject obj, bool state)
    {
        UISlot uiSlot = obj.GetComponent<UISlot>();
        int ItemTableId = (int)uiSlot.Key;        
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, ItemTableId, state, true));
    }
}
