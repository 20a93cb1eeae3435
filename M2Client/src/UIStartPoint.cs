/*
 * Marks a selectable start point. SetData stores its index and registers the icon for focus, and
 * the icon listener can be shown or hidden. Selection lives only in EffectSelect's active state,
 * which IsSelect reads back.
 */
using UnityEngine;

public class UIStartPoint : UIObject
{
	public UIEventListener IconListener;

	public int Index;
	public GameObject EffectSelect;

	public override UI3DObjectType Type
	{
		get
		{
			return UI3DObjectType.StartPoint;
		}
	}

	public void SetListener(UIEventListener.VoidDelegate onClick)
	{
		UseListener();
		this.IconListener.onClick = onClick;
	}

	public void UseListener()
	{
		this.IconListener.SafeSetActive(true);
	}

	public void NonUseListener()
	{
		this.IconListener.SafeSetActive(false);
	}

	public void SetData(int index)
	{
		this.Index = index;
		gameObject.SetActive(true);

		UIFocusInfo.SetFocusInfo(IconListener, UIFocusKind.TOWNBATTLE_PREVIEW_START_POINT, index);
	}

	public void Select()
	{
		EffectSelect.SetActive(true);
	}

	public void Deselect()
	{
		EffectSelect.SetActive(false);
	}

	public bool IsSelect()
	{
		return EffectSelect.activeSelf;
	}
}
