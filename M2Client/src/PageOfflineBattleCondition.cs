/*
 * Lets the player choose how many offline battles to run on a stage, then starts them. SetPageData
 * stores the stage and the PC and NPC id lists. Each OnPreEnable resets the count to zero and
 * fills the ticket icon and labels. The minus, plus and max buttons keep the count between zero
 * and GetEnableMaxCount, which is the least of what AP allows, tickets held and the configured
 * maximum. RefreshInfo then redraws the time, the AP cost and the start button. Starting checks
 * tickets and cost, may first push a warning page, and asks for confirmation before the request is
 * sent.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Client;

public class PageOfflineBattleCondition : PageViewWithPageWindow
{
    private int mSpotId;
    private int mStageId;
    private List<int> mPcClassIdList;
    /// <summary>
    /// This holds PageData.NpcDbIdList. Its entries are passed unconverted to IsExpPlusMaxLevel and
    /// sent as NpcIdSet.
    /// </summary>
    private List<long> mNpcClassIdList;
    public class PageData : PageBaseData
    {
        public int SpotId;
        public int StageId;
        public List<int> PcClassIdList;
        public List<long> NpcDbIdList;
        public PageData(int spotId, int stageId, List<int> pcClassIdList, List<long> npcDbIdList)
            : base(UIPageKind.Page_OfflineBattleCondition)
        {
            SpotId = spotId;
            StageId = stageId;
            PcClassIdList = pcClassIdList;
            NpcDbIdList = npcDbIdList;
        }
    }

    /// <summary>
    /// This is the chosen battle count. The buttons move it and each enable resets it to 0;
    /// SendStartOfflineBattlePacket reads it at send time.
    /// </summary>
    private int OfflineBattleCount;

    public UITexture OfflinetBattleTicketIcon;
    public UILabel OfflineBattleDesc;
    public UILabel TicketCount;
    public UIEventListener OfflineBattleMinusListener;
    public UILabel OfflineBattleCountLabel;
    public UIEventListener OfflineBattlePlusListener;
    public UIEventListener OfflineBattleMaxListener;
    public UILabel ExpectationTime;
    public UILabel NeedApCount;
    public UIEventListener CancelListener;
    public UIEventListener OfflineBattleListener;


    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_OfflineBattleCondition;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;
        // Data of another type is ignored, and the previously stored ids stay.
        if (data == null)
        {
            return;
        } 
        mSpotId = data.SpotId;
        mStageId = data.StageId;
        mPcClassIdList = data.PcClassIdList;
        mNpcClassIdList = data.NpcDbIdList;
    }

    public override void OnPreEnable()
    {
        base.OnPreEnable();

        Initialze();
    }


    public override void OnPostDisable()
    {
      
    }


    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.OFFLINE_BATTLE_CONDITION_TITLE, StringType.UI, true); }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return (obj) => { M2.UI.PopAdditivePage(GetPageKind()); }; }
    }

    private void Awake()
    {
        CancelListener.onClick = (obj) => { M2.UI.PopAdditivePage(GetPageKind()); };
        OfflineBattleMinusListener.onClick = OnClickCountMinus;
        OfflineBattlePlusListener.onClick = OnClickCountPlus;
        OfflineBattleMaxListener.onClick = OnClickCountMax;
        OfflineBattleListener.onClick = OnClickOfflineBattle;
    }

    public void Initialze()
    {
        Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.OFFLINE_BATTLE_TICKET);
        // The icon comes from the first item-table entry in the offline-battle ticket category.
        OfflinetBattleTicketIcon.mainTexture = ResourceMgr.LoadTexture(itemData.ICON, forceLocal: false, cached: false);

        OfflineBattleCount = 0;
        // The description shows the configured maximum, which is also the upper cap in
        // GetEnableMaxCount.
        OfflineBattleDesc.text = M2Util.OutputStringFormat(M2StrID.OFFLINE_BATTLE_CONDITION_DESC,M2SharedConfig.Instance.OFFLINE_BATTLE_MAX_COUNT);
        TicketCount.text = M2Util.OutputStringFormat(M2StrID.OFFLINE_BATTLE_CONDITION_TICKET_COUNT, Player.Instance.GetAsset(ItemCategory.OFFLINE_BATTLE_TICKET));
        RefreshInfo();
    }


    public void RefreshInfo()
    {
        // The label shows the current count against the current maximum, for example 2 against 5.
        OfflineBattleCountLabel.text = M2Util.OutputStringFormat(M2StrID.OFFLINE_BATTLE_COUNT, GUIHelper.GetLabelByNumberFormat(OfflineBattleCount, false), GUIHelper.GetLabelByNumberFormat(GetEnableMaxCount(), false));


        Stage_Data  stageData= M2TableDB.Stage.GetDataByID(mStageId);
        // Time and AP both scale linearly with the count. For example, OFFLINE_BATTLE_TIME 300 and
        // a count of 3 give 900, which is formatted as a digital time string.
        int exepectionTime = (int)stageData.OFFLINE_BATTLE_TIME * OfflineBattleCount;
        ExpectationTime.text = GUIHelper.GetDigitalTimeString(exepectionTime);

        int needAP = (int)stageData.COST_NUM * OfflineBattleCount;
        bool fullApAndReducedApCost = false;
        // The AP figure turns red when the player cannot pay AP for the whole count.
        if (!Player.Instance.IsEnoughAp(needAP))
        {
            GUIHelper.UpdateLabelByNumberFormat(NeedApCount, needAP, Color.red);
        }
        else if(fullApAndReducedApCost)
        {
            GUIHelper.UpdateLabelByNumberFormat(NeedApCount, needAP, GUIColor.BuffText);
        }
        else
        {
            GUIHelper.UpdateLabelByNumberFormat(NeedApCount, needAP);
        }

        // The start button is disabled while the count is zero.
        bool isEnable = OfflineBattleCount > 0;
        GUIHelper.UpdateButtonEnable(OfflineBattleListener, isEnable);
    }

    public void OnClickCountPlus(GameObject obj)
    {
        // Plus stops at the current maximum; for example, at 5 of 5 the count stays 5.
        OfflineBattleCount = OfflineBattleCount < GetEnableMaxCount() ? (OfflineBattleCount + 1) : OfflineBattleCount;
        RefreshInfo();
    }

    public void OnClickCountMinus(GameObject obj)
    {
        // Minus never goes below zero.
        OfflineBattleCount = OfflineBattleCount > 0 ? (OfflineBattleCount - 1) : 0;
        RefreshInfo();
    }

    public void OnClickCountMax(GameObject obj)
    {
        OfflineBattleCount = GetEnableMaxCount();
        RefreshInfo();
    }

    private int GetEnableMaxCount() {
        int currentAP = Player.Instance.CurrentAp;
        Stage_Data stageData = M2TableDB.Stage.GetDataByID(mStageId);
        // Integer division rounds down; for example, 25 AP at a cost of 10 allows 2 battles.
        int enableApCount = currentAP / (int)stageData.COST_NUM;
        int assetsCount =Player.Instance.GetAsset(ItemCategory.OFFLINE_BATTLE_TICKET);

        // This takes the smaller of the AP-limited and ticket-limited counts, then caps it at
        // OFFLINE_BATTLE_MAX_COUNT. For example, AP for 2, 7 tickets and a maximum of 10 give 2.
        int enableCount = enableApCount <= assetsCount? enableApCount:assetsCount;
        int maxEnableCount = (int)M2SharedConfig.Instance.OFFLINE_BATTLE_MAX_COUNT;

        return enableCount < maxEnableCount ? enableCount : maxEnableCount;
    }

    public void OnClickOfflineBattle(GameObject obj)
    {
        if (false == Player.Instance.IsEnoughAsset(ItemCategory.OFFLINE_BATTLE_TICKET, OfflineBattleCount))
        {
            SystemDialogData.Create(M2Util.OutputString(M2StrID.OFFLINE_BATTLE_CONDITION_ENOUGH, StringType.UI, true))
            .SetPriority(PriorityType.REALTIME_PRIORITY).Show();
            return;
        }

        Stage_Data stageData = M2TableDB.Stage.GetDataByID(mStageId);
        // A missing stage or a failed CheckCost stops here, with no dialog from this page.
        if (stageData == null || Player.Instance.CheckCost(stageData, OfflineBattleCount) == false)
        {
            return;
        }

        List<long> USING_PC_DBID_LIST = new List<long>();
        List<long> USING_NPC_DBID_List = new List<long>();
        int limitCount = 0;
        // This tries each count from 0 up to and including OfflineBattleCount, with exp equal to
        // OFFLINE_BATTLE_EXP times that count, so an exp of 100 and a count of 3 check 0, 100, 200
        // and 300. It stops at the first count where any PC or NPC passes IsExpPlusMaxLevel.
        // limitCount then holds that count, or OfflineBattleCount + 1 if none passed.
        for (limitCount = 0; limitCount <= OfflineBattleCount; limitCount++)
        {
            int exp = (int)stageData.OFFLINE_BATTLE_EXP * limitCount;
            for (int i = 0; i < mPcClassIdList.Count; i++)
            {
                // PC entries are class ids and are converted to db ids before the check.
                long pcDbId = Player.Instance.ConvertPcClassIdToClassDbId(mPcClassIdList[i]);
                if (true == GUIHelper.IsExpPlusMaxLevel(pcDbId, BaseClassEnum.PCCLASS, exp))
                {
                    USING_PC_DBID_LIST.Add(pcDbId);
                }
            }



            for (int i = 0; i < mNpcClassIdList.Count; i++)
            {
                if (true == GUIHelper.IsExpPlusMaxLevel(mNpcClassIdList[i], BaseClassEnum.NPC, exp))
                {
                    USING_NPC_DBID_List.Add(mNpcClassIdList[i]);
                }
            }

            if (USING_NPC_DBID_List.Count > 0 || USING_PC_DBID_LIST.Count > 0)
            {
                break;
            }
        }

        if (USING_NPC_DBID_List.Count > 0 || USING_PC_DBID_LIST.Count > 0)
        {
            // StartOfflineBattle is passed as the continuation, so the warning page can go on to
            // start the battle itself.
            PageOfflineBattleStartWarning.PageData warningPageData = new PageOfflineBattleStartWarning.PageData(limitCount, USING_PC_DBID_LIST, USING_NPC_DBID_List, StartOfflineBattle);
            M2.UI.PushAdditivePage(UIPageKind.Page_OfflineBattleStartWarning, warningPageData);
            return;
        }

        // This is reached only when no character passed the exp check at any tried count.
        StartOfflineBattle();
    }

    private void StartOfflineBattle()
    {
        // Nothing starts unless the offline-battle lock is off (UNLOCK), as the party page's button
        // asks.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.OFFLINE_BATTLE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;
        // The packet is sent only from the dialog's positive button.
        SystemDialogData.Create(M2StrID.OFFLINE_BATTLE_CONFIRM_MSG, DialogButtonType.TWO_BUTTON)
            .SetPositiveListener(delegate (GameObject obj) { SendStartOfflineBattlePacket(); })
            .Show();
    }

    private void SendStartOfflineBattlePacket()
    {
        CGStartOfflineBattleReqPacket packet = new CGStartOfflineBattleReqPacket();
        packet.StageId = mStageId;
        // The HashSets drop any duplicate ids from the lists.
        packet.NpcIdSet = new HashSet<long>(mNpcClassIdList);
        packet.PcClassIdSet = new HashSet<int>(mPcClassIdList);
        packet.PlayCount = OfflineBattleCount;

        M2Network.GGameServer.Instance.Send(packet);
    }
}
