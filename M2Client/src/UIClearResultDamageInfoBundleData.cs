/*
 * Fills one row of a battle-zone clear result list: a pooled class slot, the combatant's name, a
 * rank label with a medal sprite for top places, and a slider plus number for the statistic of the
 * selected tab. SetBundleData is the entry point and runs the name and class lookup, then the
 * slider, then the rank. The slot is taken from the UI pool the first time Slot is read, and
 * FreePool hands it back. SetSlotsPostProcess resets each slot the pool supplies before it is
 * shown.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class UIClearResultDamageInfoBundleData : UseUIPool
{
    /// <summary>
    /// Backing field for Slot; it is null until SetPool runs, and FreePool passes it by ref so the
    /// pool can release it.
    /// </summary>
    private UISlot mSlot;
    public UISlot Slot
    {
        // The first read pulls a slot from the pool under SlotRoot, so callers can use Slot
        // without calling SetPool themselves.
        get
        {
            if (mSlot == null)
                SetPool();

            return mSlot;
        }
    }
    public GameObject SlotRoot;
    public UILabel NameLabel;
    public UILabel RankLabel;
    public UISprite DamageRankSprite;
    public UISlider DamageSlider;
    public UILabel DamageLabel;

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIClearResultDamageInfoBundleData>(ref mSlot, this, SlotRoot, SetSlotsPostProcess);
    }

    /// <summary>
    /// Callback the pool runs after it supplies a slot; it clears whatever state the reused slot
    /// carried from its last row.
    /// </summary>
    private void SetSlotsPostProcess(UISlot slot)
    {
        Slot.ResetSlot();
    }
    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    /// <summary>
    /// index is the zero-based position in the sorted list; maxSliderValue is the tab statistic's
    /// full-bar value, and a zero there empties the bar.
    /// </summary>
    public void SetBundleData(int index, ResultStageDamageInfo damageInfo, PageBattleZoneClearResultDamageInfo.TabType type, int maxSliderValue)
    {
        SetDamageInfo(damageInfo);
        SetSliderType(damageInfo, type, maxSliderValue);
        SetDamageRank(index);
    }

    /// <summary>
    /// Chooses where class data and name come from by the object kind in the key. Kinds other than
    /// the four handled leave the slot and name label unchanged.
    /// </summary>
    public void SetDamageInfo(ResultStageDamageInfo damageInfo)
    {
        M2Client.BaseClassData data = null;

        if(damageInfo.ObjectKey.Kind == StageObjectKind.HUMAN)
        {
            // The local player's own character is matched by database id, so its class and name
            // come from Player rather than the PvP helper.
            if (Player.Instance.PcDbId == damageInfo.ObjectKey.Id)
            {
                data = Player.Instance.GetPcClassDataByClassId(damageInfo.ObjectKey.TableId);
                NameLabel.text = Player.Instance.Name;
            }
            else
            {
                data = GPvpBattleHelper.GetPpcClassDataByObjectKey(damageInfo.ObjectKey);

                NameLabel.text = GPvpBattleHelper.GetPlayerNameByBattlePcDbId(damageInfo.ObjectKey.Id);
            }

            Slot.SetClassByClassData(data);
        }
        else if (damageInfo.ObjectKey.Kind == StageObjectKind.NPC)
        {
            // NPC data falls back to the level's battle objects when the player does not own the
            // NPC. The class name is left empty when no data is found.
            data = Player.Instance.GetNpcClassData(damageInfo.ObjectKey.Id);
            if (data == null)
                data = LevelController.Instance.FindBattleClassData(damageInfo.ObjectKey);

            Slot.SetClassByClassData(data);
            NameLabel.text = data != null ? GClassHelper.GetNpcClassName(data.ClassId) : string.Empty;
        }
        else if (damageInfo.ObjectKey.Kind == StageObjectKind.PC_PPC)
        {
            data = GPvpBattleHelper.GetPpcClassDataByObjectKey(damageInfo.ObjectKey);

            // A PC_PPC entry with no data leaves slot and name as they were, while the NPC branch
            // still clears the name.
            if (data != null)
            {
                Slot.SetClassByClassData(data);
                NameLabel.text = GPvpBattleHelper.GetPlayerNameByBattlePcDbId(data.DbId);
            }
        }
        else if(damageInfo.ObjectKey.Kind == StageObjectKind.ASSEMBLED_COMMAND)
        {
            data = LevelController.Instance.FindBattleClassData(damageInfo.ObjectKey);
            Slot.SetClassByClassData(data);
            NameLabel.text = LevelController.Instance.FindBattleObjectName(damageInfo.ObjectKey);
        }
    }

    public void SetDamageRank(int index)
    {
        // Rank text is one-based, so index 0 shows "1".
        RankLabel.text = (index + 1).ToString();

        // Only indices that have an entry in BG_RANK get the gradient and medal sprite. For
        // example, with three entries index 2 (rank 3) gets a medal and index 3 (rank 4) shows
        // plain text. RANK_TOP_COLOR and RANK_BOT_COLOR are read with the same index, so they need
        // at least as many entries as BG_RANK.
        if (index > -1 && index < GM2Enum.BG_RANK.Length)
        {
            RankLabel.applyGradient = true;
            DamageRankSprite.gameObject.SetActive(true);

            GUIHelper.UpdateLabelGradientColor(RankLabel, GM2Enum.RANK_TOP_COLOR[index], GM2Enum.RANK_BOT_COLOR[index]);
            DamageRankSprite.spriteName = GM2Enum.BG_RANK[index];
        }
        else
        {
            RankLabel.applyGradient = false;
            DamageRankSprite.gameObject.SetActive(false);
        }
    }

    /*
     * Total Evade Count and Damage Types
     * ResultStageDamageInfo.TotalEvadeCount
     * ResultStageDamageInfo.TotalParryDamage
     * ResultStageDamageInfo.TotalBlockDamage
     */
    public void SetSliderType(ResultStageDamageInfo damageInfo, PageBattleZoneClearResultDamageInfo.TabType type, int maxSliderValue)
    {
        // Each tab reads one field of the damage info. Heal tabs colour the bar green and the
        // other tabs share the same yellow. A tab that matches none of these leaves the slider
        // unchanged.
        if (type == PageBattleZoneClearResultDamageInfo.TabType.TOTAL_DAMAGE_TAB)
        {
            SetDamageSlider(damageInfo.TotalDamage, maxSliderValue);
            DamageSlider.foregroundWidget.color = new Color32((byte)255, (byte)204, (byte)0, (byte)255); //HEX : FFCC00FF
        }
        else if (type == PageBattleZoneClearResultDamageInfo.TabType.TOTAL_RECV_DAMAGE_TAB)
        {
            SetDamageSlider(damageInfo.TotalRecvDamage, maxSliderValue);
            DamageSlider.foregroundWidget.color = new Color32((byte)255, (byte)204, (byte)0, (byte)255); //HEX : FFCC00FF
        }
        else if (type == PageBattleZoneClearResultDamageInfo.TabType.TOTAL_HEAL_TAB)
        {
            SetDamageSlider(damageInfo.TotalHeal, maxSliderValue);
            DamageSlider.foregroundWidget.color = Color.green; 
        }
        else if (type == PageBattleZoneClearResultDamageInfo.TabType.TOTAL_RECV_HEAL_TAB)
        {
            SetDamageSlider(damageInfo.TotalRecvHeal, maxSliderValue);
            DamageSlider.foregroundWidget.color = Color.green;
        }
        else if (type == PageBattleZoneClearResultDamageInfo.TabType.TOTAL_EVADE_COUNT_TAB)
        {
            SetDamageSlider(damageInfo.TotalEvadeCount, maxSliderValue);
            DamageSlider.foregroundWidget.color = new Color32((byte)255, (byte)204, (byte)0, (byte)255); //HEX : FFCC00FF
        }
        else if (type == PageBattleZoneClearResultDamageInfo.TabType.TOTAL_PARRY_DAMAGE_TAB)
        {
            SetDamageSlider(damageInfo.TotalParryDamage, maxSliderValue);
            DamageSlider.foregroundWidget.color = new Color32((byte)255, (byte)204, (byte)0, (byte)255); //HEX : FFCC00FF
        }
        else if (type == PageBattleZoneClearResultDamageInfo.TabType.TOTAL_BLOCK_DAMAGE_TAB)
        {
            SetDamageSlider(damageInfo.TotalBlockDamage, maxSliderValue);
            DamageSlider.foregroundWidget.color = new Color32((byte)255, (byte)204, (byte)0, (byte)255); //HEX : FFCC00FF
        }
    }

    /// <summary>
    /// Show Damage Value and Slider
    /// </summary>
    public void SetDamageSlider(int damageValue, int maxSliderValue)
    {
        // A zero maximum would divide by zero, so the bar is emptied instead. Otherwise the fill
        // is the ratio, for example 250 of 1000 gives 0.25; the ratio is not clamped here.
        if (maxSliderValue == 0)
            DamageSlider.value = 0;
        else
            DamageSlider.value = (float)damageValue / (float)maxSliderValue;

        // The label always shows the raw value, even when the bar is empty because of a zero
        // maximum.
        DamageLabel.text = GUIHelper.GetLabelByNumberFormat(damageValue);
    }
}
