/*
 * Adds frame-to-time, camera-placement, sound-chance and name-lookup helpers to skill effect data
 * types, and declares a set of protobuf-serialized skill effect classes. GetCameraData turns a
 * camera entry into a world position and rotation. It rotates a stored offset around the target by
 * the target's yaw, or by a fixed world yaw, and then adds the shared orbit camera shake; other
 * camera types are passed to OrbitGameObject. Bone helpers map SkillFxBone values to names through
 * a table indexed by enum value, then resolve them either by searching a Transform hierarchy or
 * through a character's bone map.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;

public static class SkillFxDataExt
{
    /// <summary>
    /// Treats 60 frames as one second, so Frame 30 gives 0.5 and Frame 90 gives 1.5.
    /// </summary>
    public static float GetFrameTime(this SkillFxCameraData cameraData)
    {
        return cameraData.Frame / 60f;
    }

    /// <summary>
    /// target supplies position and facing for the two computed modes, while boneTm is only passed
    /// on in the fallback mode; both out values are assigned on every branch.
    /// </summary>
    public static void GetCameraData(this SkillFxCameraData cameraData, Transform target, Transform boneTm, out Vector3 position, out Quaternion rotation)
    {
        if (cameraData.Type == SkillFxCameraType.RELATIVE_BY_TARGET)
        {
            Vector3 targetPosition = target.position;
            Vector3 targetForward = target.forward;

            // Rotation that takes the authored BaseForward onto the target's current facing, so
            // the camera offset follows where the target looks.
            Quaternion rotateToForward = Quaternion.FromToRotation(cameraData.BaseForward, targetForward);

            Vector3 tempRotateToForward = rotateToForward.eulerAngles;
            // Keeping only the yaw drops pitch and roll, so a tilted target does not tilt the
            // camera; a target turned 90 degrees from BaseForward around the up axis yields a pure
            // 90-degree yaw.
            tempRotateToForward.x = tempRotateToForward.z = 0;
            rotateToForward.eulerAngles = tempRotateToForward;

            // Offset direction is BaseForward rotated by the authored local euler angles, then by
            // the target yaw; it is scaled by CameraLength below, which makes CameraLength the
            // distance when BaseForward has unit length.
            Vector3 relativeCameraPosition = rotateToForward * Quaternion.Euler(cameraData.CameraLocalRotationEuler) * cameraData.BaseForward;
            // View direction is built the same way from CameraForwardEuler and does not depend on
            // the offset, so the camera need not look at the target.
            Vector3 relativeCameraForward = rotateToForward * Quaternion.Euler(cameraData.CameraForwardEuler) * cameraData.BaseForward;

            // Past CameraReverseMinDegree both vectors are mirrored. Negating before and after
            // Reflect cancels out, so this is a plain reflection across the plane holding
            // targetForward and the up axis, which swaps the camera to the target's other side.
            if (Vector3.Angle(cameraData.BaseForward, targetForward) > cameraData.CameraReverseMinDegree)
            {
                Vector3 binormal = Vector3.Cross(targetForward, Vector3.up);
                relativeCameraPosition = -Vector3.Reflect(-relativeCameraPosition, binormal);
                relativeCameraForward = -Vector3.Reflect(-relativeCameraForward, binormal);
            }

            position = targetPosition + relativeCameraPosition * cameraData.CameraLength;
            // World up is used as the up hint, so the camera never rolls.
            rotation = Quaternion.LookRotation(relativeCameraForward, Vector3.up);

            // Shake is added after the rotation is computed, so it moves the camera without
            // changing where it points.
            position += OrbitGameObject.Instance.ShakeVal;
        }
        else if (cameraData.Type == SkillFxCameraType.ABSOLUTE_BY_CAMERA)
        {
            Vector3 targetPosition = target.position;

            // Same construction as above but measured against world forward, so only the target's
            // position is followed, not its facing, and no mirroring is applied.
            Quaternion rotateToForward = Quaternion.FromToRotation(cameraData.BaseForward, Vector3.forward);
            Vector3 tempRotateToForward = rotateToForward.eulerAngles;
            tempRotateToForward.x = tempRotateToForward.z = 0;
            rotateToForward.eulerAngles = tempRotateToForward;

            Vector3 relativeCameraPosition = rotateToForward * Quaternion.Euler(cameraData.CameraLocalRotationEuler) * cameraData.BaseForward;
            Vector3 relativeCameraForward = rotateToForward * Quaternion.Euler(cameraData.CameraForwardEuler) * cameraData.BaseForward;
            position = targetPosition + relativeCameraPosition * cameraData.CameraLength;
            rotation = Quaternion.LookRotation(relativeCameraForward, Vector3.up);

            position += OrbitGameObject.Instance.ShakeVal;
        }
        else
            OrbitGameObject.Instance.GetCameraData(out position, out rotation, cameraData.CameraLength, boneTm);

    }

    public static float GetDelayTime(this SkillFxSound sound)
    {
        return sound.DelayFrame / 60f;
    }

    /// <summary>
    /// Sounds with Random off always play. Otherwise the integer Range(0, 100) yields 0..99, so
    /// Rate 100 always passes, Rate 0 never does, and Rate 30 passes about 30% of calls.
    /// </summary>
    public static bool CheckRandomRate(this SkillFxSound sound)
    {
        return sound.Random == false ||
            UnityEngine.Random.Range(0, 100) < sound.Rate;
    }
}

/// <summary>
/// Cuts a motion clip name down to its move part by trying three patterns in turn: after the
/// character name, around an ATK or SKILL keyword, then from COM. motionName must be non-null, and
/// the result is empty when nothing matches.
/// </summary>
public static class SkillFxMotionNameHelper
{
    // 162035_RDS_ATK90A_L_03 -> ATK90A_L_03
    public static string GetBriefMotionName(string characterName, string motionName)
    {
        if (characterName != null)
        {
            // The name must be followed by an underscore; with characterName RDS,
            // 162035_RDS_ATK90A_L_03 finds RDS_ at 7 and cuts from 7 + 3 + 1 = 11.
            int pos = motionName.IndexOf(characterName + '_');
            if (pos >= 0)
                return motionName.Substring(pos + characterName.Length + 1);
        }

        // Max picks the later of the two keywords, or the only one present, since a missing one
        // gives -1.
        int atkSkillPos = Mathf.Max(motionName.IndexOf("ATK"), motionName.IndexOf("SKILL"));
        if (atkSkillPos >= 0)
        {
            // Searching backward from two characters before the keyword skips the underscore right
            // before it, so one preceding token is kept. Without a character name,
            // 162035_RDS_ATK90A_L_03 has ATK at 11, the search from 9 finds the underscore at 6,
            // and the result is RDS_ATK90A_L_03.
            int prevPos = atkSkillPos >= 2 ? motionName.LastIndexOf('_', atkSkillPos - 2) : -1;
            if (prevPos >= 0)
                return motionName.Substring(prevPos + 1);
            else
                return motionName.Substring(atkSkillPos);
        }

        // Reached only when neither ATK nor SKILL appears.
        int comPos = motionName.IndexOf("COM");

        if (comPos >= 0)
            return motionName.Substring(comPos);


        return string.Empty;
    }
}

public static class SkillFxBoneNameHelper
{
    /// <summary>
    /// Indexed by (int)SkillFxBone, so entry order must match the enum's values from NONE through
    /// FX_Bone; inserting or reordering a name here shifts every later lookup.
    /// </summary>
    static readonly string[] mBoneNames = new string[] {
        "None",
        "Character",

        "Primary_Weapon",
        "Secondary_Weapon",


        "Bip001",
        "Bip001 Pelvis",
        "Bip001 Spine",
    "Bip001 Spine1",
    "Bip001 Neck",
    "Bip001 Head",
    "Bip001 L Clavicle",
    "Bip001 L UpperArm",
    "Bip001 L Forearm",
    "Bip001 L Hand",
    "Bip001 R Clavicle",
    "Bip001 R UpperArm",
    "Bip001 R Forearm",
    "Bip001 R Hand",
    "Bip001 L Thigh",
    "Bip001 L Calf",
    "Bip001 L Foot",
    "Bip001 L Toe",
    "Bip001 R Thigh",
    "Bip001 R Calf",
    "Bip001 R Foot",
    "Bip001 R Toe",
    "FX_Bone",
};

    public static string GetBoneName(this SkillFxBone bone)
    {
        // Values outside NONE..FX_Bone return Unknown instead of indexing past the table.
        if (bone < SkillFxBone.NONE || bone > SkillFxBone.FX_Bone)
            return "Unknown";

        return mBoneNames[(int)bone];
    }

    /// <summary>
    /// Searches the hierarchy by name on each call. NONE means the character root itself, and a
    /// bone that is not found also falls back to the root, so only a null character yields null.
    /// </summary>
    public static Transform GetBone(this SkillFxBone bone, Transform character)
    {
		if (character == null)
			return null;
		
        if (bone == SkillFxBone.NONE) return character;
        string boneName = GetBoneName(bone);
        GameObject boneTm = character.gameObject.FindInChildren(boneName);
        return boneTm == null ? character : boneTm.transform;
    }

    /// <summary>
    /// Resolves through the character's prebuilt BoneMap and returns null instead of falling back:
    /// with no map, an empty map, an empty name or a missing key. Character returns Tm before the
    /// map is checked, and NONE looks up customBone instead of a table name.
    /// </summary>
    public static Transform GetBone(this SkillFxBone bone, ISkillFxCharacter character, string customBone = null)
    {
        if (character == null)
            return null;

        if (bone == SkillFxBone.Character) return character.Tm;
        if (character.BoneMap == null || character.BoneMap.Count == 0)
            return null;

        string boneName = bone == SkillFxBone.NONE ? customBone : GetBoneName(bone);

        if (string.IsNullOrEmpty(boneName))
            return null;

        Transform boneTm;
        if (character.BoneMap.TryGetValue(boneName, out boneTm) == false)
            return null;

        return boneTm;
    }
}
    
/// <summary>
/// protobuf-net numbers implicit fields alphabetically by name, so adding or renaming a field
/// changes the wire layout of saved data.
/// </summary>
[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
public class SkillFxData_160502
{
    public string Name = "SkillFx";
    public string MotionName;
    public int TotalFrame;
    public int CancelFrame;
    public float CancelFrameTime;
    public string CastFx;
    public SkillFxBone_160502 CastFxBone;
    public int CastFxDelayFrame;
    public string StatusFx;
    public SkillFxBone_160502 StatusFxBone;
    public int StatusFxDelayFrame;
    public string IndicatorFx;
    public Vector3 IndicatorFxOffset;
    public Vector3 IndicatorFxRotation;
    public Vector3 IndicatorFxScale;
    public bool IgnoreNavAgent;
    public bool WarpAttack;
    public float WarpOffset;
    public float WarpDuration;
    public float WarpFindRange;
    public bool IgnoreAnimationDistance;
    public float ForceAIRange;
    public SkillFxCameraInterpolation_160502 CameraStartInterpolation;
    public bool CameraStartInterpolationIgnoreAnimationSpeed;
    public SkillFxCameraInterpolation_160502 CameraEndInterpolation;
    public bool CameraEndInterpolationIgnoreAnimationSpeed;
    public List<SkillFxMeleeData_160502> Melees;
    public List<SkillFxAmmoData_160502> Ammos;
    public List<SkillFxCameraData_160502> Cameras;

    /// <summary>
    /// ProtoIgnore members are not read from data and stay at their defaults after loading until
    /// set at runtime.
    /// </summary>
    [ProtoIgnore]
    public int MultiHitCount;
    [ProtoIgnore]
    public float MultiHitFinishTime;
    [ProtoIgnore]
    public bool HasCollidable;
    [ProtoIgnore]
    public int HomingAmmoCount;
    [ProtoIgnore]
    public float MaxHomingRadius;
    [ProtoIgnore]
    public float MaxHomingAngle;

    /// <summary>
    /// True from two hits upward; 0 or 1 counts as single.
    /// </summary>
    public bool IsMultiHit { get { return MultiHitCount >= 2; } }
}

[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
public class SkillFxCameraData_160502
{
    public int Frame;
    public SkillFxCameraType_160502 Type;
    public bool IgnoreAnimationSpeed;
    public SkillFxCameraInterpolation_160502 Interpolation;
    public SkillFxBone_160502 TargetBone;
    public Vector3 BaseForward;
    public Vector3 CameraLocalRotationEuler;
    public float CameraLength;
    public Vector3 CameraForwardEuler;
    public int CameraReverseMinDegree;
}

[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
public class SkillFxMeleeData_160502
{
    public SkillFxMeleeCollisionType_160502 CollisionType;
    public SkillFxBone_160502 Bone;
    public string CustomBone;
    public int StartFrame;
    public int EndFrame;
    public float Scale;
    public float Direction;
    public float Angle;
    public float RotateSpeed;
    public bool InheritScaleFactor;
    public HitType HitType;
    public HitForceType HitForceType;
    public int DamageRate;
    public int HitGroup;

    public string TrailMaterial;
    public Color TrailColor;
    public float TrailScale;
    public float TrailFadeTime;
    public SkillFxEquipSlot_160502 TrailEquipSlot;
    public int TrailMaxFrame;
    public int TrailGranularity;
    public float TrailFps;
    /// <summary>
    /// New instances start with non-null Sound and HitSound entries.
    /// </summary>
    public SkillFxSound_160502 Sound = new SkillFxSound_160502();
    public SkillFxSound_160502 HitSound = new SkillFxSound_160502();

    public string Fx;
    public SkillFxBone_160502 FxBone;
    public int FxDelayFrame;
    public bool FxUseBoneRotation;
    public bool FxInPlace;
    public Vector3 FxOffset;
    public Vector3 FxRotation;
    public bool UseFxSpeedCurve;
    public AnimationCurve FxSpeedCurve;

    public string HitFx;
    public FxLinkType HitFxLinkType;
    public SkillFxBone_160502 HitFxBone;
    public int HitFxDelayFrame;
    public bool HitFxInPlace;
    public Vector3 HitFxOffset;
    public Vector3 HitFxRotation;
    public bool UseHitFxSpeedCurve;
    public AnimationCurve HitFxSpeedCurve;
}

[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
public class SkillFxAmmoData_160502
{
    public SkillFxAmmoCollisionType_160502 CollisionType;
    public SkillFxBone_160502 Bone;
    public string CustomBone;
    public Vector3 BoneOffset;
    public int FireFrame;
    public float Radius;
    public bool UseRadiusCurve;
    public AnimationCurve RadiusCurve;

    public float Angle;
    public float Range;

    public bool Instant;

    public float Speed;
    public bool UseSpeedCurve;
    public AnimationCurve SpeedCurve;
    public float ExtraTime;

    public bool Homing;
    public float HomingRadius;
    public float HomingAngle;
    public float MaxHeight;
    public bool Ground;

    public HitType HitType;
    public HitForceType HitForceType;
    public int DamageRate;
    public int HitGroup;
    public bool Penetrate;
    public int HitCount;
    public float DotInterval;
    public bool Explosion;
    public float ExplosionRange;

    public SkillFxSound_160502 Sound = new SkillFxSound_160502();
    public SkillFxSound_160502 HitSound = new SkillFxSound_160502();

    public string Fx;
    public int FxDelayFrame;
    public bool FxPenetrate;
    public Vector3 FxOffset;
    public Vector3 FxRotation;
    public bool UseFxSpeedCurve;
    public AnimationCurve FxSpeedCurve;

    public string HitFx;
    public FxLinkType HitFxLinkType;
    public SkillFxBone_160502 HitFxBone;
    public int HitFxDelayFrame;
    public bool HitFxInPlace;
    public Vector3 HitFxOffset;
    public Vector3 HitFxRotation;
    public bool UseHitFxSpeedCurve;
    public AnimationCurve HitFxSpeedCurve;

    public string ExplosionFx;
    public int ExplosionFxDelayFrame;
    public Vector3 ExplosionFxOffset;
    public Vector3 ExplosionFxRotation;
    public bool UseExplosionFxSpeedCurve;
    public AnimationCurve ExplosionFxSpeedCurve;
    
    /// <summary>
    /// Not serialized, so it is 0 after loading.
    /// </summary>
    [ProtoIgnore]
    public int MultiHitIndex;
}

[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
public class SkillFxSound_160502
{
    public string Sound;
    public int DelayFrame;
    public bool Random;
    /// <summary>
    /// New instances default to volume 1 and Rate 100.
    /// </summary>
    public float Volume = 1f;
    public int Rate = 100;
}
