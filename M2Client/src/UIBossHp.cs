/*
 * Draws a boss HP bar as a stack of coloured lines, where max HP is split into mMaxSlideValue
 * lines of mLineUnitValue HP each. SetMaxValue must run first, because it sets the line size that
 * SetHpValue divides by. SetHpValue turns HP into a fractional line position. It then eases a
 * trailing sliding position toward that target using unscaled frame time, so the bar only catches
 * up if it is called repeatedly. FrontGauge fills to the current line, SlideGauge to the trailing
 * value, and BackGauge shows the line underneath. UpdateGauge recolours and reorders them only
 * when a whole-line index changes, and large HP drops start a shake tween.
 */
using UnityEngine;

public class UIBossHp : MonoBehaviour {
    public UISprite FrontGauge;
    public UISprite SlideGauge;
    public UISprite BackGauge;
    public UIBossHpCountSpriteNumber CountSpriteNumber;

    public TweenPositionShake PositionShake;

    private int mMaxHpValue;
    private int mCurrentHpValue;

    private float mMaxSlideValue;
    private float mCurrentSlideValue;
    private float mSlidingValue;
    private float mLineUnitValue;

    public void SetMaxValue(int maxHp, int lineCount = 0) {
        // A non-positive max HP returns before anything changes, so the bar keeps whatever state
        // it had before.
        if (maxHp <= 0) {
            return;
        }

        // Clears any shake strength left over from a previous boss before the gauges are reset.
        PositionShake.Strength = 0.0f;

        FrontGauge.enabled = true;
        BackGauge.enabled = true;

        mCurrentHpValue = mMaxHpValue = maxHp;
        // Line count is either the caller's lineCount or the colour count plus one line per
        // MONSTER_HP_STANDARD_COUNT HP (integer division). Bosses at or under
        // MONSTER_HP_MIN_STANDARD get only the colour count. For example, with 5 colours, maxHp
        // 10000 above the minimum, and a standard count of 2000, the result is 5 + 5 = 10 lines.
        mMaxSlideValue = lineCount <= 0 ? M2SharedConfig.Instance.MONSTER_HP_GAUGE_RGB.Count + (maxHp <= M2SharedConfig.Instance.MONSTER_HP_MIN_STANDARD ? 0 : maxHp / M2SharedConfig.Instance.MONSTER_HP_STANDARD_COUNT) : lineCount;
        // HP worth one line, as float division; with the numbers above it is 10000 / 10 = 1000 HP
        // per line.
        mLineUnitValue = maxHp / mMaxSlideValue;
        // Both branches above yield a whole number, so the cast only drops a zero fraction and
        // starts both positions at the top line.
        mSlidingValue = mCurrentSlideValue = (int)mMaxSlideValue;
        CountSpriteNumber.ConvertNumber((int)mMaxSlideValue);
        UpdateGauge();
    }

    public void SetHpValue(int curHp) {
        // Damage is taken from the stored HP before it is overwritten; a rise in HP gives a
        // negative value.
        OnDamaged(mCurrentHpValue - curHp);

        mCurrentHpValue = curHp;

        int prev = (int)mCurrentSlideValue;
        // Target position in lines; for example, 4500 HP with 1000 HP per line gives 4.5, which is
        // four full lines plus half of the fifth.
        mCurrentSlideValue = mCurrentHpValue / mLineUnitValue;
        bool isPlus = mCurrentSlideValue > mSlidingValue;
        // Catch-up speed in lines per second is twice the remaining gap, but at least 1. A gap of
        // 3 lines moves at 6 per second, and small gaps still close at 1 per second.
        float speed = Mathf.Max(Mathf.Abs(mSlidingValue - mCurrentSlideValue) * 2.0f, 1.0f);
        int prevSlide = (int)mSlidingValue;
        // Steps the sliding value toward the target in whichever direction is needed, clamped so
        // it never overshoots.
        mSlidingValue = !isPlus ? Mathf.Max(mSlidingValue - Time.unscaledDeltaTime * speed, mCurrentSlideValue) : Mathf.Min(mSlidingValue + Time.unscaledDeltaTime * speed, mCurrentSlideValue);

        // Recolouring and the counter update happen only when either value crosses a whole-line
        // boundary, not on every frame.
        if ((int)mSlidingValue != prevSlide || (int)mCurrentSlideValue != prev) {
            // Counter shows the line being drained counted as one, so 4.5 shows 5; the counter
            // component hides values of 1 or less.
            CountSpriteNumber.ConvertNumber((int)mSlidingValue + 1);
            UpdateGauge();
        }

        // At full HP both bars are forced full instead of using M2Math.Fraction of a whole-line
        // value.
        FrontGauge.fillAmount = mCurrentHpValue < mMaxHpValue ? M2Math.Fraction(mCurrentSlideValue) : 1.0f;
        SlideGauge.fillAmount = mCurrentHpValue < mMaxHpValue ? M2Math.Fraction(mSlidingValue) : 1.0f;
    }

    private void OnDamaged(int damage) {
        // Larger threshold is checked first so a big hit gets the strong shake rather than the
        // weak one.
        if (damage >= M2SharedConfig.Instance.BOSS_HP_GAUGE_SHAKE_02) {
            PositionShake.Strength = 30.0f;
            // Tween is reset before playing so a new hit restarts the shake from its beginning
            // even mid-shake.
            UITweenReset.Reset(PositionShake.gameObject);
            PositionShake.PlayForward();
        }
        else if (damage >= M2SharedConfig.Instance.BOSS_HP_GAUGE_SHAKE_01) {
            PositionShake.Strength = 10.0f;
            UITweenReset.Reset(PositionShake.gameObject);
            PositionShake.PlayForward();
        }
    }

    private void UpdateGauge() {
        int cur, back;
        // Number of lines already drained; cur and back below are picked from this and the sliding
        // value, not from current HP.
        float remainValue = mMaxSlideValue - mSlidingValue;
        int colorCount = M2SharedConfig.Instance.MONSTER_HP_GAUGE_RGB.Count;
        int remainCount = (int)remainValue;
        // Indices are 1-based into MONSTER_HP_GAUGE_RGB and cycle from colorCount-1 down to 2. The
        // untouched top line uses colorCount. With 5 colours, drained counts 1, 2, 3 and 4 give 4,
        // 3, 2 and 4. The list needs at least three entries, or the modulo divides by zero.
        cur = remainCount <= 0 ? colorCount : colorCount - 1 - (remainCount - 1) % (colorCount - 2);
        // Colour of the next line below, which equals what cur becomes one line later; with 5
        // colours, drained counts 0, 1 and 2 give 4, 3 and 2.
        back = colorCount - 1 - remainCount % (colorCount - 2);

        //마지막 몇줄
        if (mSlidingValue < 2) {
            // Entries 1 and 0 are reserved for the last two lines: below 1 line, the front uses
            // colour 1 over black; between 1 and 2 lines, colour 1 shows underneath.
            if (mSlidingValue < 1) {
                cur = 1;
                back = 0;
            }
            else {
                back = 1;
            }
        }

        bool isPlus = mCurrentSlideValue > mSlidingValue;
        Color curColor = StringExt.RgbToColor(M2SharedConfig.Instance.MONSTER_HP_GAUGE_RGB[cur - 1]);
        // Back index 0 means nothing remains beneath, which is drawn as black.
        Color backColor = back <= 0 ? Color.black : StringExt.RgbToColor(M2SharedConfig.Instance.MONSTER_HP_GAUGE_RGB[back - 1]);

        // 기본 상태
        if ((int)mSlidingValue == (int)mCurrentSlideValue) {
            // Both values sit on the same line here. On a drop, the darkened slide bar sits behind
            // the front to show the lost chunk. On a heal, it sits above the darkened front in
            // full colour.
            SlideGauge.depth = !isPlus ? FrontGauge.depth - 1 : FrontGauge.depth + 1;

            // Cur
            if (!FrontGauge.enabled) { FrontGauge.enabled = true; }
            FrontGauge.color = !isPlus ? curColor : Color.Lerp(curColor, Color.black, 0.2f);

            // Sliding
            SlideGauge.color = !isPlus ? Color.Lerp(curColor, Color.black, 0.2f) : curColor;

            // Back
            if (back > 0) {
                if (!BackGauge.enabled) { BackGauge.enabled = true; }
                BackGauge.color = backColor;
            }
            else {
                if (BackGauge.enabled) { BackGauge.enabled = false; }
            }
        }
        //1줄만 차이
        else if (Mathf.Abs((int)mSlidingValue - (int)mCurrentSlideValue) == 1) {
            // Colours come from the sliding line, so on a drop the current line's colour is
            // backColor. The slide bar goes on top to show the rest of the line being drained.
            SlideGauge.depth = !isPlus ? FrontGauge.depth + 1 : FrontGauge.depth - 1;

            // Cur
            if (back > 0) {
                if (!FrontGauge.enabled) { FrontGauge.enabled = true; }
                FrontGauge.color = !isPlus ? backColor : Color.Lerp(curColor, Color.black, 0.2f);
            }
            else {
                if (FrontGauge.enabled) { FrontGauge.enabled = false; }
            }

            // Sliding
            SlideGauge.color = !isPlus ? Color.Lerp(curColor, Color.black, 0.2f) : backColor;

            // Back
            if (back > 0) {
                if (!BackGauge.enabled) { BackGauge.enabled = true; }
                BackGauge.color = Color.Lerp(backColor, Color.black, 0.2f);
            }
            else {
                if (BackGauge.enabled) { BackGauge.enabled = false; }
            }

        }
        //2줄 이상 차이
        else if (Mathf.Abs((int)mSlidingValue - (int)mCurrentSlideValue) >= 2) {
            // Two or more lines apart, the front bar is dimmed too, since it stands for a line
            // that the counter has not reached yet.
            SlideGauge.depth = !isPlus ? FrontGauge.depth + 1 : FrontGauge.depth - 1;

            // Cur
            if (back > 0) {
                if (!FrontGauge.enabled) { FrontGauge.enabled = true; }
                FrontGauge.color = !isPlus ? Color.Lerp(backColor, Color.black, 0.2f) : Color.Lerp(curColor, Color.black, 0.2f);
            }
            else {
                if (FrontGauge.enabled) { FrontGauge.enabled = false; }
            }


            // Sliding
            SlideGauge.color = !isPlus ? Color.Lerp(curColor, Color.black, 0.2f) : Color.Lerp(backColor, Color.black, 0.2f);

            // Back
            if (back > 0) {
                if (!BackGauge.enabled) { BackGauge.enabled = true; }
                BackGauge.color = backColor;
            }
            else {
                if (BackGauge.enabled) { BackGauge.enabled = false; }
            }
        }
    }




}
