/*
 * Builds a stand-alone character from an NPC class name so it can be rendered as an icon. The
 * class row leads to a character row, which decides between a monster and a human NPC. That choice
 * picks the mesh to instantiate and the init path. Null is returned if the class, the character or
 * the instantiated resource is missing. Both init paths put every base part on layer 12.
 */
using System;
using SytaVia;
using UnityEngine;

public class M2TempCharacter : M2CharacterBase
{
    #region [Public]

    public override M2ObjectType Type { get { return M2ObjectType.Npc; } }

    #endregion

    #region [Public : M2Object]

    public override void OnSpawn()
    {
    }

    public override void OnDespawn()
    {
    }

    #endregion

    #region [Public : M2TempCharacter]

    public static M2TempCharacter InstantiateForIcon(string npcClass)
    {
        var npcClassData = M2TableDB.NPC_Class.GetDataByCLASS(npcClass);
        if (npcClassData == null)
            return null;

        var characterData = M2TableDB.Character.GetDataByNAME(npcClassData.CHARACTER);
        if (characterData == null)
            return null;

        var customizeData = new CharacterCustomizeData(characterData);

        var isMonster = npcClassData.IsMonsterNpc();
        // Human NPCs use the PC basic form for the gender in the customize data; monster NPCs use
        // the character row's own MESH.
        var basicForm = isMonster == false ? M2ObjectHelper.GetPcBasicForm(customizeData.Gender) : characterData.MESH;
        var resource = ResourceMgr.Instance.InstantiateObject(basicForm);
        if (resource == null)
            return null;

        var character = resource.SafeGetComponent<M2TempCharacter>();

        if (isMonster == true)
            character.InitMonsterForIcon(basicForm, characterData);
        else
            character.InitNpcForIcon(basicForm, npcClassData, customizeData);

        return character;
    }

    /// <summary>
    /// InitComponent runs first. The character is then set to no gender, no combat type and no
    /// personality. Its parts are built directly from the character row with the UI animation set.
    /// </summary>
    public void InitMonsterForIcon(string basicForm, Character_Data characterData)
    {
        InitComponent();

        BasicForm = basicForm;
        Gender = Gender.UNKNOWN;
        CombatType = CombatType.NONE;
        Personality = null;

        AnimSystem.InitAnimationControllerUI(basicForm, CombatType.NONE, CharacterAnimationType.UI);

        SetPartsByMonsterCharacterData(characterData);
        foreach (var renderer in PartsSystem.BaseParts)
            renderer.gameObject.layer = 12;
    }

    /// <summary>
    /// The human path builds the body from the customized gender and applies the customization. It
    /// then equips the preview weapons and armor named in the class row and resets part alpha.
    /// </summary>
    public void InitNpcForIcon(string basicForm, NPC_Class_Data npcClassData, CharacterCustomizeData customizeData)
    {
        InitComponent();
        InitHuman(basicForm, customizeData.Gender, 0, null);
        SetCustomizeData(customizeData);
        EquipWeaponItems(npcClassData.MAIN_PREVIEW, npcClassData.SUB_PREVIEW);
        EquipArmorItem(npcClassData.ARMOR_PREVIEW);
        PartsSystem.ResetAlpha();

        foreach (var renderer in PartsSystem.BaseParts)
            renderer.gameObject.layer = 12;
    }

    public override void SetCombatType(CombatType combatType)
    {
        CombatType = combatType;
        // The character-creation animation set is used for any combat type given.
        AnimSystem.InitAnimationControllerUI(BasicForm, combatType, CharacterAnimationType.CREATE_PC);
    }

    #endregion
}
