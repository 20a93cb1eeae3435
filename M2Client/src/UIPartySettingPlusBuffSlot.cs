/*
 * Holds one entry of the buff picker: a table skill or the auto-play option, its cost, and whether
 * it is selected. Initalize or InitalizeAutoBuff reset and fill the entry, and SelectPlusBuff
 * flips the selection and redraws it through UpdateUI. A registered handler for the VIP level and
 * experience packet redraws the entry after a level-up, so a newly gained cost-cut power shows at
 * once.
 */
using UnityEngine;
using M2Share.Packet.CGPacket;
using SytaVia;

public class UIPartySettingPlusBuffSlot : MonoBehaviour
{
	public UISprite Background;
	public UIEventListener SelectListener;
	public UISkillIcon SkillIcon;
	public UIPoint Cost;
	public UILabel FreeCost;
	public GameObject SelectImgRoot;
	public UISprite Lock;
	
	/// <summary>
	/// Selection flag read by the info slot for labels, bit masks, costs and saving; the
	/// non-serialized fields are runtime state set by the initializers.
	/// </summary>
	[System.NonSerialized]
	public bool Select = false;
	[System.NonSerialized]
	public int Index = 0;
	[System.NonSerialized]
	public bool AutoBuff = false;

	[System.NonSerialized]
	public Skill_Data SkillData = null;
	[System.NonSerialized]
	public string SkillName = string.Empty;

	public ItemCategory CostCategory;
	public int CostAmount = 0;
	public int ResourcesCost = 0;
	public int FoodCost = 0;
	public int RubitCost = 0;

	public GameObject Dimmed;

	/// <summary>
	/// Whether this entry takes part in saving and restoring the last used choices by SkillName.
	/// </summary>
	public bool SaveEnable = false;

	string mDescString;

	void Awake(){
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
	}

	/// <summary>
	/// Also removes focus info, so a reused slot keeps the auto-play focus only if
	/// InitalizeAutoBuff sets it again.
	/// </summary>
	void ResetBuffData()
	{
		Select = false;
		Index = 0;
		AutoBuff = false;
		SkillData = null;
		SkillName = string.Empty;

		UIFocusInfo.RemoveAllFocusInfo(this.gameObject);
	}

	// UISkill Data 를 통해서 이름, 설명, 비용을 표기한다.
	public void Initalize(Skill_Data data, int index, string costItemName, int costAmount, bool saveEnable)
	{
		ResetBuffData();

		SkillData = data;
		SkillName = data.NAME;

		Index = index;

		mDescString = M2Util.OutputString(data.STRING, StringType.SKILL, true);
		
		SkillIcon.SetSimpleData(data);
		
		SaveEnable = saveEnable;

		// If costItemName doesn't resolve to an item category, the amount becomes 0 and the entry
		// shows as free.
		if(GItemHelper.TryGetItemTableCategoryByItemTableName(costItemName, out CostCategory) == false)
		{
			CostAmount = 0;
		}
		else
		{
			CostAmount = costAmount;
		}

		Select = false;

		FreeCost.SafeSetActive(CostAmount <= 0);
		Cost.SafeSetActive(CostAmount > 0);
		if (CostAmount > 0)
		{
			Cost.SetValue(CostCategory, CostAmount);
		}

		SetAutoBuffLock(false);

		UpdateUI();
	}

	/// <summary>
	/// The entry always costs RUBIT. A goddess or membership auto-skill benefit for the stage then
	/// marks it free and sets CostAmount to 0, so GetCost reports no charge.
	/// </summary>
	public void InitalizeAutoBuff(string Icon, string Desc, int index,  int rubit, int stageId, bool saveEnable)
	{
		ResetBuffData();

		SkillData = null;
		SkillName = "AUTO";

		Index = index;

		mDescString = Desc;

		SkillIcon.SetEmpty();
		SkillIcon.ShowIcon(Icon);
		SkillIcon.ShowLock(false);

		AutoBuff = true;
		
		Select = false;
		SaveEnable = saveEnable;

		CostCategory = ItemCategory.RUBIT;
		CostAmount = rubit;
		
		FreeCost.SafeSetActive(CostAmount <= 0);
		Cost.SafeSetActive(CostAmount > 0);
		if (CostAmount > 0)
		{
			Cost.SetValue(ItemCategory.RUBIT, CostAmount);
		}
		
		SetAutoBuffLock(false);

		bool goddessAutoSkillEnable = Player.Instance.IsGoddessStageAutoSkillEnable(stageId);
		bool membershipAutoSkillEnable = Player.Instance.IsMembershipStageAutoSkillEnable(stageId);
		if (goddessAutoSkillEnable || membershipAutoSkillEnable)
		{
			Cost.SetFree(ItemCategory.FREE, true);
			CostAmount = 0;
		}
		
		UpdateUI();

		UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.PARTY_AUTO_SKILL_BUTTON);
	}
	
	public void SetDimmed(bool enable)
	{
		Dimmed.SafeSetActive(enable);
	}

	// 클릭 시 작동
	public void SelectPlusBuff()
	{
		Select = !Select;

		UpdateUI();
	}

	public string GetDescString()
	{
		return mDescString;
	}

	/// <summary>
	/// Switches the background and selection mark to match Select. With the VIP cost-cut power, the
	/// cost is shown as free and CostAmount is set to 0, which GetCost then reports.
	/// </summary>
	public void UpdateUI()
	{
		if (Select == false)
		{
			SelectImgRoot.SafeSetActive(false);
			Background.spriteName = "BG_LIST_001";
		}
		else
		{
			SelectImgRoot.SafeSetActive(true);
			Background.spriteName = "BG_LIST_002";
		}

		if (VipSystem.Instance.HasVipPower(VIPPowerType.BUFF_COST_CUT))
		{
			Cost.SetFree(ItemCategory.FREE, true);
			CostAmount = 0;
		}
	}

	public System.Collections.Generic.KeyValuePair<ItemCategory, int> GetCost()
	{
		return new System.Collections.Generic.KeyValuePair<ItemCategory, int>(CostCategory, CostAmount);
	}

	/// <summary>
	/// Only level-ups trigger a redraw; other VIP updates are ignored.
	/// </summary>
	void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket) {
		GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
		if(packet.IsLevelup == false)
		{
			return;
		}
		UpdateUI();
	}

	/// <summary>
	/// A lock shows both the dimmed overlay and the lock icon.
	/// </summary>
	public void SetAutoBuffLock(bool enable)
	{
		SetDimmed(enable);
		Lock.SafeSetActive(enable);
	}
}
