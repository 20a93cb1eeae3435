/*
 * Sets a class's attribute icon and role sprite, taking them from either a combat character or
 * class data. The attribute is also kept in the ClassAttribute property.
 */
using System;
using M2Client;
using UnityEngine;
using SytaVia;
using BaseClassData = M2Client.BaseClassData;

public class UIClassAttributeRole : MonoBehaviour
{
    public UISprite Attribute;
    public UISprite Role;

    public ClassAttribute ClassAttribute { get; private set; }

    public void SetDataByCombatCharacter(M2CombatCharacterBase combatCharacter)
    {
        SetAttribute(combatCharacter.Attribute);
        SetRole(combatCharacter.ClassRole);
    }

    public void SetDataByClassData(BaseClassData classData)
    {        
        SetAttribute(classData.Attribute);
        SetRole(classData.Role);
    }

    public void SetAttribute(ClassAttribute attribute)
    {
        ClassAttribute = attribute;

        // The attribute's string name selects the Attribute table row, and that row's CLASSICON
        // becomes the sprite name.
        Attribute_Data data = M2TableDB.Attribute.GetDataByNAME(M2Util.GetClassAttributeString(attribute));
        Attribute.spriteName = data.CLASSICON;
    }

    public void SetRole(ClassRole role)
    {
        GUIHelper.UpdateClassRole(Role, role);
    }
}
