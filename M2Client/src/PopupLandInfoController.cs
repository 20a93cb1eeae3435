/*
 * Runs the land info popup. A page hands its widgets to a controller through SetPageData.
 * SetListener then hides and binds the action buttons, SetData places the root, and UpdateUI fills
 * grade, icon, name, disassembly reward, category titles and harvest amounts from the land table
 * row loaded in OnEnable. A subclass that calls UpdateImmHarvest each frame moves the buttons
 * between depleted, ready and producing states and prices instant harvest from the time left.
 * Clicks send harvest, instant-harvest, disassemble, abandon and help packets, and HandlePacket
 * routes each answer in the server's result list to a handler that refreshes the popup or opens
 * reward pages.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;
using System.Collections.Generic;

/// <summary>
/// 영지 정보 
/// </summary>
public abstract class PopupLandInfoController : MonoBehaviour
{
    /// <summary>
    /// Holds every widget and the InfoData the land values come from; assigned by SetPageData and
    /// dereferenced by the UI and click methods.
    /// </summary>
    protected PageLandInfo mPopupLandInfo;          //팝업 인터페이스
    /// <summary>
    /// Row looked up in OnEnable from the land's TableId; supplies icon, name, produce item,
    /// maximum produce, cooldown and magic-stone cost, and is reloaded on each enable.
    /// </summary>
    private Land_Data mLandTable;                   //테이블 데이터 영지
    protected bool mUseImmedeatelyHarvest;          //즉시 수확 사용 여부
    /// <summary>
    /// Remaining produce, clamped to at least 0 by UpdateImmHarvestUI; a value of 0 means depleted,
    /// and that decides the button state and whether the disassemble or abandon click does
    /// anything.
    /// </summary>
    protected int mRemainAmount;                    //재료 남은 수량
    /// <summary>
    /// Effect handle for the disassemble button; filled by ref in UpdateImmHarvest and despawned by
    /// ref in OnDisable.
    /// </summary>
    protected UIFocusFx mDisassembleFx;             //분해 예약 버튼에 포커스

    //세부 영지 팝업 효과 연출 여부를 체크하여 켜준다.
    protected virtual bool NeedVisibleFocusFx()
    {
        // The base returns false, so only overriding subclasses get the focus effect when enabled.
        return false;
    }

    //분해버튼에 포커스UI 사용여부
    protected virtual bool UseDisassembleFx()
    {
        // Defaults to false; subclasses return true to opt in.
        return false;
    }

    private void Awake()
    {
        // Registered in Awake, which Unity calls once per component, so the land event handler is
        // not re-added on every enable.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LandEventNotifyPacketId, LandEventNotifyPacketHandler);
    }

    private void OnEnable()
    {
        // Reads mPopupLandInfo, so SetPageData must run before the component is enabled or this
        // dereference fails.
        mLandTable = M2TableDB.Land.GetDataByID((int)mPopupLandInfo.InfoData.LandData.TableId);

        // 포커스 Fx
        if (this.NeedVisibleFocusFx() == true)
        {
            // The matching OffFocusFx call is in OnDisable.
            M2.UI.OnFocusFx(gameObject, "UI_EFFECT@FOCUS", true);
        }
    }

    private void OnDisable()
    {
        // 포커스 Fx
        M2.UI.OffFocusFx();
        // Despawns the same field, by ref, that UpdateImmHarvest fills with the disassemble button
        // effect.
        UIMgr.DespawnFocusFx(ref mDisassembleFx);
    }


    /// <summary>
    /// First call from the page; every later method relies on mPopupLandInfo being set here.
    /// </summary>
    public virtual void SetPageData(PageLandInfo landInfo)
    {
        mPopupLandInfo = landInfo;
    }

    /// <summary>
    /// Each subclass calls this first and then shows only its own buttons, because every action
    /// button starts hidden here. Cancel reuses OnClickClose. BuyListener is hidden but not bound
    /// here; the market subclass binds it.
    /// </summary>
    public virtual void SetListener()
    {
        GameObjectExt.SafeSetActive(mPopupLandInfo.BuyListener, false);
        GameObjectExt.SafeSetActive(mPopupLandInfo.GiveUpListener, false);
        GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleListener, false);
        GameObjectExt.SafeSetActive(mPopupLandInfo.GoodsPointButton.EventListener, false);
        GameObjectExt.SafeSetActive(mPopupLandInfo.HarvestListener, false);
        GameObjectExt.SafeSetActive(mPopupLandInfo.CancelListener, false);
        GameObjectExt.SafeSetActive(mPopupLandInfo.HelpRequestListener, false);

        // Handlers are assigned by replacement, not added, so calling SetListener again after a
        // harvest or disassemble answer does not stack duplicate handlers.
        mPopupLandInfo.Close.onClick = OnClickClose;
        mPopupLandInfo.GiveUpListener.onClick = OnClickGiveup;
        mPopupLandInfo.DisassembleListener.onClick = OnClickDisassemble;
        mPopupLandInfo.GoodsPointButton.SetOnClickEventListener(OnClickImmHarvest);
        mPopupLandInfo.HarvestListener.onClick = OnClickHarvest;
        mPopupLandInfo.CancelListener.onClick = OnClickClose;
        mPopupLandInfo.HelpRequestListener.onClick = OnClickHelpRequest;
    }

    public virtual void SetData()
    {
        // Moves only the popup root to InfoData.Position; subclasses can extend this.
        mPopupLandInfo.LandInfoRoot.transform.SetPosition(mPopupLandInfo.InfoData.Position);
    }

    protected void OnClickClose(GameObject obj)
    {
        // Bound to both the close and cancel buttons.
        M2.UI.PopAdditivePage(UIPageKind.Page_LandInfo);
    }


    /// <summary>
    /// Empty in the base; the player subclass overrides it to run UpdateImmHarvest every frame.
    /// </summary>
    protected virtual void Update()
    {

    }

    /// <summary>
    /// Rebuilds the static part of the popup from mLandTable and InfoData, then hands amounts,
    /// cooldown and cost to UpdateImmHarvestUI. The harvest and instant-harvest buttons are hidden
    /// here; only UpdateImmHarvest shows them again.
    /// </summary>
    public virtual void UpdateUI()
    {
        GameObjectExt.SafeSetActive(mPopupLandInfo.GoodsPointButton.EventListener, false);
        GameObjectExt.SafeSetActive(mPopupLandInfo.HarvestListener, false);

        // Cooldown and price are zeroed first; UpdateImmHarvestUI, called at the end, writes the
        // table values over them.
        mPopupLandInfo.CoolTime.ConvertNumber(0);
        mPopupLandInfo.GoodsPointButton.SetValue(ItemCategory.MAGICSTONE, 0, true, false, false);

        GUIHelper.UpdateGrade(mPopupLandInfo.Grade, mPopupLandInfo.InfoData.LandData);

        mPopupLandInfo.Icon.mainTexture = GLandHelper.GetLandIcon(mLandTable);
        mPopupLandInfo.Name.text = GLandHelper.GetName(mLandTable);

        // A reward icon of "0" in the table means no disassembly reward, so both reward widgets
        // are hidden.
        if (mLandTable.DISASSEMBLE_REWARD_ICON == "0")
        {
            GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleRewardItem, false);
            GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleRewardLabel, false);
        }
        else
        {
            GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleRewardLabel, true);
            mPopupLandInfo.DisassembleRewardLabel.text = M2Util.OutputString(mLandTable.DISASSEMBLE_REWARD_STRING, StringType.NORMAL);

            GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleRewardItem, true);
            mPopupLandInfo.DisassembleRewardItem.ResetSlot();
            mPopupLandInfo.DisassembleRewardItem.SetIconWithoutMask(mLandTable.DISASSEMBLE_REWARD_ICON);
        }

        // 아이템 타입에 따른 분류
        Item_Data itemData = M2TableDB.Item.GetDataByNAME(mLandTable.PRODUCE_ITEM1);
        // A missing item row gives MAX_ITEMCATEGORY, which falls to the resources titles in the
        // final else branch.
        ItemCategory category = itemData == null ? ItemCategory.MAX_ITEMCATEGORY : itemData.CATEGORY.ToEnumFast(ItemCategory.MAX_ITEMCATEGORY);

        // Magic stone and food get their own title strings; every other category uses the
        // resources strings.
        if (category == ItemCategory.MAGICSTONE)
        {
            mPopupLandInfo.LandDepositLabel.text = M2Util.OutputString(M2StrID.LANDINFO_MAGICSTONE_DEPOSIT_TITLE, StringType.UI);
            mPopupLandInfo.LandRemainProductionLabel.text = M2Util.OutputString(M2StrID.LANDINFO_MAGICSTONE_REMAIN_PRODUCTION_TITLE, StringType.UI);
            mPopupLandInfo.LandProductionLabel.text = M2Util.OutputString(M2StrID.LANDINFO_MAGICSTONE_PRODUCTION_TITLE, StringType.UI);
        }
        else if (category == ItemCategory.FOOD)
        {
            mPopupLandInfo.LandDepositLabel.text = M2Util.OutputString(M2StrID.LANDINFO_DEPOSIT_TITLE_FOOD, StringType.UI);
            mPopupLandInfo.LandRemainProductionLabel.text = M2Util.OutputString(M2StrID.LANDINFO_REMAIN_PRODUCTION_TITLE_FOOD, StringType.UI);
            mPopupLandInfo.LandProductionLabel.text = M2Util.OutputString(M2StrID.LANDINFO_PRODUCTION_TITLE_FOOD, StringType.UI);
        }
        else
        {
            mPopupLandInfo.LandDepositLabel.text = M2Util.OutputString(M2StrID.LANDINFO_DEPOSIT_TITLE_RESOURCES, StringType.UI);
            mPopupLandInfo.LandRemainProductionLabel.text = M2Util.OutputString(M2StrID.LANDINFO_REMAIN_PRODUCTION_TITLE_RESOURCES, StringType.UI);
            mPopupLandInfo.LandProductionLabel.text = M2Util.OutputString(M2StrID.LANDINFO_PRODUCTION_TITLE_RESOURCE, StringType.UI);
        }

        UpdateImmHarvestUI();
    }

    protected virtual void UpdateImmHarvestUI()
    {
        // Must run before UpdateImmHarvest or the click handlers read mRemainAmount, because they
        // rely on this cached value.
        mRemainAmount = mPopupLandInfo.InfoData.LandData.RemainProduce;

        // A negative server value is stored and shown as 0. For example, -3 becomes 0, which
        // counts as depleted.
        if (mRemainAmount < 0)
        {
            mRemainAmount = 0;
        }

        // PRODUCE_ITEM1 of "0" marks a land with no produce item, so the remaining, per-harvest
        // and maximum counters are hidden.
        if (mLandTable.PRODUCE_ITEM1 == "0")
        {
            GameObjectExt.SafeSetActive(mPopupLandInfo.RemainHarvest, false);
            GameObjectExt.SafeSetActive(mPopupLandInfo.AmountHarvest, false);
            GameObjectExt.SafeSetActive(mPopupLandInfo.TotalHarvest, false);
        }
        else
        {
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(mLandTable.PRODUCE_ITEM1);

            GameObjectExt.SafeSetActive(mPopupLandInfo.RemainHarvest, true);
            mPopupLandInfo.RemainHarvest.SetValue(itemData.CATEGORY, mRemainAmount, false, false, false);

            GameObjectExt.SafeSetActive(mPopupLandInfo.AmountHarvest, true);
            mPopupLandInfo.AmountHarvest.SetValue(itemData.CATEGORY, mPopupLandInfo.InfoData.LandData.ProduceAmount, false, false, false);

            GameObjectExt.SafeSetActive(mPopupLandInfo.TotalHarvest, true);
            mPopupLandInfo.TotalHarvest.SetValue(itemData.CATEGORY, (int)mLandTable.PRODUCE_MAX1, false, false, false);
        }

        // Shows the full cooldown and the full instant-harvest cost; when UpdateImmHarvest runs,
        // it replaces both with values based on the time left.
        mPopupLandInfo.CoolTime.ConvertNumber((int)mLandTable.COOL_TIME);
        mPopupLandInfo.GoodsPointButton.SetValue(ItemCategory.MAGICSTONE, (int)mLandTable.MAGICSTONE_COST, true, false, false);
    }

    /// <summary>
    /// On each call it picks one of three states from mRemainAmount and the time until
    /// ProduceCompleteTime. Depleted shows disassemble and disables the rest. Finished shows
    /// harvest and give up. Still producing shows instant harvest at a time-scaled price, help if
    /// IsCanAskHelp, and give up.
    /// </summary>
    protected void UpdateImmHarvest()
    {
        var completeTime = mPopupLandInfo.InfoData.LandData.ProduceCompleteTime;
        // Negative once the completion time has passed.
        var leftTime = completeTime - TimeUtil.GetCurrentDateTime();

        // Depletion is checked before time, so a land with nothing left shows the disassemble
        // state even while its timer still runs.
        if (mRemainAmount == 0)
        {
            mPopupLandInfo.GoodsPointButton.SetValue(ItemCategory.MAGICSTONE, 0, true, false, false);
            // Zeroed so the cooldown label below shows 0.
            leftTime = TimeSpan.Zero;

            GUIHelper.UpdateButtonEnable(mPopupLandInfo.GoodsPointButton.EventListener, false, true);
            GUIHelper.UpdateButtonEnable(mPopupLandInfo.HarvestListener, false, true);
            GUIHelper.UpdateButtonEnable(mPopupLandInfo.HelpRequestListener, false, true);
            GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleListener, true);
            GameObjectExt.SafeSetActive(mPopupLandInfo.GiveUpListener, false);
        }
        else if (leftTime <= TimeSpan.Zero)
        {
            mPopupLandInfo.GoodsPointButton.SetValue(ItemCategory.MAGICSTONE, 0, true, false, false);
            leftTime = TimeSpan.Zero;

            GUIHelper.UpdateButtonEnable(mPopupLandInfo.GoodsPointButton.EventListener, false, true);
            GUIHelper.UpdateButtonEnable(mPopupLandInfo.HarvestListener, true, true);
            GUIHelper.UpdateButtonEnable(mPopupLandInfo.HelpRequestListener, false, true);
            GameObjectExt.SafeSetActive(mPopupLandInfo.GoodsPointButton.EventListener, false);
            GameObjectExt.SafeSetActive(mPopupLandInfo.HarvestListener, true);
            GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleListener, false);
            GameObjectExt.SafeSetActive(mPopupLandInfo.GiveUpListener, true); 
        }
        else
        {
            if(mLandTable == null)
            {
                return;
            }

            int maxPriceNum = (int)mLandTable.MAGICSTONE_COST;
            // The price is the fraction of cooldown left, rounded up and then clamped. Example:
            // cost 100, COOL_TIME 60 and 15.5 minutes left give 100 × 15.5 / 60 = 25.83, which is
            // ceiled to 26. With more time left than COOL_TIME, the result clamps to 100.
            int roundNum = Mathf.CeilToInt(maxPriceNum * ((float)leftTime.TotalMinutes / (int)mLandTable.COOL_TIME));
            int clampNum = Mathf.Clamp(roundNum, 0, maxPriceNum);

            mPopupLandInfo.GoodsPointButton.SetValue(ItemCategory.MAGICSTONE, clampNum, true, false, false);

            GUIHelper.UpdateButtonEnable(mPopupLandInfo.GoodsPointButton.EventListener, true, true);
            GUIHelper.UpdateButtonEnable(mPopupLandInfo.HarvestListener, false, true);
            // The help request button is enabled only when the land's IsCanAskHelp flag is true.
            GUIHelper.UpdateButtonEnable(mPopupLandInfo.HelpRequestListener, mPopupLandInfo.InfoData.LandData.IsCanAskHelp, true);
            GameObjectExt.SafeSetActive(mPopupLandInfo.GoodsPointButton.EventListener, true);
            GameObjectExt.SafeSetActive(mPopupLandInfo.HarvestListener, false);
            GameObjectExt.SafeSetActive(mPopupLandInfo.DisassembleListener, false);
            GameObjectExt.SafeSetActive(mPopupLandInfo.GiveUpListener, true);
        }

        // Relays out the grid after the show and hide changes above.
        mPopupLandInfo.ButtonGrid.RepositionImmediately();

        // The int cast truncates, so 15.9 minutes shows as 15 while the price above rounds up.
        mPopupLandInfo.CoolTime.ConvertNumber((int)leftTime.TotalMinutes);

        // 포커스 Fx
        GUIHelper.UpdateButtonFocusFx(mPopupLandInfo.DisassembleListener, "UI_EFFECT@NGUI_SLIDE", ref mDisassembleFx);
    }

    /// <summary>
    /// 수확
    /// </summary>
    /// <param name="obj"></param>
    protected void OnClickHarvest(GameObject obj)
    {
        //수확제한계산
        if (mPopupLandInfo.InfoData.LandData.CheckMaxHarvest())
        {
            // Harvest limit reached: a one-button notice is shown and no request is sent.
            SystemDialogData.Create(M2StrID.LAND_HARVEST_LIMIT_FAILED, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }
        //수확량초과계산
        int over_amount = mPopupLandInfo.InfoData.LandData.CheckOverHarvest();

        // The harvest would exceed storage by over_amount. The two-button dialog names the item
        // and the excess, and its positive button still calls Harvest.
        if (over_amount > 0)
        {
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(mLandTable.PRODUCE_ITEM1);

            SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.LAND_HARVEST_LIMIT_OVER_FAILED, GItemHelper.GetName(itemData), over_amount), DialogButtonType.TWO_BUTTON).SetPositiveListener(Harvest).Show(false);
            return;
        }

        // No limit hit, so the request goes out directly; Harvest does not read its argument.
        Harvest(null);
    }

    /// <summary>
    /// 수확 패킷 통신
    /// </summary>
    /// <param name="obj"></param>
    protected void Harvest(GameObject obj)
    {
        // The request is sent only while IsProduce is true. Instant=false marks a normal harvest,
        // and the answer comes back through HandlePacket.
        if (mPopupLandInfo.InfoData.LandData.IsProduce())
        {
            CGTakeLandProductReqPacket reqPacket = new CGTakeLandProductReqPacket();
            reqPacket.Index = (int)mPopupLandInfo.InfoData.LandData.Index;
            reqPacket.Instant = false;
            GGameServer.Instance.Send(reqPacket, HandlePacket);
        }
    }

    /// <summary>
    /// 즉시 수확
    /// </summary>
    protected void OnClickImmHarvest(GameObject obj)
    {
        // Same limit checks as OnClickHarvest, but confirming leads to ImmHarvest.
        if (mPopupLandInfo.InfoData.LandData.CheckMaxHarvest())
        {
            SystemDialogData.Create(M2StrID.LAND_HARVEST_LIMIT_FAILED, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        int over_amount = mPopupLandInfo.InfoData.LandData.CheckOverHarvest();

        if (over_amount > 0)
        {
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(mLandTable.PRODUCE_ITEM1);

            SystemDialogData.Create(
                M2Util.OutputStringFormat(M2StrID.LAND_IMMHARVEST_LIMIT_OVER_FAILED,
                GItemHelper.GetName(itemData), over_amount), DialogButtonType.TWO_BUTTON)
                .SetPositiveListener(ImmHarvest)
                .Show(false);
            return;
        }

        ImmHarvest(null);
    }

    /// <summary>
    /// 즉시 수확 패킷 통신
    /// </summary>
    /// <param name="obj"></param>
    private void ImmHarvest(GameObject obj)
    {
        var completeTime = mPopupLandInfo.InfoData.LandData.ProduceCompleteTime;
        var leftTime = completeTime - TimeUtil.GetCurrentDateTime();

        // Only while production is still running; after completion this click does nothing.
        if (leftTime > TimeSpan.Zero)
        {
            int maxPriceNum = (int)mLandTable.MAGICSTONE_COST;
            // Same time-scaled price as UpdateImmHarvest, recomputed at click time rather than
            // read from the button.
            int roundNum = Mathf.CeilToInt(maxPriceNum * ((float)leftTime.TotalMinutes / (int)mLandTable.COOL_TIME));
            int clampNum = Mathf.Clamp(roundNum, 0, maxPriceNum);

            ValueInfo valueInfo = new ValueInfo(ItemCategory.MAGICSTONE, clampNum);

            PageBuyCustom.PageData pageData = new PageBuyCustom.PageData(
                M2Util.OutputString(M2StrID.POPUP_LAND_IMMELEATELY_TITLE, StringType.UI),
                M2Util.OutputString(M2StrID.POPUP_LAND_IMMELEATELY_INFO, StringType.UI),
                M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI),
                new System.Action(() =>
                {
                    // Runs when the purchase page confirms; it stops if CheckGoodsWithDialog
                    // reports the player lacks the magic stones.
                    if (Player.Instance.CheckGoodsWithDialog(valueInfo) == false) return;

                    CGTakeLandProductReqPacket reqPacket = new CGTakeLandProductReqPacket();
                    reqPacket.Index = (int)mPopupLandInfo.InfoData.LandData.Index;
                    // Instant=true separates the paid harvest from the request Harvest sends.
                    reqPacket.Instant = true;
                    GGameServer.Instance.Send(reqPacket, HandlePacket);
                }), valueInfo);

            // On a successful answer, TakeLandProductAnsPacketHandler pops this purchase page.
            M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, pageData);
        }
    }

    protected void OnClickDisassemble(GameObject obj)
    {
        // Disassembly is allowed only when mRemainAmount is 0; otherwise the click is ignored.
        if (mRemainAmount == 0)
        {
            SystemDialogData.Create(M2Util.OutputString(M2StrID.POPUP_LAND_DISASSEMBLE_INFO, StringType.UI), DialogButtonType.TWO_BUTTON)
                .SetPositiveListener((x) =>
                {
                    //통신 및 버튼 비활성화
                    CGDisassmbleLandReqPacket reqPacket = new CGDisassmbleLandReqPacket();
                    reqPacket.LandIndex = (int)mPopupLandInfo.InfoData.LandData.Index;
                    GGameServer.Instance.Send(reqPacket, HandlePacket);

                    // The land page closes right after sending, without waiting for the answer.
                    M2.UI.PopAdditivePage(mPopupLandInfo.GetPageKind());
                })
                .Show(true);
        }
    }

    protected void OnClickGiveup(GameObject obj)
    {
        // Abandoning is offered only while produce remains, the reverse of the disassemble
        // condition.
        if (mRemainAmount != 0)
        {
            SystemDialogData.Create(M2Util.OutputString(M2StrID.POPUP_LAND_ABANDON_INFO, StringType.UI), DialogButtonType.TWO_BUTTON)
                .SetPositiveListener((x) =>
                {
                    //통신 및 버튼 비활성화
                    CGDeleteLandReqPacket reqPacket = new CGDeleteLandReqPacket();
                    reqPacket.Index = (int)mPopupLandInfo.InfoData.LandData.Index;
                    GGameServer.Instance.Send(reqPacket, HandlePacket);

                    M2.UI.PopAdditivePage(mPopupLandInfo.GetPageKind());
                })
                .Show(true);
        }
    }

    protected void OnClickHelpRequest(GameObject obj)
    {
        // Only a guild master or submaster can ask for help; anyone else gets a notice and nothing
        // is sent.
        if (Player.Instance.GuildPosition == GuildPosition.MASTER || Player.Instance.GuildPosition == GuildPosition.SUBMASTER)
        {
            CGAskHelpLandProduceReqPacket reqPacket = new CGAskHelpLandProduceReqPacket();
            reqPacket.LandIndex = (int)mPopupLandInfo.InfoData.LandData.Index;
            GGameServer.Instance.Send(reqPacket, HandlePacket);
        }
        else
        {
            SystemDialogData.Create(M2StrID.HARVEST_HELP_NOT_GUILD, DialogButtonType.ONE_BUTTON).Show(false);
        }

    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // Answers arrive wrapped in one GCRequestAnsPacket whose ResultList can hold several
        // packets. Each is routed by PacketId, and IDs not listed are skipped.
        GCRequestAnsPacket res = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < res.ResultList.Count; ++i)
        {
            PacketBase packet = res.ResultList[i];

            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_DisassmbleLandAnsPacketId:
                    {
                        LandDisassembleAnsPacektHandler(packet);
                        break;
                    }
                case (int)CGPacketId.GC_TakeLandProductAnsPacketId:
                    {
                        TakeLandProductAnsPacketHandler(packet);
                        break;
                    }
                    
                case (int)CGPacketId.GC_AskHelpLandProduceAnsPacketId:
                    {
                        AskHelpLandProduceAnsPacketHandler(packet);
                        break;
                    }
            }
        }
    }

    /// <summary>
    ///  수확, 서버 패킷 통신 
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void TakeLandProductAnsPacketHandler(PacketBase recvedPacket)
    {
        GCTakeLandProductAnsPacket packet = recvedPacket as GCTakeLandProductAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            // On failure, only these codes show an error dialog: not ready, already holding
            // product, cannot gain and disassemble, inventory count or weight full, and maximum
            // harvest. Any other code fails silently.
            if (packet.ErrorCode == ContentsErrorCode.LAND_NOT_READY_GAIN_PRODUCT ||
                packet.ErrorCode == ContentsErrorCode.LAND_ARLEADY_HAVE_PRODUCT ||
                packet.ErrorCode == ContentsErrorCode.LAND_MUST_NOT_GAIN_PRODUCT_AND_DISASEMBLE1 ||
                packet.ErrorCode == ContentsErrorCode.LAND_MUST_NOT_GAIN_PRODUCT_AND_DISASEMBLE2 ||
                //보관 수량 초과
                packet.ErrorCode == ContentsErrorCode.ITEM_FOR_INVEN_COUNT_MAX ||
                packet.ErrorCode == ContentsErrorCode.ITEM_FOR_INVEN_WEIGHT_OVER ||
                //최대 수확 초과
                packet.ErrorCode == ContentsErrorCode.LAND_ALREADY_HAVE_MAX_HARVEST1 ||
                packet.ErrorCode == ContentsErrorCode.LAND_ALREADY_HAVE_MAX_HARVEST2
                )
            {
                NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
            }
        }
        else
        {
            // On success, the purchase page is popped first.
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);

            List<IRewardData> res = new List<IRewardData>();
            foreach (var item in packet.GainProduce)
            {
                ItemCategory category = item.Key;
                int value = item.Value;
                // Negative gains are dropped; each other category becomes one reward entry using
                // the first item table ID of that category.
                if (value < 0)
                    continue;
                res.Add(new RewardItemData(GItemHelper.GetFirstItemTableIdByCategory(category), value));
            }

            Action successCallback = null;
            // When current produce is 0 or less, the reward page receives a callback that prompts
            // for disassembly through TakeLandDisassemble.
            if (packet.CurrProduce <= 0)
            {
                successCallback = () =>
                {
                    TakeLandDisassemble(packet.Index);
                };
            }

            //보상 팝업
            PageRewardList.PageData result = new PageRewardList.PageData(res, string.Empty,
                M2Util.OutputString(M2StrID.POPUP_LAND_HARVEST, StringType.UI),
                 M2Util.OutputString(M2StrID.POPUP_LAND_HARVEST_REWARD_TITLE, StringType.UI), true, successCallback);

            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, result);
            // The listeners are rebound and the amounts refreshed after the reward page is pushed.
            SetListener();
            UpdateImmHarvestUI();
        }
    }

    // 영지 분해
    private void TakeLandDisassemble(int index)
    {
        // Asks again before disassembling. It uses the index from the harvest answer and leaves
        // closing the land page to LandDisassembleAnsPacektHandler.
        SystemDialogData.Create(M2Util.OutputString(M2StrID.POPUP_LAND_EMPTY_HARVEST_DISASSEMBLE_INFO, StringType.UI), DialogButtonType.TWO_BUTTON)
            .SetPositiveListener((x) =>
            {
                //통신 및 버튼 비활성화
                CGDisassmbleLandReqPacket reqPacket = new CGDisassmbleLandReqPacket();
                reqPacket.LandIndex = index;
                GGameServer.Instance.Send(reqPacket, HandlePacket);
            })
            .Show(true);
    }

    private void LandDisassembleAnsPacektHandler(PacketBase recvedPacket)
    {
        GCDisassmbleLandAnsPacket packet = recvedPacket as GCDisassmbleLandAnsPacket;

        // Any failure only closes the land info page, with no message.
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_LandInfo);

            return;
        }

        // On success the popup is refreshed and then closed before the reward page opens.
        SetListener();
        UpdateImmHarvestUI();

        M2.UI.PopAdditivePage(UIPageKind.Page_LandInfo);

        // Both equipment types open the equipment reward page, NPC opens class info with the
        // stored NPC data, and ITEM opens the item reward page. Any other type is logged as an
        // error and opens nothing.
        switch (packet.SimpleRewardItem.RewardType)
        {
            case RewardType.EQUIP:
            case RewardType.EQUIP_MAGIC_SMELT:
                {
                    PageReward.LandDisassembleEquipPageData equipPackage = new PageReward.LandDisassembleEquipPageData(packet.SimpleRewardItem.RewardId);
                    M2.UI.PushAdditivePage(UIPageKind.Page_Reward, equipPackage);
                }
                break;

            case RewardType.NPC:
                {
                    PageClassInfo.NpcStoragePageData npcPackage = new PageClassInfo.NpcStoragePageData(Player.Instance.GetNpcStorageData(packet.SimpleRewardItem.RewardId));
                    M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, npcPackage);
                }
                break;

            case RewardType.ITEM:
                {
                    PageReward.LandDisassembleItemPageData itemPackage = new PageReward.LandDisassembleItemPageData((int)packet.SimpleRewardItem.RewardId, packet.SimpleRewardItem.RewardAmount);
                    M2.UI.PushAdditivePage(UIPageKind.Page_Reward, itemPackage);
                }
                break;

            default:
                {
                    Debug.LogErrorFormat("준비 되지 않은 RewardType{0} 입니다.", packet.SimpleRewardItem.RewardType);
                    return;
                }
        }
    }

    /// <summary>
    /// 영지이벤트 처리
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void LandEventNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCLandEventNotifyPacket packet = recvedPacket as GCLandEventNotifyPacket;

        // Notifications without a stage are ignored.
        if (packet.LandEventStage == null)
            return;

        // Matches on Dbid rather than Index; an event on the shown land clears all additive pages,
        // not just this popup.
        if (packet.LandEventStage.LandId == mPopupLandInfo.InfoData.LandData.Dbid)
        {
            //팝업닫기
            M2.UI.ClearAdditivePage();
        }
    }

    private void AskHelpLandProduceAnsPacketHandler(PacketBase recvedPacket)
    {
        GCAskHelpLandProduceAnsPacket packet = recvedPacket as GCAskHelpLandProduceAnsPacket;

        // On success only the help button is refreshed from IsCanAskHelp; a failure changes
        // nothing.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            GUIHelper.UpdateButtonEnable(mPopupLandInfo.HelpRequestListener, mPopupLandInfo.InfoData.LandData.IsCanAskHelp, true);
        }
    }
}
