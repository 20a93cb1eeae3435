/*
 * Offers a popup for instant-clearing a stage once or five times using instant-clear tickets.
 * SetPageData stores the spot, stage and party class ids. OnPreEnable shows the ticket icon, owned
 * count and button counts, and OnPostDisable releases the icon texture. Each button checks
 * tickets, stage cost and free backpack and equipment space, then sends a request with the party
 * classes, stage id and count. The page closes only when the server answers without error.
 */
using System.Collections.Generic;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using SytaVia;
using UnityEngine;

/// <summary>
/// 即时清除神殿的目录
/// </summary>
public class PageInstantClearCondition : PageViewWithPageWindow
{
    /// <summary>画页所需数据</summary>
    public class PageData : PageBaseData
    {
        public int SpotId;
        public int StageId;
        public List<int> PcClassIdList;

        /// <summary>
        /// PcClassIdList is passed through unchanged into each request packet.
        /// </summary>
        public PageData(int spotId, int stageId, List<int> pcClassIdList)
            : base(UIPageKind.Page_InstantClearCondition)
        {
            this.SpotId = spotId;
            this.StageId = stageId;
            this.PcClassIdList = pcClassIdList;
        }
    }

    /// <summary>地区ID</summary>
    private int mSpotId;
    /// <summary>阶段ID</summary>
    private int mStageId;
    /// <summary>角色职业ID</summary>
    private List<int> mPcClassIdList;

    /// <summary>即时清除票的图标</summary>
    public UITexture InstantClearTicketIcon;
    /// <summary>已转帐的即时清除次数</summary>
    public UILabel HasCount;
    /// <summary>即时清除已放进数量的图标</summary>
    public UITexture HasCountIcon;
    /// <summary>取消按钮</summary>
    public UIEventListener CancelListener;
    /// <summary>1次即时清除</summary> 
    public UIEventListener OneInstantClearListener;
    /// <summary>1次的执行次数</summary>
    public UILabel OneInstantClearCount;
    /// <summary>5次即时清除</summary>
    public UIEventListener ManyInstantClearListener;
    /// <summary>5次的执行次数</summary>
    public UILabel ManyInstantClearCount;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_InstantClearCondition;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;

        // Null or mismatched page data returns early, leaving the ids from the previous opening in
        // place.
        if (data == null)
        {
            return;
        }
        this.mSpotId = data.SpotId;
        this.mStageId = data.StageId;
        this.mPcClassIdList = data.PcClassIdList;
    }

    public override void OnPreEnable()
    {
        // Base setup runs before the icon and counts are refreshed, so every opening shows the
        // current ticket count.
        base.OnPreEnable();

        this.Initialze();
    }

    public override void OnPostDisable()
    {
        // Dropping the texture reference when hidden lets it be released; Initialze loads it again
        // on the next opening.
        this.InstantClearTicketIcon.mainTexture = null;
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.INSTANT_CLEAR_CONDITION_TITLE, StringType.UI);
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate(GameObject obj)
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    private void Awake()
    {
        this.OneInstantClearListener.onClick = OnClickOneInstantClear;
        this.ManyInstantClearListener.onClick = OnClickManyInstantClear;

        this.CancelListener.onClick = delegate(GameObject obj)
        {
            // 消除这一页
            M2.UI.PopAdditivePage(GetPageKind());
        };
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void Initialze()
    {
        // 即时清除票的取出
        Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.ETC_GUILD);
        // The ticket icon comes from the first item row of the ETC_GUILD category, and the owned
        // count from the player's asset of the same category.
        this.InstantClearTicketIcon.mainTexture = ResourceMgr.LoadTexture(itemData.ICON);

        this.HasCount.text = M2Util.OutputStringFormat(M2StrID.INSTANT_CLEAR_CONDITION_HAS_COUNT, Player.Instance.GetAsset(ItemCategory.ETC_GUILD));

        // 显示1的执行次数
        this.OneInstantClearCount.text = M2Util.OutputStringFormat(M2StrID.INSTANT_CLEAR_CONDITION_COUNT, 1);

        // 显示5的执行次数
        this.ManyInstantClearCount.text = M2Util.OutputStringFormat(M2StrID.INSTANT_CLEAR_CONDITION_COUNT, 5);
    }

    /// <summary>
    /// 即时清除执行条件检查
    /// </summary>
    /// <param name="count">检查的执行次数</param>
    /// <returns>true : 可以执行 / false : 不能执行</returns>
    private bool CheckInstantClear(int count)
    {
        // 即时清除票不足时
        if (!Player.Instance.IsEnoughAsset(ItemCategory.ETC_GUILD, count))
        {
            // 显示「即时清除票不足」消息
            SystemDialogData data = SystemDialogData.Create(M2Util.OutputString(M2StrID.INSTANT_CLEAR_CONDITION_ENOUGH, StringType.UI));
            // Only a ticket shortage shows a dialog from this method; the later checks return
            // false without one.
            data.SetPriority(PriorityType.REALTIME_PRIORITY).Show();

            return false;
        }

        // 即时清除Stage执行条件的要求基准
        Stage_Data stageData = M2TableDB.Stage.GetDataByID(this.mStageId);

        // 清除报酬段的选定数不足时
        if (stageData == null || !Player.Instance.CheckCost(stageData, count, false))
        {
            // A missing stage row fails the check, as does an unmet cost for this many clears.
            return false;
        }

        // 在背包中没有空位置时
        if (!Player.Instance.CheckStorageCost(StorageType.BACKPACK))
        {
            // Both the backpack and the equipment storage must pass their checks before any
            // request is sent.
            return false;
        }

        // 在装备品栏中没有空位置时
        if (!Player.Instance.CheckStorageCost(StorageType.EQUIPABLE))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 1次即时清除点击
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickOneInstantClear(GameObject obj)
    {
        // 即时清除的执行条件检查
        if (!this.CheckInstantClear(1))
        {
            return;
        }

        // ReqCount must equal the count just checked: 1 here and 5 for the many button.
        CGInstantClearReqPacket packet = new CGInstantClearReqPacket();

        // 在组队中的PC类ID清单
        packet.PcClassList = this.mPcClassIdList;
        // 阶段ID
        packet.StageId = this.mStageId;
        // 请求即时清除次数（1 or 5 ）
        packet.ReqCount = 1;

        GGameServer.Instance.Send(packet, new System.Action<RecvedPacketMessage>(HandlePacket));
    }

    /// <summary>
    /// 5次即时清除点击
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickManyInstantClear(GameObject obj)
    {
        // 即时清除的执行条件检查
        if (!this.CheckInstantClear(5))
        {
            return;
        }

        CGInstantClearReqPacket packet = new CGInstantClearReqPacket();

        // 在组队中的PC类ID清单
        packet.PcClassList = this.mPcClassIdList;
        // 阶段ID
        packet.StageId = this.mStageId;
        // 请求即时清除次数（1 or 5 ）
        packet.ReqCount = 5;

        GGameServer.Instance.Send(packet, new System.Action<RecvedPacketMessage>(HandlePacket));
    }

    #region 封包处理

    /// <summary>
    /// 处理收到的信息
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // Only the instant-clear answer is handled; other result ids fall to the empty default.
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < packet.ResultList.Count; ++i)
        {
            PacketBase tempRecvPacket = packet.ResultList[i];

            int aiResultPacketNo = tempRecvPacket.PacketId;

            switch (aiResultPacketNo)
            {
                // GCInstantClearAnsPacket
                case 3858:
                    this.InstantClearAnsPacketHandler(tempRecvPacket);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 执行即时清除的响应处理
    /// </summary>
    /// <param name="recvPacket"></param>
    private void InstantClearAnsPacketHandler(PacketBase recvPacket)
    {
        GCInstantClearAnsPacket data = recvPacket as GCInstantClearAnsPacket;

        // The page closes only on E_NONE; an error keeps it open and nothing else happens here.
        if (data.ErrorCode == SytaVia.ContentsErrorCode.E_NONE)
        {
            M2.UI.PopAdditivePage(this.GetPageKind());
        }
    }
    #endregion
}
