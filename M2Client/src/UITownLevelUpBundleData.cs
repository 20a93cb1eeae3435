using System.Collections.Generic;
using SytaVia;
using UnityEngine;

// Token: 0x0200063A RID: 1594
public class UITownLevelUpBundleData : MiniBuildingInfoData, IUseUIPool
{
	// Token: 0x04002523 RID: 9507
	public UILabel TownLevelName;

	// Token: 0x04002524 RID: 9508
	public UILabel Level;

	// Token: 0x04002525 RID: 9509
	public UISlider Exp;

	// Token: 0x04002526 RID: 9510
	public UILabel ExpLabel;

	// Token: 0x04002527 RID: 9511
	public GameObject Inventory;

	// Token: 0x04002528 RID: 9512
	public UILabel InventoryCount;

	// Token: 0x04002529 RID: 9513
	public GameObject Ap;

	// Token: 0x0400252A RID: 9514
	public UILabel ApCount;

	// Token: 0x0400252B RID: 9515
	public GameObject ExpBonus;

	// Token: 0x0400252C RID: 9516
	public UILabel ExpBonusCount;

	// Token: 0x0400252D RID: 9517
	public Transform RewardSlot;

	// Token: 0x0400252E RID: 9518
	public GameObject NewBuildRoot;

	// Token: 0x0400252F RID: 9519
	public UILabel NewBuildingName;

	// Token: 0x04002530 RID: 9520
	public UITexture NewBuildingIcon;

	// Token: 0x04002531 RID: 9521
	private UISlot mSlot;

	// Token: 0x17000B0C RID: 2828
	// (get) Token: 0x06002D83 RID: 11651 RVA: 0x0013C1B3 File Offset: 0x0013A5B3
	public UISlot Slot
	{
		get
		{
			// The reward slot is fetched from the pool on first access and released again in
			// OnDisable.
			if (this.mSlot == null)
			{
				this.SetPool();
			}
			return this.mSlot;
		}
	}

	// Token: 0x06002D84 RID: 11652 RVA: 0x0013C1D1 File Offset: 0x0013A5D1
	public void SetPool()
	{
		UIMgr.Instance.SetPool<UISlot, UITownLevelUpBundleData>(ref this.mSlot, this, this.RewardSlot, null);
	}

	// Token: 0x06002D85 RID: 11653 RVA: 0x0013C1F7 File Offset: 0x0013A5F7
	public void FreePool()
	{
		UIMgr.FreePool<UISlot>(ref this.mSlot, null);
	}

	// Token: 0x06002D86 RID: 11654 RVA: 0x0013C207 File Offset: 0x0013A607
	private void OnDisable()
	{
		this.FreePool();
	}

	// Token: 0x06002D87 RID: 11655 RVA: 0x0013C210 File Offset: 0x0013A610
	public void SetData(M2Client.TownLevelUpData data)
	{
		this.TownLevelName.text = data.TownLevelName;
		this.Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, new object[]
		{
			data.TownLevel
		});
		// Progress is a ratio of current to required experience; for example, 300 of 1200 gives
		// 0.25.
		this.Exp.value = (float)data.TownExp / (float)data.TownRequireExp;
		// Exact equality is treated as full, so the max label is shown instead of "cur/max".
		if (data.TownExp == data.TownRequireExp)
		{
			this.ExpLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_EXP_MAX, StringType.UI, true);
		}
		else
		{
			this.ExpLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_EXP_CUR_MAX, new object[]
			{
				data.TownExp,
				data.TownRequireExp
			});
		}
		// All three bonus rows are hidden first, and each one is shown again only when its value
		// is positive.
		this.Inventory.SafeSetActive(false);
		this.Ap.SafeSetActive(false);
		this.ExpBonus.SafeSetActive(false);
		if (0 < data.AddedMaxInventory)
		{
			this.Inventory.SafeSetActive(true);
			GUIHelper.UpdateLabelByNumberFormat(this.InventoryCount, (long)data.AddedMaxInventory);
		}
		if (0 < data.AddedMaxAp)
		{
			this.Ap.SafeSetActive(true);
			GUIHelper.UpdateLabelByNumberFormat(this.ApCount, (long)data.AddedMaxAp);
		}
		// Only the BOOST_NPC_EXP effect has its own row; other effect names show nothing here.
		if (data.AddEffect == "BOOST_NPC_EXP" && 0 < data.AddEffectValue)
		{
			this.ExpBonus.SafeSetActive(true);
			this.ExpBonusCount.text = M2Util.OutputStringFormat(M2StrID.TOWN_LEVEL_UP_CENTER_TITLE_3_VALUE, new object[]
			{
				data.AddEffectValue
			});
		}
		this.Slot.ResetSlot();
		// The reward slot always shows the AP item, with the recovered AP as its amount.
		this.Slot.SetItemByItemTableData(GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.AP), 0);
		this.Slot.SetLabelAmount(data.RecoveryAp, false);
		this.mNewbuildingTableList.Clear();
		Dictionary<string, Building_Level_Data> dictionary = new Dictionary<string, Building_Level_Data>();
		// This walks every level gained, not only the newest. For example, going from level 3 to 5
		// checks levels 4 and 5.
		for (int i = data.BeforeTownLevel + 1; i <= data.TownLevel; i++)
		{
			List<Building_Level_Data> list = M2TableDB.Building_Level.SelectByREQUIRE_TOWN_LEVEL(i);
			for (int j = list.Count - 1; 0 <= j; j--)
			{
				// The table is keyed by building, so each building appears once, and later levels
				// overwrite earlier ones.
				dictionary[list[j].BUILDING] = list[j];
			}
		}
		Dictionary<string, Building_Level_Data>.Enumerator enumerator = dictionary.GetEnumerator();
		while (enumerator.MoveNext())
		{
			this.mNewbuildingTableList.Add(enumerator.Current.Value);
		}
		this.SortBuilding();
		// Only the first building after sorting is shown, and only while the building info popup
		// content is unlocked.
		if (0 < this.mNewbuildingTableList.Count && GContentLockHelper.GetContentsLockType(ContentsLock.SHOW_BUILDING_INFO_POPUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
		{
			this.NewBuildRoot.SafeSetActive(true);
			Building_Level_Data levelTableData = this.mNewbuildingTableList[0];
			M2Client.BuildingData buildingData = Player.Instance.GetBuildingData(levelTableData.BUILDING, true);
			this.NewBuildingName.text = GBuildingHelper.GetBuildingName((int)buildingData.BuildingTableId);
			GBuildingHelper.SetBuildingIcon(this.NewBuildingIcon, buildingData, Player.Instance.Faction);
		}
		else
		{
			this.NewBuildRoot.SafeSetActive(false);
		}
	}

	// Token: 0x06002D88 RID: 11656 RVA: 0x0013C501 File Offset: 0x0013A901
	public override bool IsLevelUpPopup()
	{
		return true;
	}
}
