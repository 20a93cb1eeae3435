/*
 * Builds runtime info for one SkillFxData entry: melee and ammo collider infos, counts of distinct
 * hit groups, homing limits, and timings converted from frames at 60 per second. The SkillFxInfo
 * itself acts as collider 0, melees are numbered from 1 and ammos follow them;
 * GetColliderInfoByIndex maps an index back in that same order. Init must succeed before the
 * timing properties are read, since they read mData. SkillFxHitInfo holds one hit target and
 * matches targets by reference or by object kind and id.
 */
using SytaVia;
using UnityEngine;

#region Class - SkillFxHitInfo

public class SkillFxHitInfo
{
    public ISkillFxCharacter Target;

    /// <summary>
    /// A matching reference is equal. Otherwise targets match only when both have the same kind,
    /// the kind is Monster, Player, PET or FieldBoss, and the Ids are equal; all other kinds
    /// compare by reference alone.
    /// </summary>
    public bool IsEqual(ISkillFxCharacter character)
    {
        if (Target == character)
            return true;

        if (Target.ObjectKey.Kind == character.ObjectKey.Kind)
        {
            switch (Target.ObjectKey.Kind)
            {
                case StageObjectKind.Monster:
                case StageObjectKind.Player:
                case StageObjectKind.PET:
                case StageObjectKind.FieldBoss:
                    return Target.ObjectKey.Id == character.ObjectKey.Id;
            }
        }

        return false;
    }
}

#endregion

#region Class - SkillFxInfo

public class SkillFxInfo : ISkillColliderInfo
{
    SkillFxData mData;
    public SkillFxData Data { get { return mData; } }
    public int DataIndex { get; private set; }
    /// <summary>
    /// Frames are divided by 60, so 120 frames give 2 seconds.
    /// </summary>
    public float TotalTime { get { return mData.TotalFrame / 60f; } }
    public float CancelTime { get { return mData.CancelFrame / 60f; } }
    /// <summary>
    /// Example: TotalFrame 90 and CancelFrame 30 give 1 second.
    /// </summary>
    public float TotalCancellableTime { get { return (mData.TotalFrame - mData.CancelFrame) / 60f; } }

    public bool HasCollidable { get; private set; }
    public int MultiHitCount { get; private set; }
    /// <summary>
    /// One hit group is not multi-hit; at least two distinct groups are needed.
    /// </summary>
    public bool IsMultiHit { get { return MultiHitCount >= 2; } }
    public float MultiHitFinishTime { get; private set; }

    public int HomingAmmoCount { get; private set; }
    public float MaxHomingRadius { get; private set; }
    public float MaxHomingAngle { get; private set; }

    // SkillFxInfo가 직접 Collider(ISkillColliderInfo) 역할을 대행하므로 Id가 필요함
    public int Id { get; protected set; }

    public SkillFxInfo Owner { get { return this; } }
    /// <summary>
    /// These fixed values let the info stand in as a plain collider: effects activate, damage is
    /// 100 percent, it hits once, and it has no hit or force type.
    /// </summary>
    public bool ActivateSkillEffect { get { return true; } }
    public int DamagePercent { get { return 100; } }
    public HitType HitType { get { return HitType.NONE; } }
    public HitForceType HitForceType { get { return HitForceType.NONE; } }
    public HitProcessType HitProcessType { get { return HitProcessType.ONCE; } }

    public SkillFxMeleeInfo[] Melees;
    public SkillFxAmmoInfo[] Ammos;

    /// <summary>
    /// DataIndex and Id are assigned before the null check, so even a false return leaves them set.
    /// Example: dataIndex 3 gives Id 768, which is collider index 0 of info 3.
    /// </summary>
    public bool Init(SkillFxData data, int dataIndex)
    {
        DataIndex = dataIndex;
        Id = SkillFxHelper.CombineColliderInfoId(DataIndex, 0);

        if (data == null)
            return false;

        mData = data;

        InitInternal();
        return true;
    }

    /// <summary>
    /// Index 0 is this info, 1..Melees.Length are melees, and later indices are ammos. Example with
    /// 2 melees and 3 ammos: index 3 becomes 2, is not below 2, drops to 0 and returns Ammos[0].
    /// </summary>
    public ISkillColliderInfo GetColliderInfoByIndex(int colliderIndex)
    {
        if (colliderIndex < 0)
            return null;

        if (colliderIndex == 0)
            return this;

        colliderIndex--;

        if (Melees != null)
        {
            if (colliderIndex < Melees.Length)
                return Melees[colliderIndex];

            colliderIndex -= Melees.Length;
        }

        if (Ammos != null)
        {
            if (colliderIndex < Ammos.Length)
                return Ammos[colliderIndex];
        }

        return null;
    }

    /// <summary>
    /// Resets all derived state first, so it can be run again; collider numbering matches
    /// GetColliderInfoByIndex.
    /// </summary>
    public void InitInternal()
    {
        HasCollidable = false;
        MultiHitCount = 0;
        MultiHitFinishTime = 0f;
        HomingAmmoCount = 0;
        MaxHomingRadius = 0f;
        MaxHomingAngle = 0f;
        Melees = null;
        Ammos = null;

        int colliderIndex = 1;
        int numHitGroups = 0;
        int hitGroupMask = 0;
        bool activateSkillFx = false;

        // Melee
        if (mData.Melees != null)
        {
            Melees = new SkillFxMeleeInfo[mData.Melees.Count];

            for (int i = 0; i < Melees.Length; i++)
            {
                int index = colliderIndex + i;
                // An index of 255 or more is logged and clamped to COLLIDER_INDEX_ERROR, so
                // overflowed colliders share the error index that the validity checks reject.
                if (index >= SkillFxHelper.COLLIDER_INDEX_ERROR)
                {
                    Debug.LogErrorFormat("SkillFx Collider Index overflow. ({0} Melee {1})", mData.Name, i);

                    index = SkillFxHelper.COLLIDER_INDEX_ERROR;
                }

                SkillFxMeleeData meleeData = mData.Melees[i];

                SkillFxMeleeInfo t = new SkillFxMeleeInfo();
                t.Init(meleeData, this, DataIndex, index);

                // Only collidable colliders count toward hit groups, finish time, homing and the
                // activation check.
                if (t.Collidable == true)
                {
                    CheckCollidable(t, meleeData.HitGroup, ref numHitGroups, ref hitGroupMask);

                    if (meleeData.ActivateSkillEffect == true)
                    {
                        activateSkillFx = true;
                    }
                }

                Melees[i] = t;
            }

            colliderIndex += Melees.Length;
        }

        // Ammo
        if (mData.Ammos != null)
        {
            Ammos = new SkillFxAmmoInfo[mData.Ammos.Count];

            for (int i = 0; i < Ammos.Length; i++)
            {
                int index = colliderIndex + i;
                if (index >= SkillFxHelper.COLLIDER_INDEX_ERROR)
                {
                    Debug.LogErrorFormat("SkillFx Collider Index overflow. ({0} Ammo {1})", mData.Name, i);

                    index = SkillFxHelper.COLLIDER_INDEX_ERROR;
                }

                SkillFxAmmoData ammoData = mData.Ammos[i];

                SkillFxAmmoInfo t = new SkillFxAmmoInfo();
                t.Init(ammoData, this, DataIndex, index);

                if (t.Collidable == true)
                {
                    CheckCollidable(t, ammoData.HitGroup, ref numHitGroups, ref hitGroupMask);

                    if (ammoData.Homing == true)
                    {
                        // A homing angle of 0 is rewritten as 360 in the data object itself.
                        if (ammoData.HomingAngle == 0f)
                            ammoData.HomingAngle = 360f;

                        HomingAmmoCount++;

                        // The effective homing radius is capped by Range, and the maxima are taken
                        // over every collidable homing ammo.
                        float homingRadius = Mathf.Min(ammoData.HomingRadius, ammoData.Range);

                        if (MaxHomingRadius < homingRadius)
                            MaxHomingRadius = homingRadius;

                        if (MaxHomingAngle < ammoData.HomingAngle)
                            MaxHomingAngle = ammoData.HomingAngle;
                    }

                    if (ammoData.ActivateSkillEffect == true)
                    {
                        activateSkillFx = true;
                    }
                }

                Ammos[i] = t;
            }
        }

        MultiHitCount = numHitGroups;
        
        // When no collidable collider activates skill effects, every melee and ammo entry in the
        // data is switched to activate them; this writes into mData, so a later rerun sees them
        // set.
        if (activateSkillFx == false)
        {
            if (mData.Melees != null)
            {
                for (int i = 0; i < mData.Melees.Count; i++)
                    mData.Melees[i].ActivateSkillEffect = true;
            }

            if (mData.Ammos != null)
            {
                for (int i = 0; i < mData.Ammos.Count; i++)
                    mData.Ammos[i].ActivateSkillEffect = true;
            }
        }
    }

    /// <summary>
    /// Counts distinct hit groups. Each group from 1 to 32 counts once through the bitmask, while
    /// any group outside that range counts every time. Example: groups 1, 1, 2, 0, 0 give 4.
    /// MultiHitFinishTime tracks the largest EndTime seen.
    /// </summary>
    void CheckCollidable(SkillFxColliderInfo info, int hitGroup, ref int numHitGroups, ref int hitGroupMask)
    {
        HasCollidable = true;

        if (hitGroup <= 0 || hitGroup > 32 || (hitGroupMask & (1 << (hitGroup - 1))) == 0)
        {
            numHitGroups++;
        }

        if (hitGroup > 0 && hitGroup <= 32)
        {
            hitGroupMask |= (1 << (hitGroup - 1));
        }

        float t = info.EndTime;
        if (MultiHitFinishTime < t)
            MultiHitFinishTime = t;
    }
}

#endregion
