/*
 * Reads and updates a player's shop state held in mPcData: purchase and payment counts, free-item
 * and cost-change reset times, package receipt progress, and the time windows that decide whether
 * an item is shown or can be bought. Most lookups choose one of several per-shop dictionaries by
 * data.ShopType (cash, coin, package, VIP) and fall back to zero, false or DateTime.MinValue when
 * the product key has no entry. Shop behaviours come from the data.Function list, found by type
 * through GetShopFunctionIndex, with the Value, SubValue and StrValue slots holding their
 * parameters. For purchase-limited items, CheckPurchaseType starts a per-product countdown
 * coroutine, guarded by a flag dictionary. When the countdown reaches the reset time, it asks the
 * server for fresh shop info through SendShopItemInfoReqPacket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2Client;
using SytaVia;
using M2Share;
using M2Network;
using M2Share.Packet.CGPacket;

public partial class BasePlayer
{
#region ShopFunc
	/// <summary>
	/// Applies only to packages with a choose or all item function. It is true when the recorded
	/// AcquireStep list has no false entry, so an empty list also counts as fully received. A
	/// missing record or a null list gives false.
	/// </summary>
	public bool IsAllReceivedPackageItem (SalePackageData data) {
		if (HasShopFunction(data, ShopFunctionType.PACKAGE_PURCHASE_ITEM_CHOOSE) || HasShopFunction(data, ShopFunctionType.PACKAGE_PURCHASE_ITEM_ALL)){
			if (mPcData.PackageCheckLevelDic.ContainsKey(data.ProductKey)) {
				PackageCheckData checkData = mPcData.PackageCheckLevelDic[data.ProductKey];
				if (checkData.AcquireStep != null) {
					List<bool> acquireInfo = checkData.AcquireStep;
					if (acquireInfo.Exists(x => !x) == false) {
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// A null or empty dictionary gives false; otherwise this returns true as soon as any entry
	/// still has RemainCount above zero.
	/// </summary>
	public bool HasPackageProvideCount() {
		if (mPcData.PackageProvideCountDic == null || mPcData.PackageProvideCountDic.Count == 0) {
            return false;
        }

		using(var it = mPcData.PackageProvideCountDic.GetEnumerator()) {
			while (it.MoveNext()) {
				if (it.Current.Value.RemainCount > 0) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Only entries with RemainCount above zero take part. DateTime.MaxValue comes back when none
	/// qualify, so callers can compare the result without a special case. Example: with entries at
	/// counts 2 and 0, only the first entry's LastUtcTime is considered.
	/// </summary>
	public DateTime GetPackageProvideCountReceivedMinTime() {
		DateTime minTime = DateTime.MaxValue;
		if(mPcData.PackageProvideCountDic == null || mPcData.PackageProvideCountDic.Count == 0) {
			return minTime;
		}

		using(var it = mPcData.PackageProvideCountDic.GetEnumerator()) {
			while (it.MoveNext()) {
				var item = it.Current;
				var data = item.Value;
				if(data.RemainCount > 0) {
					var t = it.Current.Value.LastUtcTime;
					if(t < minTime) {
						minTime = t;
					}
				}
			}
		}
		return minTime;
	}

	/// <summary>
	/// Stamps every entry with the current time and lowers its RemainCount by one, all in the same
	/// pass.
	/// </summary>
	public void RefreshPackageProvideCount() {
		if(mPcData.PackageProvideCountDic == null || mPcData.PackageProvideCountDic.Count == 0) {
            return;
        }

		using(var it = mPcData.PackageProvideCountDic.GetEnumerator()) {
			while (it.MoveNext()) {
				var data = it.Current.Value;
				data.LastUtcTime = TimeUtil.GetCurrentDateTime();
				data.RemainCount--;
			}
		}
	}

	/// <summary>
	/// 무료 상품인지 확인 
	/// </summary>	
	public bool HasFreeResetTime(SaleDataBase data) {
		// Only coin shop products can have a free reset entry. The key's presence alone decides
		// the result, not the stored time.
		if (data.ShopType != ShopType.CoinShop) {
			return false;
		}
		return mPcData.CoinFreeDic.ContainsKey(data.ProductKey);
	}

	/// <summary>
	/// The stored value is the time the free item can next be claimed. A miss leaves
	/// DateTime.MinValue, because TryGetValue writes the default, and IsFreeShopItemNow treats that
	/// as already reached.
	/// </summary>
	public DateTime GetFreeResetTime(SaleDataBase data) {
		DateTime nextTime = DateTime.MinValue;
		if(data.ShopType == ShopType.CoinShop) {
			mPcData.CoinFreeDic.TryGetValue(data.ProductKey, out nextTime);
		}
		return nextTime;
	}
		
	/// <summary>
	/// True only when the dictionary for this shop type holds the product with a count above zero.
	/// Any other shop type gives false.
	/// </summary>
	public bool HasPurchaseCountResetTime(SaleDataBase data) {
		if(data.ShopType == ShopType.CashShop) {
			if(mPcData.CashPurchaseTypeDic.ContainsKey(data.ProductKey)) {
				return mPcData.CashPurchaseTypeDic[data.ProductKey].PurchaseCount > 0;
			}
		}
		else if(data.ShopType == ShopType.CoinShop) {
			if(mPcData.CoinPurchaseTypeDic.ContainsKey(data.ProductKey)) {
				return mPcData.CoinPurchaseTypeDic[data.ProductKey].PurchaseCount > 0;
			}
		}
		else if(data.ShopType == ShopType.PackageShop) {
			if(mPcData.PackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
				return mPcData.PackagePurchaseTypeDic[data.ProductKey].PurchaseCount > 0;
			}
		}
		else if(data.ShopType == ShopType.VIP) {
			if(mPcData.CoinPackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
				return mPcData.CoinPackagePurchaseTypeDic[data.ProductKey].PurchaseCount > 0;
			}
		}
        return false;
	}

	/// <summary>
	/// Follows the same shop-type dispatch as HasPurchaseCountResetTime. With no record the result
	/// is DateTime.MinValue, so Co_SetPurchaseCount treats the reset as already passed and requests
	/// fresh shop info at once.
	/// </summary>
	public DateTime GetPurchaseCountResetTime(SaleDataBase data) {
		DateTime nextTime = DateTime.MinValue;
		if(data.ShopType == ShopType.CashShop) {
			SaleCashItemPurchase item = null;
			if (mPcData.CashPurchaseTypeDic.TryGetValue(data.ProductKey, out item)) {
				nextTime = item.ExpirePurchaseTime;
			}
		}
		else if(data.ShopType == ShopType.CoinShop) {
			SaleCashItemPurchase item = null;
			if (mPcData.CoinPurchaseTypeDic.TryGetValue(data.ProductKey, out item)) {
				nextTime = item.ExpirePurchaseTime;
			}
		}
		else if(data.ShopType == ShopType.PackageShop) {
			SaleCashItemPurchase item = null;
			if (mPcData.PackagePurchaseTypeDic.TryGetValue(data.ProductKey, out item)) {
				nextTime = item.ExpirePurchaseTime;
			}
		}
		else if(data.ShopType == ShopType.VIP) {
			SaleCashItemPurchase item = null;
			if (mPcData.CoinPackagePurchaseTypeDic.TryGetValue(data.ProductKey, out item)) {
				nextTime = item.ExpirePurchaseTime;
			}
		}
		return nextTime;
	}

	/// <summary>
	/// Coin shop only; the product needs a cost-change record with at least one purchase.
	/// </summary>
	public bool HasChangeCostResetTime(SaleDataBase data) {
		if (data.ShopType != ShopType.CoinShop) {
			return false;
		}
		if(!mPcData.CoinChangeCostDic.ContainsKey(data.ProductKey)) {
			return false;
		}
		return mPcData.CoinChangeCostDic[data.ProductKey].PurchaseCount > 0;
	}

	/// <summary>
	/// Returns the cost-change expiry, or DateTime.MinValue when there is no record, which
	/// GetSaleCoinItemCost treats as already expired.
	/// </summary>
	public DateTime GetChangeCostResetTime(SaleDataBase data) {
		DateTime nextTime = DateTime.MinValue;
		if (data.ShopType == ShopType.CoinShop) {
			ChangeCostPurchase item = null;
			if(mPcData.CoinChangeCostDic.TryGetValue(data.ProductKey, out item)) {
				return item.ExpireUtcTime;
			}
		}
		return nextTime;
	}

	public bool HasShopFunction(SaleDataBase data, ShopFunctionType type) {
		return GetShopFunctionIndex(data, type) > -1;
	}

	/// <summary>
	/// FindIndex gives -1 when nothing matches. With duplicate function types, the first index
	/// wins, so every caller of this method ignores later entries of the same type.
	/// </summary>
	public int GetShopFunctionIndex(SaleDataBase data, ShopFunctionType type) {
		return data.Function.FindIndex(delegate (ShopFunctionData x) {
			return x.Function == type;
		});
	}

	/// <summary>
	/// 재화 상품 구매시 진화의 조각 가격은 추가 정보를 확인하여 계산해줌
	/// </summary>
	/// <param name="data"> 상품 정보 </param>
	/// <returns></returns>
	public int GetSaleCoinItemCost(SaleCoinData data) {
		// Only the first BUY_COUNT_APPLY_PRICE_INCREASE_AMOUNT function takes effect, because each
		// path past the type test ends with break. The shift is sign * changeCost * min(buyCount,
		// countLimit). Example: base 100, INCREASE, change 10, limit 5 gives 150 after 7 buys and
		// 130 after 3 buys; DECREASE with 3 buys gives 70.
		int productId = data.ProductKey;
		int costAmount = data.CostAmount;
		for (int i = 0; i < data.Function.Count; i++) {
			ShopFunctionData fdata = data.Function[i];
			if (fdata.Function != ShopFunctionType.BUY_COUNT_APPLY_PRICE_INCREASE_AMOUNT) {
				continue;
			}
			if (mPcData.CoinChangeCostDic.ContainsKey(productId) == false) {
				break;
			}
			// Once the cost-change reset time has passed, the recorded count no longer applies and
			// the base cost is returned.
			DateTime resetTime = GetChangeCostResetTime(data);
			DateTime currentTime = TimeUtil.GetCurrentDateTime();
			if (currentTime >= resetTime) {
				break;
			}
			// The text is upper-cased before the comparison, so "increase" also raises the price;
			// any other text lowers it.
			int sign = fdata.StrValue[0].ToUpper() == "INCREASE" ? 1 : -1;
			int changeCost = fdata.Value[0];
			int countLimit = fdata.Value[1];
			int buyCount = mPcData.CoinChangeCostDic[productId].PurchaseCount;
			if (buyCount > countLimit) {
				costAmount += sign * changeCost * countLimit;
			}
			else {
				costAmount += sign * changeCost * buyCount;
			}
			break;
		}
		return costAmount;
	}

	/// <summary>
	/// 재화 아이템에 대해 서버실패 응답을 받았을 때 클라가 메세지 띄우는건 여기까지
	/// </summary>
	/// <param name="errorCode"> 실패 이유 </param>
	/// <param name="productId"> 재화 상품 정보 </param>
	public void OnBuyCoinItemFailed(ContentsErrorCode errorCode, int productId) {
		// Only an over-count error on an AP recovery item, for a player below the top VIP level,
		// gets the dedicated VIP dialog. Every other case, including an unknown productId, gets
		// the generic error dialog.
		if (errorCode == ContentsErrorCode.EXCEED_MAX_BUY_COUNT) {
			var itemData = GShopHelper.GetSaleCoinDataById(productId);
			if (itemData != null && GShopHelper.IsApRecoveryShopItem(itemData) == true && !Player.Instance.IsMaxVipLevel) {
				GUIHelper.CreateGoodsNotEnoughDialog(M2StrID.VIP_SYSTEM_OVER_PURCHASE_MAX_COUNT_FOR_RECOVERY_AP, ShopCategoryType.COINSHOP)
				.SetPriority(PriorityType.REALTIME_PRIORITY).Show(false);
				return;
			}
		}
		NotifyMgr.Instance.AddSystemErrorDialog(errorCode, PriorityType.REALTIME_PRIORITY, true);
	}

	/// <summary>
	/// 현재 무료로 받을 수 있는 상품이 있는지 여부
	/// </summary>
	/// <param name="type">상품 카테고리</param>
	/// <returns></returns>
	public bool HasFreeShopItemNow(ShopCategoryType type) {
		// Scans the cash table and then the coin table for the given UI category, and stops at the
		// first item that is free right now.
		using (var it = TableDataMgr.Instance.SaleCashTable.GetEnumerator()) {
			while(it.MoveNext()) {
				var data = it.Current;
				if (data.Value.UICategory == type) {
					if (IsFreeShopItemNow(it.Current.Value)) {
						return true;
					}
				}
			}
		}

		using (var it = TableDataMgr.Instance.SaleCoinTable.GetEnumerator()) {
			while (it.MoveNext()) {
				var data = it.Current;
				if (data.Value.UICategory == type) {
					if (IsFreeShopItemNow(it.Current.Value)) {
						return true;
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Only the first FREE_ITEM function matters, since the method returns inside the loop. An item
	/// with no stored reset time has DateTime.MinValue, so it counts as free as long as it is
	/// visible.
	/// </summary>
	public bool IsFreeShopItemNow(SaleDataBase data) {
		for (int i = 0; i < data.Function.Count; i++) {
			ShopFunctionData fdata = data.Function[i];
			if (fdata.Function == ShopFunctionType.FREE_ITEM) {
				DateTime resetTime = GetFreeResetTime(data);
				DateTime currentTime = TimeUtil.GetCurrentDateTime();
				return IsVisibleShopData(data) && currentTime >= resetTime;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns zero when there is no record or when the shop type is none of the four handled here.
	/// </summary>
	public int GetPurchasedCount(SaleDataBase data) {
		var purchaseCount = 0;
		if (data.ShopType == ShopType.CashShop) {
			if (mPcData.CashPurchaseTypeDic.ContainsKey(data.ProductKey)) {
				purchaseCount = mPcData.CashPurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		else if (data.ShopType == ShopType.CoinShop) {
			if (mPcData.CoinPurchaseTypeDic.ContainsKey(data.ProductKey)) {
				purchaseCount = mPcData.CoinPurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		else if (data.ShopType == ShopType.PackageShop) {
			if (mPcData.PackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
				purchaseCount = mPcData.PackagePurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		else if (data.ShopType == ShopType.VIP) {
			if (mPcData.CoinPackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
				purchaseCount = mPcData.CoinPackagePurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		return purchaseCount;
	}

	/// <summary>
	/// Payment counts are kept in dictionaries separate from purchase counts, and each holds a
	/// Count field. A missing record gives zero.
	/// </summary>
	public int GetPaymentCount(SaleDataBase data) {
		int paymentCount = 0;
		if (data.ShopType == ShopType.CashShop) {
			if (mPcData.CashPaymentCountDic.ContainsKey(data.ProductKey)) {
				paymentCount = mPcData.CashPaymentCountDic[data.ProductKey].Count;
			}
		}
		else if (data.ShopType == ShopType.CoinShop) {
			if (mPcData.CoinPaymentCountDic.ContainsKey(data.ProductKey)) {
				paymentCount = mPcData.CoinPaymentCountDic[data.ProductKey].Count;
			}
		}
		else if (data.ShopType == ShopType.PackageShop) {
			if (mPcData.PackagePaymentCountDic.ContainsKey(data.ProductKey)) {
				paymentCount = mPcData.PackagePaymentCountDic[data.ProductKey].Count;
			}
		}
		else if (data.ShopType == ShopType.VIP) {
			if (mPcData.CoinPackagePaymentCountDic.ContainsKey(data.ProductKey)) {
				paymentCount = mPcData.CoinPackagePaymentCountDic[data.ProductKey].Count;
			}
		}
		return paymentCount;
	}

	/// <summary>
	/// 제품 구매 최대 가능 횟수
	/// </summary>
	/// <param name="data">오브젝트 데이터</param>
	/// <returns></returns>
	public int GetPurchaseMaxCount(SaleDataBase data) {
		// Starts from the shared config cap. Each PURCHASE_LINIT function overwrites it, so the
		// last one wins. AP recovery items then add the VIP bonus. Example: limit 5 plus a bonus
		// of 3 gives 8; an item with no PURCHASE_LINIT keeps the config cap.
		int max = (int)M2SharedConfig.Instance.MAX_COINSHOP_PURCHASE_COUNT;
		for (int i = 0; i < data.Function.Count; i++) {
			ShopFunctionData fdata = data.Function[i];
			if (fdata.Function == ShopFunctionType.PURCHASE_LINIT) {
				max = fdata.Value[0];
				if (GShopHelper.IsApRecoveryShopItem(data)) { // 전대 전설조각인 경우 VIP 혜택 추가
					bool vipPower = VipSystem.Instance.HasVipPower(VIPPowerType.APLE_BUYCOUNT);
					if (vipPower) {
						var vipPowerInfo = VipSystem.Instance.GetVipPowerInfo(VIPPowerType.APLE_BUYCOUNT);
						max += (int)vipPowerInfo.Value;
						
					}
				}
			}
			
		}
		return max;
	}

	/// <summary>
	/// Items without PURCHASE_LINIT are never at the maximum. Example: max 8 with 8 bought gives
	/// true; with 7 bought it gives false.
	/// </summary>
	public bool IsPurchaseCountMax(SaleDataBase data) {
		for (int i = 0; i < data.Function.Count; i++) {
			ShopFunctionData fdata = data.Function[i];
			if (fdata.Function == ShopFunctionType.PURCHASE_LINIT) {
                int max = GetPurchaseMaxCount(data);
				int buyCount = 0;
				if (data.ShopType == ShopType.CashShop) {
					if (mPcData.CashPurchaseTypeDic.ContainsKey(data.ProductKey)) {
						buyCount = mPcData.CashPurchaseTypeDic[data.ProductKey].PurchaseCount;
					}
				}
				else if (data.ShopType == ShopType.CoinShop) {
					if (mPcData.CoinPurchaseTypeDic.ContainsKey(data.ProductKey)) {
						buyCount = mPcData.CoinPurchaseTypeDic[data.ProductKey].PurchaseCount;
					}
				}
				else if (data.ShopType == ShopType.PackageShop) {
					if (mPcData.PackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
						buyCount = mPcData.PackagePurchaseTypeDic[data.ProductKey].PurchaseCount;
					}
                }
				else if (data.ShopType == ShopType.VIP) {
					if (mPcData.CoinPackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
						buyCount = mPcData.CoinPackagePurchaseTypeDic[data.ProductKey].PurchaseCount;
					}
				}
				if (max <= buyCount) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True means the item can still be bought. Limits that are not ACCOUNT-scoped pass straight
	/// through. The limit here is the raw Value[0], without the VIP bonus that GetPurchaseMaxCount
	/// adds. An unknown shop type logs an error and compares the limit against a count of zero.
	/// </summary>
	private bool CheckSoldoutByAccount(SaleDataBase data, int funcIndex) {
		if(data.Function[funcIndex].StrValue[0] != "ACCOUNT") {
			return true;
		}
		var max = data.Function[funcIndex].Value[0];
		int buyCount = 0;
		if (data.ShopType == ShopType.CashShop) {
			if (mPcData.CashPurchaseTypeDic.ContainsKey(data.ProductKey)) {
				buyCount = mPcData.CashPurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		else if (data.ShopType == ShopType.CoinShop) {
			if (mPcData.CoinPurchaseTypeDic.ContainsKey(data.ProductKey)) {
				buyCount = mPcData.CoinPurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		else if (data.ShopType == ShopType.PackageShop) {
			if (mPcData.PackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
				buyCount = mPcData.PackagePurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		else if (data.ShopType == ShopType.VIP) {
			// VIP shop data never sells out here, so this returns before any count is read.
			if (GShopHelper.IsVipShopData(data)) { // VIP 상점은 무료지급 제외하고 품절되지 않음
				return true;
			}
			if (mPcData.CoinPackagePurchaseTypeDic.ContainsKey(data.ProductKey)) {
				buyCount = mPcData.CoinPackagePurchaseTypeDic[data.ProductKey].PurchaseCount;
			}
		}
		else {
			Debug.LogErrorFormat("품절된 상품인지 확인할 수 없습니다. ShopType : {0}, Name: {1}", data.ShopType, data.Name);
		}
		// Example: limit 1 with 1 bought gives false, meaning sold out.
		return max <= buyCount ? false : true;
	}

	/// <summary>
	/// StrValue[0] is parsed as an item key, and an unparsable value becomes 0. Both dictionaries
	/// must hold the key, and the purchase count must reach Value[0]. After that, the time window
	/// check applies.
	/// </summary>
	private bool CheckBuyItemCountFunc(SaleDataBase data, int funcIndex) {
		int itemKey = 0;
		int.TryParse(data.Function[funcIndex].StrValue[0], out itemKey);

		if(mPcData.PackageFuncBuyItemCountDic.ContainsKey(itemKey) == false) {
			return false;
		}
		if(mPcData.PackagePurchaseItemDic.ContainsKey(itemKey) == false) {
			return false;
		}
		if(mPcData.PackagePurchaseItemDic[itemKey].Count < data.Function[funcIndex].Value[0]) {
			return false;
		}

		int startHour = data.Function[funcIndex].Value[1];
		int endHour = data.Function[funcIndex].SubValue[1];
		// The window runs from the purchase time plus Value[1] hours to the purchase time plus
		// SubValue[1] hours, clipped to EndDate. Example: bought at 10:00 with offsets 0 and 24
		// gives a window until 10:00 the next day. A negative start or a non-positive end skips
		// the check and returns true.
		if (startHour >= 0 && endHour > 0) {
			DateTime startTime = mPcData.PackagePurchaseItemDic[itemKey].Time.AddHours(startHour);
			DateTime endTime = mPcData.PackagePurchaseItemDic[itemKey].Time.AddHours(endHour);
			if (endTime > data.EndDate) {
				endTime = data.EndDate;
			}
			DateTime currentTime = TimeUtil.GetCurrentDateTime();
			if (currentTime < startTime || currentTime > endTime) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// True while the recommendation content is unlocked and no first payment product id above zero
	/// has been recorded.
	/// </summary>
	public bool CheckFirstPurchaseYet() {
		if (GContentLockHelper.GetContentsLockType(ContentsLock.PACKAGE_SHOP_RECOMMAND) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK && mPcData.FirstPaymentProductId <= 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Hides the item until a first payment exists. The window is offset from FirstPaymentTime by
	/// Value[0] and SubValue[0] hours, and its start must fall within the item's StartDate to
	/// EndDate range.
	/// </summary>
	private bool CheckShowFirstPurchase(SaleDataBase data, int funcIndex) {
		if (CheckFirstPurchaseYet()) {
			return false;
		}
		int startHour = data.Function[funcIndex].Value[0];
		int endHour = data.Function[funcIndex].SubValue[0];
		if(startHour >= 0 && endHour > 0) {
			DateTime startTime = mPcData.FirstPaymentTime.AddHours(startHour);
			if(startTime < data.StartDate || startTime > data.EndDate) {
				return false;
			}
			DateTime endTime = mPcData.FirstPaymentTime.AddHours(endHour);
			if (endTime > data.EndDate) {
				endTime = data.EndDate;
			}
			DateTime currentTime = TimeUtil.GetCurrentDateTime();
			if(currentTime < startTime || currentTime > endTime) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Narrows the display dates. It leaves both refs unchanged if any precondition fails.
	/// startDate is only replaced when the computed start is later than StartDate, and endDate is
	/// always clipped to EndDate.
	/// </summary>
	public void CheckBuyItemCountFunc(SaleDataBase data, ref DateTime startDate, ref DateTime endDate) {
		int functionIndex = GetShopFunctionIndex(data, ShopFunctionType.PACKAGE_CHECK_BUYITEM_FOR_TIME);
		if(functionIndex <= -1) {
			return;
		}

		int itemKey = 0;
		int.TryParse(data.Function[functionIndex].StrValue[0], out itemKey);

		if (mPcData.PackageFuncBuyItemCountDic.ContainsKey(itemKey) == false) {
			return;
		}
		if (mPcData.PackagePurchaseItemDic.ContainsKey(itemKey) == false) {
			return;
		}
		if (mPcData.PackagePurchaseItemDic[itemKey].Count < data.Function[functionIndex].Value[0]) {
			return;
		}

		int startHour = data.Function[functionIndex].Value[1];
		int endHour = data.Function[functionIndex].SubValue[1];
		if (startHour >= 0 && endHour > 0) {
			DateTime startTime = mPcData.PackagePurchaseItemDic[itemKey].Time.AddHours(startHour);
			if(startTime > data.StartDate) {
				startDate = startTime;
			}

			endDate = mPcData.PackagePurchaseItemDic[itemKey].Time.AddHours(endHour);
			if (endDate > data.EndDate) {
				endDate = data.EndDate;
			}
		}
	}
	
	/// <summary>
	/// Unlike the private overload, this one does not check CheckFirstPurchaseYet. The computed
	/// start is adopted only when it falls strictly inside the item's date range.
	/// </summary>
	public void CheckShowFirstPurchase(SaleDataBase data, ref DateTime startDate, ref DateTime endDate) {
		int functionIndex = GetShopFunctionIndex(data, ShopFunctionType.SHOW_TIME_FIRST_PURCHASE);
		if (functionIndex <= -1) {
			return;
		}
		
		int startHour = data.Function[functionIndex].Value[0];
		int endHour = data.Function[functionIndex].SubValue[0];
		if (startHour >= 0 && endHour > 0) {
			DateTime startTime = mPcData.FirstPaymentTime.AddHours(startHour);
			if (startTime > data.StartDate && startTime < data.EndDate) {
				startDate = startTime;
			}
			
			endDate = mPcData.FirstPaymentTime.AddHours(endHour);
			if (endDate > data.EndDate) {
				endDate = data.EndDate;
			}
		}
	}

	/// <summary>
	/// Blocks the item once any purchase is recorded under the string key in StrValue[0]. Only
	/// cash, coin and package shops are handled; any other type logs an error and returns false.
	/// </summary>
	private bool CheckPurchaseLimitBuyGoodsFunc(SaleDataBase data, int funcIndex) {
		Dictionary<string, PurchaseLitmitGoods> buyDataDic = null;
		switch(data.ShopType) {
			case ShopType.CashShop:
				buyDataDic = mPcData.CashPurchaseLimitGoodsDic;
				break;
			case ShopType.CoinShop:
				buyDataDic = mPcData.CoinPurchaseLimitGoodsDic;
				break;
			case ShopType.PackageShop:
				buyDataDic = mPcData.PackagePurchaseLimitGoodsDic;
				break;
			default: {
					Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[funcIndex].Function, data.Id);
					return false;
				}
		}

		string dataKey = data.Function[funcIndex].StrValue[0];
		if(buyDataDic.ContainsKey(dataKey) && buyDataDic[dataKey].PurchaseCount >= 1) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Value[0] is the minimum VIP level. Example: Value[0] 3 with VIP level 3 gives true.
	/// </summary>
	private bool CheckVIPLimitPurchase(SaleDataBase data, int funcIndex) {
		if(data.Function[funcIndex].Value[0] <= Player.Instance.VipLevel)
			return true;

		return false;
	}

	private bool CheckShowCondCheckFunc(SaleDataBase data, int funcIndex) {
		// The "as" cast passes null to GetPackageAccumulateCount when data is not package data.
		// The result must reach the Value[0] threshold.
		var charLevel = GetPackageAccumulateCount(data as SalePackageData);
		if (charLevel >= data.Function[funcIndex].Value[0]) {
			return true;
		}
		return false;
	}
#endregion

#region UpdatePurchaseCount
	/// <summary>
	/// If the reset time has already passed, this requests a refresh once and exits without
	/// touching the flag. Otherwise it checks once per real-time second, unaffected by time scale.
	/// It reads the reset time again each tick, so any change to the stored time is picked up.
	/// </summary>
	private IEnumerator Co_SetPurchaseCount(SaleDataBase data) {
		DateTime resetTime = GetPurchaseCountResetTime(data);
		DateTime currentTime = TimeUtil.GetCurrentDateTime();
		if (currentTime >= resetTime) {
			SendShopItemInfoReqPacket(data.ShopType);
			yield break;
		}

		TimeSpan diff = TimeUtil.GetDiffRemainTime(resetTime);
		double remainSeconds = diff.TotalSeconds;
		var dic = GetPurchaseTypeCoroutineDic(data.ShopType);
		// The flag is set before the first yield, so a CheckPurchaseType call made right after
		// StartCoroutine already sees it and does not start a second countdown.
		dic[data.ProductKey] = true;
		while (true) {
			if (remainSeconds <= 0) {
				dic[data.ProductKey] = false;
				SendShopItemInfoReqPacket(data.ShopType);
				break;
			}
			// When none of the four listed pages is open, the countdown stops without a request
			// and clears the flag, so a later CheckPurchaseType call can start it again.
			if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_CashShop) == false &&
				M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_CoinShop) == false &&
				M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_PackageShop) == false &&
				M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_Guild) == false) {
				dic[data.ProductKey] = false;
				break;
			}

			resetTime = GetPurchaseCountResetTime(data);
			diff = TimeUtil.GetDiffRemainTime(resetTime);
			remainSeconds = diff.TotalSeconds;
			yield return new WaitForSecondsRealtime(1);
		}
	}

	/// <summary>
	/// Handles only the first PURCHASE_LINIT function. It reads counts through Player.Instance. AP
	/// recovery items show the remaining purchasable count; other items show the bought count
	/// against the max.
	/// </summary>
	public void UpdatePurchaseCountLabel(SaleDataBase data, UILabel countLabel) {
		for (int i = 0; i < data.Function.Count; i++) {
			ShopFunctionData fdata = data.Function[i];
			if (fdata.Function == ShopFunctionType.PURCHASE_LINIT) {
				int buyCount = 0;
				var max = Player.Instance.GetPurchaseMaxCount(data);
				var isDisplay = false;
				if (GShopHelper.IsApRecoveryShopItem(data)) {
					buyCount = GShopHelper.GetPurchasableMaxCount(data);
					isDisplay = buyCount > 0;
				}
				else {
					buyCount = Player.Instance.GetPurchasedCount(data);
					isDisplay = max > buyCount;
				}
				if (isDisplay) {
					countLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_PURCHASE_TYPE, buyCount, max);
				}
				else if (fdata.StrValue[0].Equals("ACCOUNT", StringComparison.OrdinalIgnoreCase)) {
					// ACCOUNT-scoped limits have no reset time to show, so the label is blank.
					countLabel.text = string.Empty;
				}
				else {
					DateTime resetTime = GetPurchaseCountResetTime(data);
					TimeSpan diff = TimeUtil.GetDiffRemainTime(resetTime);
					// Example: 30 hours left passes TotalDays 1.25 to the days string; 90 minutes
					// shows 1 hour 30 minutes; anything under one second shows 1 second.
					if (diff.TotalHours >= 24) {
						countLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_PURCHASE_RESET_DAYS, diff.TotalDays);
					}
					else if (diff.TotalHours >= 1) {
						countLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_PURCHASE_RESET_HOURS, diff.Hours, diff.Minutes);
					}
					else if (diff.TotalMinutes >= 1) {
						countLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_PURCHASE_RESET_MINUTES, diff.Minutes);
					}
					else if (diff.TotalSeconds >= 1) {
						countLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_PURCHASE_RESET_SECONDS, diff.Seconds);
					}
					else {
						countLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_PURCHASE_RESET_SECONDS, 1);
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Returns the flag dictionary shared by Co_SetPurchaseCount and CheckPurchaseType; any other
	/// shop type gets null.
	/// </summary>
	private Dictionary<int, bool> GetPurchaseTypeCoroutineDic(ShopType type) {
		switch (type) {
			case ShopType.CashShop:
				return mCashPurchaseCountCoroutineDic;
			case ShopType.CoinShop:
				return mCashPurchaseCountCoroutineDic;
			case ShopType.PackageShop:
				return mCashPurchaseCountCoroutineDic;
			case ShopType.VIP:
				return mCashPurchaseCountCoroutineDic;
			default:
				return null;
		}
	}

	/// <summary>
	/// Sends one map info request packet matching the shop type; any other type sends nothing.
	/// </summary>
	public void SendShopItemInfoReqPacket(ShopType type) {
		if (type == ShopType.CashShop) {
			CGCashMapInfoReqPacket packet = new CGCashMapInfoReqPacket();
			GGameServer.Instance.Send(packet);
		}
		else if (type == ShopType.CoinShop) {
			CGCoinMapInfoReqPacket packet = new CGCoinMapInfoReqPacket();
			GGameServer.Instance.Send(packet);
		}
		else if (type == ShopType.PackageShop) {
			CGPackageMapInfoReqPacket packet = new CGPackageMapInfoReqPacket();
			GGameServer.Instance.Send(packet);
		}
		else if (type == ShopType.VIP) {
			CGVIPMapInfoReqPacket packet = new CGVIPMapInfoReqPacket();
			GGameServer.Instance.Send(packet);
		}
	}

	/// <summary>
	/// Shows the count root for PURCHASE_LINIT items. The countdown starts only when a purchase
	/// count exists, the limit is not ACCOUNT-scoped, and no running countdown is flagged for this
	/// product.
	/// </summary>
	public void CheckPurchaseType(SaleDataBase data, int functionIndex, GameObject countRoot) {
		ShopFunctionData fdata = data.Function[functionIndex];
		if (fdata.Function == ShopFunctionType.PURCHASE_LINIT) {
			if (countRoot != null) {
				countRoot.SetActive(true);
			}
			if (HasPurchaseCountResetTime(data)) {
				bool isUpdateNeed = fdata.StrValue[0].Equals("ACCOUNT", StringComparison.OrdinalIgnoreCase) == false;
				var dic = GetPurchaseTypeCoroutineDic(data.ShopType);
				if (dic.ContainsKey(data.ProductKey) && dic[data.ProductKey]) {
					isUpdateNeed = false;
				}
				if (isUpdateNeed) {
					CommonCoroutineManager.Instance.StartCoroutine(Co_SetPurchaseCount(data));
				}
			}
		}
	}
#endregion

}
