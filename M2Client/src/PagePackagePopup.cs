/*
 * Shows a queue of sale packages one popup at a time and handles buying the front one. SetPageData
 * takes the list and an optional callback. OnPostEnable draws the first package in a full-size or
 * list layout, then resyncs the info tables and draws again. When the page is disabled, the front
 * package is removed and the popup is pushed again with the rest, and the callback runs once the
 * last package is closed. Buying goes through a coin-package helper or a cash-item count request;
 * successful purchase answers close the popup, and a package sequence mismatch triggers a table
 * resync.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;

public class PagePackagePopup : PageView
{
    public class PageData : PageBaseData
    {
        public List<SalePackageDataBase> PackageDataList = new List<SalePackageDataBase>();
        public Action PostProcess;

        /// <summary>
        /// A null list keeps the empty default, so later Count checks never see null.
        /// </summary>
        public PageData(List<SalePackageDataBase> list, Action postProcess = null) : base(UIPageKind.Page_PackagePopup)
        {
            if (list != null)
                this.PackageDataList = list;

            this.PostProcess = postProcess;
        }
    }

    public UIWidget					 Background;
    public UIWidget					 CloseRoot;
    public UIWidget					 TodayOffCheckRoot;
    public UIWidget					 RevocationRoot;
    public UIPackageFullBundleData   FullBundleData;
    public UIPackageListBundleData	 ListBundleData;
    public UIEventListener			 CloseListener;
    public UIEventListener			 TodayOffCheckListener;
    public UIEventListener			 RevocationDetailListener;

    /// <summary>
    /// Handed on from page to page through the queue and run only after the last package closes.
    /// </summary>
    private Action mPostProcess;

    /// <summary>
    /// Index 0 is the package on screen, and the same list object is handed to the next popup
    /// instance.
    /// </summary>
    private List<SalePackageDataBase> mPackageDataList = new List<SalePackageDataBase>();



    private void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CheckCashItemCountAnsPacketId, CheckCashItemCountAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_BuyPackageItemAnsPacketId, BuyPackageItemAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_BillingPurchaseAnsPacketId, BillingPurchaseAnsPacketHandler);

        // ESC behaves like the close button and returns true to mark it handled.
        ESCHandler.SetESCHandler(gameObject, HandleESC);

        CloseListener.onClick = OnClickClose;
        TodayOffCheckListener.onClick = OnClickTodayOffCheck;
        RevocationDetailListener.onClick = OnClickRevocationDetail;
    }

    private bool HandleESC()
    {
        OnClickClose(null);
        return true;
    }

    private void UpdateUI()
    {
        // 애플 심사에서 철회절차 관련 문제를 지적하여 UI 처리 넣음.
        RevocationRoot.SafeSetActive(PatchConfig.IsApproval == false);

        // The SDK flag decides visibility only when the root is active in the hierarchy, which
        // needs approval mode off and active parents.
        if (RevocationRoot.gameObject.activeInHierarchy == true)
        {
            bool enableRevocation = SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_REVOCATION_UI);
            RevocationRoot.gameObject.SetActive(enableRevocation);
        }

        // With an empty list nothing below changes, so the previous layout stays.
        if (mPackageDataList.Count > 0)
        {
            SalePackageDataBase packageData = mPackageDataList[0];

            // 오늘 그만 보기
            TodayOffCheckRoot.SafeSetActive(packageData.TodayNoMore == TodayNoMore.USE);

            // 패키지 타입(FullBundle, ListBundle)
            bool fullBundle = GShopHelper.IsFullSizeShopCategory(packageData.UICategory);
            // The layout is chosen by UI category. Width is set before the anchors reset, so the
            // close, today-off and revocation widgets re-anchor to the new width.
            if (fullBundle == true)
            {
                Background.width = 998; // 472 + 34 + 472 + 20(Inset)
                CloseRoot.ResetAndUpdateAnchors();
                TodayOffCheckRoot.ResetAndUpdateAnchors();
                RevocationRoot.ResetAndUpdateAnchors();
                FullBundleData.gameObject.SetActive(true);
                ListBundleData.gameObject.SetActive(false);

                // In either layout the buy button calls OnClickBuy with this package.
                FullBundleData.SetData(packageData, GUIHelper.WebTextureType.PackagePopup, OnClickBuy);
            }
            else
            {
                //배경이 리스트형일 경우 사이즈 718
                Background.width = 718;
                CloseRoot.ResetAndUpdateAnchors();
                TodayOffCheckRoot.ResetAndUpdateAnchors();
                RevocationRoot.ResetAndUpdateAnchors();
                FullBundleData.gameObject.SetActive(false);
                ListBundleData.gameObject.SetActive(true);

                ListBundleData.SetData(packageData, GUIHelper.WebTextureType.PackagePopup, OnClickBuy);
            }
        }
    }

    private void CheckSequence()
    {
        // Refreshes every info table and redraws once it finishes. It is used on enable and on a
        // package sequence mismatch.
        TableDataMgr.Instance.UpdateAllInfoTable(delegate ()
        {
            UpdateUI();
        });
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PackagePopup;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData packagePopupData = pageData as PageData;
        // Keeps the caller's list object itself, which OnPostDisable later shortens.
        this.mPackageDataList = packagePopupData.PackageDataList;
        this.mPostProcess = packagePopupData.PostProcess;
    }

    public override void OnPostEnable()
    {
        UpdateUI();
        // Draws at once with the current data, then draws again after the tables are refreshed.
        CheckSequence();
    }

    public override void OnPostDisable()
    {
        GUIHelper.ClearWebTextureDic(GUIHelper.WebTextureType.PackagePopup);

        // Example: with three packages queued, disabling removes the first and pushes a popup
        // holding two; when one remains, the list is cleared and the callback runs. An empty list
        // does nothing.
        if (mPackageDataList.Count > 1)
        {
            mPackageDataList.RemoveAt(0);

            PageData packagePopupData = new PageData(mPackageDataList, mPostProcess);
            M2.UI.PushAdditivePage(UIPageKind.Page_PackagePopup, packagePopupData);
        }
        else if (mPackageDataList.Count == 1)
        {
            mPackageDataList.Clear();

            if (mPostProcess != null)
                mPostProcess();
        }
    }

    public override UIEventListener.VoidDelegate GetDisableAreaDelegate()
    {
        return OnClickClose;
    }

    private void OnClickClose(GameObject obj)
    {
        // ONLY_CLOSE packages ask for confirmation first; the positive button marks the package
        // off for today and then closes, while cancelling leaves the popup open.
        if (this.mPackageDataList.Count > 0 && this.mPackageDataList[0].TodayNoMore == TodayNoMore.ONLY_CLOSE)
        {
            SystemDialogData.Create(M2StrID.PACKAGE_POPUP_CLOSE_NOTIFY, DialogButtonType.TWO_BUTTON)
                .SetPositiveListener(delegate(GameObject gameObj)
            {
                Player.Instance.SetTodayOffPackage(this.mPackageDataList[0], false);
                M2.UI.PopAdditivePage(UIPageKind.Page_PackagePopup);
            }
            ).Show(false);
        }
        else
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_PackagePopup);
        }
	}

	private void OnClickTodayOffCheck(GameObject obj)
	{
		// Reads index 0 directly; the button's root is only shown when the front package uses
		// TodayNoMore.USE.
		Player.Instance.SetTodayOffPackage(this.mPackageDataList[0], false);
		M2.UI.PopAdditivePage(UIPageKind.Page_PackagePopup);
	}

	private void OnClickRevocationDetail(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Revocation, null);
	}

	private void OnClickBuy(SalePackageDataBase data)
	{
        // The product key is recorded before either purchase path starts.
        Player.Instance.PushCheckPurchasedPackageHash(data.ProductKey);

        if (GShopHelper.IsCoinPackageShopCategory(data.UICategory) == true)
        {
            GShopHelper.TryBuySaleCoinPackage(data, HandlePacket);
        }
        else
        {
            CGCheckCashItemCountReqPacket packet = new CGCheckCashItemCountReqPacket();

            // Sends the current package table sequence; when the answer reports
            // PACKAGE_SEQUENCE_DIFFRENT, the handler resyncs the tables.
            packet.SequenceNumber = TableDataMgr.Instance.GetCurrentSequence(InfoTableType.PACKAGE);
            packet.Id = data.Id;
            packet.ShopType = ShopType.PackageShop;

            GGameServer.Instance.Send(packet, null, null, null, -1, true);
        }
	}

	private void CheckCashItemCountAnsPacketHandler(PacketBase recvedPacket)
	{
		GCCheckCashItemCountAnsPacket packet = recvedPacket as GCCheckCashItemCountAnsPacket;

		// Only a sequence mismatch is handled; other codes are ignored here.
		switch (packet.ErrorCode)
		{
			case ContentsErrorCode.PACKAGE_SEQUENCE_DIFFRENT:
				{
					CheckSequence();
				}
				break;
		}
	}

	private void BuyPackageItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCBuyPackageItemAnsPacket packet = recvedPacket as GCBuyPackageItemAnsPacket;

		// Both the package buy answer and the billing answer close the popup only on success.
		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			M2.UI.PopAdditivePage(UIPageKind.Page_PackagePopup);
		}
	}

    private void BillingPurchaseAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBillingPurchaseAnsPacket packet = recvedPacket as GCBillingPurchaseAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.NONE)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_PackagePopup);
        }
    }

    /// <summary>
    /// Callback for the coin-package path: it scans the batched result list and handles only VIP
    /// package answers.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket resultPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < resultPacket.ResultList.Count; ++i)
        {
            PacketBase packet = resultPacket.ResultList[i];

            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_BuyVIPPackageAnsPacketId:
                    BuyVIPPackageAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void BuyVIPPackageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyVIPPackageAnsPacket packet = recvedPacket as GCBuyVIPPackageAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.NONE)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_PackagePopup);
        }
        else if (packet.ErrorCode == ContentsErrorCode.PACKAGE_SEQUENCE_DIFFRENT)
        {
            CheckSequence();
        }
    }
}
