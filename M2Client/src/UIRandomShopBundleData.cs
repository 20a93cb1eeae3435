/*
 * Fills one pooled shop entry from a RandomGoods record. It shows the reward slot and name, the
 * selling price, a sale block with the original cost and discount, a highlight for large
 * discounts, and a buy button that becomes a disabled sold-out state. Slot presses show a tooltip
 * for whatever GoodsData holds at press time.
 */
using System;
using SytaVia;
using UnityEngine;

public class UIRandomShopBundleData : UseUIPool
{
	private UISlot mSlot;

	public GameObject SlotRoot;
	public UILabel Name;
	public GameObject ProductionCostRoot;
	public GameObject SellingCostRoot;
	public UIPoint ProductionCost;
	public UIPoint SellingCost;
	public Transform DummyCenterTransform;

	public GameObject Sale;
	public GameObject SaleHighlightFx;
	public UISprite SaleMark;
	public UILabel SaleAmountLabel;
	public UILabel SaleSymbolLabel;
	public UILabel BuyLabel;
	public UIEventListener BuyListener;

	public RandomGoods GoodsData;

	/// <summary>
	/// Takes the slot from the UI pool on first access, so SetData can use it without calling
	/// SetPool first.
	/// </summary>
	public UISlot Slot
	{
		get
		{
			if (mSlot == null)
				SetPool();

			return mSlot;
		}
	}

	public override void SetPool()
	{
		UIMgr.Instance.SetPool(ref mSlot, this, SlotRoot, SetSlotsPostProcess);
	}

	private void SetSlotsPostProcess(UISlot slot)
	{
		slot.Listener.onPress = OnPressRewardSlot;
	}

	public override void FreePool()
	{
		UIMgr.FreePool(ref mSlot);
	}

	private void OnPressRewardSlot(GameObject obj, bool state)
	{
		UISlot slot = obj.GetComponent<UISlot>();
		// Presses from objects without a UISlot, or before SetData has stored goods with a reward,
		// show no tooltip.
		if (slot == null)
			return;

		if (GoodsData != null && GoodsData.Reward != null)
			GShopHelper.ShowToolTipByRewardObject(obj, state, GoodsData.Reward);
	}

	public void SetData(RandomGoods data)
	{
		GoodsData = data;

		RewardObject rewardData = data.Reward;

		GShopHelper.SetRewardSlotByRewardObject(rewardData, Slot, Name);

		SellingCost.SetValue(rewardData.PriceType, rewardData.Price, true, false, false);

		bool isSale = rewardData.SaleRate > 0;

		Sale.SetActive(isSale);
		ProductionCostRoot.SetActive(isSale);

		if (isSale)
		{
			ProductionCost.SetValue(rewardData.PriceType, data.OriginalCostCount, false, false, false);

			String sale = SDKBinderManager.Instance.ConvertDiscount(rewardData.SaleRate);

			SaleAmountLabel.text = sale;
			SaleSymbolLabel.text = M2Util.OutputString(M2StrID.COMMON_SALE_SYMBOL, StringType.UI);

			GUIHelper.UpdateBackgroundByShopSaleRarity(SaleMark, ItemRarity.Legendary);

			// Without a sale, the selling price moves to the dummy centre point, because the
			// original-cost block beside it is hidden.
			SellingCostRoot.transform.localPosition = Vector3.zero;
		}
		else
			SellingCostRoot.transform.localPosition = DummyCenterTransform.localPosition;

		// This check is separate from isSale, but any rate of 50 or more also counts as a sale.
		if (rewardData.SaleRate >= 50)
		{
			SaleHighlightFx.SetActive(true);
			UITweenReset.Reset(SaleHighlightFx);
		}
		else
			SaleHighlightFx.SetActive(false);

		if (rewardData.SoldOut)
			BuyLabel.text = M2Util.OutputString(M2StrID.RANDOM_SHOP_WEEKLY_GOODS_SOLDOUT, StringType.UI);
		else
			BuyLabel.text = M2Util.OutputString(M2StrID.RANDOM_SHOP_WEEKLY_GOODS_BUY, StringType.UI);

		GUIHelper.UpdateButtonEnable(BuyListener, !rewardData.SoldOut);
	}
}
