/*
 * Sells the week and month membership cards and shows the time left on the current membership.
 * UpdateFixedUI clears both buy buttons and loads the card images. UpdateShopItem then scans the
 * package table and gives each card its price text and click handler. CheckSequence repeats both
 * steps after the info tables refresh. A click sends a check-count request, and a
 * CAN_NOT_BUY_SHOPITEM answer triggers another table refresh.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;

public class PageGoddessMembership : PageViewWithPageWindow
{
    public UILabel RemainTimer;

    public UITexture WeekCard;
    public UITexture MonthCard;

    public UILabel WeekBuyButton;
    public UILabel MonthBuyButton;

    public UIEventListener WeekBuyButtonListener;
    public UIEventListener MonthBuyButtonListener;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_GoddessMembership;
    }

    public override void OnPostEnable()
    {
        UpdateFixedUI();

        UpdateShopItem();

        CheckSequence();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            // Closing pops this page from the additive page stack.
            return (obj) => {
                M2.UI.PopAdditivePage(UIPageKind.Page_GoddessMembership);
            };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.GODDESS_MEMBERSHIP_TITLE);
        }
    }

    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CheckCashItemCountAnsPacketId, CheckCashItemCountAnsPacketHandler);
    }

    void CheckSequence()
    {
        TableDataMgr.Instance.UpdateAllInfoTable(() =>
        {
            UpdateFixedUI();
            UpdateShopItem();
        });
    }

    /// <summary>
    /// For each package, only the first GODDESS_CARD function counts: the break stops the scan
    /// after it. StrValue[0] is compared to the enum name to choose the card, and unmatched names
    /// are ignored. If several packages match one card, the last one in enumeration order wins.
    /// Price is stored in hundredths: 1999 shows as 19.99 and 2000 as 20, because of the #,0.##
    /// format.
    /// </summary>
    void UpdateShopItem()
    {
        var table = TableDataMgr.Instance.SalePackageTable;
        var enumrator = table.GetEnumerator();
        while (enumrator.MoveNext())
        {
            SytaVia.SalePackageData data = enumrator.Current.Value;
            for(int j = 0; j < data.Function.Count; ++j)
            {
                if (data.Function[j].Function == ShopFunctionType.GODDESS_CARD)
                {
                    string price = string.Empty;
                    float tmpPrice = data.Price / 100.0f;
                    price = string.Format("{0} {1:#,0.##}", Player.Instance.GetCurrency(), tmpPrice);
                    if (data.Function[j].StrValue[0] == GoddessType.WEEK_CARD.ToString())
                    {
                        WeekBuyButton.text = price;
                        // The lambda captures data, which is declared inside the loop, so each
                        // button keeps its own package.
                        WeekBuyButtonListener.onClick = (obj) => { OnClickBuy(data); };
                    }
                    else if (data.Function[j].StrValue[0] == GoddessType.MONTH_CARD.ToString())
                    {
                        MonthBuyButton.text = price;
                        MonthBuyButtonListener.onClick = (obj) => { OnClickBuy(data); };
                    }
                    break;
                }
            }
        }
    }

    void UpdateFixedUI()
    {
        // Cleared first so a card with no matching package shows no price and cannot be clicked.
        WeekBuyButton.text = string.Empty;
        MonthBuyButton.text = string.Empty;
        WeekBuyButtonListener.onClick = null;
        MonthBuyButtonListener.onClick = null;

        var Goddess_data = Player.Instance.GetGoddessSetTableData();
        WeekCard.mainTexture = LocalizeMgr.Instance.LoadTexture(Goddess_data.SALE_PACKAGE_ICON[0]);
        MonthCard.mainTexture = LocalizeMgr.Instance.LoadTexture(Goddess_data.SALE_PACKAGE_ICON[1]);
    }

    void Update()
    {
        // Recomputed every frame. Days are the whole part of TotalDays, followed by the hours,
        // minutes and seconds components.
        TimeSpan dt = TimeUtil.GetDiffRemainTime(Player.Instance.GoddessExpireTime);
        RemainTimer.text = M2Util.OutputStringFormat(M2StrID.GODDESS_MEMBERSHIP_REMAINTIME,
                                                    (int)dt.TotalDays, dt.Hours, dt.Minutes, dt.Seconds);
    }

    void OnClickBuy(SytaVia.SaleDataBase saleData)
    {
        // The local purchase check runs first. The request carries the client's current PACKAGE
        // table sequence number along with the sale ID and shop type.
        if (!Player.Instance.IsPurchaseableShopItem(saleData))
        {
            return;
        }

        CGCheckCashItemCountReqPacket packet = new CGCheckCashItemCountReqPacket();
        packet.SequenceNumber = TableDataMgr.Instance.GetCurrentSequence(InfoTableType.PACKAGE);
        packet.Id = saleData.Id;
        packet.ShopType = saleData.ShopType;
        GGameServer.Instance.Send(packet);
        
    }


    void CheckCashItemCountAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCheckCashItemCountAnsPacket packet = recvedPacket as GCCheckCashItemCountAnsPacket;
        // Only this error code is handled here; all other answers to the check are ignored by this
        // page.
        if (packet.ErrorCode == ContentsErrorCode.CAN_NOT_BUY_SHOPITEM)
            //상품 데이터가 틀림
        {
            CheckSequence();
        }
    }
}
