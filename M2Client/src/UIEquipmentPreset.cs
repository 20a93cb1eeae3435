/*
 * Lets the local player choose between equipment presets 1 and 2 for one PC class they own. Init
 * stores the player and class and calls SetData, which hides the widget unless the class is the
 * player's own owned PC class, and otherwise reads the current preset. UpdateUI then syncs the
 * list, the toggle label and the tabs. Choosing a preset writes it through the player data, reads
 * it back, closes the list and fires the callback registered with PresetUpdateAction.
 */
using System;
using M2Client;
using UnityEngine;

public class UIEquipmentPreset : MonoBehaviour
{
    //
    // Fields
    //
    public UITab EquipPresetToggle;
    public GameObject EquipPresetList;
    public UITab EquipPreset1;
    public UITab EquipPreset2;
    private BasePlayer mPlayerData;
    private BaseClassData mBaseClassData;
    private Action<bool> mPresetUpdateAction;
    /// <summary>
    /// Preset id read back from the player data. Values 1 and 2 map to the two tabs.
    /// </summary>
    private byte mPresetId;

    //
    // Methods
    //

    private void Awake()
    {
        this.EquipPresetToggle.EventListener.onClick = OnClickPresetToggle;

        this.EquipPreset1.Label = M2Util.OutputStringFormat(M2StrID.PAGE_CHARACTER_INFO_EQUIP_PRESET, new object[]
		{
			1
		});

        this.EquipPreset2.Label = M2Util.OutputStringFormat(M2StrID.PAGE_CHARACTER_INFO_EQUIP_PRESET, new object[]
		{
			2
		});

        this.EquipPreset1.EventListener.onClick = OnClickEquipPreset1;
        this.EquipPreset2.EventListener.onClick = OnClickEquipPreset2;
    }

    public void PresetUpdateAction(Action<bool> presetUpdateAction)
    {
        mPresetUpdateAction = presetUpdateAction;
    }

    /// <summary>
    /// Must run before SetData or UpdateUI, since both read these fields.
    /// </summary>
    public void Init(BasePlayer playerData, BaseClassData baseClassData)
    {
        mPlayerData = playerData;
        mBaseClassData = baseClassData;

        SetData();
    }

    private void ResetUI()
    {
        this.gameObject.SetActive(true);

        this.EquipPresetToggle.Enable = true;
        this.EquipPresetToggle.Value = false;

        this.EquipPreset1.Enable = true;
        this.EquipPreset1.Value = false;

        this.EquipPreset2.Enable = true;
        this.EquipPreset2.Value = false;

        this.EquipPresetList.SetActive(false);
    }

    public void SetData()
    {
        if (mPlayerData.IsMine() == false ||
            mBaseClassData.ClassEnum != BaseClassEnum.PCCLASS ||
            mPlayerData.HasPcClassByClassId(mBaseClassData.ClassId) == false)
        {
            this.gameObject.SetActive(false);
            return;
        }

        ResetUI();

        mPresetId = mPlayerData.GetPcClassMainPresetEquipment(mBaseClassData.DbId);
    }

    public void UpdateUI()
    {
        // Same test as SetData, but here it only returns and leaves visibility as SetData set it.
        if (mPlayerData.IsMine() == false ||
            mBaseClassData.ClassEnum != BaseClassEnum.PCCLASS ||
            mPlayerData.HasPcClassByClassId(mBaseClassData.ClassId) == false)
        {
            return;
        }

        EquipPresetList.SetActive(EquipPresetToggle.Value);

        UpdateToggleLabel();

        UpdateEquipPresetList();
    }

    private void UpdateToggleLabel()
    {
        EquipPresetToggle.Label = M2Util.OutputStringFormat(M2StrID.PAGE_CHARACTER_INFO_EQUIP_PRESET, new object[]
        {
            mPresetId
        });
    }

    private void UpdateEquipPresetList()
    {
        // Any other id leaves both tabs as they are.
        if (mPresetId == 1)
        {
            EquipPreset1.Value = true;
            EquipPreset2.Value = false;
        }
        else if (mPresetId == 2)
        {
            EquipPreset1.Value = false;
            EquipPreset2.Value = true;
        }
    }

    private void OnClickPresetToggle(GameObject obj)
    {
        if (!EquipPresetToggle.Value)
        {
            EquipPresetToggle.Value = true;
        }
        else
        {
            EquipPresetToggle.Value = false;
        }

        UpdateUI();
    }

    private void OnClickEquipPreset1(GameObject obj)
    {
        UpdateEquipPresetData(1);
    }

    private void OnClickEquipPreset2(GameObject obj)
    {
        UpdateEquipPresetData(2);
    }

    /// <summary>
    /// Reads the stored value back so mPresetId holds what the player data reports. The toggle
    /// label is not refreshed here; it changes on the next UpdateUI.
    /// </summary>
    private void UpdateEquipPresetData(byte presetId)
    {
        EquipPresetList.SetActive(false);
        EquipPresetToggle.Value = false;

        mPlayerData.SetPcClassMainPresetEquipment(mBaseClassData.DbId, presetId);
        mPresetId = mPlayerData.GetPcClassMainPresetEquipment(mBaseClassData.DbId);

        // The callback is optional and is always passed true.
        if (mPresetUpdateAction != null)
        {
            mPresetUpdateAction(true);
        }
    }
}
