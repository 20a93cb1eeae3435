/*
 * Draws a progress gauge split into segments, with a "count / total" label and a level label.
 * SetDivide fills the slider to count/total and keeps one divider bar per inner boundary, which is
 * total - 1 bars, under a grid whose cell width is the gauge width divided by total. The bars are
 * rebuilt only when that count changes.
 */
using UnityEngine;
using SytaVia;

using System.Collections.Generic;

public class UIGaugeDivide : MonoBehaviour
{
	public UIGrid DivideGrid;
	public UISlider DivideGauge;

	public UILabel LvLabel;
	public UILabel CountLabel;

	public GameObject DivideBar;

	string divideCountColor = "255,214,13";
	List<GameObject> DivideBarList = new List<GameObject>();

	public void SetDivide(int divideCount, int divideNum)
	{
		DivideGauge.value = (float)divideCount / divideNum;
		int count = divideNum - 1;

		string currnetCountStr = StringExt.ColorToHexUseLabel(StringExt.RgbToColor(divideCountColor), divideCount.ToString());
		CountLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, currnetCountStr, divideNum);

        if (DivideBarList.Count == count)
		{
			return;
		}

		if (DivideBarList.Count != 0)
		{
			for (int i = 0; i < DivideBarList.Count; i++)
			{
				// Destroy does not take effect until the end of the frame, so each bar is moved
				// out of the grid first to keep the Reposition below from laying it out.
				DivideBarList[i].transform.parent = transform;
				Object.Destroy(DivideBarList[i]);
			}
		}

		DivideBarList.Clear();

        for (int i = 1; i < divideNum; i++)
		{
			CreateDivideBar();
		}

        // For example, a gauge 300 wide with divideNum 4 gives cells of 75, so the 3 bars sit at
        // the quarter marks.
        DivideGrid.cellWidth = DivideGauge.foregroundWidget.width / divideNum;
		DivideGrid.Reposition();
	}

	public void SetLvLabel(int level, int maxLevel)
	{
		LvLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LEVEL_AND_MAX_LEVEL, level, maxLevel);
	}

	void CreateDivideBar()
	{
		GameObject divideBar;
		divideBar = (GameObject)Object.Instantiate(DivideBar);
		divideBar.transform.parent = DivideGrid.transform;
		divideBar.transform.localPosition = Vector3.zero;
		divideBar.transform.localScale = Vector3.one;
		divideBar.SetActive(true);
		DivideBarList.Add(divideBar);
	}
}
