/*
 * Shows a currency or item cost in one label, either as the required amount alone or as
 * owned/required, and colours it red when the player holds less than the requirement. SetValue
 * records the category, table id and amounts, reads the owned amount from Player, then lets
 * SetValueColor build the text. The packet handler registered in Awake refreshes the owned amount
 * and colour when a successful asset notice for the same category arrives. It does this only for
 * labels set up with checkEnough.
 */
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using UnityEngine;

// 골드, 다이아, 달러 등등
// 인벤 내에서는 각자의 알맞는 UI에서 사용하고 있음.
//
public class UIPropertyGoodsLabel : MonoBehaviour
{
    public UILabel ValueLabel;

    /// <summary>
    /// Reset restores this same -1 value.
    /// </summary>
    ItemCategory mCurrentGoodsItemCategory = (ItemCategory)(-1);

    bool mCurrentCheckEnough = false;
    bool mViewAmount = false;

    /// <summary>
    /// Table id used by the item and event-key cases in GetAmount. Reset leaves it unchanged, and
    /// every SetValue call with a category overwrites it.
    /// </summary>
    int mPlayerPropertyItemTableId;
    
    // amount: 보유재화, value: 사용하려는 아이템이 요구하는 재화
    long mAmount = 0;
    long mRequireAmount = 0;

    #region Monobehavior Implements
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
    }
    #endregion

    public void Reset()
    {
        mAmount = 0;          
        ValueLabel.text = string.Empty;
        mRequireAmount = 0;   
        mCurrentGoodsItemCategory = (ItemCategory)(-1);
        mCurrentCheckEnough = false;
        mViewAmount = false;
    }

    /// <summary>
    /// Reset runs first so no flag from an earlier use carries over. The zero text written below is
    /// always replaced by SetValueColor. Without checkEnough, the enough flag passed on is true, so
    /// the label is drawn white.
    /// </summary>
    public void SetValue(ItemCategory type, int itemTableId, int require, bool checkEnough = false, bool viewAmount = false)
    {
        Reset();
        
        mRequireAmount = require;
        mCurrentGoodsItemCategory = type;
        mPlayerPropertyItemTableId = itemTableId;
        mCurrentCheckEnough = checkEnough;
        mViewAmount = viewAmount;

        mAmount = GetAmount();

        ValueLabel.text = GUIHelper.GetLabelByNumberFormat(0);

        SetValueColor(!mCurrentCheckEnough || IsEnough());
    }

    /// <summary>
    /// Plain text mode shows the string as given, or 0 when it is null, empty or zero, in white.
    /// Reset has cleared checkEnough, so later asset packets leave this text alone.
    /// </summary>
    public void SetValue(string value)
    {
        Reset();
        
        if (value.IsNullOrEmtpyOrZero())
            ValueLabel.text = "0";
        else
            ValueLabel.text = value;

        GUIHelper.UpdateLabelColor(ValueLabel, Color.white);
    }

    /// <summary>
    /// With mViewAmount, the text reads owned/required with only the owned part coloured. For
    /// example, with 1200 owned and 1500 required, the owned figure is red and followed by /1500.
    /// Otherwise only the required amount is shown, coloured by the same flag.
    /// </summary>
    public void SetValueColor(bool enough)
    {
        if (mViewAmount)
        {
            ValueLabel.text = GUIHelper.GetLabelByNumberFormat(mAmount);
            if (!enough)
            {
                ValueLabel.text =
                    string.Format("{0:n0}/{1}", GUIHelper.GetColoredString(ValueLabel.text, Color.red), mRequireAmount);
            }
            else
            {
                ValueLabel.text =
                    string.Format("{0:n0}/{1}", GUIHelper.GetColoredString(ValueLabel.text, Color.white), mRequireAmount);
            }
        }
        else
        {
            ValueLabel.text = GUIHelper.GetLabelByNumberFormat(mRequireAmount);
            if (!enough)
            {
                ValueLabel.text =
                    $"{GUIHelper.GetColoredString(ValueLabel.text, Color.red)}";
            }
            else
            {
                ValueLabel.text =
                    $"{GUIHelper.GetColoredString(ValueLabel.text, Color.white)}";
            }
        }
    }

    #region Protected Method
    /// <summary>
    /// Asset categories read the player's total for the category itself. Coupon and ticket
    /// categories read the count for the stored item table id. Event keys read the event key count
    /// for that id. Every other category yields 0.
    /// </summary>
    int GetAmount()
    {
        int tempAmount = 0;

        switch (mCurrentGoodsItemCategory)
        {
            // 자신의 재화량을 가져옴
            case ItemCategory.RUBIT:
            case ItemCategory.ENERGY:
            case ItemCategory.ENERGY_BATTLE:
            case ItemCategory.PC_BANK_MONEY:
            case ItemCategory.PC_BANK_ESPER:
            case ItemCategory.ESPER:
            case ItemCategory.ENERGY_BOOSTER:
            case ItemCategory.QUESTPOINT:
            case ItemCategory.CLIENT_PRESENTPOINT:
            case ItemCategory.PORTRAIL_POINT:
                tempAmount = Player.Instance.GetAsset(mCurrentGoodsItemCategory);
                break;

            case ItemCategory.CHANGE_RACE_ITEM:
            case ItemCategory.RENAME_COUPON:
            case ItemCategory.CHANGE_SEX_ITEM:
            case ItemCategory.RENAME_FACTION:
            case ItemCategory.FACTION_CHANGE_TICKET:
            case ItemCategory.ETHER_SYNTHESIS_BONUS_RATE_ITEM:
            case ItemCategory.GACHA_COUPON:
            case ItemCategory.EXTRA_GACHA_COUPON:
            case ItemCategory.GOLD_GACHA_COUPON:
            case ItemCategory.RENAME_GUILD:
            case ItemCategory.HOLD_RESET_TICKET:
            case ItemCategory.VIP_RESET_COUPON:
            case ItemCategory.ITEM_CONVERT_COUPON:
            case ItemCategory.BASE_RESOURCE_CONVERT_COUPON:
            case ItemCategory.QUEST_CONVERT_COUPON:
            case ItemCategory.HEROUP_TICKET:
            case ItemCategory.ETHER_PIECE_UPGRADE_COUPON:
                tempAmount = Player.Instance.GetAsset(mPlayerPropertyItemTableId);               
                break;

            // 이벤트 재화량을 가져옴
            case ItemCategory.EVENT_KEY:
                tempAmount = Player.Instance.GetEventKeyCurrentCount(mPlayerPropertyItemTableId);
                break;

            default:
                break;
        }

        return tempAmount;
    }

    bool IsEnough()
    {
        // Equal amounts count as enough.
        return mAmount >= mRequireAmount;
    }

    void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Labels set up without checkEnough ignore asset notices entirely.
        if (mCurrentCheckEnough == false)
            return;

        var res = recvedPacket as GCPlayerAssetNotifyPacket;
        if (res.List == null)
            return;

        for (int i = 0; i < res.List.Count; ++i)
        {
            // Only successful entries for the shown category trigger a refresh. The new amount is
            // re-read from Player, not taken from the packet entry.
            if (res.List[i].ErrorCode == (short)ContentsErrorCode.SUCCESS)
            {
                if (res.List[i].ItemCategory == mCurrentGoodsItemCategory)
                {
                    mAmount = GetAmount();
                    SetValueColor(IsEnough());
                }
            }
        }
    }
    #endregion
}
