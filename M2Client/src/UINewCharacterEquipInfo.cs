using SytaVia;
using M2Client;
using UnityEngine;
using BaseClassData = M2Client.BaseClassData;
using EquipItem = M2Client.EquipItem;

/// <summary>
/// Growth tab of the character info: one slot per equipment slot, indexed by ClassEquipSlot,
/// showing what the character wears. Init must run before UpdateUI.
/// </summary>
public class UINewCharacterEquipInfo : MonoBehaviour
{
    public UISlot[] EquipSlots;

    BasePlayer mPlayerData = null;
    BaseClassData mBaseClassData = null;

    public void Init(BasePlayer playerData, BaseClassData baseClassData)
    {
        mPlayerData = playerData;
        mBaseClassData = baseClassData;
    }

    /// <summary>
    /// Only PC classes and NPCs carry equipment; for any other kind every slot is shown empty.
    /// </summary>
    public void UpdateUI()
    {
        EquipItem[] equips = null;
        if (mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            equips = mPlayerData.GetPcClassEquipDatas(mBaseClassData.ClassId);
        }
        else if (mBaseClassData.ClassEnum == BaseClassEnum.NPC)
        {
            equips = mPlayerData.GetNpcEquipDatas(mBaseClassData.DbId);
        }

        for (int i = 0; i < EquipSlots.Length; i++)
        {
            EquipItem equip = (equips != null && i < equips.Length) ? equips[i] : null;
            if (equip != null)
            {
                EquipSlots[i].SetItemByEquipDbData(equip);
            }
            else
            {
                EquipSlots[i].ResetSlot();
            }
        }
    }
}
