/*
 * Shows one town-battle deck character as a slot icon, an HP bar and a low-HP warning. Init binds
 * the slot index and the summon manager. Each frame, Update picks the character at that index, but
 * only during a town battle, and calls SetTarget whenever the character changes. It then refreshes
 * the HP and death state. The slot icon comes from the UI pool and is created on demand through
 * the Slot property.
 */
using UnityEngine;

public class UIActiveCharacterInfo : UseUIPool
{
	private UISlot          mSlot;
	public Transform        IconRoot;
	public UISlider         HPSlider;
	public GameObject       WarningObject;

    private int             mSlotIndex;
    private SummonManager   mSummonManager;

    private M2CombatCharacterBase   mTarget;

    private UIWidget mRootWidget;

	/// <summary>
	/// Requests the slot from the pool on first access. If UIMgr.Instance is null, mSlot stays
	/// null.
	/// </summary>
	public UISlot Slot
	{
		get
		{
			if (null == mSlot)
			{
				SetPool();
			}
			return mSlot;
		}
	}

    public override void SetPool()
	{
		if (UIMgr.Instance != null)
		{
            UIMgr.Instance.SetPool(ref mSlot, this, IconRoot);
		}
	}

	public override void FreePool()
	{
        UIMgr.FreePool(ref mSlot);
    }

    /// <summary>
    /// Clearing the target makes the next Update after re-enabling call SetTarget again.
    /// </summary>
    protected override void OnDisable()
	{
		base.OnDisable();

		mTarget = null;
	}

    public void Init(int index)
    {
        mSlotIndex      = index;
        mSummonManager  = LevelController.Instance.SummonManager;
        mRootWidget     = GetComponent<UIWidget>();

        SetTarget(null);
        WarningObject.SetActive(false);
    }

    /// <summary>
    /// Returns null outside a town battle or when the index is past the list, for example index 3
    /// with three characters. A null result hides the widget through SetTarget.
    /// </summary>
    private M2CombatCharacterBase GetCharacter()
    {
        if (WorldMgr.Instance.IsTownBattle == true)
        {
            var list = mSummonManager.GetAvailableTownBattleDeckCharacterList();
            if (mSlotIndex < list.Count)
            {
                return list[mSlotIndex];
            }
        }

        return null;
    }

	void Update()
	{
        M2CombatCharacterBase character = GetCharacter();
        if (mTarget != character)
        {
            SetTarget(character);
        }

        if (mTarget != null)
        {
            if (mTarget.IsDead == true)
            {
                HPSlider.value = 0f;
                Slot.SetDimmed(true);
                Slot.SetDeath(true);
                WarningObject.SetActive(false);
            }
            else
            {
                // The HP ratio, for example 250 / 1000 = 0.25.
                HPSlider.value = (float)mTarget.Stat.CUR_HP / (float)mTarget.Stat.MAX_HP;

                // The ratio is compared against HP_WORRYING_PERCENT as a fraction. The warning is
                // toggled only when its active state needs to change.
                if (!mTarget.IsDead && HPSlider.value <= (float)M2SharedConfig.Instance.HP_WORRYING_PERCENT)
                {
                    if (WarningObject.activeSelf == false)
                        WarningObject.SetActive(true);
                }
                else
                {
                    if (WarningObject.activeSelf == true)
                        WarningObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// A null target resets the slot, makes the widget invisible with alpha 0 and hides the
    /// warning. A target with no class data shows an empty slot but keeps the widget visible.
    /// </summary>
    public void SetTarget(M2CombatCharacterBase target)
    {
        mTarget = target;

        if (target == null)
        {
            Slot.ResetSlot();
            mRootWidget.alpha = 0f;
            WarningObject.SetActive(false);
            return;
        }

        var classData = Player.Instance.GetNpcClassData(target.ObjectKey.Id);
        if (classData == null)
        {
            Slot.ResetSlot();
        }
        else
        {
            Slot.SetClassByClassData(classData);
        }

        mRootWidget.alpha = 1f;
    }
}
