/*
 * Draws a number of seconds as MM:SS using digit sprites from the FONT_N_ set, with a colon sprite
 * inserted after the two minute digits.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILandHarvestSpriteNumber : BaseUISpriteNumber {
    private void Awake()
    {
        Init("FONT_N_{0}");
    }

    public override void ConvertNumber(int value)
    {
        List<string> list = new List<string>();
        // For example, 125 gives minute 2 and second 5, so the sprites are 0, 2, colon, 0, 5;
        // minutes above 99 keep only their last two digits.
        int minute = value / 60;
        int second = value % 60;

        if (minute < 10)
            list.Add(GetNumberSpriteName(0));
        else
            list.Add(GetNumberSpriteName((minute / 10) % 10));
        list.Add(GetNumberSpriteName(minute % 10));

        if (second < 10)
            list.Add(GetNumberSpriteName(0));
        else
            list.Add(GetNumberSpriteName(second / 10));
        list.Add(GetNumberSpriteName(second % 10));

        list.Insert(2, "FONT_S_COLON");

        SetSpriteNames(list);
    }
}
