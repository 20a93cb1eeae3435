/*
 * Drives the top bar of the screen: a profile block, a row of currency counters, a stamina-style
 * cost display, a back button and a group of menu buttons. Awake registers packet handlers so that
 * server notices refresh the mail indicator, the counters and the cost display. Awake also wires
 * the click handlers. Other screens call SetContentVisible, SetGoodsVisible and SetCostVisible to
 * choose what the bar shows. InitValue rebuilds every counter from Player.Instance, and
 * UpdateGoodsPoint refreshes only the categories named in an asset notice.
 */
using M2Client;
using M2Share.Packet.CGPacket;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using CGPacket = M2Share.Packet.CGPacket;

public class UITopBar : MonoBehaviour {
    public UIPanel Panel;

    public GameObject Background;
    public UITopUserInfo UserInfo;
    public UIGoods Goods;

    public UIEventListener ReturnListener;
    public UICostInfo CostInfo;
    public GameObject Buttons;

    public UIEventListener ConfigListener;
    public GameObject MailIndicator;
    public UIEventListener MailListener;
    public UIEventListener NoticeListener;

    /// <summary>
    /// Item row last passed to SetCostVisible; UpdateCostInfo hands it to CostInfo each time the
    /// cost display is refreshed, including on reset-time packets.
    /// </summary>
    public Item_Data mCurrentCostItemTableData = null;

    void Awake() {
        mCurrentCostItemTableData = null;

        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_MailInfoNotifyPacketId, MailInfoNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_ReadMailTabAllAnsPacketId, ReadMailTabAllAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_ReadMailAnsPacketId, ReadMailAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_ReceiveFriendShipNotifyPacketId, ReceiveFriendShipNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_SendMailNotifyPacketId, SendMailNotifyPacketHandler);
        // These two handlers are registered with Goods as the first argument rather than this, as
        // the rank handler is with UserInfo and the reset-time handlers are with CostInfo.
        PacketHandler.SetPacketHandler(Goods, CGPacket.CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
        PacketHandler.SetPacketHandler(Goods, CGPacket.CGPacketId.GCPCUSEITEMNOTIFY, UpdateGoodsValue);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_LoadMailAnsPacketId, LoadMailAnsPacketHandler);
        PacketHandler.SetPacketHandler(UserInfo, CGPacket.CGPacketId.GC_MyRankAnsPacketId, MyRankAnsPacketHandler);

        // 아이템 사용횟수, 이벤트 남은시간 패킷 받으면 남은시간 갱신
        PacketHandler.SetPacketHandler(CostInfo, CGPacket.CGPacketId.GCPCRESETITEMANS, UpdateResetTimeEventKey);
        PacketHandler.SetPacketHandler(CostInfo, CGPacket.CGPacketId.GCPCRESETITEMNOTIFY, UpdateResetTimeEventKey);
        PacketHandler.SetPacketHandler(CostInfo, CGPacket.CGPacketId.GCEVENTLEAVETIMENOTIFY, UpdateResetTimeEventKey);

        // Tags the return and mail buttons with focus kinds so other UI code can look them up by
        // kind.
        UIFocusInfo.SetFocusInfo(ReturnListener, UIFocusKind.TOPBAR_RETURN_BUTTON);
        UIFocusInfo.SetFocusInfo(MailListener, UIFocusKind.MAIL_BUTTON);

        ReturnListener.onClick = OnClickReturn;
        ConfigListener.onClick = OnClickConfig;
        MailListener.onClick = OnClickMail;
        NoticeListener.onClick = OnClickNotice;

        // Each of the three content blocks gets the same horizontal anchor adjustment of 20.
        UIAdjustHorizontalAnchor.SetAdjust(UserInfo.gameObject, 20);
        UIAdjustHorizontalAnchor.SetAdjust(CostInfo.gameObject, 20);
        UIAdjustHorizontalAnchor.SetAdjust(Goods.gameObject, 20);

        UIAutoTestButton.SetAutoTestButton(ReturnListener, AutoTestSystem.ButtonKind.TOPBAR_BACK);
    }

    /// <summary>
    /// Rebuilds every counter in Goods.CurrentTypeList from the player's assets and gives each one
    /// an optional click action that opens a shop. Without a player it does nothing. Effects are
    /// turned off, so the values change at once. UpdateGridPosition runs last so the layout fits
    /// the counters that were updated.
    /// </summary>
    private void InitValue() {
        Player player = Player.Instance;
        if(player == null) {
            return;
        }

        for(int i = 0; i < Goods.CurrentTypeList.Count; i++) {
            ItemCategory valueType = Goods.CurrentTypeList[i];
            bool showMaxColor = M2UIDefine.CheckMaxGoodsColor(valueType);

            UIEventListener.VoidDelegate buttonDelegate = null;
            // Only four categories get a click action. MAGIC_POWDER and CASH use fixed shop
            // handlers, FOODPOINT and RUBIT use a looked-up coin sale, and every other category
            // keeps a null delegate.
            switch(valueType) {
                case ItemCategory.MAGIC_POWDER: buttonDelegate = OnClickBuyMagicStone; break;
                case ItemCategory.CASH: buttonDelegate = OnClickBuyRubit; break;
                case ItemCategory.FOODPOINT:
                case ItemCategory.RUBIT: {
                    SaleCoinData saleData = null;
                    // The config gives the name of the coin sale row to use. The table is searched
                    // by Name and the first match wins. With no name or no match, saleData stays
                    // null and the counter gets no click action.
                    string valueTableName = (valueType == ItemCategory.FOODPOINT) ? M2SharedConfig.Instance.FOOD_SHOP_ITEM_NAME : M2SharedConfig.Instance.RESOURCES_SHOP_ITEM_NAME;
                    if(!valueTableName.IsNullOrEmtpyOrZero()) {
                        var yEnumerator = TableDataMgr.Instance.SaleCoinTable.GetEnumerator();
                        while(yEnumerator.MoveNext()) {
                            var tableData = yEnumerator.Current.Value;
                            if(tableData.Name == valueTableName) {
                                saleData = tableData;
                                break;
                            }
                        }
                    }
                    if(saleData != null) {
                        buttonDelegate = (GameObject obj) => {
                            // 상점 가기
                            M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
                            M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

                            PageCashShop.PageData pageData = new PageCashShop.PageData(ShopCategoryType.COIN, M2TablesExt.GetPaymentIndex(ShopCategoryType.COIN, saleData.Id));
                            M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData);
                        };
                    }

                    break;
                }
            }

            // Only these categories are written to Goods. A type in CurrentTypeList outside this
            // set is skipped, though its click delegate may already have been built.
            switch(valueType) {
                case ItemCategory.CASH:
                case ItemCategory.MAGIC_POWDER:
                case ItemCategory.FOODPOINT:
                case ItemCategory.RUBIT:
                case ItemCategory.RELATION:
                case ItemCategory.HONORPOINT:
                case ItemCategory.ABSTATE_POINT:
                case ItemCategory.TOWNBATTLE_DEED:
                case ItemCategory.TOWNBATTLE_RANK_POINT:
                case ItemCategory.TOWNBATTLE_ENEMY_TROPHY:
                case ItemCategory.CLAN_ARTIFACT_CURRENCY:
                case ItemCategory.ARENA_POINT:
                case ItemCategory.CLAN_POINT:
                case ItemCategory.EVENT_POINT:
                    Goods.UpdatePoint(valueType, player.GetAsset(valueType), false, false, showMaxColor, true, buttonDelegate);
                    break;
            }
        }

        Goods.UpdateGridPosition();
    }

    /// <summary>
    /// Passing nine false flags to SetContentVisible hides every block and the background.
    /// </summary>
    public void ResetUI() {
        Goods.ResetEffect();
        SetContentVisible(new bool[9]);
    }

    public void UpdateUserInfo(BasePlayer player) {
        if(player == null) {
            return;
        }

        UserInfo.UpdateUserInfoUI(player);
    }

    public void UpdateCostInfo(BasePlayer player) {
        if(player == null) {
            return;
        }

        CostInfo.SetMiniInfoData(player, mCurrentCostItemTableData);
    }

    // reserve
    public bool HasReserveApEffect() {
        return CostInfo.HasReserveApEffect();
    }

    /// <summary>
    /// The reserve methods let a caller store an AP change now and play its effect later through
    /// ShowReservedApEffect. ShowApEffect plays the effect at once.
    /// </summary>
    public void ReserveApEffect(int diff) {
        CostInfo.ReserveApEffect(diff);
    }

    public void ShowReservedApEffect() {
        CostInfo.ShowReservedApEffect();
    }

    // immediate
    public void ShowApEffect(int diff) {
        // The effect starts only while the cost block is active in the hierarchy; otherwise the
        // change is dropped, not reserved.
        if(CostInfo.gameObject.activeInHierarchy == true) {
            CostInfo.StartApEffect(diff);
        }
    }

    public void UpdateGoodsValue(PacketBase recvedPacket) {
        InitValue();
    }

    /// <summary>
    /// Resets the counter types only when the requested list differs from what is shown, either by
    /// count or by type at any index. For example, if the bar shows [CASH, RUBIT] and [CASH, RUBIT]
    /// is asked for again, nothing is rebuilt.
    /// </summary>
    public void SetGoodsVisible(ItemCategory[] valueTypes) {
        bool isDifferent = false;
        if(valueTypes.Length != Goods.GetActivePointCount()) {
            isDifferent = true;
        }

        for(int i = 0; i < valueTypes.Length; i++) {
            if(valueTypes[i] != Goods.Points[i].CurrentType) {
                isDifferent = true;
                break;
            }
        }

        if(isDifferent == true) {
            Goods.SetTopBarValueType(valueTypes);
            InitValue();
        }
    }

    public void SetShortcut(bool visible) {
        Goods.SetEventListenerVisible(visible);
        CostInfo.SetBuyEventListenerVisible(visible);
    }

    public void SetCostVisible(Item_Data itemTableData) {
        if(itemTableData == null) {
            return;
        }

        mCurrentCostItemTableData = itemTableData;
        UpdateCostInfo(Player.Instance);
    }

    
    /// <summary>
    /// Indices: 0 user info, 1 goods, 2 return button, 3 cost info, 4 menu buttons. Indices 5 and
    /// up are not read.
    /// </summary>
    public void SetContentVisible(bool[] visibles) {
        bool visible = true;

        // This is taken before Goods is activated, so the counters are rebuilt only when goods go
        // from hidden to shown, not on every call.
        bool isNeedUpdateGoods = visibles[1] == visible && Goods.gameObject.activeInHierarchy == false;

        // The background stays visible if any of blocks 0–3 is shown. The menu buttons alone do
        // not keep it on.
        bool isParentActive = visibles[0] == visible || visibles[1] == visible || visibles[2] == visible || visibles[3] == visible;
        Background.SetActive(isParentActive);

        UserInfo.gameObject.SetActive(visibles[0]);
        Goods.gameObject.SetActive(visibles[1]);
        CostInfo.gameObject.SetActive(visibles[3]);
        Buttons.gameObject.SetActive(visibles[4]);

        if(visibles[2] == true) {
            ReturnListener.gameObject.SetActive(true);
        }
        else {
            ReturnListener.gameObject.SetActive(false);
        }

        if(visibles[0] == visible) {
            // While visiting, the profile shows the host player rather than the local player.
            if(User.Instance.IsVisit) {
                UpdateUserInfo(HostPlayer.Instance);
            } else {
                UpdateUserInfo(Player.Instance);
            }
        }
        if(visibles[4] == true) {
            UpdateMailIndicator();
        }

        if(isNeedUpdateGoods == true) {
            InitValue();
        }
    }

    /// <summary>
    /// A new call cancels any pending delayed alpha, so the latest request wins. With delay set,
    /// the alpha is applied one frame later. The early return matters because Unity cannot start a
    /// coroutine on an inactive object.
    /// </summary>
    public void SetAlpha(float alpha, bool delay = false) {
        if(this.gameObject.activeInHierarchy == false) {
            return;
        }

        this.StopAllCoroutines();

        if(delay == true) {
            StartCoroutine(Co_SetAlphaDelayed(alpha));
        } else {
            Panel.alpha = alpha;
        }
    }

    private IEnumerator Co_SetAlphaDelayed(float alpha) {
        yield return null;

        Panel.alpha = alpha;
    }

    /// <summary>
    /// The dot shows when the player has any mail or a new mail is flagged as ready. The mail,
    /// friendship and send packets all route here.
    /// </summary>
    public void UpdateMailIndicator() {
        MailIndicator.SetActive(Player.Instance.GetMailCount() > 0 || Player.Instance.GetNewMailReady());
    }

    private void OnClickReturn(GameObject obj) {
        SceneSwitchManager.Instance.OnPressBackButton();
    }

    private void OnClickConfig(GameObject obj) {
        // When another additive page is on top, Page_Config is popped before being pushed with
        // PageData(true). The mail and notice buttons follow the same pattern.
        IPageView page = M2.UI.GetCurrentAdditivePage();
        if(page != null && page.GetPageKind() != UIPageKind.Page_Config) {
            M2.UI.PopAdditivePage(UIPageKind.Page_Config);
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_Config, new PageConfig.PageData(true));
    }

    private void OnClickMail(GameObject obj) {
        IPageView page = M2.UI.GetCurrentAdditivePage();
        if(page != null && page.GetPageKind() != UIPageKind.Page_MailBox_Main) {
            M2.UI.PopAdditivePage(UIPageKind.Page_MailBox_Main);
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_MailBox_Main);
    }

    private void OnClickNotice(GameObject obj) {
        // Depending on an SDK flag, the button opens either the in-game notice page or the
        // binder's OpenCafe.
        if(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_NOTICE_UI) == true) {
            IPageView page = M2.UI.GetCurrentAdditivePage();
            if(page != null && page.GetPageKind() != UIPageKind.Page_Notice) {
                M2.UI.PopAdditivePage(UIPageKind.Page_Notice);
            }

            M2.UI.PushAdditivePage(UIPageKind.Page_Notice, null);
        }
        else {
            SDKBinderManager.Instance.CurrentBinder.OpenCafe();
        }
    }

    private void OnClickBuyMagicStone(GameObject obj) {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
        M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

        PageCashShop.PageData pageData = new PageCashShop.PageData(ShopCategoryType.ABSTATE_IAP);
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData);
    }

    private void OnClickBuyRubit(GameObject obj) {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
        M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

        PageCashShop.PageData pageData = new PageCashShop.PageData(ShopCategoryType.APINIX_PAYMENT, M2TablesExt.GetPaymentIndex(ShopCategoryType.APINIX_PAYMENT, ItemCategory.CASH));
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData);
    }

    /// <summary>
    /// Refreshes one counter for an asset notice, using the same category set as InitValue. The
    /// effect and time-scale flags come from the caller, and the click delegate argument is null.
    /// </summary>
    private void UpdateGoodsPoint(ItemCategory type, bool showEffect, bool ignoreTimeScale) {
        var player = Player.Instance;
        bool showMaxColor = M2UIDefine.CheckMaxGoodsColor(type);

        switch(type) {
            case ItemCategory.MAGIC_POWDER:
            case ItemCategory.CASH:
            case ItemCategory.FOODPOINT:
            case ItemCategory.RUBIT:
            case ItemCategory.RELATION:
            case ItemCategory.HONORPOINT:
            case ItemCategory.ABSTATE_POINT:
            case ItemCategory.TOWNBATTLE_DEED:
            case ItemCategory.TOWNBATTLE_RANK_POINT:
            case ItemCategory.TOWNBATTLE_ENEMY_TROPHY:
            case ItemCategory.CLAN_ARTIFACT_CURRENCY:
            case ItemCategory.ARENA_POINT:
            case ItemCategory.CLAN_POINT:
            case ItemCategory.EVENT_POINT:
                Goods.UpdatePoint(type, player.GetAsset(type), showEffect, ignoreTimeScale, showMaxColor, true, null);
                break;
        }
    }

    /// <summary>
    /// Each category in the notice is refreshed separately. A null list does nothing. Effect
    /// settings are read once and shared by all entries.
    /// </summary>
    private void UpdateGoodsPoint(List<PlayerAssetInfo> list) {
        if(list != null) {
            bool showEffect = M2UIDefine.IsShowGoodsEffect();
            bool ignoreTimeScale = M2UIDefine.IsIgnoreTimeScaleUI();

            for(int i = 0; i < list.Count; i++) {
                UpdateGoodsPoint(list[i].ItemCategory, showEffect, ignoreTimeScale);
            }
        }
    }

    private void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket) {
        var packet = recvedPacket as GCPlayerAssetNotifyPacket;
        UpdateGoodsPoint(packet.List);
    }

    private void MyRankAnsPacketHandler(PacketBase recvedPacket) {
        var packet = recvedPacket as GCMyRankAnsPacket;
    }

    private void MailInfoNotifyPacketHandler(PacketBase recvedPacket) {
        UpdateMailIndicator();
    }

    private void ReadMailTabAllAnsPacketHandler(PacketBase recvedPacket) {
        var packet = recvedPacket as GCReadMailTabAllAnsPacket;

        // The read and load answers refresh the indicator only on SUCCESS. The notify packets
        // refresh it unconditionally.
        if(packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            UpdateMailIndicator();
        }
    }

    private void ReadMailAnsPacketHandler(PacketBase recvedPacket) {
        var packet = recvedPacket as GCReadMailAnsPacket;

        if(packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            UpdateMailIndicator();
        }
    }

    private void LoadMailAnsPacketHandler(PacketBase recvedPacket) {
        var packet = recvedPacket as GCLoadMailAnsPacket;

        if(packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            UpdateMailIndicator();
        }
    }

    private void SendMailNotifyPacketHandler(PacketBase recvedPacket) {
        var packet = recvedPacket as GCSendMailNotifyPacket;

        UpdateMailIndicator();
    }

    public void ReceiveFriendShipNotifyPacketHandler(PacketBase recvedPacket) {
        UpdateMailIndicator();
    }

    /// <summary>
    /// Registered for item reset answers, reset notices and event time notices; each one redraws
    /// the cost block with the stored item row.
    /// </summary>
    private void UpdateResetTimeEventKey(PacketBase recvedPacket) {
        UpdateCostInfo(Player.Instance);
    }

    /// <summary>
    /// Checks user info, goods, the return button and cost info; the menu buttons do not count as
    /// content here.
    /// </summary>
    public bool IsAnyContentVisible() {
        if(UserInfo.gameObject.activeInHierarchy == true) {
            return true;
        }

        if(Goods.gameObject.activeInHierarchy == true) {
            return true;
        }

        if(ReturnListener.gameObject.activeInHierarchy == true) {
            return true;
        }

        if(CostInfo.gameObject.activeInHierarchy == true) {
            return true;
        }

        return false;
    }
}
