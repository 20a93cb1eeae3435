/*
 * Base for the party setting info panels. It holds the stage row, stage type, boss attribute, slot
 * type and owning page, and subclasses supply initialization and refresh. SetStageInitData resets
 * this state before it loads a stage, so a panel can be reused for another stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

public abstract class UIPartySettingInfoSlot : MonoBehaviour 
{
	protected Stage_Data		mStageData;
	public UIWidget 			RootWidget;

	[NonSerialized]
	protected PagePartySetting	mPagePartySetting;
	
	[NonSerialized]
	public PagePartySetting.INFO_SLOT_TYPE		SlotType;

	[NonSerialized]
	public StageType			StageType				= StageType.PARTY;

	[NonSerialized]
	public ClassAttribute		StageBossAttribute = ClassAttribute.NONE;
	/// <summary>
	/// Subclasses must implement these three setup and refresh entry points.
	/// </summary>
	public abstract void		Initalize(int stageId, StageType stageType, ClassAttribute stageBossAttribute = ClassAttribute.NONE);
	public abstract void		InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList);
	public abstract void		RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList);
	
	public int					GetWidgetSizeWidth()
	{
		return RootWidget.width;
	}

	public int					GetWidgetSizeHeight()
	{
		return RootWidget.height;
	}
	
	public void					SetStageInitData(int stageId, StageType stageType, ClassAttribute stagebossAttribute = ClassAttribute.NONE)
	{
		// Reset first: stage id 0 leaves mStageData null but still sets the type and attribute. An
		// unknown id returns early, so StageType keeps its old value and the attribute stays NONE.
		mStageData				= null;
		StageBossAttribute 		= ClassAttribute.NONE;

		if(stageId != 0)
		{
			mStageData				= M2TableDB.Stage.GetDataByID(stageId);
			if(mStageData == null)
			{
				return;
			}
		}

		StageType				= stageType;
		StageBossAttribute 		= stagebossAttribute;
	}


	public virtual void			SetPartySetting(PagePartySetting page)
	{
		mPagePartySetting = page;
	}

	public void					SetSlotType(PagePartySetting.INFO_SLOT_TYPE type)
	{
		SlotType = type;
	}
}
