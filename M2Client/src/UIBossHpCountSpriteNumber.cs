/*
 * Renders the boss line counter as an "X" sprite followed by up to two digit sprites. It skips
 * work when the value is unchanged and clears the sprites for 1 or less. The stored last value
 * starts at 0, so a first call with 0 returns without clearing.
 */
using System.Collections.Generic;

public class UIBossHpCountSpriteNumber : BaseUISpriteNumber {
    private const int MAX_NUMBER = 99;
    private int mLastConvertNumber;

    private void Awake() {
        Init("FONT_N_{0}");
    }

    public override void ConvertNumber(int value) {
        if (mLastConvertNumber == value) {
            return;
        }

        mLastConvertNumber = value;

        if (value <= 1) {
            ClearSprites();
        }
        else {
            var sprites = new List<string>();
            sprites.Add("FONT_A_S_X");
            if (value > MAX_NUMBER) {
                value = MAX_NUMBER;
            }

            do {
                int number = value % 10;
                value /= 10;
                // Digits come out least significant first, and inserting each at position 1 keeps
                // the prefix first while reversing them; for example, 42 yields prefix, 4, 2.
                sprites.Insert(1, GetNumberSpriteName(number));
            } while (value > 0);

            SetSpriteNames(sprites);
        }
    }
}
