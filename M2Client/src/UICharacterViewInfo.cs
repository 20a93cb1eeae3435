/*
 * Fills the header for one character: set and skill panels, name, equipment preset, the
 * hide-look-equipment toggle, browse arrows and the honor title button. Init stores the player,
 * class and arrow callback and hands the player to the subpanels. UpdateUI must come after it,
 * since it reads mPlayerData and mClassData without a null check. The three subpanels are optional
 * and are skipped when unassigned. Flipping the toggle writes the hide flag back to the player
 * data, then redraws the shared character model and the name.
 */
using System;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using UnityEngine;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

/// <summary>
/// Character header: set/skill info, name, hide-equipment toggle, browse arrows and honor title
/// button.
/// </summary>
public class UICharacterViewInfo : MonoBehaviour
{
    public UICharacterSetInfo SetInfo;
    public UICharacterName CharacterName;
    public UIToggle HideLookEquip;
    public UIPassiveActiveSkillInfo PassiveActiveSkillInfo;
    public UIEquipmentPreset EquipmentPresetInfo;
    public UIEventListener LeftArrowListener;
    public UIEventListener RightArrowListener;
    public UIEventListener HonorTitleListener;
    public UIIndicator HonorTitleIndicator;

    /// <summary>
    /// Both stay null until Init runs. Init can run again later to point this header at another
    /// character.
    /// </summary>
    BasePlayer mPlayerData = null;
    BaseClassData mClassData = null;
    /// <summary>
    /// May be null, in which case an arrow click only performs the new-PC check below.
    /// </summary>
    Action<int> mArrowAction = null;


    void Awake()
    {
        HideLookEquip.SetOnChangeAction(OnChangeHideLookEquip);

        LeftArrowListener.onClick = OnClickLeftArrow;
        RightArrowListener.onClick = OnClickRightArrow;
        HonorTitleListener.onClick = OnClickHonorTitle;

        // Only one refresh callback can be held here, so the most recently woken instance replaces
        // any earlier one.
        IndicatorMgr.Instance.CharViewInfo_Refresh_Action = UpdateCharViewInfoIndicator;

        HonorTitleIndicator.UpdateIndicatorPos(HonorTitleListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void Init(BasePlayer playerData, BaseClassData classData, Action<int> arrowAction)
    {
        mPlayerData = playerData;
        mClassData = classData;
        mArrowAction = arrowAction;
        
        // SetInfo, PassiveActiveSkillInfo and EquipmentPresetInfo may be left unassigned, so each
        // one is null-checked here and again in UpdateUI.
        if (SetInfo != null)
        {
            SetInfo.SetCharacterPlayerData(mPlayerData);
        }

        if (PassiveActiveSkillInfo != null)
        {
            PassiveActiveSkillInfo.SetCharacterPlayerData(mPlayerData);
        }

        if (EquipmentPresetInfo != null)
        {
            EquipmentPresetInfo.Init(mPlayerData, classData);
        }

        // Each Init call queues a CHARACTER indicator update.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
    }

    public void UpdateUI()
    {
        if (SetInfo != null)
        {
            SetInfo.SetCharacterData(mClassData);
            SetInfo.RefreshUI(true, false, false);
        }

        if (PassiveActiveSkillInfo != null)
        {
            PassiveActiveSkillInfo.SetCharacterData(mClassData);
            PassiveActiveSkillInfo.RefreshUI();
        }

        CharacterName.UpdateAttribute(mPlayerData, mClassData);

        bool mineCharacter = mPlayerData.IsMine();

        // The honor title button appears only for the player's own PC classes. NPC entries and
        // other players' characters hide it.
        HonorTitleListener.gameObject.SafeSetActive(mineCharacter && (mClassData.ClassEnum == BaseClassEnum.PCCLASS));
        HideLookEquip.gameObject.SafeSetActive(mineCharacter);
        UpdateHideLookEquip();

        if (EquipmentPresetInfo != null)
        {
            EquipmentPresetInfo.UpdateUI();
        }
    }

    /// <summary>
    /// The owner decides when each arrow is shown, for example hiding the left arrow on the first
    /// entry.
    /// </summary>
    public void UpdateArrowUI(bool leftEnable, bool rightEnable)
    {
        LeftArrowListener.gameObject.SafeSetActive(leftEnable);
        RightArrowListener.gameObject.SafeSetActive(rightEnable);
    }

    /// <summary>
    /// Reads the stored hide flag into the toggle. Class kinds other than PCCLASS and NPC leave the
    /// toggle's value as it was.
    /// </summary>
    void UpdateHideLookEquip()
    {
        if (mPlayerData.IsMine() == false)
        {
            HideLookEquip.gameObject.SetActive(false);
        }
        else
        {
            HideLookEquip.gameObject.SetActive(true);

            switch (mClassData.ClassEnum)
            {
                case BaseClassEnum.PCCLASS:
                    // PC classes keep the hide flag by ClassId, while NPCs keep it by DbId.
                    HideLookEquip.value = mPlayerData.IsPcClassHideLookEquipment(mClassData.ClassId);
                    break;

                case BaseClassEnum.NPC:
                    // The NPC entry is looked up again by DbId, and the result is used without a
                    // null check.
                    NpcClassData npcClassData = mPlayerData.GetNpcClassData(mClassData.DbId);
                    // An NPC with no default armor leaves the toggle showing its previous value
                    // instead of reading the stored hide flag.
                    if (npcClassData.DefaultArmorItemId > 0)
                    {
                        HideLookEquip.value = mPlayerData.IsNpcClassHideLookEquipment(npcClassData.DbId);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The model and name are updated after the flag is stored, and UpdateHideLookEquip then brings
    /// the toggle back in line with the stored value.
    /// </summary>
    void OnChangeHideLookEquip()
    {
        // For class kinds other than PCCLASS and NPC, no flag is stored, but the model and name
        // below still refresh.
        switch (mClassData.ClassEnum)
        {
            case BaseClassEnum.PCCLASS:
                mPlayerData.SetPcClassHideLookEquipment(mClassData.ClassId, HideLookEquip.value);
                break;

            case BaseClassEnum.NPC:
                mPlayerData.SetNpcClassHideLookEquipment(mClassData.DbId, HideLookEquip.value);
                break;
        }

        PageSystem.Instance.CharacterModel.UpdateShapeData(mPlayerData, mClassData, UIPageKind.Page_CharacterInfo);

        CharacterName.UpdateAttribute(mPlayerData, mClassData);
        UpdateHideLookEquip();
    }

    void OnClickLeftArrow(GameObject obj)
    {
        if (mArrowAction != null)
        {
            // -1 and 1 are step offsets for the owner's browse callback. The new-PC check entry is
            // keyed by the DbId of the class being left, read after the callback has run.
            mArrowAction.Invoke(-1);
        }

        if (mClassData.ClassEnum == BaseClassEnum.PCCLASS &&
            mPlayerData.HasPcClassByClassId(mClassData.ClassId) == true)
        {
            IndicatorMgr.Instance.CharSelect_New_PC.AddRemoveCheckList(mClassData.DbId);
        }
    }

    void OnClickRightArrow(GameObject obj)
    {
        if (mArrowAction != null)
        {
            mArrowAction.Invoke(1);
        }

        if (mClassData.ClassEnum == BaseClassEnum.PCCLASS &&
            mPlayerData.HasPcClassByClassId(mClassData.ClassId) == true)
        {
            IndicatorMgr.Instance.CharSelect_New_PC.AddRemoveCheckList(mClassData.DbId);
        }
    }

    void OnClickHonorTitle(GameObject obj)
    {
        // The indicator is hidden and the honor-title check list is cleared before the page opens.
        // A later refresh then keeps the indicator off until new entries are added.
        UIIndicatorHelper.SafeSetVisible(HonorTitleIndicator, false);

        IndicatorMgr.Instance.CharSelect_New_HONOR_TITLE.ClearCheckList();

        M2.UI.PushAdditivePage(UIPageKind.Page_HonorTitle, null);
    }

    void UpdateCharViewInfoIndicator()
    {
        // The indicator is visible only while the honor-title check list reports entries.
        // IndicatorMgr calls this through the refresh action registered in Awake.
        UIIndicatorHelper.SafeSetVisible(HonorTitleIndicator, IndicatorMgr.Instance.CharSelect_New_HONOR_TITLE.IsCheckListCount());
    }
}
