/*
 * Shows one bonus entry as an icon with an optional percentage label. SetData reads the BonusInfo
 * type tag, casts to the matching subclass and hands its fields to one of four setters. Each
 * setter turns on one of SkillIcon or Icon and turns the other off, so only one icon shows at a
 * time. The label format "+{0:0.#}%" keeps at most one decimal: 12.5 shows as +12.5%, 10 as +10%
 * and 12.55 as +12.6%. When showLabel is false the label is cleared. SetListener wires a
 * parameterless click callback.
 */
using UnityEngine;

public class UIGoodsBonusBundleData : MonoBehaviour
{
	public UISkillIcon SkillIcon;
	public UITexture Icon;
	public UILabel Label;
	public UIEventListener Listener;

	public void SetData(BonusInfo info, bool showLabel)
	{
		// Each subclass constructor passes its own tag to the base, so the as-cast in each case
		// matches the tag. A tag with no case leaves the icons and label as they were.
		switch (info.Type)
		{
		case BonusInfo.BonusType.GOODS :
		{
			GoodsBonusInfo goodsInfo = info as GoodsBonusInfo;
			SetGoodsData(goodsInfo.Category, goodsInfo.Bonus, showLabel);
		}
		break;
		case BonusInfo.BonusType.POINT :
		{
			PointBonusInfo pointInfo = info as PointBonusInfo;
			SetPointData(pointInfo.Point, pointInfo.Bonus, showLabel);
		}
		break;
		case BonusInfo.BonusType.STAGE_BUFF :
		{
			BuffBonusInfo buffInfo = info as BuffBonusInfo;
			// The buff label shows the skill row's GetEffectAmount(), not info.Bonus.
			SetBuffData(buffInfo.GetSkillTableData(), showLabel);
		}
		break;
		case BonusInfo.BonusType.CLEAR_REWARD :
		{
			ClearRewardBonusInfo rewardInfo = info as ClearRewardBonusInfo;
			SetEventData(rewardInfo.EventType, rewardInfo.Bonus, showLabel);
		}
		break;
		}
	}

	void SetGoodsData(SytaVia.ItemCategory category, float bonus, bool showLabel)
	{
		SkillIcon.SafeSetActive(false);
		Icon.SafeSetActive(true);

		Icon.mainTexture = GetTextureByItemCategory(category);
		if (showLabel)
			Label.text = string.Format("[b]+{0:0.#}%[/b]", bonus);
		else
			Label.text = string.Empty;
	}

	void SetPointData(TexturePointType point, float bonus, bool showLabel)
	{
		SkillIcon.SafeSetActive(false);
		Icon.SafeSetActive(true);

		GUIHelper.SetPointTexture(Icon, point);
		if (showLabel)
			Label.text = string.Format("[b]+{0:0.#}%[/b]", bonus);
		else
			Label.text = string.Empty;
	}

	void SetBuffData(Skill_Data data, bool showLabel)
	{
		SkillIcon.SafeSetActive(true);
		Icon.SafeSetActive(false);

		SkillIcon.SetSimpleData(data);
		if (showLabel)
			Label.text = string.Format("[b]+{0:0.#}%[/b]", data.GetEffectAmount());
		else
			Label.text = string.Empty;
	}

	void SetEventData(SytaVia.OperationEventType eventType, float bonus, bool showLabel)
	{
		SkillIcon.SafeSetActive(false);
		Icon.SafeSetActive(true);

		Icon.mainTexture = GetTextureByOperationEventType(eventType);
		if (showLabel)
			Label.text = string.Format("[b]+{0:0.#}%[/b]", bonus);
		else
			Label.text = string.Empty;
	}

	public void SetListener(System.Action onClick)
	{
		// The wrapper drops the GameObject argument, and assigning replaces any earlier click
		// handler.
		Listener.onClick = delegate(GameObject obj)
		{
			onClick();
		};
	}

	/// <summary>
	/// The six cases are the same six categories that UpdateGoodsList checks. Any other category
	/// returns null, which leaves Icon without a texture.
	/// </summary>
	Texture GetTextureByItemCategory(SytaVia.ItemCategory category)
	{
		Texture texture = null;

		switch (category)
		{
		case SytaVia.ItemCategory.RUBIT :
			texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@RUBIT");
			break;
		case SytaVia.ItemCategory.EXP :
			texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@EXP");
			break;
		case SytaVia.ItemCategory.GOODS :
			texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@FOOD");
			break;
		case SytaVia.ItemCategory.RESOURCES :
			texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@RESOURCES");
			break;
		case SytaVia.ItemCategory.GLORY_POINT :
			texture = ResourceMgr.LoadTexture("ICON_ITEM@GLORY_POINT_01");
			break;
		case SytaVia.ItemCategory.TOWNFAME :
			texture = ResourceMgr.LoadTexture("ICON_ITEM@TOWN_COIN_01");
			break;
		}

		return texture;
	}

	Texture GetTextureByOperationEventType(SytaVia.OperationEventType eventType)
	{
		// Only REWARD_INCREASE has a texture. Any other event type returns null.
		Texture texture = null;

		switch (eventType)
		{
		case SytaVia.OperationEventType.REWARD_INCREASE :
			texture = ResourceMgr.LoadTexture("ICON_GOODS_BONUS@REWARD");
			break;
		}

		return texture;
	}
}
