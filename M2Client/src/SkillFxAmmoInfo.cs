using UnityEngine;

/// <summary>
/// Maps a SkillFxAmmoData onto the generic collider info interface. Frame counts are converted at
/// 60 frames per second.
/// </summary>
public class SkillFxAmmoInfo : SkillFxColliderInfo
{
    // Property
    public override bool HasData
    {
        get { return Data != null; }
    }
    
    public override bool Collidable
    {
        get { return Data.CollisionType != SkillFxAmmoCollisionType.None; }
    }

    public override bool ActivateSkillEffect
    {
        get { return Data.ActivateSkillEffect; }
    }	

    public override SkillFxBone Bone
    {
        get { return Data.Bone; }
    }

    public override string CustomBone
    {
        get { return Data.CustomBone; }
    }

    // 시작 시간
    public override float StartTime
    {
        get { return Data.FireFrame/60.0f; }
    }

    // 종료 시간(발사된 시간 + 지속시간)
    public override float EndTime
    {
        // For example, FireFrame 30, Range 10, Speed 20 and ExtraTime 0.5 give an end time of 0.5
        // + 0.5 + 0.5 = 1.5 s.
        get { return StartTime + ProjectTimeLength + Data.ExtraTime; }
    }

    // 발사체 비행 시간(발사부터 명중까지)
    public float ProjectTimeLength
    {
        get
        {
			// Instant, zero-speed or negative-speed ammo has zero flight time, which SkillFxAmmo
			// treats as an immediate arrival.
			return !Data.Instant && !(Data.Speed <= 0f) ? Data.Range / Data.Speed : 0;
        }
    }

    public SkillFxAmmoData Data
    {
        get;
        private set;
    }

    // 명중종류
    public override HitType HitType
    {
        get { return Data.HitType; }
    }

    // 시각적명중설정
    public override HitForceType HitForceType
    {
        get { return Data.HitForceType; }
    }
    
    // 데미지 비율
    public override int DamagePercent
    {
        get { return Data.DamageRate; }
    }

    // 명중 그룹
    public override int HitGroup
    {
        get { return Data.HitGroup; }
    }

    // 폭발 데미지
    public override bool Explosion
    {
        get { return Data.Explosion; }
    }

    // 사운드
    public override SkillFxSound Sound
    {
        get { return Data.Sound; }
    }

    // 데미지 처리방식
    public override HitProcessType HitProcessType
    {
        get { return Data.HitProcessType; }
    }

    // 발사체 파츠
    public override string Fx
    {
        get { return Data.Fx; }
    }

    // 발사체 파츠 위치조정값
    public override Vector3 FxOffset
    {
        get { return Data.FxOffset; }
    }

    // 발사체 파츠 회전조정값
    public override Quaternion FxRotation
    {
        get { return Quaternion.Euler(Data.FxRotation); }
    }

    public override Vector3 FxScale
    {
        get { return Data.FxScale; }
    }

    // 발사체 파츠 생성 지연frame
    public override float FxDelay
    {
        get { return Data.FxDelayFrame/60.0f; }
    }

    // 발사체 파츠 재생 속도
    public override bool UseFxSpeedCurve
    {
        get { return Data.UseFxSpeedCurve; }
    }

    // 발사체 파츠 재생 속도
    public override AnimationCurve FxSpeedCurve
    {
        get { return Data.FxSpeedCurve; }
    }

    // 명중VFX
    public override string HitFx
    {
        get { return Data.HitFx; }
    }

    // 명중VFX VFX 부착 타입
    public override FxLinkType HitFxLinkType
    {
        get { return Data.HitFxLinkType; }
    }

    // 명중VFX 생성 위치
    public override SkillFxHitFxLocation HitFxLocation
    {
        get { return Data.HitFxLocation; }
    }

    // 명중VFX 생성 뼈대
    public override SkillFxBone HitFxBone
    {
        get { return Data.HitFxBone; }
    }

    // 명중VFX 위치시키기
    public override bool HitFxInPlace
    {
        get { return Data.HitFxInPlace; }
    }

    // 명중VFX 위치조정값
    public override Vector3 HitFxOffset
    {
        get { return Data.HitFxOffset; }
    }

    // 명중VFX 회전조정값
    public override Quaternion HitFxRotation
    {
        get { return Quaternion.Euler(Data.HitFxRotation); }
    }

    // 명중VFX 생성 지연frame
    public override float HitFxDelay
    {
        get { return Data.HitFxDelayFrame/60.0f; }
    }

    // 명중VFX 재생 속도
    public override bool UseHitFxSpeedCurve
    {
        get { return Data.UseHitFxSpeedCurve; }
    }

    // 명중VFX 재생 속도
    public override AnimationCurve HitFxSpeedCurve
    {
        get { return Data.HitFxSpeedCurve; }
    }

    // 폭발VFX
    public override string ExplosionFx
    {
        get { return Data.ExplosionFx; }
    }

    // 폭발VFX 위치조정값
    public override Vector3 ExplosionFxOffset
    {
        get { return Data.ExplosionFxOffset; }
    }

    // 폭발VFX 회전조정값
    public override Quaternion ExplosionFxRotation
    {
        get { return Quaternion.Euler(Data.ExplosionFxRotation); }
    }

    // 폭발VFX 생성 지연frame
    public override float ExplosionFxDelay
    {
        get { return Data.ExplosionFxDelayFrame/60.0f; }
    }

    // 폭발VFX 재생 속도
    public override bool UseExplosionFxSpeedCurve
    {
        get { return Data.UseExplosionFxSpeedCurve; }
    }

    // 폭발VFX 재생 속도
    public override AnimationCurve ExplosionFxSpeedCurve
    {
        get { return Data.ExplosionFxSpeedCurve; }
    }

    // 명중사운드
    public override SkillFxSound HitSound
    {
        get { return Data.HitSound; }
    }

    // 생성
    public bool Init(SkillFxAmmoData data, SkillFxInfo owner, int skillFxInfoIndex, int colliderIndex)
    {
        return Init(data, owner, SkillFxHelper.CombineColliderInfoId(skillFxInfoIndex, colliderIndex));
    }

    public bool Init(SkillFxAmmoData data, SkillFxInfo owner, int id)
    {
        // Id and Owner are set even when data is null and false is returned.
        Id = id;
        Owner = owner;

        if (data == null)
            return false;

        // A zero scale is treated as unset and replaced with one, so the Fx stays visible. This
        // changes the shared data object.
        if (VectorUtil.IsZero(data.FxScale))
            data.FxScale = Vector3.one;
        
        Data = data;
        return true;
    }
}
