/*
 * A button showing either a point cost or a plain text label. LabelType decides which root is
 * active and which label SetLabel writes to. Set the type first, because SetLabel reads the
 * current type. Cost display is forwarded to UIPoint.
 */
using UnityEngine;
using SytaVia;

public class UIGoodsPointButton : MonoBehaviour 
{
	public enum LabelType
	{
		POINTLABEL,
		SINGLELABEL
	}

	public GameObject PointLabelRoot;
	public UIPoint Point;
    public UIEventListener EventListener;
	public UILabel PointLabel;
	public GameObject EventIcon;
	public UIIndicator Indicator;
	public GameObject LabelRoot;
	public UILabel Label;
	
	LabelType mLabelType = LabelType.POINTLABEL;
	
	void Awake()
	{
		// The indicator is placed once, at the top right of the listener's transform.
		Indicator.UpdateIndicatorPos(EventListener.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
	}
	
	public void Init(LabelType type)
	{
		mLabelType = type;
		// Calling with no argument clears any click handler.
		SetOnClickEventListener();
		SetLabel(string.Empty);
		EventIcon.SetActive(false);
		Indicator.SafeSetActive(false);
		
		UpdateLabelActive();
	}
	
	public void SetLabelType(LabelType type)
	{
		mLabelType = type;
		UpdateLabelActive();
	}
	
	void UpdateLabelActive()
	{
		PointLabelRoot.SetActive(mLabelType == LabelType.POINTLABEL);
		LabelRoot.SetActive(mLabelType != LabelType.POINTLABEL);
	}
	
	public void SetValue(ItemCategory category, int value, bool checkEnough = false, bool hasEvent = false, bool checkFree = false)
	{
		// With checkFree, a value of zero or less shows free; without it, 0 shows as an amount.
		if (checkFree && value <= 0)
		{
			Point.SetFree(category, false);
		}
		else
		{
			Point.SetValue(category, value, checkEnough, hasEvent);
		}
	}

	public void SetOnClickEventListener(UIEventListener.VoidDelegate onClickListener = null)
	{
		// Replaces any earlier handler; null removes it.
		EventListener.onClick = onClickListener;
	}
	
	public void SetLabel(M2StrID strId)
	{
		SetLabel(M2Util.OutputString(strId, StringType.UI, true));
	}
	
	public void SetLabel(string buttonLabel)
	{
		if(mLabelType == LabelType.POINTLABEL)
			PointLabel.text = buttonLabel;
		else
			Label.text = buttonLabel;
	}
	
	public void SetEventIcon(bool enable)
	{
		EventIcon.SetActive(enable);
	}

	public void SetIndicator(bool enable)
	{
		Indicator.SafeSetActive(enable);
	}

	public void SetEnterStageCost(StageContentInfo info, bool checkEnough = true)
	{
		Point.SetEnterStageCost(info, checkEnough);
	}
}
