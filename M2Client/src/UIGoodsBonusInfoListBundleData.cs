/*
 * Fills one bonus-list row from a BonusInfo entry. SetData switches on the entry's Type, casts it
 * to the matching subclass and passes its fields to one of four setters. Each setter shows either
 * the skill icon or the plain texture and hides the other, fills the name label, and writes the
 * bonus as a bold percentage. Textures are loaded from ResourceMgr by fixed resource names, and
 * the helper lookups return null or an empty string for any value they do not list.
 */
using UnityEngine;
using SytaVia;

/// <summary>
/// Detail-list cell: like the compact bonus cell but always shows a name and the percentage.
/// </summary>
public class UIGoodsBonusInfoListBundleData : MonoBehaviour
{
	public UISkillIcon SkillIcon;
	public UITexture Icon;
	public UILabel Name;
	public UILabel Bonus;

    /// <summary>
    /// A Type outside the four cases changes no widget, so a recycled cell keeps whatever the
    /// previous entry wrote into it.
    /// </summary>
    public void SetData(BonusInfo info)
    {
        switch(info.Type)
        {
            case BonusInfo.BonusType.GOODS :
                {
                    GoodsBonusInfo goodsInfo = info as GoodsBonusInfo;
                    SetGoodsData(goodsInfo.Category, goodsInfo.Bonus);
                }
                break;
            case BonusInfo.BonusType.POINT :
                {
                    PointBonusInfo pointInfo = info as PointBonusInfo;
                    SetPointData(pointInfo.Point, pointInfo.Bonus);
                }
                break;
            case BonusInfo.BonusType.STAGE_BUFF :
                {
                    BuffBonusInfo buffInfo = info as BuffBonusInfo;
                    SetBuffData(buffInfo.GetSkillTableData());
                }
                break;
            case BonusInfo.BonusType.CLEAR_REWARD :
                {
                    ClearRewardBonusInfo rewardInfo = info as ClearRewardBonusInfo;
                    SetEventData(rewardInfo.EventType, rewardInfo.Bonus);
                }
                break;
        }
    }

    /// <summary>
    /// Both visibility calls are made on every set, because a recycled cell may last have shown a
    /// buff with the skill icon visible.
    /// </summary>
    void SetGoodsData(ItemCategory category, float bonus)
    {
        SkillIcon.SafeSetActive(false);
        Icon.SafeSetActive(true);

        Icon.mainTexture = GetTextureByItemCategory(category);

        // Name comes from the first item table row of this category, not from a specific item.
        Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(category);
		GUIHelper.UpdateItemStringLabel(Name, itemData);
		// The format drops a trailing zero decimal and rounds to one place: a bonus of 10 shows
		// "+10%" and 12.34 shows "+12.3%".
		Bonus.text = string.Format("[b]+{0:0.#}%[/b]", bonus);
    }

    void SetPointData(TexturePointType point, float bonus)
    {
        SkillIcon.SafeSetActive(false);
        Icon.SafeSetActive(true);

        GUIHelper.SetPointTexture(Icon, point);
        // Point types outside the three listed give an empty name.
        Name.text = GetNameByTexturePointType(point);
        Bonus.text = string.Format("[b]+{0:0.#}%[/b]", bonus);
    }

    /// <summary>
    /// This is the only setter that shows SkillIcon and hides the plain texture; the other three do
    /// the reverse.
    /// </summary>
    void SetBuffData(Skill_Data data)
    {
        SkillIcon.SafeSetActive(true);
        Icon.SafeSetActive(false);

        // The skill icon and the name both come from the same Skill_Data row, which the caller
        // obtains through BuffBonusInfo.GetSkillTableData.
        SkillIcon.SetSimpleData(data);
        // Buff cells take the percentage from the skill data rather than BonusInfo.Bonus.
        Name.text = M2Util.OutputString(data.STRING, StringType.SKILL, true);
        Bonus.text = string.Format("[b]+{0:0.#}%[/b]", data.GetEffectAmount());
    }

    void SetEventData(OperationEventType eventType, float bonus)
    {
        SkillIcon.SafeSetActive(false);
        Icon.SafeSetActive(true);

        Icon.mainTexture = GetTextureByOperationEventType(eventType);

        // The name is the same for every event type, since only REWARD_INCREASE is produced by the
        // list builder.
        Name.text = M2Util.OutputString(M2StrID.GOODS_BONUS_REWARD_INCREASE, StringType.UI, true);
        Bonus.text = string.Format("[b]+{0:0.#}%[/b]", bonus);
    }

    /// <summary>
    /// ItemCategory.GOODS loads the FOOD-named icon. Any category outside these six cases returns
    /// null, which leaves Icon with no texture.
    /// </summary>
    Texture GetTextureByItemCategory(ItemCategory category)
    {
        Texture texture = null;

        switch(category)
        {
            case ItemCategory.RUBIT :
                texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@RUBIT");
                break;
            case ItemCategory.EXP :
                texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@EXP");
                break;
            case ItemCategory.GOODS :
                texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@FOOD");
                break;
            case ItemCategory.RESOURCES :
                texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@RESOURCES");
                break;
			case ItemCategory.GLORY_POINT :
				texture = ResourceMgr.LoadTexture("ICON_ITEM@GLORY_POINT_01");
				break;
			case ItemCategory.TOWNFAME :
				texture = ResourceMgr.LoadTexture("ICON_ITEM@TOWN_COIN_01");
				break;
        }

        return texture;
    }

    /// <summary>
    /// Starts from string.Empty so that unmatched point types return an empty name instead of null.
    /// </summary>
    string GetNameByTexturePointType(TexturePointType point)
    {
        string name = string.Empty;

        switch(point)
        {
            case TexturePointType.PVP1VS1 :
                name = M2Util.OutputString(M2StrID.COMMON_PVP_1VS1_POINT, StringType.UI, true);
                break;
            case TexturePointType.PVP3VS3 :
                name = M2Util.OutputString(M2StrID.COMMON_PVP_3VS3_POINT, StringType.UI, true);
                break;
            case TexturePointType.TOWNBATTLE :
                name = M2Util.OutputString(M2StrID.COMMON_TOWNBATTLE_POINT, StringType.UI, true);
                break;
        }

        return name;
    }

    /// <summary>
    /// REWARD_INCREASE is the only event type mapped here; every other type returns null.
    /// </summary>
    Texture GetTextureByOperationEventType(OperationEventType eventType)
    {
        Texture texture = null;

        switch(eventType)
        {
            case OperationEventType.REWARD_INCREASE :
                texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@REWARD");
                break;
        }

        return texture;
    }
}
