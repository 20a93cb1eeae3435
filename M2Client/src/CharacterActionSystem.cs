/*
 * Tracks one character's current action (emotion, basic attack, skill, harvest or a crowd-control
 * state) as one State with a shared Duration and Timer pair. Starter methods such as Attack, Skill
 * and SetStiff check a Can* guard, set Duration, zero Timer and call ChangeState. Update then runs
 * the handler for the current state, which advances Timer and returns to None once it reaches
 * Duration. Basic attacks walk a combo list supplied through InitComboAction, and stiff and dizzy
 * share a stored remaining dizzy time so a stiff can interrupt a dizzy without losing it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using M2Client;

public class CharacterActionSystem : CharacterSystemBase
{
    /// <summary>
    /// Holds one state's per-frame callback; a null update means the state has no timer and stays
    /// until another call changes it.
    /// </summary>
    private struct StateHandlerSet
    {
        public System.Action update;
    }
    private M2CharacterBase mOwner;
    /// <summary>
    /// Raised by ChangeState with the previous and new state; it fires even when both are the same,
    /// such as a knockdown over a knockdown.
    /// </summary>
    public System.Action<ActionState, ActionState> OnStateChanged;

    #region 공격 액션

    /// <summary>
    /// Index of the next combo entry; it is set back to 0 by Reset and when an attack runs out.
    /// </summary>
    public int ComboIndex;
    private List<SkillFxDesc> mComboActionList;
    private List<SkillFxDesc> mBossIntroActionList;

    #endregion
    private float mTotalBossIntroPlayTime;
    /// <summary>
    /// Remaining dizzy time saved by SetStiff; every ChangeState to a state other than Stiff sets
    /// it to zero.
    /// </summary>
    private float mDizzyDuration;
    /// <summary>
    /// Written only by SetStiff and not cleared afterwards, so it keeps the last stiff's type after
    /// the stiff ends.
    /// </summary>
    public HitType HitType;

    public CharacterActionSystem()
    {
        // One entry per ActionState in enum order; None has no update, and Skill and SpecialSkill
        // share UpdateSkill.
        this.mStateHandlerSets = new StateHandlerSet[]
        {
            new StateHandlerSet{update = null},
            new StateHandlerSet{update = this.UpdateEmotion},
            new StateHandlerSet{update = this.UpdateAttack},

            new StateHandlerSet{update = this.UpdateSkill},
            new StateHandlerSet{update = this.UpdateSkill},
            new StateHandlerSet{update = this.UpdateHarvest},

            new StateHandlerSet{update = this.UpdateStiff},
            new StateHandlerSet{update = this.UpdateDizzy},
            new StateHandlerSet{update = this.UpdateKnockdown},
        };

    }
    /// <summary>
    /// The combo list is not touched here, so it stays as it is until InitComboAction supplies one.
    /// </summary>
    public override void InitComponent()
    {
        base.InitComponent();
        mOwner = GetComponent<M2CharacterBase>();
        mBossIntroActionList = null;
    }

    #region 상태
    /// <summary>
    /// Its default is the enum's zero value, which the constructor's table maps to None, the entry
    /// with no update.
    /// </summary>
    public ActionState State
    {
        get;
        private set;
    }
    /// <summary>
    /// By enum order, None, Emotion, Attack, Skill, SpecialSkill and Harvest allow movement, while
    /// Stiff, Dizzy and Knockdown block it.
    /// </summary>
    public bool CanMove
    {
        get { return State <= ActionState.Harvest; }
    }
    public bool CanSkill
    {
        get
        {
            // A skill may interrupt a running basic attack even when movement blocks actions.
            return mOwner.MoveSystem.CanAction || State == ActionState.Attack;
        }
    }
    /// <summary>
    /// States below SpecialSkill are None, Emotion, Attack and Skill, so a special skill can cut a
    /// normal skill but not harvest, crowd control or another special skill, unless the move system
    /// allows actions.
    /// </summary>
    public bool CanSpecialSkill
    {
        get
        {
            return mOwner.MoveSystem.CanAction || (int)State < (int)ActionState.SpecialSkill;
        }
    }
    /// <summary>
    /// Stiff and dizzy cannot replace a knockdown; only another knockdown can.
    /// </summary>
    public bool CanStiff
    {
        get { return State != ActionState.Knockdown; }
    }
    public bool CanDizzy
    {
        get { return State != ActionState.Knockdown; }
    }
    public bool CanKnockdown
    {
        get { return true; }
    }
    public bool CanReset
    {
        // Reset is ignored while stiff, so a stiff hit is not cut short.
        get { return State != ActionState.Stiff; }
    }
    public bool IsHarvesting
    {
        get { return State == ActionState.Harvest; }
    }
    #endregion

    #region 공격 액션
    public int MaxCombo
    {
        // Throws if InitComboAction has not supplied a list; AvailableComboAttack checks for null.
        get { return mComboActionList.Count; }
    }
    public bool AvailableComboAttack
    {
        get { return mComboActionList != null && mComboActionList.Count > 0; }
    }
    public SkillFxDesc FirstComboAttackSkillFxDesc
    {
        get
        {
            if (mComboActionList.Count > 0)
            {
                return mComboActionList[0];
            }

            return null;
        }
    }
    /// <summary>
    /// Returns null once the combo is used up, e.g. ComboIndex 3 with three entries, which is what
    /// Attack also refuses.
    /// </summary>
    public SkillFxDesc NextAttackSkillFxDesc
    {
        get
        {
            if ( mComboActionList.Count > 0 )
            {
                if( MaxCombo <= 0 || ComboIndex < 0 || ComboIndex >= mComboActionList.Count)
                {
                    return null;
                }

                return mComboActionList[ComboIndex];
            }
            else
            {
                return null;
            }
        }
    }
    public SkillFxDesc GetAttackSkillFxDesc(int comboIndex)
    {
        if (comboIndex < 0 || comboIndex >= mComboActionList.Count)
        {
            return null;
        }

        return mComboActionList[comboIndex];
    }
    public bool NextAttackIsMelee
    {
        get
        {
            SkillFxDesc desc = NextAttackSkillFxDesc;
            if (desc == null)
            {
                return false;
            }

            return desc.IsMelee;
        }
    }
    /// <summary>
    /// Unlike NextAttackSkillFxDesc, an index past the end wraps to the first entry, e.g. three
    /// entries and ComboIndex 3 return entry 0.
    /// </summary>
    public SkillFxDesc NextAvailableSkillFxDesc
    {
        get
        {
            if (mComboActionList.Count > 0)
            {
                // 비정상인 상황.
                if( MaxCombo <= 0 || ComboIndex < 0)
                {
                    return null;
                }

                // 예외 처리도 맺어 준다.
                if(ComboIndex >= mComboActionList.Count)
                {
                    return mComboActionList[0];
                }

                return mComboActionList[ComboIndex];
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Every timed state shares these two values, so starting any action discards the progress of
    /// the one before it.
    /// </summary>
    public float Duration { get; private set; }
    public float Timer { get; private set; }
    #endregion

    public bool IsFirstCombo
    {
        get { return ComboIndex == 0; }
    }
    public SkillFxDesc GetRandomComboAttackSkillFx( )
    {
        if (mComboActionList == null ||
            mComboActionList.Count <= 0)
        {
            return null;
        }

        // The integer overload excludes the upper bound, so the index is always 0 to Count - 1.
        int index = UnityEngine.Random.Range(0, mComboActionList.Count);

        return mComboActionList[index];
    }

    public List<SkillFxDesc> GetBossIntroSkillFxList()
    {
        return mBossIntroActionList;
    }

    /// <summary>
    /// While stiff this does nothing at all, so ComboIndex, Duration and Timer also keep their
    /// values.
    /// </summary>
    public void Reset()
    {
        if (CanReset)
        {
            ChangeState(ActionState.None);
            ComboIndex = 0;
            Duration = 0f;
            Timer = 0f;
        }
    }


    /// <summary>
    /// The list is kept as given, not copied, and MaxCombo is its Count.
    /// </summary>
    public void InitComboAction(List<SkillFxDesc> comboActionList)
    {
        mComboActionList = comboActionList;
    }
    public void InitBossIntroAction(List<SkillFxDesc> bossIntroActionList)
    {
        mBossIntroActionList = bossIntroActionList;
    }

    public bool Attack(float duration, bool sync = false)
    {
        // Sync calls and character-creation PCs skip the action and combo-limit checks.
        if (mOwner.Type != M2ObjectType.CreatePcCharacter && sync == false)
        {
            if (mOwner.MoveSystem.CanAction == false)
            {
                return false;
            }
            if (ComboIndex >= MaxCombo)
            {
                return false;
            }
        }

        // Incremented before the attack plays, so ComboIndex counts attacks started, e.g. 1 after
        // the first, and reaching MaxCombo blocks further attacks.
        ComboIndex += 1;
        Duration = duration;
        Timer = 0f;

        ChangeState(ActionState.Attack);
        return true;
    }
    private void UpdateAttack()
    {
        // Attack speed scales only attack and skill timers; harvest and crowd-control timers use
        // TimeScale alone.
        Timer += Time.deltaTime * mOwner.TimeScale * mOwner.AttackUpdateSpeed;

        if (Timer >= Duration)
        {
            // The combo only resets once an attack runs out without a follow-up restarting the
            // timer.
            ComboIndex = 0;
            ChangeState(ActionState.None);
        }
    }

    /// <summary>
    /// 일반 스킬(Normal, Burst, Support)
    /// </summary>
    public bool Skill(float duration)
    {
        if (!CanSkill)
        {
            return false;
        }

        Duration = duration;
        Timer = 0f;
        ChangeState(ActionState.Skill);

        return true;
    }
    public bool SpecialSkill(float duration)
    {
        if (!CanSpecialSkill)
        {
            return false;
        }

        Duration = duration;
        Timer = 0f;
        ChangeState(ActionState.SpecialSkill);

        return true;
    }
    /// <summary>
    /// Shared by Skill and SpecialSkill; unlike UpdateAttack, ending here leaves ComboIndex
    /// unchanged.
    /// </summary>
    private void UpdateSkill()
    {
        Timer += Time.deltaTime * mOwner.TimeScale * mOwner.AttackUpdateSpeed;

        if (Timer >= Duration)
        {
            ChangeState(ActionState.None);
        }
    }
    public void Harvest(float duration)
    {
        // There is no return value, so a refused harvest leaves the current state running with
        // nothing to report it.
        if (!GCharacterHelper.CanHarvet(mOwner))
        {
            return;
        }

        Duration = duration;
        Timer = 0f;
        ChangeState(ActionState.Harvest);
    }
    private void UpdateHarvest()
    {
        Timer += Time.deltaTime * mOwner.TimeScale;

        if (Timer >= Duration)
        {
            ChangeState(ActionState.None);
        }
    }
    
    public void SetStiff(float duration, HitType type = HitType.NONE)
    {
        if (!CanStiff)
        {
            return;
        }
        // When a stiff hits during a longer dizzy, the remaining dizzy time is kept, e.g. 3s left
        // against a 1s stiff stores 3.
        if (State == ActionState.Dizzy)
        {
            float dizzyRemainTime = Duration - Timer;
            if (dizzyRemainTime > duration)
            {
                mDizzyDuration = dizzyRemainTime;
            }
        }

        Duration = duration;
        Timer = 0f;

        HitType = type;
        ChangeState(ActionState.Stiff);
    }
    private void UpdateStiff()
    {
        Timer += Time.deltaTime * mOwner.TimeScale;

        if (Timer >= Duration)
        {
            // After the stiff ends, dizzy resumes for what is left, e.g. stored 3 minus 1 elapsed
            // gives 2 more seconds.
            bool restDizzy = mDizzyDuration > Timer;
            if (restDizzy)
            {
                Duration = mDizzyDuration - Timer;
                Timer = 0f;

                ChangeState(ActionState.Dizzy);
            }
            else
            {
                ChangeState(ActionState.None);
            }
        }
    }

    /// <summary>
    /// A new dizzy replaces a running one outright rather than keeping the longer time.
    /// </summary>
    public void SetDizzy(float duration)
    {
        if (!CanDizzy)
        {
            return;
        }

        Duration = duration;
        Timer = 0f;
        ChangeState(ActionState.Dizzy);
    }
    private void UpdateDizzy()
    {
        Timer += Time.deltaTime * mOwner.TimeScale;

        if (Timer >= Duration)
        {
            ChangeState(ActionState.None);
        }
    }

    /// <summary>
    /// CanKnockdown is always true, so a knockdown overrides every state, including a running
    /// knockdown.
    /// </summary>
    public void SetKnockdown(float duration)
    {
        if (!CanKnockdown)
        {
            return;
        }

        Duration = duration;
        Timer = 0f;
        ChangeState(ActionState.Knockdown);
    }
    private void UpdateKnockdown()
    {
        Timer += Time.deltaTime * mOwner.TimeScale;

        if (Timer >= Duration)
        {
            ChangeState(ActionState.None);
        }
    }

    /// <summary>
    /// There is no guard, so an emotion replaces any state, including stiff and knockdown.
    /// </summary>
    public void SetEmotion(float duration)
    {
        Duration = duration;
        Timer = 0f;
        ChangeState(ActionState.Emotion);
    }
    private void UpdateEmotion()
    {
        Timer += Time.deltaTime * mOwner.TimeScale;

        if (Timer >= Duration)
        {
            ChangeState(ActionState.None);
        }
    }

    /// <summary>
    /// Bypasses CanReset, so this can end a stiff early, and the move to None clears any stored
    /// dizzy time.
    /// </summary>
    public void CancelAction(ActionState state)
    {
        if (State == state)
        {
            ChangeState(ActionState.None);
        }
    }

    private void Update()
    {
        // The state's integer value indexes the handler table directly, so it must stay within the
        // table's nine entries.
        var handler = mStateHandlerSets[(int)State];
        if (handler.update != null)
        {
            handler.update();
        }
    }

    private void ChangeState(ActionState state)
    {
        // The old state is captured before assignment so the callback receives both.
        var preState = State;
        State = state;

        // Only a stiff keeps the stored dizzy time; any other change discards it.
        if (state != ActionState.Stiff)
        {
            mDizzyDuration = 0.0f;
        }

        if (OnStateChanged != null)
            OnStateChanged(preState, state);
    }

    private StateHandlerSet[] mStateHandlerSets;
}
