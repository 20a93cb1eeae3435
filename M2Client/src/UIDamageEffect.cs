/*
 * Shows one floating combat text above a combatant: a row of word sprites, an optional damage or
 * heal number and an attribute percent. The row is centred, then moved, scaled and faded each
 * frame until the panel alpha reaches zero. The manager hands out a pooled instance, and a Show
 * method fills it in this order: Owner and Target, scale and animation start, sprites, then
 * Reposition. Types up to Skill rise along a random quadratic Bezier from a world point fixed at
 * spawn; higher types rise 100 units straight up while following the target. When the fade ends,
 * OnFinished takes the instance out of the manager's per-owner list and despawns it.
 */
using SytaVia;
using M2Share;
using UnityEngine;

public partial class UIDamageEffect : UIObject
{
    public ICombatable Owner;
    public UIPanel Panel;
    public UISprite Background;
    /// <summary>
    /// Up to three word sprites, used in index order. Init and Reset touch indexes 0 to 2, so the
    /// array needs at least three entries. Reposition counts a sprite as shown only while its alpha
    /// is above zero.
    /// </summary>
    public UISprite[] Strings;
    public UIDamageSpriteNumber DamageNumbers;
    public UIAttributeDamageSpriteNumber AttributeNumbers;
    
    /// <summary>
    /// ScaleRoot holds the per-type size that SetScale sets once. AnimationRoot holds the per-frame
    /// path offset and curve scale, so the two scales multiply.
    /// </summary>
    public Transform ScaleRoot;
    public Transform AnimationRoot;

    public DamageFontType DamageFontType;
    
    public float AnimDuration = 1.0f;
    /// <summary>
    /// Real time stamped by Reset. When no pooled instance is free, the manager reuses the one with
    /// the smallest value.
    /// </summary>
    public float SpawnedTime;
    
    /// <summary>
    /// World point above the target, captured once when damage or a heal is shown. Types up to
    /// Skill stay pinned there even while the target moves.
    /// </summary>
    private Vector3 mSpawned3DWorldPos;

    /// <summary>
    /// Total width of the shown row. Reposition computes it and SetBackground reads it for the
    /// critical backdrop.
    /// </summary>
    private int mWidth;
    private const int CriBackAdditiveWidth = 100;
    
    /// <summary>
    /// Range for the random middle control point of the rising curve, in UI units relative to the
    /// start point. The End values below are the fixed end point.
    /// </summary>
    private const float MinBezierX = 20.0f;
    private const float MaxBezierX = 50.0f;

    private const float MinBezierY = 150.0f;
    private const float MaxBezierY = 300.0f;

    private const float EndBezierX = 50.0f;
    private const float EndBezierY = 320.0f;

    private float mAnimElapsed;
    /// <summary>
    /// mAnimFactor is elapsed time over AnimDuration, clamped to 0..1. mAlphaStartDelay is the
    /// factor at which fading begins: 0.5 by default and 0 after StartFadeOut.
    /// </summary>
    private float mAnimFactor;
    private float mAlphaStartDelay = 0.5f;

    /// <summary>
    /// Start, end and middle control point of the path. A is refreshed only for types up to Skill.
    /// </summary>
    private Vector3 P;
    private Vector3 Q;
    private Vector3 A;

    public override UI3DObjectType Type
    {
        get { return UI3DObjectType.DamageEffect; }
    }

    public override void Init(M2Object obj)
    {
        base.Init(obj);

        // All sprites and both number strips draw from the manager's current atlas, so the manager
        // must have loaded it before this runs.
        Background.atlas = UIDamageEffectMgr.Instance.Atlas;
        Strings[0].atlas = UIDamageEffectMgr.Instance.Atlas;
        Strings[1].atlas = UIDamageEffectMgr.Instance.Atlas;
        Strings[2].atlas = UIDamageEffectMgr.Instance.Atlas;

        DamageNumbers.ReloadAtlas(UIDamageEffectMgr.Instance.Atlas);
        AttributeNumbers.ReloadAtlas(UIDamageEffectMgr.Instance.Atlas);
    }

    /// <summary>
    /// Returns a pooled instance to a blank state before reuse. Zeroing the word and background
    /// alphas matters because Reposition counts only sprites with alpha above zero. A word left
    /// over from the previous use would otherwise widen and shift the new row.
    /// </summary>
    public void Reset()
    {
        Target = null;
        Usable = false;
        
        gameObject.SetActive(true);

        AnimationRoot.localPosition = Vector3.zero;
        AnimationRoot.localScale = Vector3.one;
        
        // The manager compares this timestamp to find the oldest instance when it has to take one
        // back.
        SpawnedTime = Time.realtimeSinceStartup;
        mAlphaStartDelay = 0.5f;

        Background.alpha = 0;
        Strings[0].alpha = 0;
        Strings[1].alpha = 0;
        Strings[2].alpha = 0;

        DamageNumbers.Clear();
        AttributeNumbers.Clear();
    }

    public override void UpdateDepth()
    {
        // not support...
    }

    public void Despawn()
    {
        OnDespawn();

        // Owner is cleared after OnDespawn, so the next use starts without any link to the old
        // combatant.
        Owner = null;
        
        DamageNumbers.Clear();
        AttributeNumbers.Clear();
    }

    void OnDisable()
    {
        Owner = null;
        
        DamageNumbers.Clear();
        AttributeNumbers.Clear();
    }

    /// <summary>
    /// MakePixelPerfect resizes the sprite to its atlas size, so width holds the real size that
    /// Reposition needs. Alpha 1 marks the sprite as shown for that layout pass.
    /// </summary>
    protected void SetSprite(UISprite target, string spriteName, ref Color32 color)
    {
        target.spriteName = spriteName;
        target.MakePixelPerfect();
        target.color = color;
        target.alpha = 1.0f;
    }

    /// <summary>
    /// Order matters here. Sprites and numbers must be set before Reposition measures them, and
    /// SetBackground runs last because it reads the mWidth that Reposition computes. A critical
    /// result doubles the base scale.
    /// </summary>
    public void ShowDamage(ICombatable owner, DamageFontType damageFontType, AttackResultInfo result, Color32 color, int value)
    {
        Owner = owner;
        Target = Owner as M2Object;
        Set3DWorldPos();
        
        DamageFontType = damageFontType;
        SetScale(result.Type == AttackResult.CRI);
        SetAnimation();

        SetAttackResultString(result, ref color);

        // Only types ordered below Effect show numbers; effect-style types show words only.
        if (DamageFontType < DamageFontType.Effect)
        {
            DamageNumbers.Set(value, ref color);
            AttributeNumbers.Set(result.AttributeBonusPercent, ref color);
        }
        
        Reposition();

        SetBackground(result.Type);
    }

    /// <summary>
    /// A heal row shows the heal word, a plus sign and the number, at the default non-critical
    /// scale.
    /// </summary>
    public void ShowHeal(ICombatable owner, DamageFontType dmgFontType, int value, Color32 color)
    {
        Owner = owner;
        Target = Owner as M2Object;
        Set3DWorldPos();

        DamageFontType = dmgFontType;
        SetScale();
        SetAnimation();

        SetHealString(ref color);

        DamageNumbers.Set(value, ref color);
        
        Reposition();
    }


    /// <summary>
    /// Unlike damage and heal, no spawn point is captured here; UpdatePosition places the text
    /// according to its type.
    /// </summary>
    public void ShowEffectType(ICombatable owner, DamageFontType dmgFontType, EffectType effectType, StatType statType, Color32 color)
    {
        Owner = owner;
        Target = Owner as M2Object;

        DamageFontType = dmgFontType;
        SetScale();
        SetAnimation();

        SetEffectTypeString(effectType, statType, ref color);

        Reposition();
    }

    public void ShowResistance(ICombatable owner, DamageFontType dmgFontType, Color32 color)
    {
        Owner = owner;
        Target = Owner as M2Object;

        DamageFontType = dmgFontType;
        SetScale();
        SetAnimation();

        SetResistanceString(ref color);

        Reposition();
    }

    /// <summary>
    /// Precedence: a rune state on the owner wins, then a temporal barrier hit, then the result
    /// type. Each of these fills only Strings[0], except BLOCK, which may fill two sprites or none.
    /// Result types not listed leave every word hidden.
    /// </summary>
    private void SetAttackResultString(AttackResultInfo result, ref Color32 color)
    {
        if (Owner.Stat.CUR_RUNE > 0)
        {
            SetSprite(Strings[0], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)EffectType.DefenceRuneUp], ref color);
            return;
        }

        if (result.IsTemporal)
        {
            SetSprite(Strings[0], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)EffectType.TemporalBarrierDecrease], ref color);
            return;
        }
        
        switch (result.Type)
        {
            case AttackResult.MISS:
                SetSprite(Strings[0], UIDamageEffectMgr.Instance.AttackResultFileNames[(int)AttackResult.MISS], ref color);
                break;
            case AttackResult.BLOCK:
                SetNoDefResultString(result.NoDefType, ref color);
                break;
            case AttackResult.DO_NOT:
                SetSprite(Strings[0], UIDamageEffectMgr.Instance.AttackResultFileNames[(int)AttackResult.DO_NOT], ref color);
                break;
            case AttackResult.ABSORB:
                SetSprite(Strings[0], UIDamageEffectMgr.Instance.AttackResultFileNames[(int)AttackResult.ABSORB], ref color);
                break;
            case AttackResult.CRI:
                SetSprite(Strings[0], UIDamageEffectMgr.Instance.AttackResultFileNames[(int)AttackResult.CRI], ref color);
                break;
        }
    }

    private void SetNoDefResultString(NoDefResult result, ref Color32 color)
    {
        switch (result)
        {
            case NoDefResult.NONE:
                // NONE returns without setting any sprite, so such a block shows only its number.
                return;
            case NoDefResult.LP:
                SetSprite(Strings[0], "FONT_NO_DEF_RATE_001", ref color);
                break;
            case NoDefResult.NO_DEF_RESIST:
                SetSprite(Strings[0], "FONT_NO_DEF_RATE_001", ref color);
                SetSprite(Strings[1], "FONT_RESIST_001", ref color);
                break;
        }
    }

    private void SetHealString(ref Color32 color)
    {
        SetSprite(Strings[0], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)EffectType.HealHp], ref color);
        SetSprite(Strings[1], "FONT_PLUS_WHITE_001", ref color);
    }

    /// <summary>
    /// Buff and Debuff show the stat name, then the effect name. BuffEffect and DebuffEffect show
    /// the effect name alone. A dispel with a stat reads stat, buff-or-debuff dispel word, then the
    /// dispel word; without a stat it reads effect, then dispel. Any other DamageFontType sets
    /// nothing and leaves the row empty.
    /// </summary>
    private void SetEffectTypeString(EffectType effectType, StatType statType, ref Color32 color)
    {
        if (DamageFontType == DamageFontType.Buff || DamageFontType == DamageFontType.Debuff)
        {
            SetSprite(Strings[0], UIDamageEffectMgr.Instance.StatTypeFileNames[(int)statType], ref color);
            SetSprite(Strings[1], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)effectType], ref color);
        }
        else if (DamageFontType == DamageFontType.BuffEffect || DamageFontType == DamageFontType.DebuffEffect)
        {
            SetSprite(Strings[0], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)effectType], ref color);
        }
        else if (DamageFontType == DamageFontType.DispelBuffEffect || DamageFontType == DamageFontType.DispelDebuffEffect)
        {
            if (statType != StatType.NONE)
            {
                SetSprite(Strings[0], UIDamageEffectMgr.Instance.StatTypeFileNames[(int)statType], ref color);

                if (DamageFontType == DamageFontType.DispelBuffEffect)
                {
                    SetSprite(Strings[1], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)EffectType.DISPEL_BUFF], ref color);
                }
                else
                {
                    SetSprite(Strings[1], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)EffectType.DISPEL_DEBUFF], ref color);
                }

                SetSprite(Strings[2], "FONT_DISPEL_001", ref color);
            }
            else
            {
                SetSprite(Strings[0], UIDamageEffectMgr.Instance.EffectTypeFileNames[(int)effectType], ref color);
                SetSprite(Strings[1], "FONT_DISPEL_001", ref color);
            }
        }
    }

    private void SetResistanceString(ref Color32 color)
    {
        SetSprite(Strings[0], "FONT_RESIST_001", ref color);
    }

    /// <summary>
    /// The critical backdrop is skipped while the owner has a rune, matching the rune text that
    /// SetAttackResultString shows instead.
    /// </summary>
    private void SetBackground(AttackResult result)
    {
        // 룬상태라면 보여지지 않음
        if(Owner.Stat.CUR_RUNE <= 0)
        {
            if (result == AttackResult.CRI)
            {
                Background.spriteName = "DAMAGE_BG_CRI";
                // Example: a row 180 wide gets a backdrop 280 wide.
                Background.width = mWidth + CriBackAdditiveWidth;
                Background.color = Color.white;
                Background.alpha = 1.0f;
            }
        }        
    }

    /// <summary>
    /// Centres the row on the pivot. It sums the shown widths, then lays the parts out left to
    /// right starting at minus half the total. Example: words 60 and 40 wide and a number strip 80
    /// wide give mWidth 180 and startX -90, so the words sit at -90 and -30 and the numbers at 10.
    /// Integer division drops half a unit on odd totals.
    /// </summary>
    private void Reposition()
    {
        mWidth = 0;

        for (int i = 0; i < Strings.Length; i++)
        {
            if (Strings[i].alpha > 0.0f)
            {
                mWidth += Strings[i].width;
            }
        }
        
        mWidth += DamageNumbers.Width;
        mWidth += AttributeNumbers.Width;

        var startX = -(mWidth / 2);

        for (int i = 0; i < Strings.Length; i++)
        {
            if (Strings[i].alpha > 0.0f)
            {
                Strings[i].transform.localPosition = Vector3.right * startX;
                startX += Strings[i].width;
            }
        }
        
        if (DamageNumbers.Width > 0)
        {
            DamageNumbers.transform.localPosition = Vector3.right * startX;
            startX += DamageNumbers.Width;
        }

        if (AttributeNumbers.Width > 0)
        {
            // The attribute percent sits 5 units lower than the rest of the row.
            AttributeNumbers.transform.localPosition = new Vector3(startX, -5.0f);
        }
    }

    public void StartFadeOut()
    {
        // A delay of 0 makes Alpha start fading on the next frame. The manager calls this on older
        // texts for the same owner when a new one arrives.
        mAlphaStartDelay = 0.0f;
    }

    /// <summary>
    /// Applies the pose for the current factor before advancing it, so the first frame shows factor
    /// 0. Once the panel alpha reaches zero, the text finishes in that frame and stops advancing.
    /// </summary>
    private void PlayNormal()
    {
        NormalMove(mAnimFactor, A, Q);
        NormalScale(mAnimFactor);
        Alpha(mAnimFactor);

        if (Panel.alpha <= 0.0f)
        {
            OnFinished();
            return;
        }
        
        mAnimElapsed += Time.deltaTime;
        mAnimFactor = Mathf.Clamp01(mAnimElapsed / AnimDuration);
    }

    private void PlaySkill()
    {
        SkillMove(mAnimFactor);
        SkillScale(mAnimFactor);
        Alpha(mAnimFactor);

        if (Panel.alpha <= 0.0f)
        {
            OnFinished();
            return;
        }
        
        mAnimElapsed += Time.deltaTime;
        mAnimFactor = Mathf.Clamp01(mAnimElapsed / AnimDuration);
    }

    public void OnFinished()
    {
        UIDamageEffectMgr.Instance.RemoveOffsetValue(Owner, this);
        Despawn();
    }

    private void NormalMove(float t, Vector3 a, Vector3 q)
    {
        // ratio grows from 0.8 to 1.0, so the curve parameter t * ratio equals 0.8t + 0.2t². At t
        // = 0.5 it is 0.45 and at t = 1 it is 1, so the text starts a little slower but still
        // reaches Q exactly at the end.
        float ratio = 0.8f - (t * (0.8f - 1.0f));
        AnimationRoot.localPosition = CalculateBezier2(t * ratio, Vector3.zero, a, q);
    }

    private void SkillMove(float t)
    {
        // Straight line from the origin to 100 units up, the same Q that SetAnimation sets for
        // these types.
        AnimationRoot.localPosition = CalculateBezier1(t, Vector3.zero, Vector3.up * 100.0f);
    }

    private void NormalScale(float t)
    {
        AnimationRoot.localScale = Vector3.one * UIDamageEffectMgr.Instance.NormalScaleCurve.Evaluate(t);
    }

    private void SkillScale(float t)
    {
        AnimationRoot.localScale = Vector3.one * UIDamageEffectMgr.Instance.SkillScaleCurve.Evaluate(t);
    }

    private void Alpha(float t)
    {
        // Alpha drops by 2 per second of frame time, so a full fade takes about 0.5 s. With the
        // default delay and a 1 s duration, fading starts halfway and ends at about 1 s. The
        // factor stays clamped at 1, so fading continues after the path ends.
        if (t >= mAlphaStartDelay)
        {
            Panel.alpha = Mathf.Clamp01(Panel.alpha - Time.deltaTime * 2.0f);
        }
    }

    /// <summary>
    /// Control point a is drawn from the Min/Max Bezier ranges, and q ends at the fixed end point,
    /// both offset from p.
    /// </summary>
    private void CalcRandomBezierPoint(Vector3 p, out Vector3 a, out Vector3 q)
    {
        a = p + new Vector3(Random.Range(MinBezierX, MaxBezierX), Random.Range(MinBezierY, MaxBezierY), 0.0f);
        q = p + new Vector3(EndBezierX, EndBezierY, 0.0f);
    }

    private Vector3 CalculateBezier1(float t, Vector3 p, Vector3 q)
    {
        // Linear interpolation: t = 0 gives p and t = 1 gives q.
        return q * t + p * (1.0f - t);
    }

    /// <summary>
    /// Quadratic Bezier with a as the control point. It passes through p at t = 0 and q at t = 1,
    /// and is pulled toward a in between.
    /// </summary>
    private Vector3 CalculateBezier2(float t, Vector3 p, Vector3 a, Vector3 q)
    {
        float s = 1.0f - t;
        return q * t * t + a * 2.0f * t * s + p * s * s;
    }

    private void SetScale(bool crit = false)
    {
        // crit doubles the per-type base: Normal 0.8 becomes 1.6 and Skill 0.9 becomes 1.8.
        float scale = crit ? 2.0f : 1.0f;

        switch (DamageFontType)
        {
            case DamageFontType.Normal:
            case DamageFontType.NormalEffect:
                ScaleRoot.localScale = Vector3.one * 0.8f * scale;
                break;
            case DamageFontType.Skill:
            case DamageFontType.SkillEffect:
                ScaleRoot.localScale = Vector3.one * 0.9f * scale;
                break;
            case DamageFontType.Buff:
            case DamageFontType.Debuff:
            case DamageFontType.BuffEffect:
            case DamageFontType.DebuffEffect:
            case DamageFontType.DispelBuffEffect:
            case DamageFontType.DispelDebuffEffect:
                ScaleRoot.localScale = Vector3.one * 0.9f * scale;
                break;
            default:
                ScaleRoot.localScale = Vector3.one * 1.0f * scale;
                break;
        }
    }

    /// <summary>
    /// Restarts playback with full panel alpha, factor 0 and the default fade delay. Types above
    /// Skill use the straight rise, so no random control point is drawn for them.
    /// </summary>
    private void SetAnimation()
    {
        Panel.alpha = 1.0f;

        mAnimElapsed = 0.0f;
        mAnimFactor = 0.0f;

        mAlphaStartDelay = 0.5f;

        AnimationRoot.localPosition = Vector3.zero;

        if (DamageFontType > DamageFontType.Skill)
        {
            P = Vector3.zero;
            Q = Vector3.up * 100.0f;
            return;
        }
        
        P = Vector3.zero;

        CalcRandomBezierPoint(P, out A, out Q);    
    }

   

    void Update()
    {
        // The same split by type as in SetAnimation and UpdatePosition, so each type uses one path
        // for both motion and placement.
        if (DamageFontType <= DamageFontType.Skill)
        {
            PlayNormal();
        }
        else
        {
            PlaySkill();
        }
    }

    public override void UpdatePosition()
    {
        if (Camera.main == null)
        {
            return;
        }

        // Types up to Skill stay at the world point captured at show time; other types follow the
        // target's current 2D position.
        if (DamageFontType <= DamageFontType.Skill)
        {
            UpdateDamagePosition();
        }
        else
        {
            UpdateEffectPosition();
        }
    }

    void UpdateDamagePosition()
    {
        if (Camera.main == null || UICamera.mainCamera == null)
        {
            return;
        }

        // Projects the stored world point to screen, drops the depth, then unprojects through the
        // UI camera, so the text lands on the same screen spot in UI space.
        Vector3 temp = Camera.main.WorldToScreenPoint(mSpawned3DWorldPos);
        temp.z = 0.0f;

        Vector3 uiPos = UICamera.mainCamera.ScreenToWorldPoint(temp);
        
        // Local 방향 고려
        if (!VectorUtil.IsZero(LocalOffset))
        {
            // TransformVector turns LocalOffset from UI camera space into world space, so the
            // offset follows the camera's orientation.
            uiPos += UICamera.mainCamera.transform.TransformVector(LocalOffset);
        }

        Tm.position = uiPos;
    }

    void UpdateEffectPosition()
    {
        Vector3 pos;

        // If the target cannot report a 2D position, Tm keeps its last position.
        if (Target.TryGet2DWorldPos(out pos))
        {
            // Local 방향 고려
            if (!VectorUtil.IsZero(LocalOffset))
            {
                pos += UICamera.mainCamera.transform.TransformVector(LocalOffset);
            }

            Tm.position = pos;
        }
    }

    /// <summary>
    /// Recomputes mSpawned3DWorldPos, then places Tm at once through UpdateDamagePosition.
    /// </summary>
    void Set3DWorldPos()
    {
        // Example: a Height of 2 with a local y scale of 1.5 puts the point 3 units above the
        // target's position.
        mSpawned3DWorldPos = Target.Tm.position + Vector3.up * (Target.Height * Target.transform.localScale.y);
        UpdateDamagePosition();
    }
}
