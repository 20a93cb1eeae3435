/*
 * Shows one guild skill and lets the player donate one of three goods to raise its experience, or
 * spend cash to refill the donation count. SetPageData stores the skill, and OnPostEnable then
 * runs Initialize. Initialize reads the remaining counts from player assets and the maximum counts
 * from the donation tables, then UpdateUI rebuilds the slots, labels and buttons. Donate and
 * refill requests go out through GGameServer.Send, and HandlePacket routes their answers. A
 * successful donation either queues a level-up cutscene and closes the page, or animates the exp
 * bar and refreshes it. Asset and reset-time notifications, registered in Awake, keep the counts
 * and slot colors current.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2;
using SytaVia;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using CGPacket = M2Share.Packet.CGPacket;

public class PageGuildSkillLevelUp : PageViewWithPageWindow
{
    /// <summary>
    /// The three investment slots come from the UI pool through the Rubit, Food and Resource
    /// properties and are handed back in FreePool.
    /// </summary>
    private UISlot mRubit;
    private UISlot mFood;
    private UISlot mResource;

    /// <summary>
    /// Set only by SetPageData. Initialize, UpdateUI and TitleLabelInfo all read it, so page data
    /// must be given before the page is enabled.
    /// </summary>
    private M2Client.SkillData mData;

    /// <summary>
    /// Remaining comes from the REMAIN_DONATE asset, and the maximum is the largest COUNT in the
    /// Guild_Donation table. Maximum minus remaining is the number of donations already made, which
    /// picks the next donation row.
    /// </summary>
    private M2Int mRemainInvestCount;
    private M2Int mMaxInvestCount;

    /// <summary>
    /// Same pairing for refills: maximum minus remaining, plus one, picks the Guild_Donation_Reset
    /// row whose RESET_COST is charged.
    /// </summary>
    private M2Int mRemainInvestResetCount;
    private M2Int mMaxInvestResetCount;

    /// <summary>
    /// Experience needed for the next level, written by SetRemainInvestPoint and shown as the
    /// right-hand number of the progress label.
    /// </summary>
    private M2Int mSkillUpInvestCount;

    /// <summary>
    /// Co_ShowSkillExp uses this as the start of the exp bar tween.
    /// </summary>
    private M2Int mSkillExpBefore; // 경험치 지급받기 전 정보완

    #region MAIN

    public UISkillIcon SkillIcon;
    public UILabel SkillName;
    public UILabel SkillLevel;
    public UIProgressBar SkillExp;
    public UIProgressBar ExpectSkillExp;

    public Transform RubitPos;
    public Transform FoodPos;
    public Transform ResourcePos;

    /// <summary>
    /// Index into both investment lists (0 Rubit, 1 Food, 2 Resource, in the order
    /// SetInvestItemSlotGrid adds them). It is never reset, so the last choice survives re-enabling
    /// the page.
    /// </summary>
    private int InvestItemSlotSelectIndex = 0;

    public UILabel SkillUpRemainPoint;
    public UILabel MyInvestPoint;

    public UIGoodsPointButton GoodsPoint;

    public UIEventListener SkillUpListener;
    public UILabel SkillUpLabel;

    public UIEventListener CancelListener;

    #endregion


    #region DataStructure

    /// <summary>
    /// Parallel lists: SetInvestItemSlot appends to both at once, so index i names the same slot
    /// and its item data. Both are cleared on every rebuild.
    /// </summary>
    private List<Item_Data> InvestItemDataList = new List<Item_Data>();
    private List<UISlot> InvestItemSlotList = new List<UISlot>();

    public class PageData : PageBaseData
    {
        public M2Client.SkillData Data;

        public PageData(M2Client.SkillData data) : base(UIPageKind.Page_Guild_SkillLevelUp)
        {
            Data = data;
        }
    }

    #endregion


    #region ETC

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Guild_SkillLevelUp;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        var item = pageData as PageData;
        // The page expects its own PageData here. The skill is kept for Initialize, which runs on
        // enable.
        mData = item.Data;
    }

    public override void OnPostEnable()
    {
        Initialize();
    }

    public override void OnPostDisable()
    {
        FreePool();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject go) =>
                   {
                       UI.PopAdditivePage(GetPageKind());
                   };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            // Level 0 means the skill is not yet acquired, so the title asks to acquire it instead
            // of growing it. UpdateUI makes the same split for its labels.
            if (mData.SkillLevel == 0) return M2Util.OutputString(M2StrID.GUILD_SKILL_GET_TITLE, StringType.UI);
            else return M2Util.OutputString(M2StrID.GUILD_SKILL_UP_TITLE, StringType.UI);
        }
    }

    public UISlot Rubit
    {
        get
        {
            // A null slot triggers SetPool, which requests all three slots and the base pool
            // together.
            if (null == mRubit)
            {
                SetPool();
            }
            return mRubit;
        }
    }

    public UISlot Food
    {
        get
        {
            if (null == mFood)
            {
                SetPool();
            }
            return mFood;
        }
    }

    public UISlot Resource
    {
        get
        {
            if (null == mResource)
            {
                SetPool();
            }
            return mResource;
        }
    }

    #endregion

    #region PAGE_FUNCTIONS

    /// <summary>
    /// The base pool is set first, then each slot is placed under its position transform.
    /// </summary>
    public override void SetPool()
    {
        base.SetPool();

        UIMgr.Instance.SetPool(ref mRubit, this, RubitPos);
        UIMgr.Instance.SetPool(ref mFood, this, FoodPos);
        UIMgr.Instance.SetPool(ref mResource, this, ResourcePos);
    }

    /// <summary>
    /// Called from OnPostDisable, matching the SetPool done for the slot properties.
    /// </summary>
    public override void FreePool()
    {
        base.FreePool();

        UIMgr.FreePool(ref mRubit);
        UIMgr.FreePool(ref mFood);
        UIMgr.FreePool(ref mResource);
    }

    #endregion


    #region MONOBEHAVIOUR_FUNCTIONS

    private void Awake()
    {
        // Awake runs once per object, so the handlers and click listeners below are bound once,
        // not on every enable.
        GoodsPoint.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        GoodsPoint.SetLabel(M2Util.OutputString(M2StrID.COMMON_RESET_BUTTON_LABEL, StringType.UI));

        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_ResetTimeCountDataAnsPacketId, ResetTimeCountDataAnsPacketHandler);

        CancelListener.onClick = (GameObject go) =>
                                 {
                                     UI.PopAdditivePage(GetPageKind());
                                 };

        GoodsPoint.SetOnClickEventListener(OnClickInvestCountReset);
        SkillUpListener.onClick = OnClickSkillLevelUp;
    }

    #endregion


    #region INIT

    private void Initialize()
    {
        SkillIcon.SetGuildSkillData(mData);
        SkillName.text = mData.GetSkillName();

        mRemainInvestCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE);
        mMaxInvestCount = 0;
        // Keeps the largest COUNT among the table rows. For example, rows 1 to 5 give a maximum of
        // 5.
        foreach (var iter in M2TableDB.Guild_Donation.rowsByCOUNT)
        {
            if (mMaxInvestCount <= iter.Value.COUNT)
            {
                mMaxInvestCount = iter.Value.COUNT;
            }
        }

        mRemainInvestResetCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE_RESET);
        mMaxInvestResetCount = 0;
        // Same scan over the reset table, keeping the largest RESET_COUNT.
        foreach (var iter in M2TableDB.Guild_Donation_Reset.rowsByRESET_COUNT)
        {
            if (mMaxInvestResetCount <= iter.Value.RESET_COUNT)
            {
                mMaxInvestResetCount = iter.Value.RESET_COUNT;
            }
        }

        UpdateUI();
    }

    #endregion


    #region UPDATE

    private void UpdateUI()
    {
        // The slot grid must be rebuilt before SelectInvestItemSlot, which walks the freshly
        // filled list.
        SetInvestItemSlotGrid();
        SelectInvestItemSlot();
        SetRemainInvestPoint();
        UpdateGrowButton();

        // The reset button is first disabled with a zero cost, then UpdateDonatePoint enables it
        // and sets the real cost where the counts allow.
        ResetDonatePointUI();
        UpdateDonatePoint(); // 투자 포인트 및 리셋 정보

        if (mData.SkillLevel == 0)
        {
            SkillLevel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_NOT_ACQUIRE, StringType.UI);
            SkillUpLabel.text = M2Util.OutputString(M2StrID.POPUP_GETBUTTON_LABEL, StringType.UI);
        }
        else
        {
            SkillLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, mData.SkillLevel);
            SkillUpLabel.text = M2Util.OutputString(M2StrID.POPUP_GROWTHBUTTON_LABEL, StringType.UI);
        }

        GGuildHelper.SetExpProgress(SkillExp, mData);
    }

    private void ResetDonatePointUI()
    {
        GUIHelper.UpdateButtonEnable(GoodsPoint.EventListener, false);
        GoodsPoint.SetValue(ItemCategory.CASH, 0, false);
    }

    private void UpdateDonatePoint()
    {
        SetMyInvestReset();
        SetMyInvestPoint();
    }

    private void SetInvestItemSlotGrid()
    {
        // Donations already made. For example, max 5 and remain 3 give 2 done, so row COUNT 3
        // prices the next donation.
        int doneCount = mMaxInvestCount - mRemainInvestCount;

        // Remaining at or below zero, or above the maximum, falls back to 0 done, so the first
        // row's costs are shown.
        if (doneCount < 0 || mRemainInvestCount <= 0 || mRemainInvestCount > mMaxInvestCount)
        {
            doneCount = 0;
        }

        Guild_Donation_Data data = M2TableDB.Guild_Donation.GetDataByCOUNT(doneCount + 1);

        InvestItemSlotList.Clear();
        InvestItemDataList.Clear();

        // A slot's label turns red when CheckGoods reports that the player lacks that row's
        // amount. OnClickSkillLevelUp repeats the same row lookup on confirm.
        SetInvestItemSlot(Rubit, ItemCategory.RUBIT, data.RUBIT, Player.Instance.CheckGoods(ItemCategory.RUBIT, data.RUBIT));
        SetInvestItemSlot(Food, ItemCategory.FOOD, data.FOOD, Player.Instance.CheckGoods(ItemCategory.FOOD, data.FOOD));
        SetInvestItemSlot(Resource, ItemCategory.RESOURCES, data.RESOURCE, Player.Instance.CheckGoods(ItemCategory.RESOURCES, data.RESOURCE));
    }

    private void SetInvestItemSlot(UISlot slot, ItemCategory type, int amount, bool enough)
    {
        Item_Data data = GItemHelper.GetFirstItemTableDataByCategory(type);

        slot.SetItemByItemTableData(data, amount);
        // The key is the list count before adding, so the keys run 0, 1, 2 in call order and
        // OnClickInvestItem uses them as the index.
        slot.Key = InvestItemSlotList.Count;
        slot.Listener.onClick = OnClickInvestItem;

        InvestItemSlotList.Add(slot);
        InvestItemDataList.Add(data);

        if (enough == true)
        {
            slot.SetLabelColor(Color.white);
        }
        else
        {
            slot.SetLabelColor(Color.red);
        }

    }

    public void SelectInvestItemSlot()
    {
        for (int i = 0; i < InvestItemSlotList.Count; ++i)
        {
            // Exactly one slot is highlighted when the index is in range.
            InvestItemSlotList[i].SetSelect(InvestItemSlotSelectIndex == i ? true : false);
        }
    }
    private void OnClickInvestItem(GameObject obj)
    {
        var slot = obj.GetComponent<UISlot>();
        InvestItemSlotSelectIndex = (int)slot.Key;
        SelectInvestItemSlot();
    }

    private void SetRemainInvestPoint()
    {
        mSkillUpInvestCount = GGuildHelper.GetNextSkillUpPoint(mData);
        // Formats with thousands separators. For example, exp 1250 toward 5000 shows as "1,250 /
        // 5,000".
        SkillUpRemainPoint.text = GUIHelper.GetColoredString(string.Format("{0:n0} / {1:n0}",
            mData.SkillExp,
            mSkillUpInvestCount), Color.white);
    }

    private void SetMyInvestPoint()
    {
        MyInvestPoint.text = M2Util.OutputStringFormat(M2StrID.GUILD_SKILL_UP_MY_INVEST_POINT, mRemainInvestCount, mMaxInvestCount);
    }

    private void SetMyInvestReset()
    {
        // Clickable only when no donations remain and the remaining refills lie between 1 and the
        // maximum.
        GUIHelper.UpdateButtonEnable(GoodsPoint.EventListener,
            mRemainInvestCount <= 0 && mMaxInvestResetCount >= mRemainInvestResetCount && mRemainInvestResetCount > 0);

        // The cost is still shown whenever refills remain, even if the button stays disabled.
        if (mMaxInvestResetCount >= mRemainInvestResetCount && mRemainInvestResetCount > 0)
        {
            // Row index is refills used plus one. For example, max 3 with remain 3 reads row 1,
            // and remain 1 reads row 3.
            Guild_Donation_Reset_Data data =
                    M2TableDB.Guild_Donation_Reset.GetDataByRESET_COUNT(mMaxInvestResetCount - mRemainInvestResetCount + 1);
            GoodsPoint.SetValue(ItemCategory.CASH, data.RESET_COST, true);
        }
        else
        {
            GoodsPoint.SetValue(ItemCategory.CASH, 0, false);
        }
    }

    private void UpdateGrowButton()
    {
        int maxLevel = GGuildHelper.GetMaxGuildSkillLevel(mData.SkillTableData);
        // Growth stays enabled while the current level is below the maximum from the skill's table
        // data.
        GUIHelper.UpdateButtonEnable(SkillUpListener, maxLevel > mData.SkillLevel);
    }

    #endregion


    #region ON_CLICK

    private void OnClickInvestCountReset(GameObject obj)
    {
        // Same range test as SetMyInvestReset, so a click outside the allowed range does nothing.
        if (mMaxInvestResetCount < mRemainInvestResetCount || mRemainInvestResetCount <= 0)
        {
            return;
        }

        var data = M2TableDB.Guild_Donation_Reset.GetDataByRESET_COUNT(mMaxInvestResetCount - mRemainInvestResetCount + 1);
        var cost = new ValueInfo(ItemCategory.CASH, data.RESET_COST, false);

        var buyCustom = new PageBuyCustom.PageData(
            M2Util.OutputString(M2StrID.GUILD_SKILL_UP_INVEST_COUNT_RESET_TITLE, StringType.UI),
            M2Util.OutputString(M2StrID.GUILD_SKILL_UP_INVEST_COUNT_RESET_ASK, StringType.UI),
            M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI),
            () =>
            {
                // The cash check runs only when the purchase dialog is confirmed. If it fails,
                // nothing is sent and the dialog stays open.
                if (false == Player.Instance.CheckGoods(ItemCategory.CASH, data.RESET_COST, true))
                {
                    return;
                }
                CGGuildDonateRefillReqPacket packet = new CGGuildDonateRefillReqPacket();
                // The buy dialog is popped right after sending, without waiting for the answer,
                // which HandlePacket processes later.
                GGameServer.Instance.Send(packet, HandlePacket);
                {
                    UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
                }
            },
            cost);

        UI.PushAdditivePage(UIPageKind.Page_BuyCustom, buyCustom);
    }

    private void OnClickSkillLevelUp(GameObject obj)
    {
        // With no donations left, only a one-button notice is shown and no dialog or request
        // follows.
        if (mRemainInvestCount <= 0)
        {
            SystemDialogData.Create(M2StrID.GUILD_SKILL_UP_INVEST_POINT_ENOUGH, DialogButtonType.ONE_BUTTON)
                            .Show();
            return;
        }

        SystemDialogData.Create(M2StrID.GUILD_SKILL_UP_INVEST_ASK, DialogButtonType.TWO_BUTTON)
                        .SetPositiveListener(x =>
                        {
                            // The row is recomputed at confirm time because asset notifications
                            // can change the counts while the dialog is open.
                            int doneCount = mMaxInvestCount - mRemainInvestCount;

                            if (doneCount < 0 || mRemainInvestCount <= 0 || mRemainInvestCount > mMaxInvestCount)
                            {
                                doneCount = 0;
                            }

                            // The selected slot's item data picks the category to donate.
                            Item_Data itemData = InvestItemDataList[InvestItemSlotSelectIndex];

                            // The item's category is converted to the enum, with RUBIT passed as
                            // the default.
                            ItemCategory type = itemData.CATEGORY.ToEnumFast(ItemCategory.RUBIT);
                            Guild_Donation_Data data = M2TableDB.Guild_Donation.GetDataByCOUNT(doneCount + 1);

                            // Only the chosen good is checked against its amount in the current
                            // row. A category outside these three is sent without a check.
                            if (ItemCategory.RUBIT == type)
                            {
                                if (false == Player.Instance.CheckGoods(ItemCategory.RUBIT, data.RUBIT, true))
                                {
                                    return;
                                }
                            }
                            else if (ItemCategory.FOOD == type)
                            {
                                if (false == Player.Instance.CheckGoods(ItemCategory.FOOD, data.FOOD, true))
                                {
                                    return;
                                }
                            }
                            else if (ItemCategory.RESOURCES == type)
                            {
                                if (false == Player.Instance.CheckGoods(ItemCategory.RESOURCES, data.RESOURCE, true))
                                {
                                    return;
                                }
                            }
						
                            // Saved before sending, so the exp tween starts from the value held
                            // before the answer.
                            mSkillExpBefore = mData.SkillExp;
                            CGGuildDonateSkillReqPacket packet = new CGGuildDonateSkillReqPacket();
                            packet.ItemCategory = type;
                            // The server takes the guild skill's index, cast to a byte.
                            packet.SkillNo = (byte)GSkillHelper.GetGuildSkillIndex(mData.SkillId);
                            GGameServer.Instance.Send(packet, HandlePacket);
                        }).Show();
    }
    #endregion


    #region PACKET_HANDLER

    /// <summary>
    /// Both requests use this callback. The answer bundles a list of packets, each dispatched by
    /// id, and ids not listed here are ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket promisePacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < promisePacket.ResultList.Count; ++i)
        {
            PacketBase packet = promisePacket.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)CGPacket.CGPacketId.GC_GuildDonateRefillAnsPacketId:
                    GuildDonateRefillAnsPacketHandler(packet);
                    break;
                case (int)CGPacket.CGPacketId.GC_GuildDonateSkillAnsPacketId:
                    GuildDonateSkillAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void GuildDonateRefillAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCGuildDonateRefillAnsPacket;
        // On success the counts are re-read from player assets and the whole page is rebuilt. On
        // an error code the page is left unchanged.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mRemainInvestCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE);
            mRemainInvestResetCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE_RESET);

            UpdateUI();
        }
    }

    private void GuildDonateSkillAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCGuildDonateSkillAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT);

            // A level-up queues a prioritized cutscene and closes this page. Otherwise only the
            // exp bar animates and the page stays open.
            if (packet.GuildSkillLevelUp)
            {
                CutSceneSkillLevelUp.CutSceneData data = new CutSceneSkillLevelUp.CutSceneData(mData, true, null, null);
                data.SetPriority(PriorityType.CUTSCENE_GUILD_SKILL_LEVEL_UP);
                NotifyMgr.Instance.AddNotifyData(data);
                UI.PopAdditivePage(GetPageKind());
            }
            else
            {
                StartCoroutine(Co_ShowSkillExp());
            }
        }
    }

    private void ResetTimeCountDataAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCResetTimeCountDataAnsPacket;

        // Only the regular attendance reset refreshes the donate labels and button, using the
        // counts already held in the fields.
        if (packet.Type == ResetTimeCountType.AttendanceRegular)
        {
            UpdateDonatePoint();
        }
    }

    private void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCPlayerAssetNotifyPacket;

        if (packet.List == null)
        {
            return;
        }

        for (int index = 0; index < packet.List.Count; ++index)
        {
            PlayerAssetInfo data = packet.List[index];
            if (data.ErrorCode != ContentsErrorCode.SUCCESS)
            {
                continue;
            }

            // A change to one of the three goods recolors the slots. A change to the donation
            // counts only updates the fields, leaving the labels until the next UpdateUI.
            if (data.ItemCategory == ItemCategory.RUBIT || data.ItemCategory == ItemCategory.FOOD || data.ItemCategory == ItemCategory.RESOURCES)
            {
                SetInvestItemSlotGrid();
            }
            else if (data.ItemCategory == ItemCategory.REMAIN_DONATE || data.ItemCategory == ItemCategory.REMAIN_DONATE_RESET)
            {
                mRemainInvestCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE);
                mRemainInvestResetCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE_RESET);
            }
        }
    }

    #endregion
    /// <summary>
    /// Disables growth during the animation. UpdateUI at the end re-enables it if the level is
    /// still below the maximum.
    /// </summary>
    private IEnumerator Co_ShowSkillExp()
    {
        GUIHelper.UpdateButtonEnable(SkillUpListener, false);

        // A real-time wait of 0.5 seconds, unaffected by time scale, matches the tween length.
        float ExpEffectDuration = 0.5f;

        GameObjectExt.SafeSetActive(ExpectSkillExp, true);

        float from = 0;
        float to = 0;

        // Both ends are fractions of the next-level requirement. For example, exp before 200,
        // after 300 and requirement 1000 tween the bar from 0.2 to 0.3.
        from = (float)mSkillExpBefore / GGuildHelper.GetNextSkillUpPoint(mData);
        to = (float)mData.SkillExp / GGuildHelper.GetNextSkillUpPoint(mData);

        SkillExp.value = from;
        // ExpectSkillExp shows the target fill while the main bar tweens, then is hidden.
        ExpectSkillExp.value = to;

        TweenProgressBar.Begin(SkillExp, ExpEffectDuration, from, to);

        yield return new WaitForSecondsRealtime(ExpEffectDuration);

        GameObjectExt.SafeSetActive(ExpectSkillExp, false);

        // Counts are re-read after the donation before the full refresh.
        mRemainInvestCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE);
        mRemainInvestResetCount = (M2Int)Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE_RESET);

        UpdateUI();
    }
}
