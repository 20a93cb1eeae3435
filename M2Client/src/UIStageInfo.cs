/*
 * Shows a stage name over an enter button: Init hides it, SetData names and shows it, and Awake
 * places the indicator inside the enter button.
 */
using SytaVia;
using UnityEngine;

public class UIStageInfo : MonoBehaviour 
{
	public UILabel NameLabel;
	public UIEventListener EnterListener;
	public GameObject Focus;

	public UIIndicator Indicator;

	private void Awake()
	{
		Indicator.UpdateIndicatorPos(EnterListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
	}

	public void Init()
	{
		gameObject.SetActive(false);
	}

	public void SetData(Stage_Data stageData)
	{
		this.NameLabel.text = GStageHelper.GetStageName(stageData);
		gameObject.SetActive(true);
	}
}
