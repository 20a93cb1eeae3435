/*
 * Works out which items a shop purchase grants, shows them in a reward page or a dialog, and
 * reports each item to the current SDK binder. It also saves and loads per-user settings: sort
 * states, party setups, auto-battle end types and the last camera group index. Reward counts are
 * built in Dictionary<int, int> maps keyed by item ID. Extra rewards depend on purchase counts
 * held in mPcData. Settings go through BinaryFormatter with FileMode.Create on save, and loads use
 * the nested SaveDataBinder to limit which types can be read. Thin accessors expose the random
 * shop and the 7-day event shop data held in mPcData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;

public partial class BasePlayer
{
	// client
	public void ShowShopItemList(SaleDataBase data, int buyCount, long mailId = 0)
	{
		// 키=itemId, 값=지급수량
		var rewardItemDic = new Dictionary<int, int>();

		// 전역설정
		var isShowRewardList = false;
		// These three flags pick the single dialog shown when ProvideMethod is 1. A TOWN_CONTINUE
		// reward category sets the first, an ARENA category sets the second and a KEY function
		// sets the third. keyAmountName holds the reward item's name for the KEY message.
		var isRibbon = false;
		var isNormalRibbon = false;
		var keyAmountName = string.Empty;
		if (data.ShopType == ShopType.CashShop)
		{
			// The `as` cast yields null when the runtime class does not match, so ShopType must
			// agree with the concrete sale class.
			var cashData = data as SaleCashData;
			var rewardItemId = cashData.RewardId;
			var category = ItemCategory.NONE;

			if (GItemHelper.TryGetItemCategoryById(rewardItemId, out category))
			{
				if (category == ItemCategory.TOWN_CONTINUE)
				{
					isShowRewardList = true;
				}
				else if (category == ItemCategory.ARENA)
				{
					isRibbon = true;
				}
			}

			// 지급수량
			var addAmount = cashData.RewardAmount + GetShopItemAdditionalAmoumnt(data);
			if (!rewardItemDic.ContainsKey(rewardItemId))
			{
				rewardItemDic.Add(rewardItemId, addAmount);
			}
			else
			{
				rewardItemDic[rewardItemId] += addAmount;
			}

			for (int i = 0; i < cashData.Function.Count; i++)
			{
				switch (cashData.Function[i].Function)
				{
					case ShopFunctionType.FIRST_BUY:
						// The FIRST_BUY bonus applies only while the product's first-payment entry
						// still has Id -1. Writing cashData.Id into it marks the bonus as used, so
						// a later call adds no bonus. With Value[0] of 3 and RewardAmount 100, the
						// item grows by another 200, for 300 plus the event bonus.
						if(mPcData.CashFirstPaymentDic.ContainsKey(data.ProductKey) == true &&
							mPcData.CashFirstPaymentDic[data.ProductKey].Id == -1)
						{
							mPcData.CashFirstPaymentDic[data.ProductKey].Id = cashData.Id;
							if (rewardItemDic.ContainsKey(rewardItemId) == false)
							{
								rewardItemDic.Add(rewardItemId, cashData.RewardAmount);
							}
							else if (cashData.Function[i].Value[0] > 1)
							{
								rewardItemDic[rewardItemId] += cashData.RewardAmount * (cashData.Function[i].Value[0] - 1);
							}
						}
						break;

					case ShopFunctionType.SELLING_PACKAGE:
					case ShopFunctionType.DAILY_PACKAGE:
						// StrValue, Value and SubValue are parallel arrays holding the item name,
						// the count and the required purchase count for each slot. Value and
						// SubValue must be at least as long as StrValue. Names that are null,
						// empty or zero are skipped.
						for (int strValueIndex = 0; strValueIndex < cashData.Function[i].StrValue.Length; strValueIndex++)
						{
							var funcOnceItemName = cashData.Function[i].StrValue[strValueIndex];
							if (!funcOnceItemName.IsNullOrEmtpyOrZero())
							{
								var funcOnceItemData = M2TableDB.Item.GetDataByNAME(funcOnceItemName);
								var funcOnceItemId = (int)funcOnceItemData.ID;
								var funcOnceItemCount = cashData.Function[i].Value[strValueIndex];
								var condtionCount = cashData.Function[i].SubValue[strValueIndex];

								PaymentCountItem paymentCountItem = null;
								// A product with no payment-count entry gets no package extras.
								// With SubValue 5, ONCE pays only at count 5, DIVIDED pays at 5,
								// 10, 15 and so on, and CONTINUE pays at every count from 5 up.
								if (mPcData.CashPaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
								{
									// 한번에 지급(누적횟수가 필요구매수와 일치하면 지급)
									if (paymentCountItem.Type == PaymentCountType.ONCE_CONDITION &&
										paymentCountItem.Count == condtionCount)
									{
										if (!rewardItemDic.ContainsKey(funcOnceItemId))
										{
											rewardItemDic.Add(funcOnceItemId, funcOnceItemCount);
										}
										else
										{
											rewardItemDic[funcOnceItemId] += funcOnceItemCount;
										}
									}
									// 나눠서 지급(누적횟수가 필요구매수 만큼지급몇번계산하여 지급)
									else if (paymentCountItem.Type == PaymentCountType.DIVIDED_CONDITION &&
										paymentCountItem.Count % condtionCount == 0)
									{
										// A SubValue of 0 makes this modulo throw
										// DivideByZeroException.
										if (!rewardItemDic.ContainsKey(funcOnceItemId))
										{
											rewardItemDic.Add(funcOnceItemId, funcOnceItemCount);
										}
										else
										{
											rewardItemDic[funcOnceItemId] += funcOnceItemCount;
										}
									}
									// 지급횟수 제한없이 지급
									else if (paymentCountItem.Type == PaymentCountType.CONTINUE_CONDITION &&
										paymentCountItem.Count >= condtionCount)
									{
										if (!rewardItemDic.ContainsKey(funcOnceItemId))
										{
											rewardItemDic.Add(funcOnceItemId, funcOnceItemCount);
										}
										else
										{
											rewardItemDic[funcOnceItemId] += funcOnceItemCount;
										}
									}
								}
							}
						}
						break;
					// KEY adds no item; it only switches the ProvideMethod 1 message to the key
					// recovery text.
					case ShopFunctionType.KEY:
						{
							isNormalRibbon = true;
							keyAmountName = GItemHelper.GetName(rewardItemId);
							break;
						}
				}
			}
		}
		else if (data.ShopType == ShopType.CoinShop)
		{
			var coinData = data as SaleCoinData;
			var rewardItemId = coinData.RewardId;
			var category = ItemCategory.NONE;

			if (GItemHelper.TryGetItemCategoryById(rewardItemId, out category))
			{
				if (category == ItemCategory.TOWN_CONTINUE)
				{
					isShowRewardList = true;
				}
				else if (category == ItemCategory.ARENA)
				{
					isRibbon = true;
				}
			}

			// Example: RewardAmount 10, a bonus of 5 and buyCount 3 give (10 + 5) * 3 = 45.
			var addAmount = (coinData.RewardAmount + GetShopItemAdditionalAmoumnt(data)) * buyCount;
			if (!rewardItemDic.ContainsKey(rewardItemId))
			{
				rewardItemDic.Add(rewardItemId, addAmount);
			}
			else
			{
				rewardItemDic[rewardItemId] += addAmount;
			}

			// For coin sales only KEY functions are read.
			for (int i = 0; i < coinData.Function.Count; i++)
			{
				switch (coinData.Function[i].Function)
				{
					case ShopFunctionType.KEY:
						{
							isNormalRibbon = true;
							keyAmountName = GItemHelper.GetName(rewardItemId);
							break;
						}
				}
			}
		}
		else if (data.ShopType == ShopType.PackageShop ||
				 data.ShopType == ShopType.EVENT_PACKAGE
				)
		{
			// Package rewards come from the table reward list plus the function extras. All flags
			// stay false here, so a ProvideMethod 1 package sale shows no dialog, though its items
			// are still reported below.
			var package = data as SalePackageDataBase;
			rewardItemDic = GetShowShopItemRewardDic(data, package.RewardItem);
		}

		// With ProvideMethod 1, at most one dialog is shown, chosen in flag order. Any other value
		// shows the mail reward list and passes PostProcessShowRewardList as the page's
		// post-process action.
		if (data.ProvideMethod == 1)
		{
			if (isShowRewardList)
			{
				SystemDialogData.Create(
					M2StrID.SHOP_REWARD_LIST_TOWNSET,
					DialogButtonType.ONE_BUTTON
				)
				.Show();
			}
			else if (isRibbon)
			{
				ShowRewardList(
					rewardItemDic,
					M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_INSTANT_RIBBON),
					M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_INSTANT_SUB_TITLE),
					M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_INSTANT_ITEM_INFO)
					);
			}
			else if (isNormalRibbon)
			{
				var message = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SYSTEMMSG_MAX_KEY_RECOVERY, keyAmountName);
				SystemMessageData.Create(
					Korean.ReplaceJosa(message),
					SystemMessageType.NORMAL
				)
				.Show();
			}

		}
		else
		{
			ShowRewardList(
				rewardItemDic,
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_MAIL_RIBBON),
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_MAIL_SUB_TITLE),
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_MAIL_ITEM_INFO),
				delegate()
				{
					PostProcessShowRewardList(data, mailId);
				});
		}

		// Every collected item and amount is reported to the SDK binder with the shop's reward
		// reason, whether or not a dialog was shown. A shop type that matches no branch above
		// reports nothing, because the map stays empty.
		var dicEnum = rewardItemDic.GetEnumerator();
		while (dicEnum.MoveNext())
		{
			SDKBinderManager.Instance.CurrentBinder.GameRewardsByItemId(
				dicEnum.Current.Key,
				dicEnum.Current.Value,
				GetShopRewardReasonByShop(data).ToString()
			);
		}
	}

	/// <summary>
	/// Looks up each reward entry's item by name, then adds the function extras. A null array
	/// returns an empty map and also skips the extras.
	/// </summary>
	private Dictionary<int, int> GetShowShopItemRewardDic(SaleDataBase data, SytaVia.RewardItemData[] rewardItemDatas)
	{
		// 키=itemId, 값=지급수량
		var rewardItemDic = new Dictionary<int, int>();

		if (rewardItemDatas != null)
		{
			// rewardItem
			for (int i = 0; i < rewardItemDatas.Length; i++)
			{
				var itemData = rewardItemDatas[i];
				var itemToItemId = M2TableDB.Item.GetDataByNAME(itemData.RewardItemId);
				var itemId = (int)itemToItemId.ID;

				// 지급수량
				var addAmount = itemData.RewardAmount + GetShopItemAdditionalAmoumnt(data);
				if (!rewardItemDic.ContainsKey(itemId))
				{
					rewardItemDic.Add(itemId, addAmount);
				}
				else
				{
					rewardItemDic[itemId] += addAmount;
				}
			}

			// functionValue
			for (int i = 0; i < data.Function.Count; i++)
			{
				var func = data.Function[i];
				switch (func.Function)
				{
					// 1. 지급 아이템
					case ShopFunctionType.DAILY_PACKAGE:
					case ShopFunctionType.SELLING_PACKAGE:
					case ShopFunctionType.PACKAGE_REWARD:
						// PACKAGE_REWARD counts here as well as the two package types. The same
						// parallel-array rules and payment conditions apply as in the cash path,
						// and a zero SubValue throws on DIVIDED_CONDITION.
						for (int strValueIndex = 0; strValueIndex < func.StrValue.Length; strValueIndex++)
						{
							var funcOnceItemName = func.StrValue[strValueIndex];
							if (!funcOnceItemName.IsNullOrEmtpyOrZero())
							{
								var funcOnceItemData = M2TableDB.Item.GetDataByNAME(funcOnceItemName);
								var funcOnceItemId = (int)funcOnceItemData.ID;
								var funcOnceItemCount = func.Value[strValueIndex];
								var conditionCount = func.SubValue[strValueIndex];

								Dictionary<M2Int, PaymentCountItem> paymentList = null;
								// Coin package categories keep purchase counts in their own
								// dictionary, so a ProductKey is looked up in the dictionary that
								// matches UICategory.
								if (GShopHelper.IsCoinPackageShopCategory(data.UICategory))
								{
									paymentList = mPcData.CoinPackagePaymentCountDic;
								}
								else
								{
									paymentList = mPcData.PackagePaymentCountDic;
								}

								PaymentCountItem paymentCountItem = null;
								if (paymentList.TryGetValue(data.ProductKey, out paymentCountItem))
								{
									// 한번에 지급(누적횟수가 필요구매수와 일치하면 지급)
									if (paymentCountItem.Type == PaymentCountType.ONCE_CONDITION &&
										paymentCountItem.Count == conditionCount)
									{
										if (!rewardItemDic.ContainsKey(funcOnceItemId))
										{
											rewardItemDic.Add(funcOnceItemId, funcOnceItemCount);
										}
										else
										{
											rewardItemDic[funcOnceItemId] += funcOnceItemCount;
										}
									}
									// 나눠서 지급(누적횟수가 필요구매수 만큼지급몇번계산하여 지급)
									else if (paymentCountItem.Type == PaymentCountType.DIVIDED_CONDITION &&
										paymentCountItem.Count % conditionCount == 0)
									{
										if (!rewardItemDic.ContainsKey(funcOnceItemId))
										{
											rewardItemDic.Add(funcOnceItemId, funcOnceItemCount);
										}
										else
										{
											rewardItemDic[funcOnceItemId] += funcOnceItemCount;
										}
									}
									// 지급횟수 제한없이 지급
									else if (paymentCountItem.Type == PaymentCountType.CONTINUE_CONDITION &&
										paymentCountItem.Count >= conditionCount)
									{
										if (!rewardItemDic.ContainsKey(funcOnceItemId))
										{
											rewardItemDic.Add(funcOnceItemId, funcOnceItemCount);
										}
										else
										{
											rewardItemDic[funcOnceItemId] += funcOnceItemCount;
										}
									}
								}
							}
						}
						break;
				}
			}
		}
		return rewardItemDic;
	}

	public List<Item_Data> GetFirstPurchaseRewardList()
	{
		// Items come from the first-payment record with ID 1. A CLASS reward resolves its item
		// through the main deck PC's class, and an ITEM reward names the item directly. Any other
		// type is logged and skipped, which makes the list shorter than REWARD_TYPE_.
		var list = new List<Item_Data>();
		//최초 결제 테이블 레코드 통신 이후가 아닌 Data.cs Read Table할때 가져오는 것이므로 하드코딩
		var questData = M2TableDB.Quest_First_Payment.GetDataByID(1);

		for (int i = 0; i < questData.REWARD_TYPE_.Length; i++)
		{
			if (questData.REWARD_TYPE_[i] == "CLASS")
			{
				string itemName = GQuestHelper.GetQuestRewardItemName(questData.REWARD_TYPE_[i], questData.REWARD_[i], Player.Instance.GetDeckMainPcClassData().ClassId);
				list.Add(M2TableDB.Item.GetDataByNAME(itemName));
			}
			else if (questData.REWARD_TYPE_[i] == "ITEM")
			{
				list.Add(M2TableDB.Item.GetDataByNAME(questData.REWARD_[i]));
			}
			else
			{
				Debug.LogErrorFormat("REWARD_TYPE ERROR : {0}", questData.REWARD_TYPE_[i]);
			}
		}
		return list;
	}

	public void ShowFirstPurchaseRewardList(int rewardId)
	{
		// Icons come from record 1 but amounts come from record rewardId. Icon i is paired with
		// REWARD_VALUE_[i], so the pairing holds only when no type was skipped and both records
		// list rewards in the same order.
		var questData = M2TableDB.Quest_First_Payment.GetDataByID(rewardId);

		var rewardIconList = GetFirstPurchaseRewardList();
		var rewardList = new List<IRewardData>();
		for (int i = 0; i < rewardIconList.Count; i++)
		{
			var reward = new RewardItemData((int)rewardIconList[i].ID, (int)questData.REWARD_VALUE_[i]);
			rewardList.Add(reward);
		}

		if (rewardList.Count > 0)
		{
			var data = new PageRewardList.PageData(
				rewardList,
				M2Util.OutputString(questData.STR_REWARD_MAIL, StringType.NORMAL, true),
				M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL),
				M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL_BY_MAIL),
				false
			);

			// The page is queued and then NotifyMgr is told to update at once.
			NotifyMgr.Instance.AddNotifyData(new PageRewardList.ShopCutSceneData(data));
			NotifyMgr.Instance.UpdateImmedeately();
		}
	}

	private int GetShopItemAdditionalAmoumnt(SaleDataBase data)
	{
		// The bonus is the larger of the limited and default event values, and other shop types
		// get 0. Example: default 3 and limited 5 give 5.
		int rewardValue = 0;

		if (data.ShopType == ShopType.CashShop || data.ShopType == ShopType.CoinShop)
		{
			int eventLimitedValue = Player.Instance.GetOperationEventValue(OperationEventType.EventLimitedBuyAmount, new ShopOperationEventParam(data));
			int eventDefaultValue = Player.Instance.GetOperationEventValue(OperationEventType.EventDefaultBuyAmount, new ShopOperationEventParam(data));

			rewardValue = eventDefaultValue > eventLimitedValue ? eventDefaultValue : eventLimitedValue;
		}

		return rewardValue;
	}

	public int GetShopItemDiscount(SaleDataBase data)
	{
		// Uses the same larger-of-two rule as the bonus: limited 10 and default 15 give a discount
		// of 15.
		int discount = 0;
		if (data.ShopType == ShopType.CashShop || data.ShopType == ShopType.CoinShop)
		{
			int limitedDiscount = Player.Instance.GetOperationEventValue(OperationEventType.EventLimitedSaleDiscount, new ShopOperationEventParam(data));
			int defualtDiscount = Player.Instance.GetOperationEventValue(OperationEventType.EventDefaultSaleDiscount, new ShopOperationEventParam(data));
			discount = defualtDiscount > limitedDiscount ? defualtDiscount : limitedDiscount;
		}
		return discount;
	}

	public void ShowPackageReceiveItemList(GCPackageItemCondRewardAnsPacket packet)
	{

		Dictionary<int, int> rewardItemDic = new Dictionary<int, int>();
		SalePackageData data = null;
		// Scans the package table in order for the matching ProductKey. If none matches, the
		// method returns without showing anything.
		foreach (var tempData in TableDataMgr.Instance.SalePackageTable)
		{
			if (tempData.Value.ProductKey == packet.ProductKey)
			{
				data = tempData.Value;
				break;
			}
		}

		if (data == null)
		{
			return;
		}

		bool isPcGrowthRewardShow = false;

		for (int i = 0; i < data.Function.Count; i++)
		{
			ShopFunctionData fun = data.Function[i];

			if (fun.Function == ShopFunctionType.PC_LEVEL ||
				fun.Function == ShopFunctionType.TOWNSET_LEVEL)
			{
				// Once this flag is set it stays true for the rest of the loop. Later
				// TOWNSET_LEVEL entries are then also checked against the highest PC class level,
				// and the PC growth strings are used.
				if (fun.Function == ShopFunctionType.PC_LEVEL) { isPcGrowthRewardShow = true; }

				// Step is 1-based, so Step 1 reads slot 0, and a Step of 0 or past the array
				// throws IndexOutOfRangeException. A slot pays out when its required level in
				// SubValue is at or below the current level. Example: SubValue 30 at level 35 pays
				// Value.
				int automaticUserInfoPcLevel = isPcGrowthRewardShow ? GetHighestPcClassLevel() : (short)TownLevel;
				int index = (packet.Step - 1);
				string itemName = fun.StrValue[index];
				if (itemName.IsNullOrEmtpyOrZero() == false)
				{
					int currPcLevel = fun.SubValue[index];
					if (currPcLevel <= automaticUserInfoPcLevel)
					{
						Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);
						int itemId = (int)itemData.ID;
						int value = fun.Value[index];
						if (rewardItemDic.ContainsKey(itemId) == false)
						{
							rewardItemDic.Add(itemId, value);
						}
						else
						{
							rewardItemDic[itemId] += value;
						}
					}
				}
			}
		}
		if (isPcGrowthRewardShow)
		{
			ShowRewardList(rewardItemDic,
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_PC_GROWTH_RIBBON),
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_PC_GROWTH_SUB_TITLE),
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_PC_GROWTH_ITEM_INFO)
				);
		}
		else
		{
			ShowRewardList(rewardItemDic,
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_TOWN_GROWTH_RIBBON),
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_TOWN_GROWTH_SUB_TITLE),
				M2Util.OutputString(M2StrID.SHOP_REWARD_LIST_TOWN_GROWTH_ITEM_INFO)
				);

		}
	}

	/// <summary>
	/// Turns the map into reward entries and queues one reward page. An empty map queues nothing,
	/// and postProcess is then never handed on.
	/// </summary>
	private void ShowRewardList(Dictionary<int, int> dic, string ribbon, string subTitle, string itemInfo, System.Action postProcess = null)
	{
		if (dic.Count > 0)
		{
			var dicEnum = dic.GetEnumerator();

			var list = new List<IRewardData>();
			while (dicEnum.MoveNext())
			{
				var reward = new RewardItemData(dicEnum.Current.Key, dicEnum.Current.Value);
				list.Add(reward);
			}

			if (list.Count > 0)
			{
				var data = new PageRewardList.PageData(
					list,
					itemInfo,
					ribbon,
					subTitle,
					false,
					postProcess
				);

				NotifyMgr.Instance.AddNotifyData(new PageRewardList.ShopCutSceneData(data));
				NotifyMgr.Instance.UpdateImmedeately();
			}
		}
	}

	private void PostProcessShowRewardList(SaleDataBase data, long mailId = 0)
	{
		// Only the first PREMIUM_MEMBER function acts, and a mailId of 0 or less makes it return
		// without showing a dialog.
		for (int i = 0; i < data.Function.Count; i++)
		{
			if (data.Function[i].Function == ShopFunctionType.PREMIUM_MEMBER)
			{
				if (mailId <= 0)
				{
					return;
				}

				// The dialog callback sends a read request for that mail with Delete set to true.
				var popupData = new SystemDialogData(
					M2Util.OutputString(M2StrID.GODDESS_MEMBERSHIP_POPUP_USE_MESSAGE),
					DialogButtonType.TWO_BUTTON,
					DialogType.NORMAL,
					PriorityType.DIALOG_PRIORITY,
					delegate(GameObject obj)
					{
						var send = new CGReadMailReqPacket() { MailId = mailId, Delete = true };
						GGameServer.Instance.Send(send);
					}
				);
				NotifyMgr.Instance.AddNotifyData(popupData);
				return;
			}
		}
	}

	public string GetCurrency()
	{
		return M2Util.OutputString(M2StrID.CURRENCY_ABBREVIAITION_AOS);
	}

	public string GetCurrencySimbol()
	{
		return M2Util.OutputString(M2StrID.CURRENCY_SIMBOL_AOS);
	}

	// Random Goods
	public List<RandomGoods> RandomGoodsList
	{
		get
		{
			return this.mPcData.RandomGoodsList;
		}
	}
	public DateTime RandomGoodsEndTime
	{
		get
		{
			return this.mPcData.RandomGoodsEndTime;
		}
	}
	public bool RandomShopVisible
	{
		get
		{
			// Visible only when the list exists and holds at least one item.
			return (RandomGoodsList != null && RandomGoodsList.Count > 0) ? true : false;
		}
	}
	public void SetRandomShopData(GCRandomShopItemListAnsPacket packet)
	{
		this.mPcData.SetRandomShopData(packet);
	}

	// 랜덤상점: 현재시간이 종료시간 경과->TRUE
	public bool CheckRandomGoodsRefresh()
	{
		// Returns true when the random shop's end time has no time left, or when the refresh time
		// stored through GShopHelper has none; otherwise returns false.
		var diffTime = TimeUtil.GetDiffRemainTime(RandomGoodsEndTime);
		if (diffTime == TimeSpan.Zero)
		{
			return true;
		}
		// 랜덤상점의 저장된 마지막 시간
		var lastCheckedTime = new DateTime(GShopHelper.LoadRandomGoodsRefreshTicks());
		var refreshTime = TimeUtil.GetDiffRemainTime(lastCheckedTime);
		// 현재시간-랜덤상점 마지막 시간 <= 0 : TRUE
		if (refreshTime == TimeSpan.Zero)
		{
			return true;
		}
		return false;
	}
	// Achievement
	public void SetAchievementData(GCAchievementMapNotifyPacket packet)
	{
		// Group points are set before the individual achievement entries.
		this.SetAchievementGroupDataInfo(packet.AchievementGroupPointList);
		this.SetAchievementDataInfo(packet.AchievementDataList);
	}

	public List<Event7DaysShopItem> Quest7DayEventShopItemList
	{
		get
		{
			return this.mPcData.Quest7DayEventShopItemList;
		}
	}
	// client : 7일의 한계동안 물품목록 서버에서 요청결과
	public void SetQuest7DayEventShopData(GCEventShop7DayItemListAnsPacket packet)
	{
		this.mPcData.SetQuest7DayEventShopData(packet);
	}

	public bool IsIdentifiedLobbyIconHash(string iconName)
	{
		return mIdentifiedLobbyIconHash.Contains(iconName);
	}

	public void AddIdentifiedLobbyIconHash(string iconName)
	{
		// Adds each icon name only once.
		if (mIdentifiedLobbyIconHash.Contains(iconName) == false)
		{
			mIdentifiedLobbyIconHash.Add(iconName);
		}
	}

	public bool SortSaveCheck(CONTENT_SORT_TYPE type)
	{
		// True only for types listed in sortList, the only types SaveSortState writes.
		for (int i = 0; i < sortList.Length; ++i)
		{
			if (sortList[i] == type)
			{
				return true;
			}
		}

		return false;
	}

	public void SaveSortState(CONTENT_SORT_TYPE contentSort, SORT_TYPE sortType)
	{
		var sortListToInt = new List<String>();
		// Updates the in-memory state, then rewrites the whole file with every sortList type's
		// state as a string, in sortList order. LoadSortState reads values back by position, so
		// reordering sortList remaps saved values. FileMode.Create truncates the file before
		// writing, and write errors are swallowed.
		this.SortStateList[contentSort] = sortType;
		for (int i = 0; i < sortList.Length; ++i)
		{
			sortListToInt.Add(this.SortStateList[sortList[i]].ToString());
		}

		string filePath = GetSaveUserFilePath("SortFile");
		using (FileStream fs = new FileStream(filePath, FileMode.Create))
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(fs, sortListToInt);
				fs.Flush();
			}
			catch (Exception) { }
			finally
			{
				fs.Close();
			}
		}
	}
	// 현재 CONTENT별 SortState를 로드함
	public void LoadSortState()
	{
		// Clearing first leaves only sortList types. With no file, every type gets its initial
		// sort. A failed read leaves the list empty, so every type is set to its initial sort. A
		// short list fills the remaining types with initial sorts, and unparsable strings become
		// SORT_TYPE.DEFAULT.
		SortStateList.Clear();

		var sortListToInt = new List<String>();
		string path = GetSaveUserFilePath("SortFile");
		if (File.Exists(path) == false)
		{
			for (int i = 0; i < sortList.Length; ++i)
			{
				SORT_TYPE type = GSortHelper.GetInitSortType(sortList[i]);

				SortStateList[sortList[i]] = type;
			}
		}
		else
		{
			using (FileStream fs = new FileStream(path, FileMode.Open))
			{
				try
				{
					BinaryFormatter bf = new BinaryFormatter { Binder = new SaveDataBinder() };
					sortListToInt = (List<String>)bf.Deserialize(fs);

				}
				catch (Exception)
				{
				}
				finally
				{
					fs.Close();
				}
				for (int i = 0; i < sortList.Length; ++i)
				{
					if (i < sortListToInt.Count)
					{
						SortStateList[sortList[i]] = M2EnumHelper.ToEnumFast<SORT_TYPE>(sortListToInt[i], SORT_TYPE.DEFAULT);
					}
					else
					{
						SORT_TYPE type = GSortHelper.GetInitSortType(sortList[i]);
						SortStateList[sortList[i]] = type;
					}
				}
			}
		}
	}

	public string GetFileName(string name, params object[] args)
	{
		// Clears and reuses one shared builder; name follows string.Format placeholder rules.
		StringExt.Clear(this.mFileNameBuilder);
		this.mFileNameBuilder.AppendFormat(name, args);
		return this.mFileNameBuilder.ToString();
	}

	// Party
	public PartySettingSaveData ResetPartySetting(SAVE_PARTY_SETTING_TYPE loadType)
	{

		// The default setup holds only the highest PC class. It is saved at once, so the next load
		// finds a file.
		var data = new PartySettingSaveData();
		// 최고레벨 PC
		data.PcClassList.Add(mPcData.GetHighestPcClassID());

		SavePartySetting(data, loadType);
		return data;
	}
	public PartySettingSaveData LoadPartySetting(SAVE_PARTY_SETTING_TYPE loadType)
	{
		// Resets and rewrites the setting when the file is missing, cannot be read, or lists a
		// class not in PcClassDic.
		string path = GetSaveUserFilePath(GetFileName(PARTY_SETTING_FORMAT, loadType));
		if (!System.IO.File.Exists(path))
		{
			return ResetPartySetting(loadType);
		}

		PartySettingSaveData data = null;
		using (FileStream fs = new FileStream(path, FileMode.Open))
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter { Binder = new SaveDataBinder() };
				data = (PartySettingSaveData)bf.Deserialize(fs);
			}
			catch (Exception) { }
			finally
			{
				fs.Close();
			}
		}

		if (data == null || !IsValidPcClassOfPartySetting(data))
		{
			return ResetPartySetting(loadType);
		}

		return data;
	}

	public void SavePartySetting(PartySettingSaveData setting, SAVE_PARTY_SETTING_TYPE saveType)
	{
		// Each setting type gets its own file through PARTY_SETTING_FORMAT.
		string path = GetSaveUserFilePath(GetFileName(PARTY_SETTING_FORMAT, saveType));

		using (FileStream fs = new FileStream(path, FileMode.Create))
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(fs, setting);
				fs.Flush();
			}
			catch (Exception) { }
			finally
			{
				fs.Close();
			}
		}
	}

	public bool IsValidPcClassOfPartySetting(PartySettingSaveData setting)
	{
		// A class ID of 0 counts as an empty slot and is skipped, so an empty list is valid.
		for (int i = 0; i < setting.PcClassList.Count; ++i)
		{
			int pcClassId = setting.PcClassList[i];
			if (pcClassId == 0)
			{
				continue;
			}

			if (!this.mPcData.PcClassDic.ContainsKey(pcClassId))
			{
				return false;
			}
		}
		return true;
	}

	public List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE> LoadAutoStartSetting(StageType stageType)
	{
		var autoBattleEndtype = new List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE>();
		// Tries the stage-specific file first and then, except for TOWER, the file formatted with
		// an empty string. Returns null when neither exists, and an empty list rather than null
		// when the file cannot be read.
		var path = GetSaveUserFilePath(GetFileName(AUTO_START_END_TYPE_SETTING, stageType));
		if (!System.IO.File.Exists(path))
		{
			if (stageType != StageType.TOWER)
			{
				path = GetSaveUserFilePath(GetFileName(AUTO_START_END_TYPE_SETTING, string.Empty));
				if (!System.IO.File.Exists(path))
				{
					return null;
				}
			}
			else
				return null;
		}

		using (FileStream fs = new FileStream(path, FileMode.Open))
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter { Binder = new SaveDataBinder() };
				autoBattleEndtype = (List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE>)bf.Deserialize(fs);
			}
			catch (Exception)
			{
			}
			finally
			{
				fs.Close();
			}
		}

		return autoBattleEndtype;
	}

	public void SaveAutoStartSetting(List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE> autoStartType, StageType stageType)
	{
		// Writes only the stage-specific file, never the shared fallback file.
		string path = GetSaveUserFilePath(GetFileName(AUTO_START_END_TYPE_SETTING, stageType));
		using (FileStream fs = new FileStream(path, FileMode.Create))
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(fs, autoStartType);
				fs.Flush();
			}
			catch (Exception)
			{
			}
			finally
			{
				fs.Close();
			}
		}
	}

	public void SaveBattleLastCameraGroupIndex(string cameraGroup, int index)
	{
		// 카메라그룹이 유효한지 체크
		if (OrbitGameObject.Instance.IsVerifyCameraGroup(cameraGroup))
		{
			// Each camera group has its own file, written only when OrbitGameObject verifies the
			// group; otherwise nothing is saved.
			string path = GetSaveUserFilePath(GetFileName(BATTLE_LAST_CAMERA_GROUP_FORMAT, cameraGroup));
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				try
				{
					BinaryFormatter bf = new BinaryFormatter();
					bf.Serialize(fs, index);
					fs.Flush();
				}
				catch (Exception)
				{
				}
				finally
				{
					fs.Close();
				}
			}
		}
	}

	// 저장 파일 역직렬화 시 허용된 형식만 로드
	private sealed class SaveDataBinder : SerializationBinder
	{
		/// <summary>
		/// Every load in this file uses this binder. The SerializationException thrown for a
		/// rejected type is caught by the load's empty catch, so that load falls back to its
		/// default result.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			var type = Type.GetType(typeName + ", " + assemblyName, false);
			if (type == null || !IsAllowedType(type))
			{
				throw new SerializationException("Unexpected type in save file: " + typeName);
			}
			return type;
		}

		/// <summary>
		/// Works recursively: arrays are checked by element type. Primitives, enums, string and any
		/// type in this assembly or in PartySettingSaveData's assembly pass. Types in
		/// System.Collections.Generic pass when all their type arguments pass, so
		/// List&lt;String&gt; and a List of the AUTO_BATTLE_END_TYPE enum are accepted.
		/// </summary>
		private static bool IsAllowedType(Type type)
		{
			if (type.IsArray)
			{
				return IsAllowedType(type.GetElementType());
			}
			if (type.IsPrimitive || type.IsEnum || type == typeof(string))
			{
				return true;
			}
			if (type.Assembly == typeof(BasePlayer).Assembly || type.Assembly == typeof(PartySettingSaveData).Assembly)
			{
				return true;
			}
			if (type.Namespace == "System.Collections.Generic")
			{
				foreach (var argument in type.GetGenericArguments())
				{
					if (!IsAllowedType(argument))
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}
	}
}
