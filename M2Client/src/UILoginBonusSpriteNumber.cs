/*
 * Draws a positive integer with one digit sprite per decimal place, using sprite names built from
 * the pattern given to Init. It skips the work when asked for the same value twice in a row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILoginBonusSpriteNumber : BaseUISpriteNumber
{
    private int mLastConvertNumber;

    private void Awake()
    {
        Init("FONT_N_{0}");
    }

    public override void ConvertNumber(int value)
    {
        if (mLastConvertNumber == value)
        {
            return;
        }

        mLastConvertNumber = value;

        // Values below 1 clear the sprites. Because the field starts at 0, a first call with 0
        // returns at the check above.
        if (value < 1)
        {
            ClearSprites();
        }
        else
        {
            List<string> list = new List<string>();

            // Digits come out least significant first and are inserted at the front, so 305 yields
            // 5, 0, 3 and the list ends as 3, 0, 5.
            do
            {
                var num = value % 10;
                value /= 10;

                list.Insert(0, GetNumberSpriteName(num));
            }
            while (value > 0);

            SetSpriteNames(list);
        }
    }
}
