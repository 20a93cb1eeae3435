/*
 * Changes a character's animation speed while the effect plays. Without OtherCharacter, it sets a
 * speed for this element on the owner character and resets it on Stop. With OtherCharacter, it
 * sets a global speed through M2CombatCharacterBase, passing the owner, only in the cases Init
 * allows. Only the last instance that set the global speed can reset it to 1.
 */
using UnityEngine;

public class FxAnimationSpeed : FxMonoElement
{
    public float Speed = 1;
    public bool OtherCharacter;

    M2CombatCharacterBase mCharacter;
    bool mIsPlaying;
    bool mIgnore;

    /// <summary>
    /// Most recent instance that set the global speed.
    /// </summary>
    static FxAnimationSpeed mGlobalFxAnimationSpeed;

    /// <summary>
    /// With OtherCharacter, the element stays ignored in multiplay content, on that stage type, and
    /// when there is no owner. It applies for common effects, for an owner whose skill camera is
    /// playing, for MyPlayer, and for a Friend whose current skill is a signature or bust skill.
    /// </summary>
    public override void Init(Fx fx)
    {
        mCharacter = null;
        if (fx.Object != null)
            mCharacter = fx.Object as M2CombatCharacterBase; // Xffect에서 Caster를 파라미터로 넘겨주고 있기 때문에 Caster( = Object)를 사용해준다.

        if (OtherCharacter == false)
        {
            mIgnore = false;
            return;
        }
        mIgnore = true;
        if (GBattleZoneHelper.IsMultiPlayContents() || GBattleZoneHelper.StageType == SytaVia.StageType.EldenRng)
            return;

        if ((fx.FxFlag & FxFlag.CommonFx) != FxFlag.None)
        {
            mIgnore = false;
            return;
        }
    
        if (fx.Object == null)
        {
            return;
        }

        if (fx.SkillFx != null && fx.SkillFx.IsPlayingCamera())
        {
            mIgnore = false;
            return;
        }

        if(fx.Object.Type == M2ObjectType.MyPlayer)
        {
            mIgnore = false;
        }
        else if(fx.Object.Type == M2ObjectType.Friend)
        {
            if(mCharacter.CurSkillFx != null && mCharacter.CurSkillFx.SkillData != null && mCharacter.CurSkillFx.SkillData.IsSignatureOrBustSkill)
            {
                mIgnore = false;
            }
        }
    }

    public override void Play(Transform targetTm)
    {
        if (mIgnore)
            return;

        // Negative speeds are clamped to 0.
        var speed = Mathf.Max(Speed, 0);

        if (OtherCharacter)
        {
            M2CombatCharacterBase.SetGlobalFxAnimationSpeed(mCharacter, speed);
            mGlobalFxAnimationSpeed = this;
        }
        else
        {
            if (mCharacter != null)
                mCharacter.SetFxAnimationSpeed(this, speed);
        }
        mIsPlaying = true;
    }


    public override void Stop(bool immediately)
    {
        // Cleared first, so Alive turns false even for an ignored element.
        mIsPlaying = false;

        if (mIgnore)
            return;

        if (OtherCharacter)
        {
            if (mGlobalFxAnimationSpeed == this)
            {
                M2CombatCharacterBase.SetGlobalFxAnimationSpeed(null, 1);
                mGlobalFxAnimationSpeed = null;
            }
        }
        else
        {
            if (mCharacter != null)
                mCharacter.ResetFxAnimationSpeed(this);
        }
    }

    public override bool Loop
    {
        get { return true; }
        set { }
    }

    public override bool Alive
    {
        get { return mIsPlaying; }
    }
}
