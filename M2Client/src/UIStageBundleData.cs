/*
 * Drives one stage entry in a stage list: the stage icon and name, the star record, lock and
 * condition badges, and up to three reward slots. A caller first calls SetData, which resets every
 * part through InitData and stores the stage row and its type. It then calls one of the Set*Stage
 * methods, which read that stored row to fill a name root, wire the enter click and, through
 * CheckOpenStage, decide whether entry is locked. Condition badges stack upward through
 * BadgeLabelReposition. A raid spot that is closed runs a per-second countdown coroutine that
 * unlocks entry when it ends.
 */
using SytaVia;
using UnityEngine;

public class UIStageBundleData : UseUIPool
{
	private UISlot[] mSlots;

	public UITexture StageIcon;
	public GameObject Gradation;
	public UIStageInfo NormalRoot;
	public UIStageInfo BossRoot;
	public GameObject StageClaerLevelRoot;
	public UISprite[] StageClearLevelImage;
	public UIEventListener StageInfoListener;
	public GameObject StageLockRoot;
	public GameObject RemainTimeRoot;
	public UILabel RemainTimeLabel;
	public UILabel RemainInfoLabel;
	public GameObject NotiLabelRoot;
	public UILabel NotiLabel;
	public GameObject FirstClearInfoRoot;

	private StageType mStageType;
	private Stage_Data mStageData;

	public GameObject SelectEffect;
	public UISprite SelectBackground;
	public UISprite NormalBackground;

	public UIGrid RewardSlotGrid;

	/// <summary>
	/// Builds the slot pool on first access, so callers may index Slots without calling SetPool
	/// first; once the array is empty again, the next access builds it again.
	/// </summary>
	public UISlot[] Slots
	{
		get
		{
			if (mSlots.IsEmpty())
			{
				SetPool();
			}
			return mSlots;
		}
	}

	public override void SetPool()
	{
		// Creates three reward slots under RewardSlotGrid and sets each to 65 by 65, so any size
		// the pooled slot had is replaced.
		UIMgr.Instance.SetPools(ref mSlots, this, RewardSlotGrid, 3); // Size : 65, 65

		for (int i = 0; i < mSlots.Length; i++)
			mSlots[i].SetSize(65, 65);
	}

	public override void FreePool()
	{
		UIMgr.FreePools(ref mSlots);
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		// Drops the texture that SetData loaded, so the hidden entry no longer refers to it.
		StageIcon.mainTexture = null;
	}

	#region Data

	/// <summary>
	/// Returns every part to a hidden default state, so an entry shown for another stage keeps
	/// nothing from the previous one; the stage type stays CAMPAIGN until SetData sets it. Reading
	/// Slots here builds the pool if it does not exist yet.
	/// </summary>
	private void InitData()
	{
		mStageData = null;
		mStageType = StageType.CAMPAIGN;

		NormalRoot.Init();
		BossRoot.Init();
		Gradation.SetActive(true);

		StageLockRoot.SetActive(false);
		RemainTimeRoot.SetActive(false);
		NotiLabelRoot.SetActive(false);
		FirstClearInfoRoot.SetActive(false);
		StageClaerLevelRoot.SetActive(false);

		RewardSlotGrid.SafeSetActive(false);
		for (int i = 0; i < Slots.Length; i++)
		{
			Slots[i].SafeSetActive(false);
			Slots[i].Listener.onClick = null;
		}
	}

	/// <summary>
	/// Must run before any Set*Stage or reward method, because all of them read the mStageData and
	/// mStageType stored here.
	/// </summary>
	public void SetData(Stage_Data stageData)
	{
		InitData();

		mStageData = stageData;
		mStageType = M2Util.GetStageType(mStageData.TYPE);

		StageIcon.mainTexture = ResourceMgr.LoadTexture(mStageData.ICON, false);
	}

	/// <summary> 스테이지 클리어 기록 </summary>
	public void SetClearLevel(int clearLevel)
	{
		// Tutorial stages show no stars. Otherwise star i is lit when clearLevel exceeds i: with
		// clearLevel 2, stars 0 and 1 get the lit sprite and star 2 the unlit one. A value of 0 or
		// less leaves all three unlit, and any value above 3 lights all three.
		if (mStageType == StageType.TUTORIAL)
			return;
		StageClaerLevelRoot.SetActive(true);
		for (int i = 0; i < 3; ++i)
		{
			if (clearLevel > i)
				StageClearLevelImage[i].spriteName = "IMG_STAGE_STAR_S_002";
			else
				StageClearLevelImage[i].spriteName = "IMG_STAGE_STAR_S_001";
		}
	}

	/// <summary> 최초 클리어 보상 정보 </summary>
	public void SetFirstClearRewardInfo(UIEventListener.VoidDelegate rewardInfoAction)
	{
		// The first-clear reward shows only for a campaign stage that has a reward name and that
		// the player has not cleared; when any check fails, the slots stay hidden as InitData left
		// them.
		if (mStageType != StageType.CAMPAIGN)
			return;
		if (mStageData == null)
			return;
		if (mStageData.FIRST_CLEAR_REWARD.IsNullOrEmtpyOrZero())
			return;
		if (Player.Instance.IsClearStage((int)mStageData.ID))
			return;

		RewardSlotGrid.SafeSetActive(true);
		Item_Data itemData = M2TableDB.Item.GetDataByNAME(mStageData.FIRST_CLEAR_REWARD);
		if (itemData == null || itemData.ID <= 0)
		{
			Debug.LogErrorFormat("FIRST_CLEAR_REWARD에 아이템데이터를 찾을 수 없습니다. FIRST_CLEAR_REWARD {0}", mStageData.FIRST_CLEAR_REWARD);
			return;
		}

		// Only the first slot is used; clicking it runs rewardInfoAction.
		Slots[0].SafeSetActive(true);
		Slots[0].SetItemByItemTableData(itemData, (int)mStageData.FIRST_CLEAR_REWARD_VALUE);
		Slots[0].AttributeRole.SafeSetActive(false);
		Slots[0].Label.SafeSetActive(false);
		Slots[0].Listener.onClick = rewardInfoAction;

		RewardSlotGrid.RepositionImmediately();
		FirstClearInfoRoot.SetActive(true);
		// Runs after FirstClearInfoRoot is activated, so that badge takes its place in the upward
		// stack.
		BadgeLabelReposition();
	}

	/// <summary> 이벤트 스테이지 보상 정보 </summary>
	public void SetRewardInfo(UIEventListener.VoidDelegate rewardInfoAction)
	{
		// Event and medal stages only. Each non-empty reward that resolves to an item fills the
		// next free slot, so a skipped entry leaves no gap: with rewards at positions 0 and 2 and
		// position 1 empty, slots 0 and 1 are used.
		if (mStageType != StageType.EVENT && mStageType != StageType.MEDAL)
			return;
		if (mStageData == null)
			return;

		var rewardInfoData = M2TableDB.Special_Display_Reward_Info.GetDataBySTAGE_NAME(mStageData.NAME);
		if (rewardInfoData.ID <= 0)
			return;

		RewardSlotGrid.SafeSetActive(true);
		var index = 0;
		for (int i = 0; i < rewardInfoData.REWARD_.Length; ++i)
		{
			if (rewardInfoData.REWARD_[i].IsNullOrEmtpyOrZero())
				continue;
			Item_Data itemData = M2TableDB.Item.GetDataByNAME(rewardInfoData.REWARD_[i]);
			if (itemData == null || itemData.ID <= 0)
			{
				Debug.LogErrorFormat("Special_Display_Reward_Info 테이블에서 아이템데이터를 찾을 수 없습니다. rewardInfoData.PRIORITY_REWARD_{0}", i + 1);
				continue;
			}
			Slots[index].SafeSetActive(true);
			Slots[index].SetItemByItemTableData(itemData, (int)rewardInfoData.REWARD_VALUE_[i]);
			Slots[index].AttributeRole.SafeSetActive(false);
			Slots[index].Label.SafeSetActive(false);
			Slots[index].Listener.onClick = rewardInfoAction;
			index++;
		}
		RewardSlotGrid.RepositionImmediately();
	}

	/// <summary> 조건 문구 위치 정렬 </summary>
	public void BadgeLabelReposition()
	{
		// Stacks the visible badges upward, 28 units apart, in the fixed order remain time,
		// notice, first clear, and skips hidden ones: with only the notice and first-clear badges
		// active, the notice sits at 0 and first clear at 28.
		var margin = 28f;
		var index = 0;
		RemainTimeRoot.transform.localPosition = Vector3.zero;
		NotiLabelRoot.transform.localPosition = Vector3.zero;

		if (RemainTimeRoot.activeSelf)
		{
			RemainTimeRoot.transform.localPosition = (Vector3.up * (margin * index));
			index++;
		}
		if (NotiLabelRoot.activeSelf)
		{
			NotiLabelRoot.transform.localPosition = (Vector3.up * (margin * index));
			index++;
		}
		if (FirstClearInfoRoot.activeSelf)
		{
			FirstClearInfoRoot.transform.localPosition = (Vector3.up * (margin * index));
			index++;
		}
	}
	#endregion

	#region 스테이지 타입 별 세팅

	/// <summary> 일반 스테이지 세팅 </summary>
	public void SetNormalStage(UIEventListener.VoidDelegate enterAction)
	{
		// BOSS_MARK picks which of the two name roots is shown; the other stays hidden from
		// InitData. The NORMALSTAGE check locks entry when CanOpenStage or CanOpenRaidStage
		// refuses the stage.
		var clearLevel = Player.Instance.GetStageClearLevel((int)this.mStageData.ID);
		SetClearLevel(clearLevel);

		var info = mStageData.BOSS_MARK.ToBool() ? BossRoot : NormalRoot;
		info.SetData(mStageData);
		info.EnterListener.onClick = enterAction;
		CheckOpenStage(UINotiLabelType.NORMALSTAGE);
	}

	/// <summary> 이벤트 스테이지 세팅 </summary>
	public void SetEventStage(UIEventListener.VoidDelegate enterAction)
	{
		// Event stages always use the normal root and gate entry on REQUIRE_STAGE through the
		// REQUIRESTAGE check.
		NormalRoot.SetData(mStageData);
		NormalRoot.EnterListener.onClick = enterAction;
		CheckOpenStage(UINotiLabelType.REQUIRESTAGE);

		var clearLevel = Player.Instance.GetStageClearLevel((int)this.mStageData.ID);
		SetClearLevel(clearLevel);
		Gradation.SetActive(false);
		BadgeLabelReposition();
	}

	/// <summary> 영웅 강림 세팅 </summary>
	public void SetEpicHeroStage(UIEventListener.VoidDelegate enterAction)
	{
		// Same steps as the event setup, except that badge positions are left as they are.
		NormalRoot.SetData(mStageData);
		NormalRoot.EnterListener.onClick = enterAction;
		CheckOpenStage(UINotiLabelType.REQUIRESTAGE);

		var clearLevel = Player.Instance.GetStageClearLevel((int)this.mStageData.ID);
		SetClearLevel(clearLevel);
		Gradation.SetActive(false);
	}

	/// <summary> 강림 스테이지 세팅 </summary>
	public void SetGuildEventStage(UIEventListener.VoidDelegate enterAction)
	{
		int reqGuildLevel = (int)mStageData.REQUIRE_GUILD_LEVEL;
		NormalRoot.SetData(mStageData);
		// Wraps the click so that a player with no guild position gets a one-button notice dialog
		// instead; members enter with NormalRoot's object as the sender.
		NormalRoot.EnterListener.onClick = (obj) =>
		{
			if (Player.Instance.GuildPosition == GuildPosition.NONE)
			{
				var systemDialogData = new SystemDialogData(
					M2Util.OutputStringFormat(M2StrID.SYSTEM_DIALOG_NOT_GUILD_MEMBER),
					DialogButtonType.ONE_BUTTON,
					DialogType.NORMAL,
					PriorityType.DIALOG_PRIORITY);
				NotifyMgr.Instance.AddNotifyData(systemDialogData);
			}
			else
			{
				enterAction(NormalRoot.gameObject);
			}
		};

		// Guild level is checked first. If it fails, CheckOpenStage stops before the stage
		// requirement can replace the notice text or unlock the entry.
		CheckOpenStage(UINotiLabelType.GUILDLEVEL, UINotiLabelType.REQUIRESTAGE);

		var clearLevel = Player.Instance.GetStageClearLevel((int)this.mStageData.ID);
		SetClearLevel(clearLevel);
		Gradation.SetActive(false);
		BadgeLabelReposition();
	}
	#endregion

	/// <summary>
	/// Sets the focus and new-indicator marks, then runs each requested check in the order given
	/// and stops at the first one that fails.
	/// </summary>
	private void CheckOpenStage(params UINotiLabelType[] notiTypes)
	{
		var isNew = false;
		var isOpen = true;
		var isReqStageOpen = false;
		var isBoss = mStageData.BOSS_MARK.ToBool();
		if (mStageType == StageType.EVENT || mStageType == StageType.MEDAL)
			isNew = IndicatorMgr.Instance.IsEventStagePlayEnable((int)mStageData.ID);
		else
			isNew = IndicatorMgr.Instance.IsNormalStageEnterEnable((int)mStageData.ID);

		if (mStageType == StageType.RAID)
			isReqStageOpen = Player.Instance.CanOpenRaidStage((int)mStageData.ID);
		else
			isReqStageOpen = Player.Instance.CanOpenStage((int)mStageData.ID);

		// A cleared stage is never counted as open, so Focus marks only an uncleared stage whose
		// requirement is met; the new indicator can show only when Focus does not.
		isOpen = Player.Instance.IsClearStage((int)mStageData.ID) ? false : isReqStageOpen;

		if (isBoss)
		{
			BossRoot.Focus.SafeSetActive(isOpen);
			BossRoot.Indicator.SafeSetActive(isOpen ? false : isNew);
		}
		else
		{
			NormalRoot.Focus.SafeSetActive(isOpen);
			NormalRoot.Indicator.SafeSetActive(isOpen ? false : isNew);
		}

		if (notiTypes == null) return;

		for (int i = 0; i < notiTypes.Length; i++)
		{
			var result = true;
			var type = notiTypes[i];
			
			if (type == UINotiLabelType.NORMALSTAGE)
			{
				// When the requirement is not met, locks the entry and disables the enter button
				// on whichever root is shown.
				result = isReqStageOpen;
				StageLockRoot.SetActive(!isReqStageOpen);

				if (isBoss)
				{
					GUIHelper.UpdateButtonEnable(BossRoot.EnterListener, isReqStageOpen);
				}
				else
				{
					GUIHelper.UpdateButtonEnable(NormalRoot.EnterListener, isReqStageOpen);
				}
			}
			else if (type == UINotiLabelType.REQUIRESTAGE)
			{
				result = SetRequireStageNotiRootInfo(mStageData.REQUIRE_STAGE);
			}
			else if (type == UINotiLabelType.GUILDLEVEL)
			{
				// A REQUIRE_GUILD_LEVEL of 0 or less skips this check and leaves result true.
				var reqGuildLevel = (int)mStageData.REQUIRE_GUILD_LEVEL;
				if (reqGuildLevel > 0)
				{
					if (Player.Instance.GuildLevel < reqGuildLevel)
					{
						NotiLabelRoot.SetActive(true);
						NotiLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_GUILD_REWARD_SPOT_REQUIRE_STAGE_CLEAR, reqGuildLevel);
						GUIHelper.UpdateButtonEnable(NormalRoot.EnterListener, false);
						StageLockRoot.SetActive(true);
						result = false;
					}
					else
					{
						NotiLabelRoot.SetActive(false);
						GUIHelper.UpdateButtonEnable(NormalRoot.EnterListener, true);
						StageLockRoot.SetActive(false);
					}
				}
			}

			if (result == false) break;
		}
	}

	/// <summary>
	/// Returns false only when the required stage is not cleared. An empty name, an unknown stage
	/// or a closed raid spot still returns true, so later checks in CheckOpenStage keep running.
	/// </summary>
	private bool SetRequireStageNotiRootInfo(string requireString)
	{
		if (!requireString.IsNullOrEmtpyOrZero())
		{
			var stageData = M2TableDB.Stage.GetDataByNAME(requireString);
			if (stageData.ID > 0)
			{
				if (!Player.Instance.IsClearStage((int)stageData.ID, 1))
				{
					NotiLabelRoot.SetActive(true);
					var stageName = GStageHelper.GetStageNameWithDifficulty(stageData);
					NotiLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_EVENT_SPOT_REQUIRE_STAGE_CLEAR, stageName);
					GUIHelper.UpdateButtonEnable(NormalRoot.EnterListener, false);
					StageLockRoot.SetActive(true);
					return false;
				}

				Spot_Data curSpotData;
				// For a raid spot outside its open time, entry stays locked and shows either a
				// countdown or an unknown time; any other open spot has its lock and notice
				// cleared.
				if (GStageHelper.TryGetOpenSpotData(mStageData.SPOT, out curSpotData))
				{
					if (curSpotData.SPOT_TYPE == "RAID" && !Player.Instance.CheckRaidTimeDataAndOpenTime((int)curSpotData.ID))
					{
						NotiLabelRoot.SetActive(true);
						GUIHelper.UpdateButtonEnable(NormalRoot.EnterListener, false);
						StageLockRoot.SetActive(true);

						NormalRoot.Focus.SafeSetActive(false);
						var day = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
						bool isClose = Player.Instance.IsRaidOpenTime(day, (int)curSpotData.ID, false);
						var remainTime = Player.Instance.GetRaidOpenTime((int)curSpotData.ID, isClose);
						if (remainTime != System.DateTime.MaxValue)
						{
							// Stops any running countdown first, so only one coroutine writes to
							// NotiLabel.
							StopAllCoroutines();
							StartCoroutine(Co_SetTimeLabel(day, (int)curSpotData.ID));
						}
						else
							NotiLabel.text = string.Format("{0} : ???", M2Util.OutputString(M2StrID.COMMON_TEXT_TIMEOPEN));
					}
					else
					{
						NotiLabelRoot.SetActive(false);
						GUIHelper.UpdateButtonEnable(NormalRoot.EnterListener, true);
						StageLockRoot.SetActive(false);
					}
				}
			}
		}
		return true;
	}

	private System.Collections.IEnumerator Co_SetTimeLabel(System.DayOfWeek day, int raidSpotId)
	{
		// Computes the target time again itself, then rewrites the label once a second until
		// server time passes it; a target of DateTime.MinValue skips the wait.
		bool isClose = Player.Instance.IsRaidOpenTime(day, raidSpotId, false);
		var remainTime = Player.Instance.GetRaidOpenTime(raidSpotId, isClose);
		if (remainTime > System.DateTime.MinValue)
		{
			while (remainTime > TimeUtil.GetCurrentServerLocalDateTime())
			{
				var diff = TimeUtil.GetDiffRemainLocalTime(remainTime);
				// Shows total hours, minutes and seconds, so a wait of a day or more folds the days
				// into the hours part.
				NotiLabel.text = string.Format("{0} {1:00}:{2:00}:{3:00}", M2Util.OutputString(M2StrID.COMMON_TEXT_TIMEOPEN), diff.Days * 24 + diff.Hours, diff.Minutes, diff.Seconds);
				yield return new WaitForSeconds(1);
			}
		}

		// When the wait ends, the entry is unlocked and the badge hidden without checking the
		// other conditions again.
		NotiLabelRoot.SetActive(false);
		GUIHelper.UpdateButtonEnable(NormalRoot.EnterListener, true);
		StageLockRoot.SetActive(false);

		yield return null;
	}
}
