/*
 * Draws a signed percentage as sprites, such as (+15%) or (-15%), using the digit count plus four
 * slots of Numbers.
 */
using UnityEngine;

public class UIAttributeDamageSpriteNumber : UIDamageSpriteNumber
{
    protected override void ConvertNumbers(int value, ref Color32 color)
    {
        // Zero returns before any sprite is set.
        if (value == 0) return;
        bool isMinus = value < 0;
        // The sign is kept in isMinus and the magnitude is clamped to MAX_DAMAGE. For -15, with
        // mDigits holding 1 and 5, the slots read (, -, 1, 5, %, ).
        if (isMinus) value *= -1;
        value = Mathf.Min(value, MAX_DAMAGE);
        
        SetDigits(value);
        
        int objectIndex = 0;
        SetSprite(Numbers[objectIndex], "FONT_PARENTHESIS_WHITE_001", ref color);
        ++objectIndex;

        if (isMinus) SetSprite(Numbers[objectIndex], "FONT_MINUS_WHITE_001", ref color);
        else         SetSprite(Numbers[objectIndex], "FONT_PLUS_WHITE_001", ref color);
        
        for (int i = 0; i < mDigits.Count; ++i)
        {
            ++objectIndex;
            SetSprite(Numbers[objectIndex], UIDamageEffectMgr.Instance.NumberFileNames[mDigits[i]], ref color);
        }

        ++objectIndex;
        SetSprite(Numbers[objectIndex], "FONT_PERCENT_WHITE_001", ref color);

        ++objectIndex;
        SetSprite(Numbers[objectIndex], "FONT_PARENTHESIS_WHITE_002", ref color);
    }
}
