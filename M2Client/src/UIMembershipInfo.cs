/*
 * Shows one membership offer card: fixed texts and an image keyed by the membership type's name,
 * plus a price or status line that depends on whether the player may buy it. Init binds the owning
 * page and the type, SetData supplies the sale package, and UpdateUI should follow. Without sale
 * data, UpdateUI shows only a zero remaining time and an empty price. While the player holds the
 * membership, a coroutine refreshes the remaining time each second and asks the page to update
 * once it runs out.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using SytaVia;

public class UIMembershipInfo : MonoBehaviour
{
    public UILabel Desc;
    public UILabel Title;
    public UILabel RemainTime;
    public UILabel Benefit;
    public UILabel Price;
    public UITexture Image;
    public UIEventListener BuyButtonListener;

    SalePackageData mSaleData;
    PageMembership mPageView;
    MembershipType mType;

    /// <summary>
    /// Drops the texture reference while the card is disabled; UpdateFixedUI loads it again.
    /// </summary>
    void OnDisable()
    {
        Image.mainTexture = null;
    }
    
    public void Init(PageMembership pageView, MembershipType type)
    {
        mPageView = pageView;
        mType = type;
    }

    public void SetMembershipType(MembershipType type)
    {
        mType = type;
    }

    public string GetMembershipTypeName()
    {
        return mType.ToString();
    }

    public void SetData(SytaVia.SalePackageData saleData)
    {
        mSaleData = saleData;
    }

    public void SetBuyListener(UIEventListener.VoidDelegate onClick)
    {
        BuyButtonListener.onClick = onClick;
    }

    /// <summary>
    /// The type's ToString name selects both the Membership table row and the UI string keys; for a
    /// type named X the title key is CODE_MEMBERSHIP_TITLE_X.
    /// </summary>
    public void UpdateFixedUI()
    {
        Desc.text = string.Empty;
        Title.text = string.Empty;
        Benefit.text = string.Empty;

        var modelName = GetMembershipTypeName();
        var membershipData = M2TableDB.Membership.GetDataByITEM_NAME(modelName);
        Image.mainTexture = LocalizeMgr.Instance.LoadTexture(membershipData.SALE_PACKAGE_ICON, OptionData.Instance.SelectLanguage);
        
        var descKey = string.Format("CODE_MEMBERSHIP_DESC_{0}", modelName);
        Desc.text = M2Util.OutputString(descKey, StringType.UI);

        var titleKey = string.Format("CODE_MEMBERSHIP_TITLE_{0}", modelName);
        Title.text = M2Util.OutputString(titleKey, StringType.UI);

        var packageKey = string.Format("CODE_MEMBERSHIP_BENEFIT_{0}", modelName);
        Benefit.text = M2Util.OutputString(packageKey, StringType.UI);
    }

    public void UpdateUI()
    {
        // Stops any earlier timer so repeated UpdateUI calls never run two countdowns at once.
        StopAllCoroutines();
        Price.text = string.Empty;
        RemainTime.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_MEMBERSHIP_REMAIN_TIME_VALUE, 0, 0, 0, 0);
        
        if (mSaleData == null)
            return;

        if (Player.Instance.IsPurchasableMembership(mType))
        {
            // The price is stored in hundredths and printed with group separators and up to two
            // decimals: 499 gives 4.99, 1000 gives 10, 123450 gives 1,234.5.
            float price = mSaleData.Price / (float)100;
            Price.text = string.Format("[b]{0} {1:#,0.##}[/b]", Player.Instance.GetCurrency(), price);

            GUIHelper.UpdateButtonEnable(BuyButtonListener, true, true);
        }
        else
        {
            if (Player.Instance.HasMembership(mType))
            {
                Price.text = M2Util.OutputString(M2StrID.RANDOM_SHOP_SOLD_OUT, StringType.UI);

                // Owned membership: the card shows sold out and starts the countdown; the buy
                // button is disabled in both non-purchasable cases below.
                StartCoroutine(Co_Timer());
            }
            else
            {
                Price.text = M2Util.OutputString(M2StrID.VIP_SHOP_CANNOT_PURCHASE, StringType.UI);
            }

            GUIHelper.UpdateButtonEnable(BuyButtonListener, false, true);
        }
    }

    /// <summary>
    /// Ticks once per second until the remaining time is zero or negative, then refreshes the whole
    /// page and stops.
    /// </summary>
    IEnumerator Co_Timer()
    {
        var waitForSec = new WaitForSeconds(1f);
        while (true)
        {
            var remainTime = Player.Instance.GetMembershipRemainTime(mType);
            if( remainTime <= TimeSpan.Zero)
            {
                mPageView.UpdateUI();
                yield break;
            }

            RemainTime.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_MEMBERSHIP_REMAIN_TIME_VALUE, remainTime.Days, remainTime.Hours, remainTime.Minutes, remainTime.Seconds);

            yield return waitForSec;
        }
    }
}
