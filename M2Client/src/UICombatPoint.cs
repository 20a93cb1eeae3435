/*
 * Puts a combat power value on a label, formatted or as a "none" text, or shows the change a
 * level-up made.
 */
using UnityEngine;

public class UICombatPoint : MonoBehaviour
{
    public UILabel CombatPoint;

    public void SetCombat(long combatPoint, bool IsShowZero = false, bool useCombatformat = false)
    {
        // Zero or negative values show the "none" text unless IsShowZero asks for the number.
        if (IsShowZero || combatPoint > 0)
        {
            if (useCombatformat == true)
            {
                GUIHelper.UpdateLabelByStringNumberFormat(CombatPoint, M2Util.OutputString(M2StrID.COMMON_TEXT_COMBAT_INFO, StringType.UI), combatPoint);
            }
            else
            {
                GUIHelper.UpdateLabelByNumberFormat(CombatPoint, combatPoint);
            }
        }
        else
        {
            CombatPoint.text = (M2Util.OutputString(M2StrID.COMMON_TEXT_COMBAT_NONE, StringType.UI));
        }
    }

    public void SetAddedCombat(M2Client.ClassLevelUpData data)
    {
        // Both powers are cast to int before subtracting, so a drop gives a negative number.
        int addedValue = ((int)data.ClassData.CombatPower) - ((int)data.ClassData.LastCombatPower);
        CombatPoint.text = GUIHelper.GetLabelByNumberFormat(addedValue, true);
    }
}
