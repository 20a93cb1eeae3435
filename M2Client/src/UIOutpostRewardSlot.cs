/*
 * Shows one accumulated reward entry. It draws the item icon through a pooled UISlot, shows the
 * objective label and displays one of three claim states. SetRewardData fills the item, caches its
 * table id and amount for the tooltip and reward page, and picks the state. SetRewardState keeps
 * the highlight, the claim and done labels, the check mark and the indicator in line with that
 * state.
 */
using UnityEngine;

public class UIOutpostRewardSlot : MonoBehaviour, IUseUIPool
{
	public enum RewardState
	{
		NotEnoughNorm,
		CanGetReward,
		AlreadyRwarded,
	}

	RewardState			mState;
	public RewardState	State { get {return mState;} private set { mState = value;} }

	UISlot				mSlot;
	/// <summary>
	/// Whenever mSlot is null, the getter takes a slot from the pool, so it can be used again after
	/// OnDisable has returned it.
	/// </summary>
	public UISlot		Slot { get { if (mSlot == null) SetPool (); return mSlot; } }

	public UISprite		CanGetReward;

	public UILabel		NormLabel;
	public UILabel		GetReward;
	public UILabel		EndReward;

	public UIEventListener	RewardListener;
	public UIIndicator		RewardIndicator;

	int		mItemTableId;
	public int		ItemTableId { get { return mItemTableId; } private set {  mItemTableId = value; } }

	int		mAmount;
	public int		Amount { get { return mAmount; } private set { mAmount = value; } }

	void OnDisable()
	{
		FreePool ();
	}

	void Awake()
	{
		RewardIndicator.UpdateIndicatorPos(RewardListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
	}

	public void FreePool()
	{
		UIMgr.FreePool(ref mSlot);
	}

	public void SetPool()
	{
		UIMgr.Instance.SetPool(ref mSlot, this, gameObject);
	}

	public void SetRewardData(int index, Item_Data itemTableData, int amount, long currentPoint, int normPoint, bool alreadyGet)
	{
		Slot.ResetSlot();
		Slot.SetItemByItemTableData(itemTableData, amount);
		Slot.Key = index;
		// Pressing the icon opens an item tooltip built from the cached ItemTableId and Amount.
		Slot.Listener.onPress = OnPressReward;

		ItemTableId = (int)itemTableData.ID;
		Amount = amount;

		// 기준점 셋팅
		NormLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_REWARD_NORM, normPoint);

		// 상태셋팅
		if (alreadyGet)
			SetRewardState (RewardState.AlreadyRwarded);
		else
			SetRewardState (currentPoint < normPoint ? RewardState.NotEnoughNorm : RewardState.CanGetReward);
	}

	public void AchieveReward()
	{
		SetRewardState (RewardState.AlreadyRwarded);
	}

	void SetRewardState(RewardState state)
	{
		State = state;

		CanGetReward.gameObject.SetActive (state == RewardState.CanGetReward);

		GetReward.gameObject.SetActive (state == RewardState.CanGetReward);
		EndReward.gameObject.SetActive (state == RewardState.AlreadyRwarded);

		// The check mark on the icon appears only for a reward that has already been taken.
		Slot.SetCheck(state == RewardState.AlreadyRwarded);

		// 인디케이터처리
		UIIndicatorHelper.SafeSetVisible(RewardIndicator, state == RewardState.CanGetReward);
	}

	public void OnPressReward(GameObject obj, bool state)
	{
		M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, ItemTableId, state, true, Amount));
	}
}
