/*
 * Tracks an event key item's amount and its refill rule, read from the Event_Key row that matches
 * the item's name. For realtime refill types, the current count is derived from the stored amount,
 * a reference UTC time, a refill interval in minutes and a current max. That max is the table max
 * after an operation-event adjustment, plus a VIP bonus for two named keys. For other types, the
 * stored amount is returned as is. The regen-time methods either compute a time from the reference
 * time or return a reset time kept on the player.
 */
using System;
using SytaVia;
using UnityEngine;
using M2;

namespace M2Client
{
    public class EventKeyData 
    {
        public DateTime StandardUtcTime;
        public M2Int Amount;
        public RefillType RefillType;
        public M2Int RefillMin;
        public bool VipAddCount;
        
        private Item_Data mItemData;
        private readonly M2Int mTableMaxCount;
        private readonly M2Int mItemTableId;

        public EventKeyData(int itemId, int amount)
        {
            Amount = amount;
            mItemTableId = itemId;

            mItemData = M2TableDB.Item.GetDataByID(itemId);
            // When there is no item row, RefillType, RefillMin, VipAddCount and the table max keep
            // their default values.
            if (mItemData != null && mItemData.ID > 0)
            {
                Event_Key_Data eventKeyData = M2TableDB.Event_Key.GetDataByKEY_ITEM(mItemData.NAME);

                // A REFILL_TYPE that cannot be parsed falls back to ADVANCE_DAY.
                RefillType = eventKeyData.REFILL_TYPE.ToEnumFast<RefillType>(RefillType.ADVANCE_DAY);
                RefillMin = eventKeyData.REFILL_MIN;
                VipAddCount = eventKeyData.VIP_ADD_COUNT.ToBool();
                mTableMaxCount = eventKeyData.MAX_COUNT;
            }
        }

        /// <summary>
        /// Chains to the item-id constructor to get the table fields, then stores the reference UTC
        /// time. Amount is reassigned with the same value it already had.
        /// </summary>
        public EventKeyData(int itemId, RechargeAsset rechargeAsset) : this(itemId, rechargeAsset.Amount)
        {
            StandardUtcTime = rechargeAsset.UtcTime;
            Amount = rechargeAsset.Amount;
        }
        
        public int CurrentCount
        {
            get
            {
                if (RefillType == RefillType.REALTIME_RECHARGE || RefillType == RefillType.REALTIME_CHARGE)
                {
                    // Hands the count to Util, passing the stored amount, the current max, the
                    // refill interval, the reference time and the current time.
                    return Util.GetRechargeAssetCountMin(Amount, CurrentMaxCount, RefillMin, StandardUtcTime, TimeUtil.GetCurrentDateTime());
                }
                else
                {
                    return Amount;
                }
            }
        }

        public int CurrentMaxCount
        {
            get
            {
                // Starts from the table max run through the EVT36 operation-event calculation for
                // this item id. A VIP bonus is added only for the two key names checked below.
                int calculated = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.EVT36, mTableMaxCount, new EventKeyOperationEventParam((int)mItemTableId));
                if (mItemData != null)
                {
                    if (mItemData.NAME == "REALTIME_1VS1_KEY_01")
                        calculated += VipSystem.Instance.GetAddValue(VIPPowerType._1VS1_KEY_MAX_, mTableMaxCount);
                    else if( mItemData.NAME == "REALTIME_3VS3_KEY_01")
                        calculated += VipSystem.Instance.GetAddValue(VIPPowerType._3VS3_KEY_MAX_, mTableMaxCount);
                }
                return calculated;
            }
        }

        public int GetTableMaxCount()
        {
            return mTableMaxCount;
        }

        public bool IsEnoughCount(int cost)
        {
            // For example, a cost of 3 with CurrentCount 3 is enough, while a cost of 4 is not.
            return cost <= CurrentCount;
        }

        /// <summary>
        /// 리필 시점 계산
        /// </summary>
        public DateTime GetNextRegenTime()
        {
            if (RefillType == RefillType.REALTIME_RECHARGE || RefillType == RefillType.REALTIME_CHARGE)
            {
                // The next refill is the reference time plus (count + 1) intervals. For example, a
                // count of 2 with RefillMin 30 gives the reference time plus 90 minutes.
                return StandardUtcTime.AddMinutes((CurrentCount + 1) * RefillMin);
            }
            else if (RefillType == RefillType.ADVANCE_DAY)
            {
                return Player.Instance.GetResetTimeCount(ResetTimeCountType.EVENT_KEY_DAY_REFILL);
            }
            else if (RefillType == RefillType.NEW_3DAY)
            {
                return Player.Instance.GetResetTimeCount(ResetTimeCountType.EVENT_KEY_3DAY_REFILL);
            }
            else
            {
                // Any refill type not matched above falls through to the weekly reset time.
                return Player.Instance.GetResetTimeCount(ResetTimeCountType.EVENT_KEY_WEEK_REFILL);
            }
        }

        public DateTime GetFullRegenTime()
        {
            if (RefillType == RefillType.REALTIME_RECHARGE || RefillType == RefillType.REALTIME_CHARGE)
            {
                // A full refill is the reference time plus max intervals. For example, a max of 5
                // with RefillMin 30 gives plus 150 minutes. Non-realtime types return the same
                // reset times as GetNextRegenTime.
                return StandardUtcTime.AddMinutes(CurrentMaxCount * RefillMin);
            }
            else if (RefillType == RefillType.ADVANCE_DAY)
            {
                return Player.Instance.GetResetTimeCount(ResetTimeCountType.EVENT_KEY_DAY_REFILL);
            }
            else if (RefillType == RefillType.NEW_3DAY)
            {
                return Player.Instance.GetResetTimeCount(ResetTimeCountType.EVENT_KEY_3DAY_REFILL);
            }
            else
            {
                return Player.Instance.GetResetTimeCount(ResetTimeCountType.EVENT_KEY_WEEK_REFILL);
            }
        }
    }
}
