/*
 * Shows a row of goods counters, with each UIPoint slot bound to one ItemCategory.
 * SetTopBarValueType must run first: it maps each given category to a slot index in order and
 * hides the unused slots. The update and lookup methods find a slot through that map and do
 * nothing, or return null or -1, for a category that is not mapped. UpdatePoint either writes a
 * value directly or animates it from the last value stored in mLastValueDic, with a floating
 * difference label, and can attach click and tooltip handlers to a slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;

public class UIGoods : MonoBehaviour
{
    public UIWidget GridWidget;
    public UIGrid Grid;
    public UIPoint[] Points;
	public HUDText[] EffectLabels;
	public UIEventListener[] OnClickListeners;
    public UIEventListener[] OnClickToolTipListener;

	public ListableDictionary<ItemCategory, int> CurrentTypeIndexDic = new ListableDictionary<ItemCategory, int>(default(ItemCategoryComparer));
    public List<ItemCategory> CurrentTypeList = new List<ItemCategory>();
	
	/// <summary>
	/// Last value sent for each category. SetTopBarValueType does not clear it, so values carry
	/// over when slots are remapped. A category seen for the first time starts its animation from
	/// 0.
	/// </summary>
	Dictionary<ItemCategory, int> mLastValueDic = new Dictionary<ItemCategory, int>(default(ItemCategoryComparer));

	//=======================================================================
	void Awake()
	{
		
	}

	//=======================================================================
	void OnEnable()
	{
		// Hides any floating difference labels left over from before the component was disabled.
		ResetEffect();
	}

	//=======================================================================
	public int GetValueTypeIndex(ItemCategory type)
	{
		int index = 0;
		if (CurrentTypeIndexDic.TryGetValue(type, out index))
		{
			return index;
		}
		return -1;
	}

	//=======================================================================
    public void SetTopBarValueType(params ItemCategory[] type)
	{
		// With categories (A, B) and three slots, slots 0 and 1 are shown and slot 2 is hidden.
		// Categories beyond the slot count are ignored. A repeated category keeps its later index
		// in the map but appears twice in the list. Every slot loses its click handler, and
		// OnClickListeners must be at least as long as Points.
		CurrentTypeIndexDic.Clear();
        CurrentTypeList.Clear();
        for (int i = 0; i < Points.Length; ++i)
		{
			OnClickListeners[i].onClick = null;
			OnClickListeners[i].gameObject.SetActive(false);
            if (i >= type.Length)
			{
                Points[i].gameObject.SetActive(false);
                continue;
			}

            CurrentTypeIndexDic[type[i]] = i;
            CurrentTypeList.Add(type[i]);
            Points[i].gameObject.SetActive(true);
        }
	}

	//=======================================================================
	public int GetActivePointCount()
	{
		int result = 0;
		for (int i = 0; i < Points.Length; ++i)
		{
			if (Points[i].gameObject.activeSelf)
			{
				result++;
			}
		}
		return result;
	}

	//=======================================================================
	public void ResetEffect()
	{
		for (int i = 0; i < EffectLabels.Length; ++i)
		{
			EffectLabels[i].gameObject.SetActive(false);
		}
	}

	//=======================================================================
	public void ResetEffect(int index)
	{
		if (EffectLabels.Length > index)
			EffectLabels[index].gameObject.SetActive(false);
	}

	//=======================================================================
	public void SetEventListenerVisible(bool visible)
	{
        // A listener without a handler stays hidden whatever visible is.
        for (int i = 0; i < OnClickListeners.Length; ++i)
		{
			if (OnClickListeners[i].onClick == null)
				OnClickListeners[i].gameObject.SetActive(false);
			else
				OnClickListeners[i].gameObject.SetActive(visible);
		}
	}

	//=======================================================================
	public void UpdateGridPosition()
	{
		Grid.RepositionImmediately();
	}

	//=======================================================================
	public void UpdatePoint(ItemCategory type, int value, bool showEffect = false, bool ignoreTimeScale = false, bool checkMaxColor = false, bool useTooltip = false, UIEventListener.VoidDelegate onClick = null)
	{
		int index = GetValueTypeIndex(type);
		if (index == -1)
		{
			return;
		}

		if (showEffect)
		{
            int lastValue = 0;
            mLastValueDic.TryGetValue(type, out lastValue);

            StartCoroutine(Co_StartGoodsEffect(type, lastValue, value, ignoreTimeScale, checkMaxColor, 0.5f, 0.1f));	
		}
		else
		{
            // If the slot last showed another category, running animations are stopped so a
            // pending one cannot write the old category's final value. This stops the animations
            // of every slot, not just this one.
            if (Points[index].CurrentType != type)
            {
                StopAllCoroutines();
                var label = Points[index].GetValueLabel();
                label.StopAllCoroutines();

                ResetEffect(index);
            }

			if (index < Points.Length)
			{
				Points[index].SetValue(type, value, false, false, checkMaxColor);
			}
		}

		// The value is stored in both branches, so the next animated update starts from it.
		mLastValueDic[type] = value;
		
		// Handlers are only added here; SetTopBarValueType is what clears them.
		if (onClick != null)
        {
			OnClickListeners[index].gameObject.SetActive(true);
			OnClickListeners[index].onClick = onClick;
		}

        if (useTooltip)
        {
            OnClickToolTipListener[index].onPress = this.OnPressToolTip;
        }
	}

	//=======================================================================
	public void UpdatePoint(ItemCategory type, int value, Color color, bool ignoreTimeScale)
	{
		int index = GetValueTypeIndex(type);
		if (index == -1)
		{
			return;
		}

        // The first update for a category stops all running animations. After that this overload
        // always animates, starting from 0 the first time.
        if (!mLastValueDic.ContainsKey(type))
        {
            StopAllCoroutines();
        }

        int lastValue = 0;
        mLastValueDic.TryGetValue(type, out lastValue);

        StartGoodsEffect(type, lastValue, value, color, ignoreTimeScale, 0.5f, 0.1f);
		mLastValueDic[type] = value;
	}


    //=======================================================================
    public UIPoint GetPoint(ItemCategory type)
    {
        int index = 0;
        if (CurrentTypeIndexDic.TryGetValue(type, out index))
        {
            return Points[index];
        }

        return null;
    }

	//=======================================================================
    IEnumerator Co_StartGoodsEffect(ItemCategory type, int from, int to, bool ignoreTimeScale,
                                    bool checkMaxColor, float stayDuration = 0.5f, float delay = 0.1f)
	{
        var index = GetValueTypeIndex(type);
		if (index == -1)
		{
			yield break;
		}

		// An inactive slot is skipped without being updated, although the caller still records the
		// new value in mLastValueDic.
		if (!Points[index].gameObject.activeInHierarchy)
			yield break;

        var label = Points[index].GetValueLabel();
        label.StopAllCoroutines();

        var coroutine = label.SafeCoroutine(GUIHelper.Co_UpdateValueByEffect(Points[index].GetValueLabel(), from, to, ignoreTimeScale, stayDuration, delay));

        int diff = to - from;
		// A change of zero or less shows red and a gain shows green: 100 to 80 shows -20 in red,
		// and 80 to 100 shows +20 in green.
		Color color = (diff <= 0) ? Color.red : Color.green;

		EffectLabels[index].gameObject.SetActive(true);
		EffectLabels[index].StartCoroutine(GUIHelper.Co_StartChangeValueEffect(EffectLabels[index], diff, color, ignoreTimeScale, stayDuration, delay));

        yield return coroutine;

        // After the yield, the exact target value is written, so the slot ends on the target
        // whatever the counting routine last showed.
        if (checkMaxColor)
        {
            Points[index].SetValue(type, to, false, false, true);
        }
        else
        {
            Points[index].SetValue(type, to, false, false, false);
        }
	}

	//=======================================================================
    void StartGoodsEffect(ItemCategory type, int from, int to, Color color, bool ignoreTimeScale, float stayDuration = 0.5f, float delay = 0.1f)
	{
		int index = GetValueTypeIndex(type);
		if (index == -1)
			return;

		if (!Points[index].gameObject.activeInHierarchy)
			return;

		// This stops the animated updates of every slot on this component, not only this one.
		StopAllCoroutines();

        GUIHelper.UpdateValueByEffect(Points[index].GetValueLabel(), from, to, ignoreTimeScale, stayDuration, delay);

		int diff = to - from;
		EffectLabels[index].gameObject.SetActive(true);
		EffectLabels[index].StopAllCoroutines();
		EffectLabels[index].StartCoroutine(GUIHelper.Co_StartChangeValueEffect(EffectLabels[index], diff, color, ignoreTimeScale, stayDuration, delay));
	}

    //=======================================================================
    void OnPressToolTip(GameObject obj, bool state)
    {
        // The pressed object must carry a UIPoint. The tooltip uses the first item table entry for
        // its category and the point's current amount, and passes the press state on.
        var point = obj.GetComponent<UIPoint>();
        var index = GetValueTypeIndex(point.CurrentType);
        if (index == -1)
        {
            return;
        }

        Item_Data idata = GItemHelper.GetFirstItemTableDataByCategory(point.CurrentType);
        M2.UI.OnPress(new M2ToolTip.GoodsTableIdData(obj, Player.Instance, (int)idata.ID, (int)point.GetValueAmount(), state));
    }
}
