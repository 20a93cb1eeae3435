/*
 * Implements the SDK binder for guest play, where the device's MachineId serves as the user id,
 * account id and login token, and login, logout and leave-account calls report success at once.
 * Several billing, achievement and tracking hooks have empty bodies, and GetProperty fixes which
 * features and menus the guest build shows. The one piece of state is a queue of consumption
 * records: PrepareGameItemConsumption adds to it, and SendGameItemConsumption then forwards or
 * drops the whole batch and clears it. Asset updates become reward or consumption reports by
 * comparing the player's current balance with the new amount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using UnityEngine;

using M2Share.Packet;

using SytaVia;
using M2;

public class GuestSDKBinder : SDKBinder
{
	/// <summary>
	/// Pending consumption records, filled by PrepareGameItemConsumption and emptied only by
	/// SendGameItemConsumption.
	/// </summary>
	private List<ConsumptionLogData> mConsumptionLogDatas = new List<ConsumptionLogData>();

	/// <summary>
	/// Registers this binder under the GUEST vendor type with the base class.
	/// </summary>
	public GuestSDKBinder() : base(VendorType.GUEST)
	{
	}

	public override void Init()
	{
		// Guest mode has no external SDK to wait for, so initialization succeeds at once, without
		// a listener callback.
		InitState = SDKInitState.SUCCESS;
	}

	public override void InitPush()
	{
	}

	/// <summary>
	/// Writes only the Id element; FromXml reads that same Id back from under a LoginData node.
	/// </summary>
	public override string ToXml()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendLine("<Id>" + MachineId + "</Id>");
		return builder.ToString();
	}

	public override void FromXml(XmlDocument xml)
	{
		// SelectNodes on the document matches only a LoginData root. Without one, or with an Id
		// element that has no text, the lookups return null and the method throws.
		XmlNode node = xml.SelectNodes("LoginData")[0];
		MachineId = node["Id"].FirstChild.Value;
	}

	public override IEnumerator Co_GetToken(Action<string> callback)
	{
		// The callback runs on the first step of the coroutine, so callers get MachineId as the
		// token without waiting a frame.
		if (callback != null)
			callback(MachineId);

		yield break;
	}

	public override void TryLogin(Action<bool> callback)
	{
		// Guest login cannot fail, so the callback always receives true, synchronously.
		if (callback != null)
			callback(true);
	}

	public override void TryLogout(Action<bool> callback)
	{
		if (callback != null)
			callback(true);
	}

	public override void TryLeaveAccount(Action<bool> callback)
	{
		if (callback != null)
			callback(true);
	}

	public override void SubmitCurrentUserData(SubmitUserDataReason reason)
	{
	}

	public override bool GetProperty(SDKBoolProperty property)
	{
		// Cases listed here return fixed answers; any other property falls through to the base
		// binder.
		switch (property)
		{
			case SDKBoolProperty.ENABLE_LEAVE_ACCOUNT:
				return true;
			case SDKBoolProperty.ENABLE_LOGOUT:
				return false;
			case SDKBoolProperty.IS_LOGIN_SUCCESS:
				return true;
			case SDKBoolProperty.HAS_UNTREAT_ORDERNUMBER:
				return false;
			case SDKBoolProperty.ENABLE_EXITPOPUP:
				return false;
			case SDKBoolProperty.ENABLE_COUPON_BUTTON:
				return true;
			case SDKBoolProperty.ENABLE_COUPON:
				return false;
			case SDKBoolProperty.ENABLE_HOMEPAGE: 
				return false;
			case SDKBoolProperty.ENABLE_HELP:
				return false;
			case SDKBoolProperty.ENABLE_LOGIN_VENDOR_UI:
				return true;
			case SDKBoolProperty.ENABLE_LINKING:
				return false;
			case SDKBoolProperty.ENABLE_PLATFORM_ICON:
				return true;
			case SDKBoolProperty.ENABLE_NOTICE_MENU_WIDE:
				return true;
			case SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU:
				return true;
			case SDKBoolProperty.ENABLE_REVOCATION_UI:
				return false;
			case SDKBoolProperty.ENABLE_ENDING_CREDIT:
				return false;
			case SDKBoolProperty.ENABLE_INSPECT_LOADER:
				return false;
			case SDKBoolProperty.ENABLE_DEFAULT_PUSH_EVENT:
				return true;
			case SDKBoolProperty.ENABLE_NIGHT_PUSH_EVENT:
				return true;
			case SDKBoolProperty.ACCOUNT_TAB:
				return true;
			case SDKBoolProperty.ENABLE_PC_REBIRTH_SHORTCUT_LAND_COIN:
				return true;
			case SDKBoolProperty.ENABLE_WEB_CHATTING:
				return false;
			case SDKBoolProperty.ENABLE_NOTICE_MAIN_TITLE:
				return false;
			case SDKBoolProperty.SHOW_PRICE_DISCOUNT:
				return true;
			case SDKBoolProperty.ENABLE_RANDOM_NAME:
				return false;
			case SDKBoolProperty.ENABLE_TOWNBATTLE_TIER_REWARD:
				return false;
			case SDKBoolProperty.QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU:
				return true;
			case SDKBoolProperty.ENABLE_ABYSSAL_RANK:
				return false;
		}

		return base.GetProperty(property);
	}

	public override void AchievementUnlock(string code)
	{
	}

	public override void LeaderBoardSubmitScore(string code, int value)
	{
	}

	public override string GetLastLoginError()
	{
		return string.Empty;
	}

	public override string GetUserId()
	{
		return MachineId;
	}

	public override int GetUserIdHashCode()
	{ 
		// Throws if MachineId has not been set yet.
		return MachineId.GetHashCode ();
	}

	public override string GetDeviceId()
	{
		// The device id is the push token held by the manager, not the MachineId.
		return SDKBinderManager.Instance.PushTokenId;
	}

	public override int GetServiceMarketType()
	{
		return 999;
	}

	public override string GetFindCharacterId()
	{
		return MachineId;
	}

	public override string GetAccountId()
	{
		// Delegates so that the account id and the character-search id are always the same
		// MachineId.
		return GetFindCharacterId();
	}

	public override Dictionary<SDKType, string> GetSDKMap()
	{
		// No SDK map exists for guests, so callers receive null.
		return null;
	}

	public override void TryBilling(string orderNumber, ShopType type, int productId)
	{
	}

	public override void OnBillingSuccess(params string[] args)
	{
	}

	public override void OnGameServerBillingFailed()
	{
	}

	public override void AddOrderNumber(string orderNumber)
	{
	}

	public override bool IsSucceedOrderNumber(string orderNumber)
	{
		return false;
	}

	public override void ProcessUntreatOrderNumber(bool isNewOrder)
	{
	}
	
	public override void ShowExitPopup()
	{
		// Queues a two-button dialog through NotifyMgr rather than showing it directly; the
		// delegate passed to it quits the application.
		SystemDialogData dialogData = new SystemDialogData(M2Util.OutputString(M2StrID.BACK_GAME_EXIT_MSG, StringType.UI, true), DialogButtonType.TWO_BUTTON,
			DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, delegate (GameObject go) {
				Application.Quit();
			});

		NotifyMgr.Instance.AddNotifyData(dialogData);
	}

	public override void InsertCoupon(string coupon, Action<string, bool> callback)
	{
		// Sends the coupon to the game server; the callback passed in is not invoked in this
		// method.
		M2Share.Packet.CGPacket.CGUseCouponReqPacket packet = new M2Share.Packet.CGPacket.CGUseCouponReqPacket();
		packet.couponStrId = coupon;

		M2Network.GGameServer.Instance.Send(packet);
	}

	public override void SendTracking(GTrackingHelper.TrackingType type, string extype = null)
	{
		string category = string.Empty;
		// With an extype the category becomes "{type}-{extype}", otherwise just the enum name.
		if (!extype.IsNullOrEmtpyOrZero())
		{
			category = string.Format("{0}-{1}", type, extype);
		}
		else
		{
			category = type.ToString();
		}
	}

	public override void SendTrackingEX(string key, string value)
	{
	}

	public override void SetLinkingPlatformIcon(UITexture icon)
	{
		icon.mainTexture = ResourceMgr.LoadTexture("ICON_SYSTEM@GOOGLE", false, false, false);
	}

	public override void LinkingStatus(Action<bool> platform, Action<bool> facebook)
	{
		// Both actions are invoked synchronously with false, so neither may be null.
		platform(false);
		facebook(false);
	}

	public override bool GetPushStatus(PushType type)
	{
		// Only EVENT and NIGHT_PUSH map to stored options; every other push type reads as off.
		if (type == PushType.EVENT)
			return OptionData.Instance.NotiEvent;
		else if (type == PushType.NIGHT_PUSH)
			return OptionData.Instance.NotiNightEvent;

		return false;
	}

	public override void SetPushStatus(PushType type, bool value, Action<bool> callback)
	{
		// Nothing happens, and the callback is not invoked, when the requested value already
		// matches the stored option. Otherwise the callback receives the requested value, and the
		// option is not written here.
		if (GetPushStatus(type) == value)
			return;

		callback(value);
	}

	public override void ShowReviewPopup(int tutorialId)
	{
		Tutorial_Data data = M2TableDB.Tutorial.GetDataByID(tutorialId);

		// Continues only for an existing tutorial row, one whose ID is nonzero, that carries
		// exactly this name.
		if (data.ID == 0 || data.NAME != "TUTORIAL_OPERATE_ARTIFACT_SOULSTONE1")
			return;

		string title = M2Util.OutputString("REVIEWPOPUPTITLE", StringType.NORMAL, true);
		string msg = M2Util.OutputString("REVIEWPOPUPMSG", StringType.NORMAL, true);
	}

	public override void GameAccountLogin(string serverCode, string userId, M2Int64 roleId, string roleName, int roleLevel, int roleVip)
	{
	}

	public override void GameAccountLevelUp(int prevLevel, M2Short roleLevel, int roleVip)
	{
	}

	public override void OnUpdatePlayerAsset(PlayerAssetInfo assetInfo, bool initialize)
	{
		// Initial balance loads are not reported as rewards or consumption.
		if (initialize)
			return;

		switch (assetInfo.ItemCategory)
		{
			case ItemCategory.TOWN_COIN:
			case ItemCategory.LAND_COIN:
				{
					int currentAsset = Player.Instance.GetAsset(assetInfo.ItemCategory);
					// The new amount is compared against the balance still stored on Player. For
					// example, 100 rising to 130 reports a reward of 30. Any drop, and also no
					// change at all, goes to the else branch.
					if (currentAsset < assetInfo.Amount)
					{
						GameRewards(M2TableDB.Item.GetDataByID(assetInfo.TableId).NAME, assetInfo.Amount - currentAsset, assetInfo.Reason.ToString());
					}
					else
					{
						//예외처리
						switch (assetInfo.Reason)
						{
							case AssetUpdateReason.TOWNINVEN_SKILLSLOT_UPDATE:
							case AssetUpdateReason.TOWNINVEN_CHARACTERSLOT_UPDATE:
							case AssetUpdateReason.DEXINVEN_CHARACTERSLOT_UPDATE:
							case AssetUpdateReason.GOD_EXP_UPDATE:
								break;
							default:
								// A balance that falls from 100 to 70 logs a consumption of 30; an
								// unchanged balance logs 0.
								GameItemConsumption(M2TableDB.Item.GetDataByID(assetInfo.TableId).NAME, currentAsset - assetInfo.Amount, assetInfo.Reason);
								break;
						}
					}
				}
				break;
			case ItemCategory.MYSTIC_GEM:
			case ItemCategory.SPECIAL_GEM:
			case ItemCategory.SPECIAL_COIN:
			case ItemCategory.MATERIAL:
			case ItemCategory.SUPPORTER_PIECE:
			case ItemCategory.SKILL_BOOK:
			case ItemCategory.SKILL_PIECE:
			case ItemCategory.ARTIFACT_RECEIPT:
			case ItemCategory.ARTIFACT_INCANTATION:
			case ItemCategory.ARTIFACT_MATERIAL:
			case ItemCategory.EVENT_COIN:
				{
					// For these categories the exempt reasons are checked before any comparison,
					// so slot and god-experience updates produce no report in either direction.
					switch (assetInfo.Reason)
					{
						case AssetUpdateReason.TOWNINVEN_SKILLSLOT_UPDATE:
						case AssetUpdateReason.TOWNINVEN_CHARACTERSLOT_UPDATE:
						case AssetUpdateReason.DEXINVEN_CHARACTERSLOT_UPDATE:
						case AssetUpdateReason.GOD_EXP_UPDATE:
							break;
						default:
							{
								int currentAsset = Player.Instance.GetAsset(assetInfo.ItemCategory);
								if (currentAsset > assetInfo.Amount)
								{
									GameItemConsumption(M2TableDB.Item.GetDataByID(assetInfo.TableId).NAME, currentAsset - assetInfo.Amount, assetInfo.Reason);
								}
								else
								{
									// An equal balance reaches this branch with a difference of 0,
									// which the rewardNumber guard in GameRewards then drops.
									GameRewards(M2TableDB.Item.GetDataByID(assetInfo.TableId).NAME, assetInfo.Amount - currentAsset, assetInfo.Reason.ToString());
								}
							}
							break;
					}
				}
				break;
		}
	}

	public override void GameRewardsByItemId(int itemId, int rewardAmount, string rewardReason)
	{
		// Non-positive ids are ignored before the table lookup.
		if (itemId <= 0)
			return;

		Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemId);
		GameRewards(itemTableData, rewardAmount, rewardReason);
	}

	public override void GameRewardsByItemName(string itemName, int rewardAmount, string rewardReason)
	{
		if (itemName.IsNullOrEmtpyOrZero())
			return;

		Item_Data itemTableData = M2TableDB.Item.GetDataByNAME(itemName);
		GameRewards(itemTableData, rewardAmount, rewardReason);
	}

	private void GameRewards(Item_Data itemTableData, int rewardAmount, string rewardReason)
	{
		// A row with a non-positive ID, or one whose category cannot be resolved, is not reported.
		if (itemTableData.ID <= 0)
			return;

		ItemCategory itemCategory = (ItemCategory)(-1);
		if (!GItemHelper.TryGetItemTableCategory(itemTableData, out itemCategory))
		{
			return;
		}

		// These are the same thirteen categories that OnUpdatePlayerAsset reports from balance
		// changes, so a reward of one of them reaches the string overload only through that path.
		switch (itemCategory)
		{
			case ItemCategory.MYSTIC_GEM:
			case ItemCategory.SPECIAL_GEM:
			case ItemCategory.SPECIAL_COIN:
			case ItemCategory.MATERIAL:
			case ItemCategory.TOWN_COIN:
			case ItemCategory.LAND_COIN:
			case ItemCategory.SUPPORTER_PIECE:
			case ItemCategory.SKILL_BOOK:
			case ItemCategory.SKILL_PIECE:
			case ItemCategory.ARTIFACT_RECEIPT:
			case ItemCategory.ARTIFACT_INCANTATION:
			case ItemCategory.ARTIFACT_MATERIAL:
			case ItemCategory.EVENT_COIN:
				return;
		}
		GameRewards(itemTableData.NAME, rewardAmount, rewardReason);
	}

	public override void GameRewards(string rewardType, int rewardNumber, string rewardReason)
	{
		// Zero or negative reward counts are dropped here, which filters the zero differences that
		// OnUpdatePlayerAsset can pass in.
		if (rewardNumber <= 0)
			return;
	}

	public override void GameCurrencyConsumption(SaleDataBase data, int buyCount)
	{
		if (data == null)
			return;

		int itemNumber;
		int currencyNumber;
		Item_Data currencyItemTableData = null;
		switch (data.ShopType)
		{
			
			// A cash-shop purchase scales both sides by buyCount. For example, RewardAmount 10 and
			// CostAmount 5 bought 3 times logs 30 items for 15 currency.
			case ShopType.CashShop:
				SaleCoinData saleCoinData = data as SaleCoinData;
				itemNumber = saleCoinData.RewardAmount * buyCount;
				currencyItemTableData = M2TableDB.Item.GetDataByID(saleCoinData.CostItemId);
				currencyNumber = saleCoinData.CostAmount * buyCount;

				break;
			case ShopType.PackageShop:
				SaleCoinPackageData saleCoinPackageData = data as SaleCoinPackageData;
				// A package counts as one item, and its cost is not multiplied by buyCount.
				itemNumber = 1;
				currencyNumber = saleCoinPackageData.CostAmount;
				currencyItemTableData = M2TableDB.Item.GetDataByID(saleCoinPackageData.CostItemId);

				break;
			// Other shop types are not logged.
			default:
				return;
		}

		// Nothing is logged when the cost item is missing from the table.
		if (currencyItemTableData != null)
			GameCurrencyConsumption(data.Name, itemNumber, currencyItemTableData.NAME, currencyNumber);
	}

	public override void GameCurrencyConsumption(string itemName, int itemNumber, string currencyItemName, int currencyNumber)
	{

	}

	public override void GameItemConsumption(string itemName, int itemNumber, AssetUpdateReason consumeReason)
	{
	}

	public override void PrepareGameItemConsumption(string itemName, int itemNumber, AssetUpdateReason consumeReason)
	{
		// ConsumptionLogData is a struct, since its fields are assigned without construction, so
		// each Add stores an independent copy.
		ConsumptionLogData logData;
		logData.ItemName = itemName;
		logData.ItemNumber = itemNumber;
		logData.ConsumeReason = consumeReason;

		mConsumptionLogDatas.Add(logData);
	}

	public override void SendGameItemConsumption(bool success)
	{
		// Returns early when nothing was prepared.
		if (mConsumptionLogDatas.Count <= 0)
			return;

		if (success)
		{
			// On success each queued record is reported in the order it was prepared.
			for (int i = 0; i < mConsumptionLogDatas.Count; ++i)
			{
				GameItemConsumption(mConsumptionLogDatas[i].ItemName, mConsumptionLogDatas[i].ItemNumber, mConsumptionLogDatas[i].ConsumeReason);
			}
		}

		// The queue is cleared whether or not the action succeeded, so a failed batch is discarded
		// and a later send cannot repeat earlier records.
		mConsumptionLogDatas.Clear();
	}

	public override void AccountMissionStart(string missionId)
	{

	}

	public override void AccountMissionCompleted(MissionType type, string missionId, int missionSeconds, int missionCompletion, params string[] param)
	{
		// The mission id is rewritten by type. ABYSSAL_TOWER becomes the enum name; QUEST_MISSION
		// "12" becomes "12_legend"; OPERATION_EVENT "E1" with param "5" becomes "E1_5_active".
		// Without params, an OPERATION_EVENT id is left unchanged.
		if (type == MissionType.ABYSSAL_TOWER)
		{
			missionId = type.ToString();
		}
		else if (type == MissionType.QUEST_MISSION)
		{
			missionId = string.Format("{0}_legend", missionId);
		}
		else if (type == MissionType.OPERATION_EVENT)
		{
			if (param != null && param.Length > 0)
			{
				missionId = string.Format("{0}_{1}_active", missionId, param[0]);
			}
		}
	}

	public override void AccountMissionFailed(MissionType type, string missionId, StageFinishReason failedReason)
	{

	}

	public override void CustomEvent(string eventId, string eventJson)
	{
	}
}
