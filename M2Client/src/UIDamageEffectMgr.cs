/*
 * Feeds floating combat text to a fixed pool of UIDamageEffect objects. Damage and buff
 * notifications first go into fixed info pools, and Update turns them into text. Hits on the same
 * owner with the same Fx are summed into one number per frame, and each buff waits 0.2 s for every
 * earlier pending entry of the same owner. Heals, effect words and resistances show at once. Every
 * text goes through GetSortedDmgEffect, which keeps capped per-owner lists in two dictionaries,
 * fades older texts and assigns panel depths; UIDamageEffect calls RemoveOffsetValue when its fade
 * ends.
 */
using SytaVia;
using System.Collections.Generic;
using UnityEngine;

/*
**
**  UIDamageEffectMgr.cs
**
**	Description
**		이 클래스는 GM2 프로잭트에서 UI 데미지 이펙트 모드를 
**		관리하기 위한 GM2 고유의 클래스임.
**
*/
public partial class UIDamageEffectMgr : MonoBehaviour
{
    // 데미지 이펙트 폰트 관련
    [System.NonSerialized] public UIAtlas Atlas = null;
    public const string DispelFileName = "FONT_DISPEL_001";
    public const string PlusFileName = "FONT_PLUS_WHITE_001";
    public const string MinusFileName = "FONT_MINUS_WHITE_001";
    public const string PercentFileName = "FONT_PERCENT_WHITE_001";
    public const string OpenParenthesisFileName = "FONT_PARENTHESIS_WHITE_001";
    public const string CloseParenthesisFileName = "FONT_PARENTHESIS_WHITE_002";
    public const string ResistanceFileName = "FONT_RESIST_001";
    public const string CriticalFileName = "DAMAGE_BG_CRI";
    public const string NoDefTypeFileName = "FONT_NO_DEF_RATE_001";

    // 설정 값.
    public const int MaxViewCount = 2;     // 최대로 함께 보여줄 데미지 정보 갯수.
    public const float AnimSpeed = 0.8f; // 애니메이션 속도.

    /// <summary>
    /// Scale over normalized animation time for texts on the Bezier path: it falls from 1.0 at the
    /// start to 0.5 at the end.
    /// </summary>
    public AnimationCurve NormalScaleCurve = new AnimationCurve(new Keyframe(0.0f, 1.0f, 0.0f, -5.0f * Mathf.Deg2Rad), new Keyframe(1.0f, 0.5f, -45.0f * Mathf.Deg2Rad, 0.0f));
    /// <summary>
    /// Scale for the straight-rise path: it pops from 1.3 to 1.77 within the first 7.5% of the
    /// animation, eases to 1.1 at 20%, then settles at 1.0.
    /// </summary>
    public AnimationCurve SkillScaleCurve = new AnimationCurve(new Keyframe(0.0f, 1.3f, 0.0f, 80f * Mathf.Deg2Rad),
                                                                new Keyframe(0.075f, 1.77f),
                                                                new Keyframe(0.2f, 1.1f, -15f * Mathf.Deg2Rad, -15f * Mathf.Deg2Rad),
                                                                new Keyframe(1f, 1.0f));

    /// <summary>
    /// Digit sprite names for 0 to 9, filled by PrepareNumberFileNames.
    /// </summary>
    public string[] NumberFileNames = new string[10];
    // One slot per AttackResult value: UIDamageEffect indexes it by MISS, EVASION, CRI, DO_NOT and ABSORB too.
    public string[] AttackResultFileNames = new string[(int)SytaVia.AttackResult.EVENT_PARRY + 1];
    /// <summary>
    /// Indexed by the enum's integer value. Slots the Prepare methods do not assign stay null.
    /// </summary>
    public string[] EffectTypeFileNames = new string[42];
    public string[] StatTypeFileNames = new string[39];

    // 싱글톤 접근자.
    public static UIDamageEffectMgr Instance
    {
        get
        {
            // The instance is owned by UIMgr, so it is only available once UIMgr exists.
            return UIMgr.Instance.DamageEffectInstance;
        }
    }

    // 배열에 할당되어 사용하는 풀 시작.
    private UIDamageEffect[] mDmgObjPool = new UIDamageEffect[GM2Enum.MAX_DAMAGE_EFFECT_COUNT];

    /// <summary>
    /// Pending damage and buff notifications; an entry is pending while Active. Both arrays have
    /// the same fixed size as the object pool, and nothing is allocated in them after Init.
    /// </summary>
    private DmgEffectInfo[] mDmgInfoPool = new DmgEffectInfo[GM2Enum.MAX_DAMAGE_EFFECT_COUNT];
    private DmgBuffInfo[] mDmgBuffInfoPool = new DmgBuffInfo[GM2Enum.MAX_DAMAGE_EFFECT_COUNT];

	// 캐릭터 당 출력되는 데미지 이펙트 가지고 있는 딕셔너리. 실시간으로 관리해준다.
	private Dictionary<ICombatable, List<UIDamageEffect>> mNormalDmgDic = new Dictionary<ICombatable, List<UIDamageEffect>>();
	private Dictionary<ICombatable, List<UIDamageEffect>> mSkillDmgDic = new Dictionary<ICombatable, List<UIDamageEffect>>();

	/// <summary>
	/// Normal and any type ordered at or below it use the normal dictionary; all higher types use
	/// the skill dictionary. Each dictionary keeps its own per-owner list, so an owner can show up
	/// to MaxViewCount texts in each group at once.
	/// </summary>
	public Dictionary<ICombatable, List<UIDamageEffect>> GetDmgDic (DamageFontType type) 
	{
		if (type > DamageFontType.Normal)
			return mSkillDmgDic;
		else
			return mNormalDmgDic;
	}
	
	/// <summary>
	/// Spawns the display objects on every call. The info pools and sprite names are built only on
	/// the first call, which is detected by a null first slot. Must run before any Add method,
	/// since those read the pools.
	/// </summary>
	public void Init()
    {
        ReloadAtlas();

        // 데미지 이펙터 초기화.
        for (int i = 0; i < mDmgObjPool.Length; ++i)
            mDmgObjPool[i] = UIMgr.Instance.SpawnDamageEffect();

        if (mDmgInfoPool[0] == null)
        {
            for (int i = 0; i < mDmgInfoPool.Length; ++i)
                mDmgInfoPool[i] = new DmgEffectInfo();
        }

        if (mDmgBuffInfoPool[0] == null)
        {
            for (int i = 0; i < mDmgBuffInfoPool.Length; ++i)
                mDmgBuffInfoPool[i] = new DmgBuffInfo();

            // 파일명 준비.
            PrepareFileNames();
        }
    }

    /// <summary>
    /// Loads the damage-font atlas for the current localization. UIDamageEffect.Init copies the
    /// reference into its sprites, so instances initialized earlier keep the atlas they already
    /// have.
    /// </summary>
    public void ReloadAtlas()
    {
        Atlas = LocalizeMgr.Instance.GetDamageFontAtlas();
        PreloadAtlasTexture(Atlas);
    }

    /// <summary>
    /// Walks atlas, material and texture, returning at the first null. It reads the texture width,
    /// or the _AlphaTex width when the material has that property.
    /// </summary>
    private void PreloadAtlasTexture(UIAtlas atlas)
    {
        if (atlas == null)
            return;

        Material spriteMat = atlas.spriteMaterial;
        if (spriteMat == null)
            return;

        Texture texture = spriteMat.mainTexture;
        if (texture == null)
            return;

        int texturePixelSize = texture.width;

        // NGUI11.. Atlas 사용시 Transparent 셰이더에 추가되는 _AlphaTex가
        // 실제 사용하는 주 텍스쳐이므로 해당 텍스쳐 사이즈 측정하여 100% 대응.
        int alphaTexNameID = Shader.PropertyToID("_AlphaTex");
        if (spriteMat.HasProperty(alphaTexNameID))
            texturePixelSize = spriteMat.GetTexture(alphaTexNameID).width;
    }

    private void PrepareFileNames()
    {
        PrepareNumberFileNames();
        PrepareAttackResultFileNames();
        PrepareEffectTypeFileNames();
        PrepareStatTypeFileNames();
    }

    private void PrepareNumberFileNames()
    {
        // Example: index 7 gets FONT_N_WHITE_7.
        for (int i = 0; i < NumberFileNames.Length; ++i)
            NumberFileNames[i] = string.Format("FONT_N_WHITE_{0}", i);
    }

    private void PrepareAttackResultFileNames()
    {
        AttackResultFileNames[(int)SytaVia.AttackResult.NONE] = string.Empty;
        AttackResultFileNames[(int)SytaVia.AttackResult.Hit] = string.Empty;
        AttackResultFileNames[(int)SytaVia.AttackResult.INVINCIBLE] = "FONT_INVINCIBLE_001";
        AttackResultFileNames[(int)SytaVia.AttackResult.Miss] = "FONT_DODGE_001";
        AttackResultFileNames[(int)SytaVia.AttackResult.PARRY] = "FONT_PARRY_001";
        AttackResultFileNames[(int)SytaVia.AttackResult.BLOCK] = "FONT_BLOCK_001";
        AttackResultFileNames[(int)SytaVia.AttackResult.Explosion] = string.Empty;
        AttackResultFileNames[(int)SytaVia.AttackResult.Elemental] = string.Empty;
        AttackResultFileNames[(int)SytaVia.AttackResult.CRITICAL] = "FONT_CRITICAL_001";
    }

    private void PrepareEffectTypeFileNames()
    {
        EffectTypeFileNames[(int)SytaVia.EffectType.TAUNT] = "FONT_TAUNT_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.BUFF] = "FONT_BUFF_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.DEBUFF] = "FONT_DEBUFF_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.INVINCIBLE] = "FONT_INVINCIBLE_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.SILENCE] = "FONT_STUN_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.KNOCKDOWN] = "FONT_KNOCKDOWN_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.STUN] = "FONT_STUN_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.RUNE] = "FONT_RUNE_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.PROTECT] = "FONT_PROTECT_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.RESET_SKILL_COOL_TIME] = "FONT_RESET_SKILL_COOLTIME_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.ResurrectBreathTime] = "FONT_RESURRECT_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.Poison] = "FONT_DAMAGE_POISON_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.Bleed] = "FONT_DAMAGE_BLEED_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.Burn] = "FONT_DAMAGE_BURN_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.Normal] = "FONT_DAMAGE_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.SUMMON_PET] = "FONT_SUMMON_PET_001";
        EffectTypeFileNames[(int)SytaVia.EffectType.HEAL] = "FONT_HEAL_001";
    }

    private void PrepareStatTypeFileNames()
    {
        StatTypeFileNames[(int)SytaVia.StatType.ATK] = "FONT_ATK_001";
        StatTypeFileNames[(int)SytaVia.StatType.MAX_HP] = "FONT_MAX_HP_001";
        StatTypeFileNames[(int)SytaVia.StatType.DEF] = "FONT_DEF_001";
        StatTypeFileNames[(int)SytaVia.StatType.Critical] = "FONT_CRITICAL_001";
        StatTypeFileNames[(int)SytaVia.StatType.CriticalDamagedRate] = "FONT_CRI_DMG_RATE_001";
        StatTypeFileNames[(int)SytaVia.StatType.CriticalResistance] = "FONT_CRI_RESISTANCE_001";
        StatTypeFileNames[(int)SytaVia.StatType.ACC] = "FONT_ACC_001";
        StatTypeFileNames[(int)SytaVia.StatType.SKILL_ACC] = "FONT_SKILL_ACC_001";
        StatTypeFileNames[(int)SytaVia.StatType.Miss] = "FONT_DODGE_001";
        StatTypeFileNames[(int)SytaVia.StatType.Block] = "FONT_BLOCK_001";
        StatTypeFileNames[(int)SytaVia.StatType.PARRY] = "FONT_PARRY_001";
        StatTypeFileNames[(int)SytaVia.StatType.RESISTANCE] = "FONT_RESISTANCE_001";
        StatTypeFileNames[(int)SytaVia.StatType.Speed] = "FONT_MV_SPEED_001";
        StatTypeFileNames[(int)SytaVia.StatType.AttackSpeedRate] = "FONT_ATK_SPEED_001";
        StatTypeFileNames[(int)SytaVia.StatType.HealBonus] = "FONT_HEAL_BONUS_001";
        StatTypeFileNames[(int)SytaVia.StatType.ReceiveHealBouns] = "FONT_RECEIVE_HEAL_BONUS_001";
    }

    /// <summary>
    /// A rune state on the owner overrides the result and shows as BuffEffect. Otherwise a hit,
    /// explosion or critical is Skill or Normal, depending on whether skillFx carries skill data. A
    /// block or parry is the matching _Dmg_B variant, invincible is BuffEffect and miss is
    /// DebuffEffect. Anything else falls back to Normal.
    /// </summary>
    private DamageFontType GetDamageFontType(ICombatable owner, SytaVia.AttackResult result, SkillFx skillFx)
    {
        if (owner.Stat.CUR_RUNE > 0)
            return DamageFontType.BuffEffect;

        bool isSkill = skillFx != null && skillFx.SkillData != null;

        switch (result)
        {
            case AttackResult.Hit:
            case AttackResult.Explosion:
            case AttackResult.CRITICAL:
                return isSkill ? DamageFontType.Skill : DamageFontType.Normal;

            case AttackResult.BLOCK:
            case AttackResult.PARRY:
                return isSkill ? DamageFontType.Skill_Dmg_B : DamageFontType.Normal_Dmg_B;

            case AttackResult.INVINCIBLE:
                return DamageFontType.BuffEffect;

            case AttackResult.Miss:
                return DamageFontType.DebuffEffect;
                
        }

        return DamageFontType.Normal;
    }

    /// <summary>
    /// Returns None when nothing should be shown, and AddEffectType stops on None. A plain buff or
    /// debuff needs a stat name sprite; a dispel of one needs a stat or effect sprite. Listed
    /// harmful effects map to the debuff family and listed beneficial ones to the buff family, with
    /// isDispel picking the dispel variant. Unlisted effect types, HEAL among them, give None.
    /// </summary>
    private DamageFontType GetDamageFontType(SytaVia.EffectType effectType, SytaVia.StatType statType, bool isDispel = false)
    {
        switch (effectType)
        {
            case SytaVia.EffectType.BUFF:
                if (isDispel)
                {
                    bool hasStatFont = UsedStatFont(statType);
                    if (hasStatFont || UsedEffectFont(effectType))
                        return DamageFontType.DispelBuffEffect;
                    return DamageFontType.None;
                }

                return UsedStatFont(statType) ? DamageFontType.Buff : DamageFontType.None;
            case SytaVia.EffectType.DEBUFF:
                if (isDispel)
                {
                    bool hasStatFont = UsedStatFont(statType);
                    if (hasStatFont || UsedEffectFont(effectType))
                        return DamageFontType.DispelDebuffEffect;
                    return DamageFontType.None;
                }

                return UsedStatFont(statType) ? DamageFontType.Debuff : DamageFontType.None;
            case SytaVia.EffectType.Poison:
            case SytaVia.EffectType.Bleed:
            case SytaVia.EffectType.Burn:
            case SytaVia.EffectType.Normal:
            case SytaVia.EffectType.SILENCE:
            case SytaVia.EffectType.STUN:
            case SytaVia.EffectType.KNOCKDOWN:
            case SytaVia.EffectType.TAUNT:
                return isDispel ? DamageFontType.DispelDebuffEffect : DamageFontType.DebuffEffect;
            case SytaVia.EffectType.INVINCIBLE:
            case SytaVia.EffectType.RUNE:
            case SytaVia.EffectType.PROTECT:
            case SytaVia.EffectType.RESET_SKILL_COOL_TIME:
            case SytaVia.EffectType.ResurrectBreathTime:
            case SytaVia.EffectType.SUMMON_PET:
                return isDispel ? DamageFontType.DispelBuffEffect : DamageFontType.BuffEffect;
        }

        return DamageFontType.None;
    }

    /// <summary>
    /// Stats whose name sprite may appear next to a buff or debuff word.
    /// </summary>
    private bool UsedStatFont(SytaVia.StatType type)
    {
        switch (type)
        {
            case SytaVia.StatType.MAX_HP:
            case SytaVia.StatType.ATK:
            case SytaVia.StatType.DEF:
            case SytaVia.StatType.Critical:
            case SytaVia.StatType.CriticalDamagedRate:
            case SytaVia.StatType.CriticalResistance:
            case SytaVia.StatType.Miss:
            case SytaVia.StatType.Block:
            case SytaVia.StatType.PARRY:
            case SytaVia.StatType.ACC:
            case SytaVia.StatType.Speed:
            case SytaVia.StatType.AttackSpeedRate:
            case SytaVia.StatType.HealBonus:
            case SytaVia.StatType.ReceiveHealBouns:
            case SytaVia.StatType.SKILL_ACC:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Effect types that have their own word sprite for a dispel row.
    /// </summary>
    private bool UsedEffectFont(SytaVia.EffectType type)
    {
        switch (type)
        {
            case SytaVia.EffectType.TAUNT:
            case SytaVia.EffectType.Normal:
            case SytaVia.EffectType.Poison:
            case SytaVia.EffectType.Bleed:
            case SytaVia.EffectType.Burn:
            case SytaVia.EffectType.STUN:
            case SytaVia.EffectType.KNOCKDOWN:
            case SytaVia.EffectType.SILENCE:
            case SytaVia.EffectType.RUNE:
            case SytaVia.EffectType.PROTECT:
            case SytaVia.EffectType.INVINCIBLE:
            case SytaVia.EffectType.RESET_SKILL_COOL_TIME:
            case SytaVia.EffectType.ResurrectBreathTime:
            case SytaVia.EffectType.SUMMON_PET:
                return true;
        }
        return false;
    }

    // Beneficial effects are the ones a buff dispel removes (heal, buff, rune, protect, invincible).
    private bool IsBeneficialEffect(SytaVia.EffectType type)
    {
        return System.Array.IndexOf(SharedCombatCalculator.GetDispelBuffEffectTypes(), type) >= 0;
    }

    /// <summary>
    /// Taunt is always yellow. Otherwise an effect counts as friendly when it is beneficial on a
    /// Friend-layer target or harmful on any other target, and a dispel flips that. Friendly texts
    /// are white, or gray when isInferior; the rest are red. Example: dispelling a beneficial
    /// effect from a Friend-layer target starts as friendly, flips to unfriendly, and shows red.
    /// Damage calls leave effectType at its default, which goes through the same test.
    /// </summary>
    private UnityEngine.Color32 GetDamageFontColor(SytaVia.ICombatInfo attacker, ICombatable target, SytaVia.EffectType effectType = default(SytaVia.EffectType), bool isDispel = false, bool isInferior = false)
    {
        if (effectType == SytaVia.EffectType.TAUNT)
            return GUIColor.DamageFont_Yellow;

        bool isMyField = target.IntLayer == (int)SceneLayer.Friend;
        bool isBeneficial = IsBeneficialEffect(effectType);
        bool isFriendlyEffect = isMyField ? isBeneficial : !isBeneficial;
        bool needRevert = isDispel ? !isFriendlyEffect : isFriendlyEffect;

        if (needRevert)
        {
            return isInferior ? GUIColor.DamageFont_Gray : GUIColor.DamageFont_White;
        }

        return GUIColor.DamageFont_Red;
    }

    /// <summary>
    /// Drops all pending notifications and releases every listed text. The info loops stop at the
    /// first null slot, which happens only before Init has filled the pools. Texts not in any list
    /// are left untouched here.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < mDmgInfoPool.Length; ++i)
        {
            if (mDmgInfoPool[i] == null)
                break;

            mDmgInfoPool[i].Active = false;
        }

        for (int i = 0; i < mDmgBuffInfoPool.Length; ++i)
        {
            if (mDmgBuffInfoPool[i] == null)
                break;

            mDmgBuffInfoPool[i].Active = false;
        }

        foreach (var dmgEffectList in mNormalDmgDic)
        {
            for (int i = 0; i < dmgEffectList.Value.Count; ++i)
            {
                if (dmgEffectList.Value[i] != null)
                    dmgEffectList.Value[i].OnDespawn();
            }
        }
        mNormalDmgDic.Clear();

        foreach (var dmgEffectList in mSkillDmgDic)
        {
            for (int i = 0; i < dmgEffectList.Value.Count; ++i)
            {
                if (dmgEffectList.Value[i] != null)
                    dmgEffectList.Value[i].OnDespawn();
            }
        }
        mSkillDmgDic.Clear();
    }

    /// <summary>
    /// Shows or hides every pooled object. By default each one is despawned first, so hiding also
    /// clears its Owner and numbers.
    /// </summary>
    public void ShowDamageEffect(bool show, bool isDespawn = true)
    {
        for (int i = 0; i < mDmgObjPool.Length; ++i)
        {
            if (mDmgObjPool[i] != null)
            {
                if (isDespawn)
                    mDmgObjPool[i].Despawn();

                mDmgObjPool[i].SafeSetActive(show);
            }
        }
    }

    /// <summary>
    /// Only queues the hit. The first inactive slot takes it, and when every slot is active the hit
    /// is dropped. The next Update shows it, merged with other hits on the same owner and Fx.
    /// </summary>
    public void AddDamage(ICombatable owner, ICombatInfo attacker, AttackResultInfo result, int value, SkillFx skillFx = null)
    {
		//필드 밖이면 표출 x
		if (!OrbitGameObject.Instance.IsInVisibleRange (owner.Tm.position, true))
			return;

        if (!OptionData.Instance.DisplayDamageFont)
            return;

        for (int i = 0; i < mDmgInfoPool.Length; ++i)
        {
			if (mDmgInfoPool[i].Active)
				continue;

			mDmgInfoPool[i].Init(owner, attacker, result, value, skillFx);
			break;
        }
    }

    private void ShowDamage(ICombatable owner, ICombatInfo attacker, AttackResultInfo result, int value, SkillFx skillFx = null)
    {
        if (!OptionData.Instance.DisplayDamageFont)
            return;

        DamageFontType dmgFontType = GetDamageFontType(owner, result.Type, skillFx);
        UIDamageEffect dmgEffect = GetSortedDmgEffect(owner, dmgFontType);
        // A negative attribute bonus marks the hit as inferior, which turns white into gray; red
        // stays red.
        dmgEffect.ShowDamage(owner, dmgFontType, result, GetDamageFontColor(attacker, owner, isInferior: result.AttributeBonusPercent < 0), value);
    }

    // 회복량 표시.
    public void AddHeal(ICombatable owner, int value)
    {
		//필드 밖이면 표출 x
		if (!OrbitGameObject.Instance.IsInVisibleRange (owner.Tm.position, true))
			return;

        if (!OptionData.Instance.DisplayDamageFont)
            return;

        // Heals skip the queue and show at once with the Skill type and a fixed green colour.
        UIDamageEffect effect = GetSortedDmgEffect(owner, DamageFontType.Skill);
        effect.ShowHeal(owner, DamageFontType.Skill, value, GUIColor.DamageFont_Green);
    }

    // 이펙트 타입 / 능력치 타입을 표시해준다.
    // ex> 3초간 + 100 ATK, 3초간 제압, 3초간 + 또는 - 30%HP
    public void AddEffectType(ICombatable owner, ICombatInfo attacker, SytaVia.EffectType effectType, SytaVia.StatType statType, bool isDispel = false)
    {
		//필드 밖이면 표출 x
		if (!OrbitGameObject.Instance.IsInVisibleRange (owner.Tm.position, true))
			return;

        if (!OptionData.Instance.DisplayDamageFont)
            return;

        DamageFontType dmgFontType = GetDamageFontType(effectType, statType, isDispel);
        // None means GetDamageFontType found no sprite to show, so no pooled object is taken.
        if (dmgFontType == DamageFontType.None)
            return;

        UIDamageEffect dmgEffect = GetSortedDmgEffect(owner, dmgFontType);
        dmgEffect.ShowEffectType(owner, dmgFontType, effectType, statType, GetDamageFontColor(attacker, owner, effectType, isDispel));
    }

    // 버프 타입을 보여준다.
    // ex> 3초간 + 100 ATK, 3초간 제압, 3초간 + 또는 - 30%HP
    public void AddBuffType(ICombatable owner, ISkillEffect skillEffect, bool isDispel = false)
    {
		//필드 밖이면 표출 x
		if (!OrbitGameObject.Instance.IsInVisibleRange (owner.Tm.position, true))
			return;

        AddBuffType(owner, (ICombatInfo)skillEffect.Attacker, skillEffect.EffectType, skillEffect.TargetStat, isDispel);
    }
    public void AddBuffType(ICombatable owner, ICombatInfo attacker, SytaVia.EffectType effectType, SytaVia.StatType statType, bool isDispel = false)
    {
		//필드 밖이면 표출 x
		if (!OrbitGameObject.Instance.IsInVisibleRange (owner.Tm.position, true))
			return;

        if (!OptionData.Instance.DisplayDamageFont)
            return;
        
        // showOrder counts this owner's pending entries that sit before the first free slot, and
        // each one adds 0.2 s. Example: two pending entries give ShowTime = now + 0.4 s, so
        // stacked buffs appear one after another. If no slot is free, the buff is dropped.
        int showOrder = 0;
        for (int i = 0; i < mDmgBuffInfoPool.Length; ++i)
        {
            if (mDmgBuffInfoPool[i].Active)
            {
                if (mDmgBuffInfoPool[i].Owner == owner)
                    ++showOrder;
                continue;
            }

            // 값을 넣어준다. 몇 초후에 나올지(다른 화면에 나올게 있다면 조금 늦게 출력되게 한다)
            mDmgBuffInfoPool[i].Init(owner, attacker, effectType, statType, Time.time + (showOrder * 0.2f), isDispel);
            break;
        }
    }

    public void AddResistance(ICombatable owner, ICombatInfo attakcer)
    {
        //필드 밖이면 표출 x
        if (!OrbitGameObject.Instance.IsInVisibleRange(owner.Tm.position, true))
            return;

        if (!OptionData.Instance.DisplayDamageFont)
            return;

        UIDamageEffect effect = GetSortedDmgEffect(owner, DamageFontType.BuffEffect);
        // Resistance shows at once as BuffEffect; its colour is computed with the default effect
        // type.
        effect.ShowResistance(owner, DamageFontType.BuffEffect, GetDamageFontColor(attakcer, owner));
    }

    /// <summary>
    /// Picks the display object for a new text and keeps the owner's list in show order, oldest
    /// first. At the MaxViewCount cap, the oldest listed text is recycled; otherwise one comes from
    /// the pool. Every text left in the list starts fading, so only the newest keeps full alpha for
    /// its delay.
    /// </summary>
    private UIDamageEffect GetSortedDmgEffect(ICombatable owner, DamageFontType damageFontType)
    {
		var owerDmgDic = GetDmgDic (damageFontType);
		List<UIDamageEffect> dmgEffectList;
		UIDamageEffect effect;

		if (owerDmgDic.TryGetValue (owner, out dmgEffectList)) 
		{
			// Example with the cap of 2: a third text for the same owner takes list[0], leaving
			// one older text, which then fades.
			if (dmgEffectList.Count >= MaxViewCount) 
			{
				// 가장 오래된 것을 잡는다.
				effect = dmgEffectList[0];
				dmgEffectList.Remove (effect);
				effect.Reset ();
			} 
			else 
			{
				// 사용할 수 있는 오브젝트를 잡는다.
				effect = GetUsableDamageEffect ();
			}

			// 리스트에 있는 것들은 다 Fade 시킨다.
			int i;
			for (i = 0; i < dmgEffectList.Count; ++i)
				dmgEffectList [i].StartFadeOut ();

			// Depths climb by one per new text within a band of 100. The first text gets -1000 (or
			// -900 for types above Normal_Dmg_B), then -999, -998 and so on. Once the last depth
			// reaches depthBase, the next one wraps to depthBase - 100. New texts sort above older
			// ones of the same owner, and the higher band sits above the lower.
			int depthBase = damageFontType <= DamageFontType.Normal_Dmg_B ? -900 : -800;

			// An owner whose list has emptied keeps its key, so an empty list falls to the else
			// branch and restarts at depthBase - 100.
			if (dmgEffectList.Count >= 1 && dmgEffectList.Count <= MaxViewCount) 
			{
				if (dmgEffectList [dmgEffectList.Count - 1].Panel.depth >= depthBase)
					effect.Panel.depth = depthBase - 100;
				else
					effect.Panel.depth = dmgEffectList [dmgEffectList.Count - 1].Panel.depth + 1;
			} 
			else
				effect.Panel.depth = depthBase - 100;

			dmgEffectList.Add (effect);
		} 
		else 
        {
            // First text for this owner in this group: a new list is stored under the owner,
            // starting at the bottom of its depth band.
            effect = GetUsableDamageEffect();

            // 버프 이펙트는 앞부분에 나온다.
            effect.Panel.depth = damageFontType <= DamageFontType.Normal_Dmg_B ? -1000 : -900;

			dmgEffectList = new List<UIDamageEffect> ();
			dmgEffectList.Add (effect);
			owerDmgDic [owner] = dmgEffectList;
        }

        return effect;
    }

    /// <summary>
    /// Returns the first pooled object that is Usable and also disabled or inactive, after
    /// resetting it. Failing that, it takes the one with the earliest SpawnedTime before the call
    /// time, or index 0 if none is earlier.
    /// </summary>
    private UIDamageEffect GetUsableDamageEffect()
    {
        int overlapIndex = 0;
        float overlapStartTime = Time.realtimeSinceStartup;

		for (int i = 0; i < mDmgObjPool.Length; ++i) 
		{
			var effect = mDmgObjPool[i];

			if (effect.Usable) 
			{
                // Usable alone is not enough: the object must also be off, so a text still on
                // screen is not handed out by this branch.
                if (!effect.enabled || effect.CachedGameObject.activeSelf == false) 
				{
					effect.Reset ();
					return effect;
				}
			}

			// 겹치는 구간 찾기.
			// 혹시 못찾으면 제일 처음에 뜬 오브젝트를 재사용한다.
			if (effect.SpawnedTime < overlapStartTime) 
			{
                overlapIndex = i;
				overlapStartTime = effect.SpawnedTime;
			}
		}

        var item = mDmgObjPool[overlapIndex];
        // The taken object is first removed from its previous owner's list, so that list no longer
        // holds a text now shown for someone else.
        RemoveOffsetValue(item.Owner, item);
        item.Reset();

		return item;
    }

	/// <summary>
	/// Called when a text finishes or is taken back. The dictionary is chosen by the effect's
	/// current DamageFontType, which each Show method sets right after GetSortedDmgEffect lists it,
	/// so it matches the list it was added to. A null owner returns at once.
	/// </summary>
	public void RemoveOffsetValue(ICombatable owner, UIDamageEffect damageEffect)
	{
		if (owner == null)
			return;

		var ownerDmgDic = GetDmgDic (damageEffect.DamageFontType);
		List<UIDamageEffect> dmgEffectList;

		if (ownerDmgDic.TryGetValue (owner, out dmgEffectList)) 
		{
			for (int i = 0; i < dmgEffectList.Count; ++i) 
			{
				if (dmgEffectList [i] == damageEffect) 
				{
					dmgEffectList.Remove (damageEffect);
					break;
				}
			}
		}
	}

    private void Update()
    {
        // Damage queue first, then buffs, on every frame.
        UpdateDamageInfoPool();
        UpdateBuffInfoPool();
    }

    private void UpdateDamageInfoPool()
    {
        // 이리 좀 심하게 빡빡한 형태로 코드가 작성된 이유.
        // 1. GC 최소화를 위해 new가 없어야 함.
        // 2. O(n^2) 형태의 시간 복잡도가 될 수 있으므로 이미 도장찍은 녀석은 건너뛰도록 true/false 스위치 사용함.
        // 3. 뒤에거가 먼저 데이터가 들어오면 출력 순서가 바뀌므로
        //    찍은 녀셕을 다시 찍으면 데미지 오류 없음.
        for (int i = 0; i < mDmgInfoPool.Length; ++i)
        {
            DmgEffectInfo info = mDmgInfoPool[i];
            if( info == null || info.Active == false )
                continue;

            // Example: three pending hits on one owner with the same Fx, for 100, 50 and 30, show
            // a single 180, using the first entry's attacker and result for words and colour. Two
            // hits whose Fx are both null also match. Marking merged entries inactive keeps the
            // outer loop from showing them again.
            int totalValue = info.Value;
            info.Active = false;
            for (int j = i + 1; j < mDmgInfoPool.Length; ++j)
            {
                if (!mDmgInfoPool[j].Active)
                    continue;

                if (info.Fx == mDmgInfoPool[j].Fx && info.Owner == mDmgInfoPool[j].Owner)
                {
                    totalValue += mDmgInfoPool[j].Value;
                    mDmgInfoPool[j].Active = false;
                }
            }

            ShowDamage(info.Owner, info.Attacker, info.Result, totalValue, info.Fx);
        }
    }

    private void UpdateBuffInfoPool()
    {
        for (int i = 0; i < mDmgBuffInfoPool.Length; ++i)
        {
            DmgBuffInfo info = mDmgBuffInfoPool[i];
            if (info == null || info.Active == false)
                continue;

            // ShowTime comes from Time.time in AddBuffType. When it is due, the entry goes through
            // AddEffectType, which repeats the visibility and option checks at display time.
            if (info.ShowTime <= Time.time)
            {
                info.Active = false;
                AddEffectType(info.Owner, info.Attacker, info.EffectType, info.StatType, info.IsDispel);
            }
        }
    }
}
