/*
 * Renders one row of the damage meter's recycling list from the DamageInfoList entry at its index,
 * and hides rows past the list's end. It resolves a class icon and name by object kind, and fills
 * the damage or heal slider as a share of UIDamageMeter.MeterMaxValue. It plays a focus effect
 * when IsShowFx reports a rank climb. The item slot is pooled on the first access of Slot; the
 * effect is spawned once per row, replayed on later climbs and despawned when the row is disabled.
 */
using UnityEngine;
using M2Client;

public class UIDamageMeterBundleData : UIRecyclingUpdater, IUseUIPool
{
    private UISlot mSlot;
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }
    public UIDamageMeter DamageMeter;
    public UIWidget Background;
    public Transform SlotRoot;
    public UILabel Name;
    public UISlider DamageSlider;
    public UISlider HealSlider;
    public UILabel Value;
    /// <summary>
    /// Kept across refreshes, so later climbs replay the same effect instead of spawning another.
    /// </summary>
    private UIFocusFx mFoucsFx;

    public void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIDamageMeterBundleData>(ref mSlot, this, SlotRoot, SetSlotPostProcess);
    }

    private void SetSlotPostProcess(UISlot slot)
    {
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    void OnDisable()
    {
        // Releases the focus effect when the recycled row is disabled.
        UIMgr.DespawnFocusFx(ref mFoucsFx);
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= DamageMeter.DamageInfoList.Count)
        {
            return false;
        }
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            ResultStageDamageInfo info = DamageMeter.DamageInfoList[index];
            SetData(info);

            if (DamageMeter.IsShowFx(index))
            {
                // Spawned only the first time; later climbs just restart its tweens.
                if (mFoucsFx == null)
                {
                    mFoucsFx = UIMgr.Instance.SpawnFocusFx("UI_EFFECT@NGUI_BlueDragon_Damage", Background);
                }
                mFoucsFx.ResetTweener();
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void SetData(ResultStageDamageInfo info)
    {
        switch (info.ObjectKey.Kind)
        {
            case SytaVia.StageObjectKind.PP:
                 // The local player's own entry uses its own class data and name; any other player
                 // entry is resolved through GPvpBattleHelper by object key and battle DB ID.
                 if(Player.Instance.PcDbId == info.ObjectKey.Id)
                {
                    M2Client.PcClassData classData = Player.Instance.GetPcClassDataByClassId(info.ObjectKey.TableId);
                    Slot.SetClassByClassData(classData);
                    Name.text = Player.Instance.Name;
                }
                else
                {
                    M2Client.PpcClassData ppcClassData = GPvpBattleHelper.GetPpcClassDataByObjectKey(info.ObjectKey);
                    Slot.SetClassByClassData(ppcClassData);
                    Name.text = GPvpBattleHelper.GetPlayerNameByBattlePcDbId( info.ObjectKey.Id );

                }
                break;
            case SytaVia.StageObjectKind.NPC:
                {
                    // Looks up the NPC by object ID first, then falls back to the level's battle
                    // class data; the as cast yields null if that data is not an NpcClassData.
                    M2Client.NpcClassData classData = Player.Instance.GetNpcClassData(info.ObjectKey.Id);
                    if (classData == null)
                    {
                        classData = LevelController.Instance.FindBattleClassData(info.ObjectKey) as M2Client.NpcClassData;
                    }
                    
                    
                    Slot.SetClassByClassData(classData);
                    Name.text = GClassHelper.GetNpcClassName(classData.ClassId);
                }
                break;
            case SytaVia.StageObjectKind.TOTEM:
                {
                    // Totems take their class data and name directly from the level's battle
                    // objects.
                    M2Client.BaseClassData classData = LevelController.Instance.FindBattleClassData(info.ObjectKey);
                    Slot.SetClassByClassData(classData);
                    Name.text = LevelController.Instance.FindBattleObjectName(info.ObjectKey);
                }
                break;
        }
        Slot.HideAttributeRole();

        Slot.SetLabelLevel(0, true);


        switch (DamageMeter.MeterType)
        {
            case UIDamageMeter.DamageMeterType.DAMAGE:
                DamageSlider.gameObject.SetActive(true);
                HealSlider.gameObject.SetActive(false);
                // Fraction of the top entry's total; a MeterMaxValue of 0 gives 0.
                DamageSlider.value = DamageMeter.MeterMaxValue > 0 ? (float)info.TotalDamage / DamageMeter.MeterMaxValue : 0f;
                // n0 prints the total with group separators and no decimals; for example, 1234567
                // becomes 1,234,567 under an English culture.
                Value.text = info.TotalDamage.ToString("n0");
                break;
            case UIDamageMeter.DamageMeterType.HEAL:
                DamageSlider.gameObject.SetActive(false);
                HealSlider.gameObject.SetActive(true);
                // For example, a heal of 300 against a top heal of 1200 fills the slider to 0.25.
                HealSlider.value = DamageMeter.MeterMaxValue > 0 ? (float)info.TotalHeal / DamageMeter.MeterMaxValue : 0f;
                Value.text = info.TotalHeal.ToString("n0");
                break;
        }
    }
}
