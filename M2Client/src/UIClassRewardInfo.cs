/*
 * Shows what a class compose or class exchange will yield, switching layout on the tab set through
 * SetDevelopType. With no feed selected, SetEmptyFeedState shows the guide and the reward list.
 * With a feed, SetRewardItemInfo shows either a single random slot or, for the top grade in
 * compose mode, the list of possible NPCs. mFeedState records which of these two states is shown,
 * so the compose-info answer packet refreshes the right one. In compose mode a coroutine counts
 * down to the compose close date; at expiry it requests fresh compose info, and the answer handler
 * rebuilds the list and restarts the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using M2Client;
using SytaVia;
using M2Network;

using M2Share.Packet.CGPacket;
using NpcStorageData = M2Client.NpcStorageData;



public class UIClassRewardInfo : UseUIPool
{
    UISlot mRandomSlot;
    UISlot[] mNextNPCSlot;
    public UILabel GuideLabel;
    public UILabel LowGradeDesc;
    public Transform LowGradeSlotPos;
    public GameObject LowGradeRewardRoot;
    public UIGrid NextNPCSlotGrid;
    public UISlider NextNPCTime;
    public UILabel NextNPCTimeLabel;
    public UILabel HighGradeRewardLabel;
    public GameObject TimerRoot;
    public GameObject HighGradeRewardRoot;
    public UILabel TitleLabel;
    public GameObject TitleRoot;
    /// <summary>
    /// True after SetClassComposeInfo and false after SetEmptyFeedState; the packet handler uses it
    /// to pick which refresh to run.
    /// </summary>
    bool mFeedState = false;
    /// <summary>
    /// Selects compose or exchange behaviour in every branch below; other tab values make those
    /// methods do nothing.
    /// </summary>
    UIDevelopInfo.TabType mType;

    public UISlot RandomSlot
    {
        get
        {
            if (mRandomSlot == null)
                SetPool();
            return mRandomSlot;
        }
    }
    public UISlot[] NextNPCSlot
    {
        get
        {
            if (mNextNPCSlot == null)
                SetPool();
            return mNextNPCSlot;
        }
    }

    /// <summary>
    /// Builds one single slot under LowGradeSlotPos and five slots in NextNPCSlotGrid. The focus
    /// info is set after the pool call because it reads mRandomSlot's listener, which exists only
    /// once the pool has filled it.
    /// </summary>
    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIClassRewardInfo>(ref mRandomSlot, this, LowGradeSlotPos, SetFeedSlotPostProcess);

        UIMgr.Instance.SetPools<UISlot, UIClassRewardInfo>(ref mNextNPCSlot, this, NextNPCSlotGrid, 5, SetTargetSlotPostProcess);

        UIFocusInfo.SetFocusInfo(mRandomSlot.Listener, UIFocusKind.DEVELOP_NPC_EXCHANGE_RESULT);

    }

    private void SetFeedSlotPostProcess(UISlot slot)
    {

    }
    private void SetTargetSlotPostProcess(UISlot slot, int num)
    {

    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mRandomSlot);
        UIMgr.FreePools(ref mNextNPCSlot);
    }

    public void Awake()
    {
        // Registers the compose-info answer so an answer to the request sent by the timer
        // coroutine refreshes this panel.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_NpcComposeInfoAnsPacketId, NpcComposeInfoAnsPacketHandler);
    }

    public void SetDevelopType(UIDevelopInfo.TabType type)
    {
        mType = type;
    }

    public void SetRewardItemInfo(int grade)
    {
        if (mType == UIDevelopInfo.TabType.CLASS_COMPOSE_TAB)
        { 
            SetClassComposeInfo(grade);
        }
        else if (mType == UIDevelopInfo.TabType.CLASS_EXCHANGE_TAB)
        {
            SetClassExchangeInfo(grade);
        }
    }

    /// <summary>
    /// Resets to the no-feed layout for the current tab, then fills the reward list.
    /// </summary>
    public void SetEmptyFeedState()
    {
        mFeedState = false;

        if (mType == UIDevelopInfo.TabType.CLASS_COMPOSE_TAB)
        {
            SetEmptyComposeFeed();
        }

        else if (mType == UIDevelopInfo.TabType.CLASS_EXCHANGE_TAB)
        {
            SetEmptyExchangeFeed();
        }

        ShowRewardList();
    }

    void ShowRewardList()
    {
        if (mType == UIDevelopInfo.TabType.CLASS_COMPOSE_TAB)
        {
            SetComposeRewardList();
        }

        else if (mType == UIDevelopInfo.TabType.CLASS_EXCHANGE_TAB)
        {
            SetExchangeRewardList();
        }
    }

    void SetEmptyComposeFeed()
    {
        HighGradeRewardRoot.SetActive(true);
        LowGradeRewardRoot.SetActive(false);

        GuideLabel.gameObject.SetActive(true);
        TitleRoot.SetActive(false);
        TimerRoot.SetActive(true);

        GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_GUIDE, StringType.UI);
        HighGradeRewardLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_GET_ENABLE_6GRADE, StringType.UI);
    }

    /// <summary>
    /// For grade 5, the bottom grid of possible NPCs is shown. For any other grade, one random slot
    /// one grade higher is shown; grade 3, for example, shows a grade-4 random icon and formats the
    /// description with 4.
    /// </summary>
    void SetClassComposeInfo(int grade)
    {
        // 조합 결과 
        mFeedState = true;
        GuideLabel.gameObject.SetActive(false);
        TitleRoot.SetActive(true);

        // 6성 일 경우 mNextNPCSlotGrid에 담기
        if (grade == 5)
        {
            HighGradeRewardRoot.SetActive(true);
            LowGradeRewardRoot.SetActive(false);
            ShowRewardList();
        }
        // 6성이 아닐 경우 한 칸에 표시
        else
        {
            HighGradeRewardRoot.SetActive(false);
            LowGradeRewardRoot.SetActive(true);
            RandomSlot.InitSlot();
            RandomSlot.SetGrade(grade + 1);
            RandomSlot.SetRandomIconWithoutMask();
            LowGradeDesc.text = M2Util.OutputStringFormat(M2StrID.PAGE_CLASS_COMPOSE_RANDOM_GET, grade + 1);
        }

        TitleLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_RESULT, StringType.UI);
    }

    /// <summary>
    /// Fills slot i from CompostInfoList[i] and hides slots past the list's end; entries beyond the
    /// fifth slot are not shown. Each slot's Key holds the list value so OnPressSlot can build the
    /// tooltip.
    /// </summary>
    void SetComposeRewardList()
    {
        for (int i = 0; i < NextNPCSlot.Length; ++i)
        {
            NextNPCSlot[i].InitSlot();
            if (i < GClassHelper.CompostInfoList.Count)
            {
                NpcStorageData npcData = new NpcStorageData(GClassHelper.CompostInfoList[i]);

                NextNPCSlot[i].SetClassBySimpleData(npcData);
                NextNPCSlot[i].Key = GClassHelper.CompostInfoList[i];
                NextNPCSlot[i].Listener.onPress = OnPressSlot;
                NextNPCSlot[i].gameObject.SetActive(true);
            }
            else
            {
                NextNPCSlot[i].gameObject.SetActive(false);
            }
        }

        // Stops any running countdown before starting a new one, so repeated refreshes never run
        // two timers at once.
        StopAllCoroutines();
        StartCoroutine(Co_UpdateTimer());

        NextNPCSlotGrid.Reposition();
    }

    /// <summary>
    /// Ticks once per real-time second, unaffected by time scale. The slider shows elapsed fraction
    /// as 1 minus remaining minutes over the open-to-close span in whole minutes: a 60-minute span
    /// with 15 minutes left gives 0.75. Hours use the floored TotalHours, so 26 hours remaining
    /// shows 26 rather than 2.
    /// </summary>
    IEnumerator Co_UpdateTimer()
    {
        var endTime = GClassHelper.ComposeCloseDate;
        var maxTime = GClassHelper.ComposeCloseDate.Subtract(GClassHelper.ComposeOpenDate);
        while (true)
        {
            System.TimeSpan diff = TimeUtil.GetDiffRemainTime(endTime);

            if (diff.TotalSeconds > 0)
            {
                NextNPCTimeLabel.text = M2Util.OutputStringFormat(M2StrID.DISPATCH_REMAIN_TIME_NUM, Mathf.Floor((float)diff.TotalHours), diff.Minutes, diff.Seconds);
                NextNPCTime.value = 1f - (float)diff.TotalMinutes / (int)maxTime.TotalMinutes;
                yield return new WaitForSecondsRealtime(1f);
            }
            else
            {
                NextNPCTimeLabel.text = M2Util.OutputStringFormat(M2StrID.DISPATCH_REMAIN_TIME_NUM, diff.Hours, diff.Minutes, diff.Seconds);
                NextNPCTime.value = 1f;


                // A close date of DateTime.MinValue stops the timer without asking the server.
                if (endTime == System.DateTime.MinValue)
                {
                    yield break;
                }
                else
                {
                    // Waits three seconds after expiry, sends one compose-info request and ends.
                    // The answer handler then calls ShowRewardList, which starts a new countdown
                    // from the updated dates.
                    yield return new WaitForSecondsRealtime(3f);
                    CGNpcComposeInfoReqPacket composePacket = new CGNpcComposeInfoReqPacket();
                    GGameServer.Instance.Send(composePacket);
                    yield break;
                }


            }

        }

    }

    /// <summary>
    /// Same layout as the empty compose feed, but the timer stays hidden because exchange has no
    /// close date here.
    /// </summary>
    void SetEmptyExchangeFeed()
    {
        HighGradeRewardRoot.SetActive(true);
        LowGradeRewardRoot.SetActive(false);

        GuideLabel.gameObject.SetActive(true);
        TitleRoot.SetActive(false);
        TimerRoot.SetActive(false);

        GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_GUIDE, StringType.UI);
        HighGradeRewardLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_GET_REWARD, StringType.UI);
    }

    /// <summary>
    /// Resolves the reward in a chain: exchange row by grade, then reward item by that row's name,
    /// then NPC class by the item's name. The slot shows the NPC class but keeps the item id as
    /// Key, so pressing it opens an item tooltip.
    /// </summary>
    void SetClassExchangeInfo(int grade)
    {
        HighGradeRewardRoot.SetActive(false);

        GuideLabel.gameObject.SetActive(false);
        TitleRoot.SetActive(true);
        LowGradeRewardRoot.SetActive(true);

        NPC_Exchange_Data exchange = M2TableDB.NPC_Exchange.GetDataByGRADE(grade);
        Item_Data item = M2TableDB.Item.GetDataByNAME(exchange.EXCHANGE_REWARD);
        NPC_Class_Data npcClass = M2TableDB.NPC_Class.GetDataByCLASS(item.NAME);
        NpcStorageData storageData = new NpcStorageData((int)npcClass.ID);
        RandomSlot.SetClassByClassData(storageData);
        RandomSlot.Key = (int)item.ID;
        RandomSlot.Listener.onPress = OnPressRandomSlot;
        
        TitleLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_RESULT, StringType.UI);
        LowGradeDesc.text = M2Util.OutputStringFormat(M2StrID.PAGE_CLASS_EXCHANGE_GET, grade);
    }

    /// <summary>
    /// Exchange shows only the first grid slot, cleared by InitSlot, and hides the rest.
    /// </summary>
    void SetExchangeRewardList()
    {
        for (int i = 0; i < NextNPCSlot.Length; ++i)
        {
            NextNPCSlot[i].InitSlot();
            if (i < 1)
            {
                NextNPCSlot[i].gameObject.SetActive(true);
            }
            else
            {
                NextNPCSlot[i].gameObject.SetActive(false);
            }
        }

        NextNPCSlotGrid.Reposition();
    }

    /// <summary>
    /// Key holds the NPC class id set in SetComposeRewardList, and the tooltip is built from that
    /// id.
    /// </summary>
    void OnPressSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        NpcStorageData npcData = new NpcStorageData((int)slot.Key);
        
        if (npcData == null)
        {
            return;
        }


        
        
        
        M2.UI.OnPress(new M2ToolTip.NpcTableIdData(obj, Player.Instance, (int)slot.Key, state));
    }

    void OnPressRandomSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();

        // A Key of 0 means no reward item was assigned, so no tooltip is shown.
        if (slot.Key == 0)
        {
            return;
        }

        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)slot.Key, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
    }

    void NpcComposeInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcComposeInfoAnsPacket packet = recvedPacket as GCNpcComposeInfoAnsPacket;

        // Refreshes only the reward list while a feed is shown; otherwise it rebuilds the whole
        // empty-feed layout.
        if (mFeedState)
            ShowRewardList();
        else
            SetEmptyFeedState();
    }
}
