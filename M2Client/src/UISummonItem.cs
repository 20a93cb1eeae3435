/*
 * Lets the player choose with a slider how many times to summon from an item. SetSummonItem works
 * out the highest count the held amount allows, capped at MAX_CUBE_OPEN_COUNT, and starts at that
 * count. InitSliderValue then sets the label and slider to match. Moving the slider calls
 * OnClickScrollThumb, which turns its value back into SummonItemCount, and the max button moves
 * the slider to its end.
 */
using System;
using UnityEngine;

public class UISummonItem : MonoBehaviour
{
	private const int BASIC_COUNT = 1;

	public UILabel ItemCount;

	public UILabel ItemDescription;

	public UISlider CountSlider;

	public UIEventListener MaxButton;

	[NonSerialized]
	public int SummonItemCount;

	private bool mUseFragment;

	/// <summary>
	/// Fragments needed for one summon, taken from the cube table's USE_COUNT.
	/// </summary>
	private int mFragmentCubeUseCount;

	private int mSummonItemCountMax;

	private int mNowItemAmount;

	private void Awake()
	{
		MaxButton.onClick = OnClickMaxButton;
		CountSlider.SetOnChangeAction(OnClickScrollThumb);
	}

	public void Initialize()
	{
		SummonItemCount = 1;
		ItemCount.text = string.Empty;
		ItemDescription.text = string.Empty;
	}

	public void SetSummonItem(Item_Data itemTableData, int itemAmount)
	{
		if (itemTableData != null)
		{
			mUseFragment = GItemHelper.IsFragmentItem(itemTableData.ID);
			this.mNowItemAmount = itemAmount;
			if (mUseFragment)
			{
				// Fragment items cost USE_COUNT each: holding 35 at 10 each gives 3 summons,
				// within the MAX_CUBE_OPEN_COUNT cap. Holding fewer than 10 gives 0.
				Cube_Data dataByNAME = M2TableDB.Cube.GetDataByNAME(itemTableData.NAME);
				mFragmentCubeUseCount = dataByNAME.USE_COUNT;
				if (this.mNowItemAmount > M2SharedConfig.Instance.MAX_CUBE_OPEN_COUNT * mFragmentCubeUseCount)
				{
					mSummonItemCountMax = M2SharedConfig.Instance.MAX_CUBE_OPEN_COUNT;
					SummonItemCount = M2SharedConfig.Instance.MAX_CUBE_OPEN_COUNT;
				}
				else if (this.mNowItemAmount >= mFragmentCubeUseCount)
				{
					mSummonItemCountMax = this.mNowItemAmount / mFragmentCubeUseCount;
					SummonItemCount = this.mNowItemAmount / mFragmentCubeUseCount;
				}
				else
				{
					mSummonItemCountMax = 0;
					SummonItemCount = 0;
				}
			}
			else if (this.mNowItemAmount > M2SharedConfig.Instance.MAX_CUBE_OPEN_COUNT)
			{
				mSummonItemCountMax = M2SharedConfig.Instance.MAX_CUBE_OPEN_COUNT;
				SummonItemCount = M2SharedConfig.Instance.MAX_CUBE_OPEN_COUNT;
			}
			else
			{
				mSummonItemCountMax = this.mNowItemAmount;
				SummonItemCount = this.mNowItemAmount;
			}
			ItemDescription.text = M2Util.OutputString(itemTableData.STRING_DESC, StringType.ITEM);
			InitSliderValue();
		}
	}

	public void InitSliderValue()
	{
		// With one summon or none, OnFixSliderMax becomes the change action and puts the slider
		// back at 1.
		if (SummonItemCount <= 1)
		{
			CountSlider.SetOnChangeAction(OnFixSliderMax);
			if (mUseFragment)
			{
				// When short of one summon's fragments, the label shows held against needed, for
				// example 7 and 10.
				if (mNowItemAmount < mFragmentCubeUseCount)
				{
					ItemCount.text = M2Util.OutputStringFormat(M2StrID.FRAGMENT_CUBE_SUMMON, mNowItemAmount, mFragmentCubeUseCount);
				}
				else
				{
					ItemCount.text = M2Util.OutputStringFormat(M2StrID.FRAGMENT_CUBE_SUMMON, mFragmentCubeUseCount * SummonItemCount, mFragmentCubeUseCount);
				}
			}
			else
			{
				ItemCount.text = 1.ToString();
			}
			CountSlider.value = 1f;
		}
		else
		{
			CountSlider.SetOnChangeAction(OnClickScrollThumb);
			if (mUseFragment)
			{
				ItemCount.text = M2Util.OutputStringFormat(M2StrID.FRAGMENT_CUBE_SUMMON, mFragmentCubeUseCount * SummonItemCount, mFragmentCubeUseCount);
			}
			else
			{
				ItemCount.text = SummonItemCount.ToString();
			}
			// The count equals the maximum here, so the slider starts at 1, with one step for each
			// possible count.
			CountSlider.value = (float)SummonItemCount / (float)mSummonItemCountMax;
			CountSlider.numberOfSteps = mSummonItemCountMax;
		}
	}

	public void OnClickMaxButton(GameObject obj)
	{
		CountSlider.value = 1f;
	}

	public void OnClickScrollThumb()
	{
		if (CountSlider.value == 1f)
		{
			SummonItemCount = mSummonItemCountMax;
		}
		else if (CountSlider.value == 0f)
		{
			SummonItemCount = 1;
		}
		else
		{
			// Maps the slider range onto counts 1 to max: with max 5 the step is 0.25, and a value
			// of 0.5 gives round(2) + 1 = 3.
			float num = 1f / (float)(mSummonItemCountMax - 1);
			SummonItemCount = Mathf.RoundToInt(CountSlider.value / num) + 1;
		}
		if (mUseFragment)
		{
			// The fragment label uses the same rule as InitSliderValue.
			if (mNowItemAmount < mFragmentCubeUseCount)
			{
				ItemCount.text = M2Util.OutputStringFormat(M2StrID.FRAGMENT_CUBE_SUMMON, mNowItemAmount, mFragmentCubeUseCount);
			}
			else
			{
				ItemCount.text = M2Util.OutputStringFormat(M2StrID.FRAGMENT_CUBE_SUMMON, mFragmentCubeUseCount * SummonItemCount, mFragmentCubeUseCount);
			}
		}
		else
		{
			ItemCount.text = SummonItemCount.ToString();
		}
	}

	public void OnFixSliderMax()
	{
		CountSlider.value = 1f;
	}
}
