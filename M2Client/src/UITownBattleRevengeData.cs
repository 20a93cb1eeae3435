using System;
using System.Collections.Generic;
using SytaVia;
using UnityEngine;

// Token: 0x0200061B RID: 1563
public class UITownBattleRevengeData : UseUIPool
{
	// Token: 0x040024B4 RID: 9396
	public UIUserInfo UserInfo;

	// Token: 0x040024B5 RID: 9397
	public UISprite SuccessImg;

	// Token: 0x040024B6 RID: 9398
	public UISprite FailImg;

	// Token: 0x040024B7 RID: 9399
	public UILabel Success;

	// Token: 0x040024B8 RID: 9400
	public UILabel Fail;

	// Token: 0x040024B9 RID: 9401
	public UILabel RevengeSuccess;

	// Token: 0x040024BA RID: 9402
	public UILabel RevengeFail;

	// Token: 0x040024BB RID: 9403
	public UILabel OverDays;

	// Token: 0x040024BC RID: 9404
	public UIEventListener Revenge;

	// Token: 0x040024BD RID: 9405
	public GameObject Indicator;

	// Token: 0x040024BE RID: 9406
	public UIGrid PlunderGrid;

	// Token: 0x040024BF RID: 9407
	[NonSerialized]
	public int Index;

	// Token: 0x040024C0 RID: 9408
	private UISlot[] mSlots;

	// Token: 0x17000B05 RID: 2821
	// (get) Token: 0x06002D07 RID: 11527 RVA: 0x00139DB8 File Offset: 0x001381B8
	public UISlot[] Slots
	{
		get
		{
			// The slot array is built lazily on first read, so callers may touch Slots before
			// SetPool has been called explicitly.
			if (UIPoolExt.IsEmpty(this.mSlots))
			{
				this.SetPool();
			}
			return this.mSlots;
		}
	}

	// Token: 0x06002D08 RID: 11528 RVA: 0x00139DD3 File Offset: 0x001381D3
	public override void SetPool()
	{
		// Pools two slots under PlunderGrid; at most two plunder entries are ever shown, and any
		// beyond that are dropped.
		UIMgr.Instance.SetPools<UISlot, UITownBattleRevengeData>(ref this.mSlots, this, this.PlunderGrid, 2, new Action<UISlot, int>(this.SetSlotPostProcess));
	}

	// Token: 0x06002D09 RID: 11529 RVA: 0x00139DF7 File Offset: 0x001381F7
	private void SetSlotPostProcess(UISlot slot, int i)
	{
		slot.Listener.onPress = new UIEventListener.BoolDelegate(this.OnPressPlunder);
		// Attaching a drag-scroll view lets a drag that starts on a slot still scroll the
		// enclosing list.
		slot.gameObject.SafeGetComponent<UIDragScrollView>();
	}

	// Token: 0x06002D0A RID: 11530 RVA: 0x00139E1B File Offset: 0x0013821B
	public override void FreePool()
	{
		UIMgr.FreePools<UISlot>(ref this.mSlots, null);
	}

	// Token: 0x06002D0B RID: 11531 RVA: 0x00139E2C File Offset: 0x0013822C
	public void SetData(TownBattleHistory data)
	{
		// Slots are cleared first because pooled rows are reused, so slot state left over from an
		// earlier entry must not show through.
		for (int i = 0; i < this.Slots.Length; i++)
		{
			this.Slots[i].ResetSlot();
			this.Slots[i].SafeSetActive(false);
		}
		this.SuccessImg.SafeSetActive(data.IsWin);
		this.FailImg.SafeSetActive(!data.IsWin);
		this.Success.SafeSetActive(data.IsWin);
		this.Fail.SafeSetActive(!data.IsWin);
		this.OverDays.text = GUIHelper.GetTimeString_Ago(data.IssueTime);
		this.UserInfo.SetSimplePcData(data, false);
		// The new-entry marker is shown only for lost defences that are already in the past and
		// newer than the last history time recorded on the player.
		this.Indicator.SetActive(!data.IsWin && TimeUtil.GetCurrentDateTime() - data.IssueTime > TimeSpan.Zero && data.IssueTime - Player.Instance.LastTownBattleHistoryTime > TimeSpan.Zero);
		this.Success.text = M2Util.OutputString(M2StrID.TOWNBATTLE_DEFENCE_SUCCESS_SHORT, StringType.UI, true);
		this.Fail.text = M2Util.OutputString(M2StrID.TOWNBATTLE_DEFENCE_FAIL_SHORT, StringType.UI, true);
		this.RevengeSuccess.SafeSetActive(data.ResultType == TownBattleHistoryResultType.REVENGE_SUCCESS);
		this.RevengeFail.SafeSetActive(data.ResultType == TownBattleHistoryResultType.REVENGE_FAIL);
		// The revenge button is offered only while no revenge result has been recorded.
		this.Revenge.SafeSetActive(data.ResultType == TownBattleHistoryResultType.NONE);
		// The plunder list is applied last, after every slot has been hidden above.
		this.SetPlunderInfo(data.PlunderAmountList);
	}

	// Token: 0x06002D0C RID: 11532 RVA: 0x00139F9C File Offset: 0x0013839C
	public void SetData(BreakInEnemyHistory data)
	{
		// Break-in entries carry no plunder list, so their slots stay hidden after this reset.
		for (int i = 0; i < this.Slots.Length; i++)
		{
			this.Slots[i].ResetSlot();
			this.Slots[i].SafeSetActive(false);
		}
		this.SuccessImg.SafeSetActive(data.IsWin);
		this.FailImg.SafeSetActive(!data.IsWin);
		this.Success.SafeSetActive(data.IsWin);
		this.Fail.SafeSetActive(!data.IsWin);
		this.OverDays.text = GUIHelper.GetTimeString_Ago(data.IssueTime);
		this.UserInfo.SetSimplePcData(data, false);
		this.Indicator.SetActive(!data.IsWin && TimeUtil.GetCurrentDateTime() - data.IssueTime > TimeSpan.Zero && data.IssueTime - Player.Instance.LastTownBattleBreakInHistoryTime > TimeSpan.Zero);
		this.Success.text = M2Util.OutputString(M2StrID.BREAKIN_DEFENCE_SUCCESS_SHORT, StringType.UI, true);
		this.Fail.text = M2Util.OutputString(M2StrID.BREAKIN_DEFENCE_FAIL_SHORT, StringType.UI, true);
		this.RevengeSuccess.SafeSetActive(data.ResultType == TownBattleHistoryResultType.REVENGE_SUCCESS);
		this.RevengeFail.SafeSetActive(data.ResultType == TownBattleHistoryResultType.REVENGE_FAIL);
		this.Revenge.SafeSetActive(data.ResultType == TownBattleHistoryResultType.NONE);
	}

	// Token: 0x06002D0D RID: 11533 RVA: 0x0013A0EC File Offset: 0x001384EC
	public void SetPlunderInfo(List<PlunderAmountInfo> list)
	{
		// A null or empty list hides every slot; otherwise, slots past the end of the list are
		// hidden. For example, one entry shows slot 0 and hides slot 1.
		if (list != null && list.Count > 0)
		{
			for (int i = 0; i < this.Slots.Length; i++)
			{
				this.Slots[i].ResetSlot();
				if (i >= list.Count)
				{
					this.Slots[i].SafeSetActive(false);
				}
				else
				{
					this.Slots[i].SafeSetActive(true);
					this.Slots[i].SetTownBattlePlunderItemByPlunderInfo(list[i]);
				}
			}
		}
		else
		{
			for (int j = 0; j < this.Slots.Length; j++)
			{
				this.Slots[j].ResetSlot();
				this.Slots[j].SafeSetActive(false);
			}
		}
		// Reposition the grid so the visible slots close up any gaps left by hidden ones.
		this.PlunderGrid.RepositionImmediately();
	}

	// Token: 0x06002D0E RID: 11534 RVA: 0x0013A1BC File Offset: 0x001385BC
	private void OnPressPlunder(GameObject obj, bool state)
	{
		UISlot component = obj.GetComponent<UISlot>();
		// The slot key is passed as an item table id when the tooltip is built.
		int key = (int)component.Key;
		M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, key, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
	}
}
