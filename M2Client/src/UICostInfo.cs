/*
 * Drives a top-bar cost widget for the item set as the current cost. It handles AP and event-item
 * costs and hides itself for any other category. SetMiniInfoData stores the item row and calls
 * UpdateMiniInfoUI, which stops earlier coroutines, wires the click and press handlers, and starts
 * a per-frame loop that keeps the count and regen-time labels current. AP changes can be queued
 * with ReserveApEffect and flushed as one summed floating number by ShowReservedApEffect; OnEnable
 * discards the queue. The stored item row is shared by the refresh, the buy-click handler and the
 * tooltip handler.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UICostInfo : MonoBehaviour
{
    public UIPoint CostPoint;
    public UILabel CostLabel;
    public UILabel UserAPRegenLeftTimeLabel;
    public HUDText CostEffectLabel;
    public UIEventListener CostOnClickListener;
    public UIEventListener PointListener;

    /// <summary>
    /// Pending AP deltas from ReserveApEffect; ShowReservedApEffect sums and clears them, and they
    /// are also cleared on every enable.
    /// </summary>
    private List<int> mReserveApEffectList = new List<int>();

    /// <summary>
    /// Item row whose category picks the display mode; set by SetMiniInfoData and read by the
    /// refresh, buy and tooltip handlers.
    /// </summary>
    private Item_Data mCurrentCostItemTableData = null;

    void OnEnable()
    {
        // Each enable drops deltas queued while the widget was hidden and hides the floating
        // label.
        ResetEffect();
    }

    public void SetBuyEventListenerVisible(bool visible)
    {
        // With no click handler the button is hidden even when visible is true.
        if (null == CostOnClickListener.onClick)
        {
            CostOnClickListener.gameObject.SetActive(false);
            return;
        }
        CostOnClickListener.gameObject.SetActive(visible);
    }

    public void ResetEffect()
    {
        mReserveApEffectList.Clear();
        CostEffectLabel.gameObject.SetActive(false);
    }

    public void SetMiniInfoData(BasePlayer player, Item_Data itemTableData)
    {
        mCurrentCostItemTableData = itemTableData;
        UpdateMiniInfoUI(player);
    }

    public void UpdateMiniInfoUI(BasePlayer player)
    {
        // Unity cannot start coroutines on an inactive object, so the refresh is skipped until the
        // widget is shown and this is called again.
        if (false == gameObject.activeInHierarchy)
        {
            return;
        }
        // Ends the previous display loop so repeated calls never leave two loops writing the same
        // labels; the floating AP effect runs on CostEffectLabel and is not stopped here.
        StopAllCoroutines();
        SytaVia.ItemCategory costCategory = (SytaVia.ItemCategory)(-1);
        if (GItemHelper.TryGetItemTableCategory(mCurrentCostItemTableData, out costCategory))
        {
            // Only AP and EVENT_ITEM show the point; any other category hides it and leaves the
            // handlers as they were.
            CostPoint.SafeSetActive(IsShowTopBarCost(costCategory));

            if (costCategory == SytaVia.ItemCategory.AP)
            {
                SetBuyEventListenerVisible(true);
                CostPoint.SetIcon(costCategory, string.Empty);
                CostOnClickListener.onClick = OnClickBuyAp;

                PointListener.onPress = OnPressToolTip;
                StartCoroutine(UpdateApDisplay());
            }
            else if (costCategory == SytaVia.ItemCategory.EVENT_ITEM)
            {
                string name = mCurrentCostItemTableData.NAME;
                M2Client.EventKeyData evData = Player.Instance.GetEventKeyData(name);
                // Without event-key data for this item the widget hides and clears both handlers,
                // so callbacks wired for an earlier item no longer fire.
                if (null == evData)
                {
                    CostPoint.SafeSetActive(false);
                    CostOnClickListener.onClick = null;
                    PointListener.onPress = null;
                    return;
                }

                // The buy button appears only when the held count is 0 or less and the current
                // additive page is not Page_BuyCustom; otherwise the click handler is cleared
                // before the visibility call.
                bool showBuyButton = evData.CurrentCount <= 0 && M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_BuyCustom;

                if (false == showBuyButton)
                {
                    CostOnClickListener.onClick = null;
                }
                else
                {
                    CostOnClickListener.onClick = OnClickBuyEventKey;
                }
                PointListener.onPress = OnPressToolTip;

                SetBuyEventListenerVisible(showBuyButton);
                CostPoint.SetIcon(costCategory, name);
                StartCoroutine(GUIHelper.UpdateEventKeyDisplay(CostLabel, UserAPRegenLeftTimeLabel, evData));
            }
        }
        else
        {
            CostPoint.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Loops once per frame until StopAllCoroutines ends it. It rebuilds the AP text only when
    /// current or max AP has changed, and while AP is below max it rewrites the regen countdown
    /// every frame. Both cached values start at -1, so the first frame always writes the label.
    /// </summary>
    public IEnumerator UpdateApDisplay()
    {
        StringBuilder sb = new StringBuilder();
        Player player = Player.Instance;
        int maxAp = -1;
        int currentAp = -1;
        while (true)
        {
            int newMaxAp = player.MaxAp;
            int newCurrentAp = player.CurrentAp;

            if ((newMaxAp != maxAp) || (newCurrentAp != currentAp))
            {
                maxAp = newMaxAp;
                currentAp = newCurrentAp;

                // One builder is reused; setting Length to 0 empties it before each format.
                sb.Length = 0;
                string fmt = M2Util.OutputString(M2StrID.AP_PP_FORMAT);
                string apColor = GUIHelper.GetApColor(currentAp, maxAp);
                CostLabel.text = sb.AppendFormat(fmt, apColor, currentAp, GUIHelper.GetVipColor(), maxAp).ToString();
            }

            if (currentAp < maxAp)
            {
                System.DateTime nextApRegenTime = player.NextApRegenTime;
                // Only the Minutes and Seconds parts of the span are printed, inside NGUI bold
                // tags; for example, 3 minutes 7 seconds left shows as [b]3:07[/b].
                System.TimeSpan remainedTime = nextApRegenTime - TimeUtil.GetCurrentDateTime();
                sb.Length = 0;

                if (null != UserAPRegenLeftTimeLabel)
                {
                    UserAPRegenLeftTimeLabel.text = sb.AppendFormat("[b]{0}:{1:00}[/b]", remainedTime.Minutes, remainedTime.Seconds).ToString();
                }
            }
            else
            {
                if (null != UserAPRegenLeftTimeLabel)
                {
                    UserAPRegenLeftTimeLabel.text = string.Empty;
                }
            }

            yield return null;
        }
    }

    public bool HasReserveApEffect()
    {
        return (mReserveApEffectList.Count > 0);
    }

    public bool IsShowTopBarCost(SytaVia.ItemCategory cost)
    {
        return (cost == SytaVia.ItemCategory.AP || cost == SytaVia.ItemCategory.EVENT_ITEM);
    }

    public void ReserveApEffect(int diff)
    {
        mReserveApEffectList.Add(diff);
    }

    public void ShowReservedApEffect()
    {
        // Sums every queued delta; for example, +5 and -3 give +2, shown in green. An empty queue
        // gives 0, which activates the label but adds no number.
        int sum = 0;
        for (int i = 0; i < mReserveApEffectList.Count; ++i)
        {
            sum += mReserveApEffectList[i];
        }
        // Cleared before the effect starts, so deltas reserved after this point wait for the next
        // flush.
        mReserveApEffectList.Clear();

        StartApEffect(sum);
    }

    /// <summary>
    /// Zero or negative deltas use red, positive green; skipped when this cost info is inactive in
    /// hierarchy (the label, which ResetEffect hides, is activated here).
    /// </summary>
    public void StartApEffect(int diff)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        Color color = (diff <= 0) ? Color.red : Color.green;
        CostEffectLabel.gameObject.SetActive(true);
        // Started on the label's own behaviour, so StopAllCoroutines in UpdateMiniInfoUI does not
        // cancel a pending effect.
        CostEffectLabel.StartCoroutine(Co_StartApEffect(diff, color, 0.5f, 0.1f));
    }

    private IEnumerator Co_StartApEffect(int diff, Color color, float stayDuration = 0.5f, float delay = 0.1f)
    {
        // A zero delta adds nothing; otherwise the delta goes to CostEffectLabel.Add after waiting
        // delay seconds.
        if (diff == 0)
        {
            yield break;
        }
        if (delay > 0.0f)
        {
            yield return new WaitForSeconds(delay);
        }
        CostEffectLabel.Add(diff, color, stayDuration);
    }

    private void OnClickBuyAp(GameObject obj)
    {
        // Closes both shop pages first. It then opens the AP recovery sale item directly if one
        // exists, otherwise the cash shop on its AP recovery category.
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
        M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

        SytaVia.SaleDataBase saleData = GShopHelper.GetApRecoverySaleData();
        if (saleData != null)
        {
            PageBuyShopItem.PageData pageData = new PageBuyShopItem.PageData(saleData);
            M2.UI.PushAdditivePage(UIPageKind.Page_BuyShopItem, pageData);
        }
        else
        {
            PageCashShop.PageData pageData = new PageCashShop.PageData(SytaVia.ShopCategoryType.SHOP_CATEGORY_AP_RECOVERY);
            M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData );
        }
    }

    private void OnClickBuyEventKey(GameObject obj)
    {
        Player.Instance.CheckEventKey(mCurrentCostItemTableData.NAME, true);
    }

    private void OnPressToolTip(GameObject obj, bool state)
    {
        UIPoint uiPoint = obj.GetComponent<UIPoint>();
        SytaVia.ItemCategory currencyCategory;
        if (GItemHelper.TryGetItemTableCategory(mCurrentCostItemTableData, out currencyCategory) == true)
        {
            // Categories other than AP and EVENT_ITEM leave the count at 0.
            int currentCount = 0;
            if (currencyCategory == SytaVia.ItemCategory.AP)
            {
                currentCount = Player.Instance.CurrentAp;
            }
            else if (currencyCategory == SytaVia.ItemCategory.EVENT_ITEM)
            {
                M2Client.EventKeyData evData = Player.Instance.GetEventKeyData(mCurrentCostItemTableData.NAME);
                currentCount = evData.CurrentCount;
            }

            // Passes state through, so the tooltip handling receives both press and release, along
            // with the item's table ID and the player's current count.
            M2.UI.OnPress(new M2ToolTip.GoodsTableIdData(
                    obj,
                    Player.Instance,
                    (int)mCurrentCostItemTableData.ID,
                    currentCount,
                    state
                    ));
        }
    }
}
