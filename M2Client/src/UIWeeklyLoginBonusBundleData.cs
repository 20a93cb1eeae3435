/*
 * Drives one day's cell on the weekly login bonus board. SetData looks up the event's reward for
 * the given day and marks the last reward of the week as the rare one with a glow. It asks
 * VipSystem.CheckLoginRewardMultiply for the VIP bonus, fills the icon, name and amount, and
 * stores the item's table ID for the press tooltip. When a reward has just been received and
 * showEffect is set, it queues a cut-scene coroutine through NotifyMgr. That coroutine plays a
 * focus effect, waits one real-time second, stops the glow, shows the received marker and opens
 * the reward list page. Effects created here are reused on later calls and stopped in OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using M2;
using M2Client;

public class UIWeeklyLoginBonusBundleData : MonoBehaviour
{
	public GameObject Default;
	public GameObject Rare;
	public UILabel Day;
	public UIVipLabel VipLabel;
	public GameObject ReceivedRoot;
	public UITexture Icon;
	public UISprite IconAdditive;
	public UILabel Amount;
	public UILabel Name;
	public UIEventListener Listener;

	/// <summary>
	/// Item table ID resolved in SetData from the reward's item name; the press handler reads it,
	/// so a press before any SetData sends the field's default value.
	/// </summary>
	private M2Int mItemTableId;

	/// <summary>
	/// Both effects are created on first need and replayed afterwards rather than recreated;
	/// OnDisable stops both so nothing keeps playing on a hidden cell.
	/// </summary>
	private Fx mRareFx = null;
	private Fx mReceiveFx = null;

	void Awake()
	{
		Listener.onPress = OnPressBundleData;	
	}

	void OnDisable()
	{
		Fx.StopImmediately(ref mRareFx);
		Fx.StopImmediately(ref mReceiveFx);		
	}

	void OnPressBundleData(GameObject obj, bool state)
	{
		// The press state is passed through, so the same handler serves both press and release of
		// the tooltip.
		M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, mItemTableId, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
	}

	public void SetData(int eventId, int rewardIndex, bool received, bool showEffect, LoginBonusType type)
	{
		SytaVia.LoginBonusWeekInfo info = TableDataMgr.Instance.LoginBonusWeekTable[eventId];
		SytaVia.LoginBonusWeekRewardItem reward = info.Reward[rewardIndex];

		string itemTableName = reward.Reward;
		int amount = reward.RewardAmount;

		// Only the final entry of the week's reward array counts as critical, e.g. with 7 rewards
		// only rewardIndex 6 shows the Rare root and glow.
		bool isCritical = (info.Reward.Length - 1) == rewardIndex ? true : false;

		// Vip 혜택
		KeyValuePair<int, int> applyVipBonus = VipSystem.Instance.CheckLoginRewardMultiply(VipLabel, rewardIndex, type);

		Default.SetActive(!isCritical);
		Rare.SetActive(isCritical);

		if (true == isCritical)
		{
			// The glow plays while the reward is still unclaimed, and also while the receive
			// effect is about to run; Co_ReceiveProcess stops it one second later.
			if (false == received || true == showEffect)
			{
				if (null == mRareFx)
				{
					mRareFx = Fx.CreateAndPlay("UI_EFFECT@BUTTON_GLOW_17", Rare.transform, FxUsage.UI);					
				}
				else
				{
					mRareFx.Play();
				}
			}
		}
		else
		{
			Fx.StopImmediately(ref mRareFx);	
		}

		// The day label is 1-based, so rewardIndex 0 is shown as day 1.
		Day.text = M2Util.OutputStringFormat(M2StrID.WEEKLY_LOGIN_BONUS_DAY, rewardIndex + 1);

		if (true == received)
		{
			if (true == showEffect)
			{
 				// The received marker stays hidden here because Co_ReceiveProcess turns it on
 				// after the effect. The VIP pair's Key is the VIP level shown on the label, and
 				// its Value is the extra amount, which is 0 when the player's VIP level is too
 				// low.
 				ReceivedRoot.SetActive(false);
				ShowLoginBonusEffect(itemTableName, amount, applyVipBonus.Key, applyVipBonus.Value, rewardIndex);
			}
			else
			{
				ReceivedRoot.SetActive(true);
			}
		}
		else
		{
			ReceivedRoot.SetActive(false);
		}

		Item_Data itemdata = M2TableDB.Item.GetDataByNAME(itemTableName);	
		mItemTableId = itemdata.ID;
		GItemHelper.SetItemIcon(mItemTableId, Icon);
		// The initial value is only a placeholder; the soulstone overlay is set only when the
		// lookup succeeds and returns MATERIAL_SEALSTONE, and is cleared otherwise.
		SytaVia.ItemCategory itemCategory = SytaVia.ItemCategory.WINDOW_WEAPON;
		if (GItemHelper.TryGetItemTableCategoryByItemTableId(mItemTableId, out itemCategory)
			&& itemCategory == SytaVia.ItemCategory.MATERIAL_SEALSTONE)
		{
			IconAdditive.spriteName = "ICON_SOULSTONE";
		}
		else
		{
			IconAdditive.spriteName = string.Empty;
		}

		// Pet rewards take their display name from the NPC class name for the item's NAME, not
		// from the item name helper.
		if (M2Util.GetItemCategory(itemdata.CATEGORY) == SytaVia.ItemCategory.PET)
		{
			Name.text = string.Format("[b]{0}[/b]", GClassHelper.GetNpcClassName(itemdata.NAME));
		}
		else
		{
			Name.text = string.Format("[b]{0}[/b]", GItemHelper.GetName(itemdata));	
		}
		
		// The n0 format adds group separators from the current culture, e.g. 12000 becomes
		// "x12,000".
		Amount.text = string.Format("[b]x{0:n0}[/b]", amount);	
	}

	private void ShowLoginBonusEffect(string itemTableName, int amount , int vipLevel, int bonusAmount, int index)
	{
		// The coroutine is not started here; it is handed to a cut-scene entry with the
		// RESTRIC_INPUT and RESTRIC_ESC flags and runs when NotifyMgr plays that entry.
		CutSceneBaseData data =  new CutSceneBaseData(Co_ReceiveProcess(itemTableName, amount, vipLevel, bonusAmount, index),(PriorityType.CUTSCENE_NORMAL_PRIORITY));
		data.SetFlag(CutSceneBitFlag.RESTRIC_INPUT,CutSceneBitFlag.RESTRIC_ESC);
		NotifyMgr.Instance.AddNotifyData(data);
	}

	private IEnumerator Co_ReceiveProcess(string itemTableName, int amount, int vipLevel, int bonusAmount, int index)
	{
		if (null == mReceiveFx)
		{ 
			mReceiveFx = Fx.CreateAndPlay("UI_EFFECT@FOCUS_NoLine", Icon.transform, FxUsage.UI);	
		}
		else
		{
			mReceiveFx.Play();
		}

		// Real-time wait, so the one-second delay ignores Time.timeScale.
		yield return new WaitForSecondsRealtime(1f);

		Fx.StopImmediately(ref mRareFx);

		ReceivedRoot.SetActive(true);

		ShowRewardList(itemTableName, amount, vipLevel, bonusAmount, index);
	}

	private void ShowRewardList(string itemTableName, int amount , int vipLevel, int bonusAmount, int index)
	{	
		// Stays -1 when there is no VIP bonus. With a bonus, the list holds 2 entries, so -1 + 2 =
		// 1, the index of the bonus entry, which the reward page receives as multiplyIndex.
		int multiplyIndex = -1;	
		string label = string.Empty; // 출력되는 말

		List<IRewardData> normalRewards = new List<IRewardData>();

		Item_Data item = M2TableDB.Item.GetDataByNAME(itemTableName);
		normalRewards.Add(new RewardItemData(item.ID, amount));

		if (bonusAmount > 0)
		{					
			normalRewards.Add(new RewardItemData(item.ID, bonusAmount));
			multiplyIndex += normalRewards.Count;
			label = M2Util.OutputStringFormat(M2StrID.POPUP_REWARDLIST_LOGIN_VIP_BONUS_LABEL, index + 1);
		}					
		else
		{
			label = M2Util.OutputStringFormat(M2StrID.POPUP_REWARDLIST_LOGIN_BONUS_LABEL, index + 1);
		}
		
		string title = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_LOGIN_BONUS_TITLE, StringType.UI, true);
		string bottom = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_QUEST_LABEL_BY_MAIL, StringType.UI, true);
		
		PageRewardList.PageData rewardListPageData
			= new PageRewardList.PageData(normalRewards, bottom, title, label, true, null, multiplyIndex, vipLevel);
		
		M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, rewardListPageData);	
	}
}
