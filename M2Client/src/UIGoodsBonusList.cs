/*
 * Defines the bonus entry models and builds the player's list of active bonuses. BonusInfo holds a
 * type tag and a percentage, and each subclass adds the key its icon needs. UpdateBonusList(info,
 * resultUI) stores the context and rebuilds BonusInfoList at once. CheckSequence then asks
 * TableDataMgr to refresh all info tables and rebuilds again in its callback. An operation-event
 * notify also runs CheckSequence, and a VIP update rebuilds only on a level-up. OnClickGoodsBonus
 * opens the bonus list page with the same context and flag.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;

public abstract class BonusInfo
{
    public BonusInfo(BonusType type)
    {
        Type = type;
    }

    public enum BonusType
    {
        GOODS,
        POINT,
        STAGE_BUFF,
        CLEAR_REWARD,
    }

    public BonusType Type { get; private set; }
    /// <summary>
    /// Each subclass sets Bonus once in its constructor.
    /// </summary>
    public float Bonus { get; protected set; }
}

public class GoodsBonusInfo : BonusInfo
{
    public GoodsBonusInfo(ItemCategory category, float bonus) : base(BonusType.GOODS)
    {
        Category = category;
        Bonus = bonus;
    }

    public ItemCategory Category { get; private set; }
}

public class PointBonusInfo : BonusInfo
{
    public PointBonusInfo(TexturePointType point, float bonus) : base(BonusType.POINT)
    {
        Point = point;
        Bonus = bonus;
    }

    public TexturePointType Point { get; private set; }
}

public class BuffBonusInfo : BonusInfo
{
    int mSkillTableId;

    public BuffBonusInfo(int skillTableId) : base(BonusType.STAGE_BUFF)
    {
        mSkillTableId = skillTableId;
        // Bonus comes from effect amount index 0 of the skill row, read once here.
        // GetSkillTableData looks the row up again on every call.
        Bonus = GetSkillTableData().GetEffectAmount(0);
    }

    public Skill_Data GetSkillTableData()
    {
        return M2TableDB.Skill.GetDataByID(mSkillTableId);
    }
}

public class ClearRewardBonusInfo : BonusInfo
{
    public OperationEventType EventType;

    public ClearRewardBonusInfo(OperationEventType eventType, float bonus) : base(BonusType.CLEAR_REWARD)
    {
        EventType = eventType;
        Bonus = bonus;
    }
}

public class UIGoodsBonusList : MonoBehaviour
{
    public UIRecyclingContent RecyclingContent;

    /// <summary>
    /// When true, the rebuild also adds stage buff entries.
    /// </summary>
    public bool ResultUI;
	ContentInfo mInfo;

    public List<BonusInfo> BonusInfoList = new List<BonusInfo>();

    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreshOperationEventNotifyPacketId, RefreshOperationEventNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
    }

	public void UpdateBonusList(ContentInfo info, bool resultUI)
	{
		mInfo = info;

        ResultUI = resultUI;
		UpdateBonusList();
		CheckSequence();
	}

	void UpdateBonusList()
	{
		// The list is cleared first, so rebuilds never stack duplicates. Entries are added in this
		// order: buffs (result UI only), goods, points, clear rewards.
		BonusInfoList.Clear();

		if (ResultUI)
			UpdateBuffList(GBattleZoneHelper.BattleEnterBuffIndex);

		UpdateGoodsList();
		UpdatePointList();
		UpdateClearRewardList();

		RecyclingContent.SortAlphabetically();
	}

	void UpdateGoodsList()
	{
		foreach (var category in new ItemCategory[]
		{
			ItemCategory.RUBIT,
			ItemCategory.EXP,
			ItemCategory.GOODS,
			ItemCategory.RESOURCES,
			ItemCategory.GLORY_POINT,
			ItemCategory.TOWNFAME,
		})
		{
			float bonus = Player.Instance.GetAllGoodsBonusPercent(category, mInfo);

			// Only positive percentages become entries; zero or negative bonuses are skipped.
			if (bonus > 0)
				BonusInfoList.Add(new GoodsBonusInfo(category, bonus));
		}
	}

	void UpdatePointList()
	{
		foreach (var point in new TexturePointType[]
		{
			TexturePointType.PVP1VS1,
			TexturePointType.PVP3VS3,
			TexturePointType.TOWNBATTLE
		})
		{
			float bonus = Player.Instance.GetAllPointBonusPercent(point, mInfo);

			if (bonus > 0)
				BonusInfoList.Add(new PointBonusInfo(point, bonus));
		}
	}

	void UpdateBuffList(short buffEnableIndex)
	{
        // No buff entries are added when there is no party stage, the stage row is missing, or the
        // mask is zero or negative.
        if (Player.Instance.CurrentPartyStageId <= 0)
            return;

		Stage_Data stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
		if (stageData == null)
			return;

        if (buffEnableIndex <= 0)
            return;

		// BUFF_SKILL is read in order, and the loop stops at the first empty name or unknown
		// skill. Bit i of buffEnableIndex enables entry i; for example, a mask of 5 (binary 101)
		// enables entries 0 and 2. An entry qualifies only if its first effect is GET_EXP_AMP and
		// its amount is positive.
		for (int i = 0; i < stageData.BUFF_SKILL.Length; i++)
		{
			string skillName = stageData.BUFF_SKILL[i];
			if (skillName.IsNullOrEmtpyOrZero())
				break;

			Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(skillName);
			if (skillData == null)
				break;

			if (skillData.EFFECT[0].ToEnumFast<EffectType>() == EffectType.GET_EXP_AMP
				&& skillData.GetEffectAmount() > 0 && ((int)buffEnableIndex & (1 << i)) != 0)
			{
                BonusInfoList.Add(new BuffBonusInfo(skillData.ID));
            }
		}
	}

	void UpdateClearRewardList()
	{
		OperationEventType[] eventTypes = new OperationEventType[]
		{
			OperationEventType.REWARD_INCREASE,
		};

		for (int i = 0; i < eventTypes.Length; ++i)
		{
			OperationEventType eventType = eventTypes[i];
			float bonus = Player.Instance.GetAllClearRewardBonusPercent(eventType, mInfo);

			if (bonus > 0)
				BonusInfoList.Add(new ClearRewardBonusInfo(eventTypes[i], bonus));
		}
	}

	void CheckSequence()
	{
		// The list is rebuilt again once the tables have refreshed, so the values reflect the
		// updated table data.
		TableDataMgr.Instance.UpdateAllInfoTable(() =>
		{
			UpdateBonusList();
		});
	}

	public void OnClickGoodsBonus()
	{
		PageGoodsBonusList.PageData data = new PageGoodsBonusList.PageData(mInfo, ResultUI);
		M2.UI.PushAdditivePage(UIPageKind.Page_GoodsBonusList, data);
	}

	void RefreshOperationEventNotifyPacketHandler(PacketBase recvedPacket)
	{
		CheckSequence();
	}

	void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
		// A VIP update without a level-up leaves the list unchanged.
		if (packet.IsLevelup == false)
			return;

		UpdateBonusList();
	}
}
