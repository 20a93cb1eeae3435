/*
 * Drives the stage timer HUD. UpdateTime shows the remaining seconds, turns them red and flickers
 * them inside a warning window, and with a clear-time condition set it highlights and then drops
 * one star. OnDeadCharacter can drop one star on the first NPC death when that condition is on.
 * Each drop runs a coroutine that shakes, drops and fades the star, never going below
 * MIN_STAR_COUNT. Reset restores stars, flags and colors per stage and needs the tweens that Awake
 * collects.
 */
using System.Collections;
using SytaVia;
using UnityEngine;

public class UIPlayTimer : MonoBehaviour {
    public UIPlayTimeSpriteNumber TimeNumber;
    public UIWidget TimeNumberWidget;

    private const int MIN_STAR_COUNT = 1; //최소한 별한개는 유지함.

    public UISprite[] EmptyStars = null;
    public UISprite[] Stars;

    /// <summary>
    /// One TweenColor per entry of Stars, at the same index.
    /// </summary>
    TweenColor[] mStarTweeners;

    Color mColor;

    float mAlpha;
    /// <summary>
    /// Alpha change per second while flickering; its sign sets the direction, so alpha goes from 1
    /// to 0 and back in about 0.83 seconds each way.
    /// </summary>
    float mAlphaSmooth = 1.2f;

    int mLastTime;
    int mCurrentStarNum;

    bool mUseNpcDeathCondition = false;
    bool mUseClearTimeCondition = false;

    int mClearTime;

    bool mDroppedByNpcDeath = false;
    bool mDroppedByClearTime = false;

    void Awake() {
        this.mStarTweeners = new TweenColor[Stars.Length];
        for (int i = 0; i < mStarTweeners.Length; i++) {
            this.mStarTweeners[i] = Stars[i].SafeGetComponent<TweenColor>();
        }
    }

    public void SetUseNpcDeathCondition(bool useNpcDeathCondition) {
        this.mUseNpcDeathCondition = useNpcDeathCondition;                
    }
    public void SetClearTimeCondition(int clearTime) {
        if(0 == clearTime) {
            mUseClearTimeCondition = false;
            // With no condition, the 30 still serves as the flicker warning window when
            // STAGE_TIMER_FLICKING_SECONDS is 0.
            mClearTime = 30;
        } else {
            mUseClearTimeCondition = true;
            mClearTime = clearTime;
        }
    }

    public void Reset() {
        this.mAlpha = 1f;
        // Forced negative so the first flicker fades out from full alpha.
        if (this.mAlphaSmooth > 0f) {
            this.mAlphaSmooth *= -1f;
        }

        for (int i = 0; i < Stars.Length; i++) {
            mStarTweeners[i].enabled = false;
            Stars[i].color = Color.white;
        }

        this.mLastTime = 0;
        // Counts the stars still standing; DropStar lowers it and animates the star at the new
        // count.
        this.mCurrentStarNum = Stars.Length;

        this.SetUseNpcDeathCondition(false);
        this.SetClearTimeCondition(0);

        this.mDroppedByNpcDeath = false;
        this.mDroppedByClearTime = false;

        this.TimeNumberWidget.alpha = this.mAlpha;
        this.SetColor(Color.white);

        // Treasure stages show empty frames behind full stars, town battles and multiplay content
        // show only empty frames, and other stages show only full stars; full stars get back the
        // alpha and position an earlier drop changed.
        if(Player.Instance.CurrentStageType == StageType.TREASURE) {
            for(int i = 0; i < EmptyStars.Length; i++) {
                EmptyStars[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < Stars.Length; i++) {
                Stars[i].gameObject.SetActive(true);
                Stars[i].alpha = 1f;
                Stars[i].transform.localPosition = Vector3.zero;
            }
        }
        else if(WorldMgr.Instance.IsTownBattle || GBattleZoneHelper.IsMultiPlayContents()) {
            for(int i = 0; i < EmptyStars.Length; i++) {
                EmptyStars[i].gameObject.SetActive(true);
            }
            for(int i = 0; i < Stars.Length; i++) {
                Stars[i].gameObject.SetActive(false);
            }
        }
        else {
            for (int i = 0; i < EmptyStars.Length; i++) {
                EmptyStars[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < Stars.Length; i++) {
                Stars[i].gameObject.SetActive(true);
                Stars[i].alpha = 1f;
                Stars[i].transform.localPosition = Vector3.zero;
            }
        }
    }

    public void UpdateTime(int playTime, int timeoutTime) {        
        // Can go negative once play time passes the timeout; ConvertNumber then shows 00:00.
        int remainTime = ( timeoutTime - playTime );

        int warningTime = (int)M2SharedConfig.Instance.STAGE_TIMER_FLICKING_SECONDS;

        if (warningTime == 0) {
            warningTime = mClearTime;
        }

        // Repeated calls with the same remaining time still advance the flicker but skip redrawing
        // the digits and the star checks.
        if (this.mLastTime == remainTime) {
            if (remainTime <= warningTime) {
                this.SetColor(Color.red);
                this.Flicker();                
            }
            return;
        }
        this.mLastTime = remainTime;

        if (remainTime <= warningTime) {
            this.SetColor(Color.red);           
            this.Flicker();            
        }

        this.TimeNumber.ConvertNumber(remainTime);

        if(!mUseClearTimeCondition) {
            return;
        }

        if (this.mDroppedByClearTime) {
            return;
        }

        // From ten seconds before the clear time the star that would drop next pulses; e.g. a
        // clear time of 30 starts the tween at 40 remaining and drops the star at 30.
        if (remainTime <= mClearTime + 10) {
            this.TweenColorStar();
        }

        if (remainTime <= mClearTime) {
            // Set before dropping so the clear-time drop happens only once per Reset.
            this.mDroppedByClearTime = true;
            this.DropStar(1.0f);
        }        
    }

    public void End() {
        this.mAlpha = 1f;
        this.TimeNumberWidget.alpha = this.mAlpha;
        this.SetColor(Color.red);
        this.TimeNumber.ConvertNumber(0);
    }

    void SetColor(Color color) {
        // Cached so the sprite color is pushed only on a change, though red is requested on every
        // call inside the warning window.
        if (this.mColor == color) {
            return;
        }
        this.mColor = color;
        this.TimeNumber.SetColor(color);
    }

    void Flicker() {
        this.mAlpha += Time.deltaTime * this.mAlphaSmooth;
        if (this.mAlpha < 0f) {
            this.mAlpha = 0f;
            this.mAlphaSmooth *= -1f;
        }
        else if (this.mAlpha > 1f) {
            this.mAlpha = 1f;
            this.mAlphaSmooth *= -1f;
        }
        this.TimeNumberWidget.alpha = this.mAlpha;
    }

    void TweenColorStar() {
        // The last standing star; every other star's tween is stopped and its color reset to
        // white.
        int activeIndex = this.mCurrentStarNum - 1;
        if (activeIndex < 0) {
            return;
        }

        for (int i = 0; i < Stars.Length; i++) {
            if (i == activeIndex) {
                this.mStarTweeners[i].enabled = true;
            }
            else {
                this.mStarTweeners[i].enabled = false;
                this.Stars[i].color = Color.white;
            }
        }
    }

    public void OnDeadCharacter(M2CombatCharacterBase character) {
        if (!this.mUseNpcDeathCondition) {
            return;
        }

        if (this.mDroppedByNpcDeath) {
            return;
        }

        if (character.ObjectKey.Kind != StageObjectKind.NPC) {
            return;
        }

        // Reached at most once per Reset, and only for NPC deaths.
        GBattleZoneHelper.NotifyDroppedStarByNpcDead();

        this.mDroppedByNpcDeath = true;
        this.DropStar(1.0f);
    }

    void DropStar(float shakingDuration) {
        // E.g. with one star left, a drop request does nothing.
        if (this.mCurrentStarNum <= MIN_STAR_COUNT) {
            return;
        }

        this.mCurrentStarNum--;

        StartCoroutine(this.Co_DropStar(this.mCurrentStarNum, shakingDuration));
    }

    IEnumerator Co_DropStar(int index, float shakingDuration) {
        // Stars hidden by Reset, as in town battles, are not animated, though the count was
        // already lowered.
        if (!Stars[index].gameObject.activeSelf) {
            yield break;
        }

        yield return new WaitForSeconds(0.5f);

        int dir = 1;

        float posX = 0.0f;
        float speed = 60.0f;
        float max = 1.2f;

        float shakingTime = 0.0f;

        // After a half-second pause the star slides at 60 units a second and reverses past ±1.2
        // for shakingDuration of scaled time; deltaTime is scaled by GlobalFxAnimationSpeed.
        while (shakingTime <= shakingDuration) {
            float deltaTime = Time.deltaTime * M2CombatCharacterBase.GlobalFxAnimationSpeed;

            shakingTime += deltaTime;
            posX += deltaTime * speed * dir;

            if (posX > max) {
                dir = -1;
            }
            else if (posX < -max) {
                dir = 1;
            }

            Stars[index].transform.localPosition = Vector3.right * posX;

            yield return null;
        }

        float dropDuration = 1.0f;
        float dropTime = 0.0f;
        float dropSpeed = 20.0f;

        float posY = 0.0f;
        float startAlpha = 1.0f;

        // Then it falls at 20 units a second for one scaled second while alpha lerps from 1 to 0,
        // and ends hidden.
        while (dropTime <= dropDuration) {            
            float deltaTime = Time.deltaTime * M2CombatCharacterBase.GlobalFxAnimationSpeed;

            dropTime += deltaTime;
            posY += deltaTime * dropSpeed * -1;

            Stars[index].transform.localPosition = Vector3.up * posY;

            Stars[index].alpha = Mathf.Lerp(startAlpha, 0.0f, dropTime / dropDuration);

            yield return null;
        }

        Stars[index].alpha = 0.0f;

        Stars[index].gameObject.SafeSetActive(false);
    }
}
