/*
 * Drives one summon button in a town battle. Each frame it polls the summon manager for the deck
 * in its slot and shows that deck's class icon and remaining cooldown. When one deck in the slot
 * is replaced by another, the button slides in from a start position. A click summons the deck
 * once its cooldown has passed. Any change in the used-deck count restarts the cooldown.
 */
using M2Client;
using System.Collections;
using UnityEngine;


public class UITownBattleCharacterSummonButton : UseUIPool {
    private UISlot mSlot;

    public UICooltimer Cooltimer;
    public Transform IconRoot;
    public UIEventListener Listener;

    private Vector3 mStartPosition;
    private Vector3 mEndPosition;

    private int mSlotIndex;
    private PageBattleZoneBattle mBattleUI;

    private AsyncDeckBattleDeckInfo mSummonTargetInfo;
    /// <summary>
    /// Initialised to -1 so that the first Update with an unchanged target still sees a count
    /// change and resets the cooldown.
    /// </summary>
    private int mLastUsedTownBattleDeckCount;

    private SummonManager mSummonManager;
    private float mNextAvailableTime;

    /// <summary>
    /// The slot is pooled under IconRoot on first access. It stays null if UIMgr.Instance is
    /// missing.
    /// </summary>
    public UISlot Slot {
        get {
            if(mSlot == null) {
                SetPool();
            }

            return mSlot;
        }
    }

    public override void SetPool() {
        if(UIMgr.Instance != null) {
            UIMgr.Instance.SetPool(ref mSlot, this, IconRoot);
        }
    }

    public override void FreePool() {
        UIMgr.FreePool(ref mSlot);
    }

    /// <summary>
    /// With no src, the button starts from its own position with clicks disabled. With a src, the
    /// slide starts from src's position and clicks are enabled. The end position is always this
    /// button's own local position.
    /// </summary>
    public void Init(PageBattleZoneBattle battleUI, int index, UITownBattleCharacterSummonButton src) {
        UIFocusInfo.SetFocusInfo(Listener, UIFocusKind.TOWNBATTLE_NPC_SUMMON_BUTTON, index + 1);

        mBattleUI = battleUI;
        mSlotIndex = index;
        if(src == null) {
            mStartPosition = this.transform.localPosition;
            SetEnableButton(false);
        } else {
            mStartPosition = src.transform.localPosition;
            SetEnableButton(true);
        }

        mEndPosition = this.transform.localPosition;

        Slot.ResetSlot();
        mSummonManager = LevelController.Instance.SummonManager;
        mSummonTargetInfo = null;

        mLastUsedTownBattleDeckCount = -1;
    }

    private void SetEnableButton(bool enable) {
        UIButtonScale button = this.GetComponent<UIButtonScale>();
        button.enabled = enable;
        if(enable == true) {
            Listener.onClick = OnClickSummonButton;
        }
        else {
            Listener.onClick = null;
        }
    }

    /// <summary>
    /// A new deck in the slot takes priority. Otherwise, any change in the manager's used-deck
    /// count, from any button, restarts this button's cooldown.
    /// </summary>
    public void Update() {
        var tempInfo = mSummonManager.GetTownBattleDeckInfo(mSlotIndex);
        if(tempInfo != mSummonTargetInfo) {
            SetTarget(tempInfo);
        }
        else {
            int usedCount = mSummonManager.GetUsedTownBattleDeckCount();
            if(usedCount != mLastUsedTownBattleDeckCount) {
                mLastUsedTownBattleDeckCount = usedCount;

                ResetCooltime();
            }
        }

        if(mSummonTargetInfo != null) {
            // Remaining time as a fraction of the full cooldown. For example, with cooltime 10,
            // next time 25 and elapsed 20, the rate is 5 / 10 = 0.5.
            float rate = (mNextAvailableTime - LevelController.Instance.ElapasedTime) / mSummonTargetInfo.SpawnCooltime;
            Cooltimer.UpdateCooltime(0f, rate);
        }
    }

    private void SetTarget(AsyncDeckBattleDeckInfo deckInfo) {
        // Cancels any slide in progress so that two moves never run at once.
        this.StopAllCoroutines();
        mLastUsedTownBattleDeckCount = mSummonManager.GetUsedTownBattleDeckCount();

        // The slide plays only when one deck replaces another, not when the first deck arrives or
        // when the slot empties.
        if(mSummonTargetInfo != null && deckInfo != null) {
            StartCoroutine(Co_Move());
        }

        mSummonTargetInfo = deckInfo;
        if(deckInfo != null) {
            BasePlayer player = Player.Instance;
            var npcData = player.GetNpcClassData(deckInfo.TargetObjectKey.Id);
            if(npcData == null) {
                Slot.ResetSlot();
            }
            else {
                Slot.SetClassByClassData(npcData);
            }

            ResetCooltime();
        }
        else {
            Slot.ResetSlot();
            Cooltimer.UpdateCooltime(0f, 1f);
        }
    }

    /// <summary>
    /// The cooldown starts from now. When no deck has been used yet, it is scaled by the config's
    /// first-spawn ratio.
    /// </summary>
    private void ResetCooltime() {
        if(mSummonTargetInfo == null) {
            Cooltimer.UpdateCooltime(0f, 1f);
            return;
        }

        float cooltime = mSummonTargetInfo.SpawnCooltime;
        if(mLastUsedTownBattleDeckCount == 0) {
            cooltime *= (float)M2SharedConfig.Instance.TOWNBATTLE_FIRST_SPAWN_COOLTIME_RATIO;
        }

        mNextAvailableTime = LevelController.Instance.ElapasedTime + cooltime;
    }

    private IEnumerator Co_Move() {
        const float duration = 0.3f;
        // The value runs from 1 down to 0 over 0.3 s, so Lerp moves from the start position to the
        // end. The final line snaps to the end in case the last frame overshoots.
        for(float time = duration; time > 0f; time -= Time.deltaTime) {
            float value = time / duration;
            this.transform.localPosition = Vector3.Lerp(mEndPosition, mStartPosition, value);
            yield return null;
        }
        this.transform.localPosition = mEndPosition;
    }

    private void OnClickSummonButton(GameObject obj) {
        if(mSummonTargetInfo == null) {
            Debug.Assert(false);
            return;
        }

        // The comparison is strict, so a click exactly at the available time does nothing. After a
        // summon, the page refreshes its deck info.
        if(mNextAvailableTime < LevelController.Instance.ElapasedTime) {
            mSummonManager.SummonTownBattleDeck(mSummonTargetInfo);
            mBattleUI.UpdateTownBattleDeckInfo();
        }
    }
}
