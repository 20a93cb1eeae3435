/*
 * Shows a count of seconds as a four-digit MM:SS sprite sequence; negative input shows 00:00.
 */
using System.Collections.Generic;

public class UIPlayTimeSpriteNumber :BaseUISpriteNumber {

    private void Awake() {
        Init("FONT_N_{0}");
    }

    public override void ConvertNumber(int value) {
        if (value < 0) {
            value = 0;
        }

        List<string> resultNumberList = new List<string>();

        int minute = value/60;
        int second = value%60;

        // Minutes of 100 or more keep only their last two digits, since only two digits are shown.
        if(10 > minute) {
            resultNumberList.Add(GetNumberSpriteName(0));
        } else {
            resultNumberList.Add(GetNumberSpriteName((minute/10)%10));
        }

        resultNumberList.Add(GetNumberSpriteName(minute%10));

        if(10 > second) {
            resultNumberList.Add(GetNumberSpriteName(0));
        } else {
            resultNumberList.Add(GetNumberSpriteName(second/10));
        }

        resultNumberList.Add(GetNumberSpriteName(second%10));

        // The colon goes between the minute and second digits; e.g. 754 gives minute 12 and second
        // 34, so the names for 1, 2, FONT_S_COLON, 3, 4.
        resultNumberList.Insert(2, "FONT_S_COLON");

        this.SetSpriteNames(resultNumberList);
    }
}
