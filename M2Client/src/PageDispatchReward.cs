/*
 * Shows the result of a finished dispatch: one bundle per NPC in
 * GDispatchHelper.DispatchCompleteList, with its experience effect, plus one reward slot. The
 * reward slot holds either an item or an NPC. Page data supplies the reward and the table and team
 * ids, so Re-dispatch can reopen party setting with the same NPCs, land and team. Focus effects
 * are switched on when the page is enabled and off when it is disabled.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;

public class PageDispatchReward : PageViewWithPageWindow
{
    private UISlot[] mSlots;
    public UISlot[] Slots
    {
        get
        {
            if(mSlots.IsEmpty()) SetPool();
            return mSlots;
        }
    }

    public UIBattleZoneResultNpcSlotBundleData[] DispatchRewardSlot;
    public UIEventListener ReDispatchListener;
    public UIEventListener OKListener;

    public UIGrid NpcGrid;
    public UIGrid ItemContainer;

    private SytaVia.SimpleRewardItem mRewardItem;
    private int mDispatchTableId = 0;
    private int mTeamIndex = 0;

    public override UIPageKind GetPageKind() { return UIPageKind.Page_Dispatch_Reward; }

    public override void SetPageData(PageBaseData pageData) 
    { 
        PageData data = pageData as PageData;
        mRewardItem = data.RewardItem;
        mDispatchTableId = data.DispatchTableId;
        mTeamIndex = data.TeamIndex;
    }
    
    public override void OnPostEnable() 
    {
        // Paired with OffFocusFx in OnPostDisable.
        M2.UI.OnFocusFx(gameObject);

        Initialize();
        SetResultNpcSlot();
        SetRewardItemSlot();
    }

    public override void OnPostDisable() 
    {
        // Runs when the page closes, after the reward has been shown.
        Player.Instance.OpenShopCondAccumulate();
        M2.UI.OffFocusFx();
    }

    public override void SetPool()
    {
        base.SetPool();
        // Pools the reward-item slots in ItemContainer; only Slots[0] is filled below.
        UIMgr.Instance.SetPools(ref mSlots, this, ItemContainer, 1, SetSlotsPostProcess);
    }
    void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.SafeGetComponent<UIDragScrollView>();
        // Pressing the reward slot shows or hides a tooltip through OnPressItemSlot.
        slot.Listener.onPress = this.OnPressItemSlot;
    }
    public override void FreePool()
    {
        base.FreePool();
        UIMgr.FreePools(ref mSlots);
    }
        
    public void Awake()
    {
        OKListener.onClick = this.OnClickOKButton;
        ReDispatchListener.onClick = this.OnClickReDispatchButten;
    }
    
    public void Initialize()
    {
        // Activates one bundle per completed NPC and hides the rest; the grid is then re-laid out.
        for(int i = 0; i < DispatchRewardSlot.Length; i++)
        {
            if (i < GDispatchHelper.DispatchCompleteList.Count)
                DispatchRewardSlot[i].gameObject.SetActive(true);
            else
                DispatchRewardSlot[i].gameObject.SetActive(false);
        }

        this.NpcGrid.RepositionImmediately();
    }

    public void SetResultNpcSlot()
    {
        // The stage type is set to DISPATCH before the bundles are filled.
        Player.Instance.SetCurrentStageType(StageType.DISPATCH);

        // Indexes the bundle array directly, so the completed list must not be longer than
        // DispatchRewardSlot.
        for (int i = 0; i < GDispatchHelper.DispatchCompleteList.Count; i++)
        {
            DispatchRewardSlot[i].SetData(GDispatchHelper.DispatchCompleteList[i]);
            DispatchRewardSlot[i].PlayNpcExpEffect();
        }
    }

    public void SetRewardItemSlot()
    {
        // Only item and NPC rewards are drawn; any other reward type leaves the slot as it was.
        if (mRewardItem.RewardType == RewardType.ITEM)
        {
            Item_Data data = M2TableDB.Item.GetDataByID((int)mRewardItem.RewardId);
            Slots[0].SetItemByItemTableData(data);
            Slots[0].SetLabelAmount(mRewardItem.RewardAmount);
        }
        else if (mRewardItem.RewardType == RewardType.CHARACTER_NPC)
        {
            M2Client.NpcStorageData data = Player.Instance.GetNpcStorageData((int)mRewardItem.RewardId);
            Slots[0].SetClassByClassData(data);
        }
    }

    public void OnClickOKButton(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Dispatch_Reward);
    }

    public void OnClickReDispatchButten(GameObject obj)
    {
        List<long> dbids = new List<long>();
        for (int i = 0; i < GDispatchHelper.DispatchCompleteList.Count; i++)
        {
            // Collects the completed NPC ids so party setting opens with the same team.
            dbids.Add(GDispatchHelper.DispatchCompleteList[i].Id);
        }

        var pageData = PagePartySetting.DispatchPageData.CreateReDispatchData(dbids, mDispatchTableId, mTeamIndex);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
        // Pushes party setting first, then pops this page.
        M2.UI.PopAdditivePage(UIPageKind.Page_Dispatch_Reward);
    }

    void OnPressItemSlot(GameObject obj, bool state)
    {
        // The tooltip kind follows the reward type, and state carries the press or release through
        // to M2.UI.OnPress.
        if (mRewardItem.RewardType == RewardType.ITEM)
        {
            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)mRewardItem.RewardId, state));
        }
        else if (mRewardItem.RewardType == RewardType.CHARACTER_NPC)
        {
            M2.UI.OnPress(new M2ToolTip.NpcTableIdData(obj, Player.Instance, (int)mRewardItem.RewardId, state));
        }
    }

    public class PageData : PageBaseData
    {
        public SimpleRewardItem RewardItem;
        public int DispatchTableId;
        public int TeamIndex;

        public PageData(SimpleRewardItem rewardItem, int dispatchTableId, int teamIndex)
            : base(UIPageKind.Page_Dispatch_Reward)
        {
            this.RewardItem = rewardItem;
            this.DispatchTableId = dispatchTableId;
            this.TeamIndex = teamIndex;
        }
    }   
}
