/*
 * Shows the discounted item for the day selected on a 7-day event page. UpdateUI looks up the
 * player's shop item for PageView.CurrentDay and fills a pooled reward slot, the item name, and
 * the original and sale magic-stone prices. It then starts a coroutine that refreshes the
 * remaining-time label and the dimmed overlay once per second. The reward slot is created lazily
 * through RewardSlot, and pressing it shows a tooltip for ShopItem.Reward. UpdateUI has to be
 * called again whenever the selected day changes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;

public class UIQuest7DayEventSaleItemInfo : UseUIPool
{
    // UI
    private UISlot mRewardSlot;
    /// <summary>
    /// Created on first access, so the pool is set up only when the slot is first needed, not on
    /// load.
    /// </summary>
    public UISlot RewardSlot
    {
        get
        {
            if (mRewardSlot == null)
                SetPool();
            return mRewardSlot;
        }
    }

    // Quest7DayEventPageView
    public PageQuest7DayEvent PageView;

    public UILabel TitleLabel;              // 할인 타이틀
    public UILabel RemainTimeLabel;         // 남은 시간
    public UILabel ItemName;                // 슬롯에 적용되어 있는 아이템 명 출력
    public Transform RewardSlotPos;
    public UIPoint Value;           // 기존가격
    public UIPoint Cost;            // 할인가격
    public GameObject Dimmed;
    public UIEventListener BuyListener;
    
    // 보장해주는 Data
    [NonSerialized] public Event7DaysShopItem ShopItem;

    public override void SetPool()
    {
        UIMgr.Instance.SetPool(ref mRewardSlot, this, RewardSlotPos, SetSlotsPostProcess);
    }

    // UI Pool init
    private void SetSlotsPostProcess(UISlot slot)
    {
        slot.Listener.onPress = OnPressRewardSlot;
    }

    /// <summary>
    /// ShopItem stays null until UpdateUI has found an item for the current day, so a press before
    /// that does nothing.
    /// </summary>
    private void OnPressRewardSlot(GameObject obj, bool state)
    {
        if (ShopItem == null)
            return;

        if (ShopItem != null && ShopItem.Reward != null)
        {
            GShopHelper.ShowToolTipByRewardObject(obj, state, ShopItem.Reward);
        }
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mRewardSlot);
    }

    //-----------------------------------------------------------------------------------
    // Update UI
    public void UpdateUI()
    {
        // Stops the previous day's timer, so only one Co_EventTimer writes to RemainTimeLabel and
        // Dimmed at a time.
        StopAllCoroutines();

        //할인 타이틀
        TitleLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_QUEST_7DAY_EVENT_SPECIAL_TAB_SUB_TITLE, PageView.CurrentDay);

        int index = Player.Instance.Quest7DayEventShopItemList.FindIndex(x => x.Day == PageView.CurrentDay);
        // When no shop item exists for the day, the method returns after setting the title.
        // ShopItem and the slot keep what the last successful call set, and no timer is started.
        if (index <= -1)
        {
            return;
        }

        ShopItem = Player.Instance.Quest7DayEventShopItemList[index];

        GShopHelper.SetRewardSlotByRewardObject(ShopItem.Reward, RewardSlot, ItemName);

        // The event group row for the day supplies the pre-sale price shown in Value; the sale
        // price comes from the reward itself.
        Quest_7day_Event_Group_Data data = M2TableDB.Quest_7day_Event_Group.GetDataByID(PageView.CurrentDay);
        //예전 가격
        Value.SetValue(ItemCategory.MAGICSTONE, (int)data.SHOW_SALE_EVENT_COST, false);
        //세일 가격
        Cost.SetValue(ItemCategory.MAGICSTONE, ShopItem.Reward.Price, true);

        // The sold-out flag is read once here, so if it changes later the view only reflects it on
        // the next UpdateUI.
        StartCoroutine(Co_EventTimer(ShopItem.Reward.SoldOut));
    }

    private IEnumerator Co_EventTimer(bool isSoldOut)
    {
        // A sold-out item gets a fixed label and stays dimmed, and the coroutine ends at once
        // without looping.
        if (isSoldOut)
        {
            RemainTimeLabel.text = M2Util.OutputString(M2StrID.RANDOM_SHOP_SOLD_OUT, StringType.UI, true);
            Dimmed.SetActive(true);
        }
        else
        {
            DateTime startedDate = Player.Instance.GetQuestEvent7StartedDate();
            //출력
            while(true)
            {
                // The play day is read again on every tick so the view moves to the next state as
                // days pass.
                int eventDay = Player.Instance.GetQuestEvent7PlayDay();
                // Past day 21 the whole event has ended; the label switches to the end text and
                // the loop stops.
                if (eventDay > 21)
                {
                    RemainTimeLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_EVENT_END, StringType.UI, true);
                    Dimmed.SetActive(true);
                    break;
                }

                // The day is unlocked once the play day reaches it. The countdown always targets
                // the start date plus 21 days, whichever day is selected: an event started on the
                // 1st counts down to the 22nd for every day.
                if(eventDay >= PageView.CurrentDay)
                {
                    DateTime endDate = startedDate.AddDays(21);
                    RemainTimeLabel.text = GUIHelper.GetTimeStringDetailDay_Remain(endDate);
                    Dimmed.SetActive(false);
                }
                else
                {
                    // A day not yet reached is dimmed, and the label shows which day it opens on.
                    RemainTimeLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_QUEST_7DAY_EVENT_PROGRESS_DAY, PageView.CurrentDay);
                    Dimmed.SetActive(true);
                }
                
                yield return new WaitForSeconds(1.0f);
            }
        }
    }
}
