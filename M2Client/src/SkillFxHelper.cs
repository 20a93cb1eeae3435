/*
 * Static helpers that spawn skill visual effects, play skill sounds that fade with distance,
 * dispatch collider hits, and pack or unpack the integer ids used to sync colliders. Every SpawnFx
 * overload except the scale-taking one funnels into the full overload, which creates the Fx on a
 * bone of the target character, copies flags and offsets onto it, and can play it and queue it on
 * the character. Hit processing does one of two things. In sync contents it builds attack request
 * packets for the battle server. Otherwise it applies skill effects or combo damage on the client.
 * The id helpers split a 32-bit sync id into a 10-bit SkillFx sync id, a 14-bit info index and an
 * 8-bit collider index, which SkillFxSync and SkillFxInfo depend on.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CBPacket;
using System.Collections.Generic;
using UnityEngine;

public static class SkillFxHelper
{
    #region Helper Methods - SkillFx

    /// <summary>
    /// True for Running, Finishing and any SkillFxState whose underlying value lies between them,
    /// so the result depends on the enum's declaration order.
    /// </summary>
    public static bool IsFiring(this SkillFxState state)
    {
        return state >= SkillFxState.Running && state <= SkillFxState.Finishing;
    }

    public static bool IsFinished(this SkillFxState state)
    {
        return state == SkillFxState.Finished;
    }

    #endregion

    #region Helper Methods - FxFlag

    /// <summary>
    /// Returns null when data is null. Otherwise it spawns data.StatusFx on data.StatusFxBone using
    /// the character's rotation and passes StatusFxDelayFrame as the delay. The effect is played
    /// immediately but not queued on the character, because queueing is passed as false.
    /// </summary>
    public static Fx SpawnStatusFx(ISkillFxCharacter character, SkillFxData data)
    {
        if (data == null)
            return null;

        FxFlag fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx, FxFlag.None);

        return SpawnFx(data.StatusFx, character, data.StatusFxBone, true, data.StatusFxDelayFrame, fxFlag, true, false, null, false);
    }

    /// <summary>
    /// data must be non-null here. The Fx carries skillData and no SkillFx, and it is set to loop.
    /// </summary>
    public static Fx SpawnIndicatorFx(ISkillFxCharacter character, SkillFxData data, SkillData skillData = null)
    {
        FxFlag fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx, FxFlag.None);
        // Uses the scale overload with inPlace true and queueing false, so this looping indicator
        // is not queued on the character.
        Fx fx = SpawnFx(data.IndicatorFx, null, character, data.IndicatorFxOffset,
                        Quaternion.Euler(data.IndicatorFxRotation), data.IndicatorFxScale,
                        skillData, fxFlag, true, false);

        if (fx != null)
            fx.SetLoop(true);

        return fx;
    }

    /// <summary>
    /// Same looping indicator driven by skillFx.Data, returning null for a null skillFx; the Fx is
    /// tied to skillFx and carries no SkillData.
    /// </summary>
    public static Fx SpawnIndicatorFx(ISkillFxCharacter character, SkillFx skillFx)
    {
        if (skillFx == null)
            return null;

        SkillFxData data = skillFx.Data;
        FxFlag fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx, FxFlag.None);
        Fx fx = SpawnFx(data.IndicatorFx, skillFx, character, data.IndicatorFxOffset,
                        Quaternion.Euler(data.IndicatorFxRotation), data.IndicatorFxScale,
                        null, fxFlag, true, false);

        if (fx != null)
            fx.SetLoop(true);

        return fx;
    }

    /// <summary>
    /// Shorthand without SkillFx, caster or custom bone; offset and rotation are passed as zero and
    /// identity.
    /// </summary>
    public static Fx SpawnFx(string name, ISkillFxCharacter character, SkillFxBone bone,
                             bool useCharacterRotation, float delay, FxFlag fxFlag,
                             bool play = true, bool inPlace = false,
                             AnimationCurve speedCurve = null, bool queueing = true)
    {
        // The typed null fills the caster slot of the full overload.
        return SpawnFx(name, null, null as ISkillFxCharacter, character, bone, null, useCharacterRotation,
                       delay, fxFlag, play, inPlace, Vector3.zero, Quaternion.identity,
                       speedCurve, queueing);
    }

    /// <summary>
    /// Adds a SkillFx and offsets, but no caster or custom bone.
    /// </summary>
    public static Fx SpawnFx(string name, SkillFx skillFx, ISkillFxCharacter character, SkillFxBone bone,
                             bool useCharacterRotation, float delay, FxFlag fxFlag,
                             bool play, bool inPlace, Vector3 offset, Quaternion rotation,
                             AnimationCurve speedCurve, bool queueing = true)
    {
        return SpawnFx(name, skillFx, null as ISkillFxCharacter, character, bone, null, useCharacterRotation,
                       delay, fxFlag, play, inPlace, offset, rotation, speedCurve, queueing);
    }

    /// <summary>
    /// As above, plus a custom bone name handed to the bone lookup.
    /// </summary>
    public static Fx SpawnFx(string name, SkillFx skillFx, ISkillFxCharacter character, SkillFxBone bone, string customBone,
                             bool useCharacterRotation, float delay, FxFlag fxFlag,
                             bool play, bool inPlace, Vector3 offset, Quaternion rotation,
                             AnimationCurve speedCurve, bool queueing = true)
    {
        return SpawnFx(name, skillFx, null as ISkillFxCharacter, character, bone, customBone, useCharacterRotation,
                       delay, fxFlag, play, inPlace, offset, rotation, speedCurve, queueing);
    }

    /// <summary>
    /// Caster-aware form with zero offset and identity rotation; the caster's Owner is given to
    /// Fx.Create separately from the target's Owner.
    /// </summary>
    public static Fx SpawnFx(string name, SkillFx skillFx, ISkillFxCharacter caster, ISkillFxCharacter character, SkillFxBone bone,
                             bool useCharacterRotation, float delay, FxFlag fxFlag,
                             bool play = true, bool inPlace = false,
                             AnimationCurve speedCurve = null, bool queueing = true)
    {
        return SpawnFx(name, skillFx, caster, character, bone, null, useCharacterRotation,
                       delay, fxFlag, play, inPlace, Vector3.zero, Quaternion.identity,
                       speedCurve, queueing);
    }

    /// <summary>
    /// Returns null in three cases: the name is empty, Fx.Create yields nothing, or IgnoreVfx is
    /// set and the Fx reports HasXffectOnly. Otherwise all settings are applied to the Fx before
    /// the optional Play call.
    /// </summary>
    public static Fx SpawnFx(string name, SkillFx skillFx, ISkillFxCharacter caster, ISkillFxCharacter character,
                             SkillFxBone bone, string customBone, bool useCharacterRotation, float delay, FxFlag fxFlag,
                             bool play, bool inPlace, Vector3 offset, Quaternion rotation,
                             AnimationCurve speedCurve, bool queueing = true, bool pooledOnly = false)
    {
        if (string.IsNullOrEmpty(name))
            return null;

        // Bone lookup is given character even when it is null; a null boneTransform is handled
        // below.
        Transform boneTransform = SkillFxBoneNameHelper.GetBone(bone, character, customBone);
        // Owners are resolved null-safely, so an effect can be created without a character or
        // caster; pooledOnly is passed straight to Fx.Create.
        M2CombatCharacterBase owner = character == null ? null : character.Owner;
        M2CombatCharacterBase casterOwner = caster == null ? null : caster.Owner;
        Fx fx = Fx.Create(name, boneTransform, delay, owner, casterOwner, pooledOnly);
        if (fx == null)
            return null;

        bool ignoreSfx = ((fxFlag & FxFlag.IgnoreVfx) != 0);

        if (ignoreSfx != false)
        {
            if (fx.HasXffectOnly == true)
            {
                // StopImmediately takes fx by ref and stops the just-created instance before null
                // is returned.
                Fx.StopImmediately(ref fx);
                return null;
            }
        }

        fx.SkillFx = skillFx;
        // This path always clears SkillData; only the scale overload sets it.
        fx.SkillData = null;
        fx.SetAlwaysVisible(true);

        if (character != null)
        {
            // Without a bone transform, the effect is placed at the character's own position and
            // rotation.
            if (boneTransform == null)
            {
                fx.transform.position = character.Tm.position;
                fx.transform.rotation = character.Tm.rotation;
            }

            // With useCharacterRotation the character's current rotation is copied; otherwise
            // UseTargetRotation is set on the Fx instead.
            if (useCharacterRotation == true)
            {
                fx.SetRotation(character.Tm.rotation);
            }
            else
            {
                fx.UseTargetRotation = true;
            }
        }
            

        fx.FxFlag = fxFlag;
        fx.InPlace = inPlace;
        fx.PositionOffset = offset;
        fx.RotationOffset = rotation;
        fx.SpeedCurve = speedCurve;

        // With play false the Fx is returned configured but not started.
        if (play == true)
            fx.Play();

        // Queueing needs a character; an effect spawned without one is only referenced by the
        // returned value.
        if (queueing == true && character != null)
            character.QueueFx(fx);

        return fx;
    }

    /// <summary>
    /// Creates the Fx on character.Tm with the given scale and zero delay, using the character's
    /// Owner as both owner and caster. It always plays the effect and clears the speed curve.
    /// </summary>
    public static Fx SpawnFx(string name, SkillFx skillFx, ISkillFxCharacter character,
                             Vector3 offset, Quaternion rotation, Vector3 scale, SkillData skillData = null,
                             FxFlag fxFlag = FxFlag.None, bool inPlace = false, bool queueing = true)
    {
        if (string.IsNullOrEmpty(name))
            return null;

        M2CombatCharacterBase owner = character == null ? null : character.Owner;
        Fx fx = Fx.Create(name, character.Tm, scale, 0f, owner, owner);
        if (fx == null)
            return null;

        fx.SkillFx = skillFx;
        fx.SkillData = skillData;
        fx.SetAlwaysVisible(true);
        fx.FxFlag = fxFlag;
        fx.InPlace = inPlace;
        fx.PositionOffset = offset;
        fx.RotationOffset = rotation;
        fx.SpeedCurve = null;
        fx.Play();

        if (queueing == true && character != null)
            character.QueueFx(fx);

        return fx;
    }

    #endregion

    #region Helper Methods - SkillFxSound

    /// <summary>
    /// IsBoss is read from the collider's owning character only when the whole chain is non-null;
    /// otherwise the sound is treated as non-boss.
    /// </summary>
    public static void PlaySound(ISkillCollider collider, SkillFxSound sound, Vector3 pos)
    {
        bool isBoss = false;
        if (collider != null && collider.Owner != null && collider.Owner.Character != null)
        {
            isBoss = collider.Owner.Character.IsBoss;
        }

        PlaySound(sound, pos, isBoss);
    }

    /// <summary>
    /// Nothing plays when sound is null, its name is empty or CheckRandomRate returns false.
    /// </summary>
    public static void PlaySound(SkillFxSound sound, Vector3 pos, bool isBoss)
    {
        if (sound == null)
            return;

        if (string.IsNullOrEmpty(sound.Sound))
            return;

        if (sound.CheckRandomRate() == true)
        {
            // orbitZero means full volume with no distance falloff. It is set when the orbit
            // object is missing or inactive, when its camera is not its direct child, or for a
            // boss sound while the boss camera is playing.
            bool orbitZero = false;
            {
                OrbitGameObject orbitGameObj = OrbitGameObject.Instance;
                if (orbitGameObj == null || !orbitGameObj.gameObject.activeSelf)
                {
                    orbitZero = true;
                }
                else
                {
                    bool isLoword = orbitGameObj.Cam.transform.parent != orbitGameObj.transform;
                    if (isLoword)
                    {
                        orbitZero = true;
                    }
                    else if (isBoss && LevelController.Instance.IsPlayingBossCamera)
                    {
                        orbitZero = true;
                    }
                }
            }

            float volume;
            if (orbitZero)
            {
                volume = sound.Volume;
            }
            else
            {
                // Distance is measured from the player instance to the sound position.
                Vector3 playerPos = WorldMgr.Instance.PlayerInstance.Tm.position;
                float magnitude = (playerPos - pos).magnitude;

                // Volume is full up to 10 units, falls linearly to zero at 15 units and is silent
                // beyond that. Example: Volume 1 at distance 12 gives 1 * (15 - 12) / 5 = 0.6.
                if (magnitude > 15f)
                {
                    volume = 0f;
                }
                else if (magnitude <= 10f)
                {
                    volume = sound.Volume;
                }
                else
                {
                    volume = sound.Volume * (15f - magnitude) / 5f;
                }
            }

            SoundMgr.Instance.PlaySoundEffect(SoundGroup.SFX, sound.Sound, volume, sound.GetDelayTime());
        }
    }

    #endregion

    #region Helper Methods - Process Collider Hit

    /// <summary>
    /// Static scratch list shared by every caller, so it must be drained by ProcessTempHitInfoList
    /// before another collider fills it.
    /// </summary>
    static List<SkillFxHitInfo> mTempHitInfoList = new List<SkillFxHitInfo>(8);

    public static List<SkillFxHitInfo> TempHitInfoList { get { return mTempHitInfoList; } }

    /// <summary>
    /// Clear runs after dispatch, leaving the list empty for the next collider.
    /// </summary>
    public static void ProcessTempHitInfoList(ISkillCollider collider, bool explosion)
    {
        ProcessHitInfoList(collider, TempHitInfoList, explosion);
        TempHitInfoList.Clear();
    }

    /// <summary>
    /// An empty list does nothing. In sync contents no hit is applied locally: when the caster is
    /// server-side or a monster, one request listing every character target is sent to the battle
    /// server. Outside sync contents each hit is resolved on the client: skill hits activate skill
    /// effects, and other hits compute and apply combo damage.
    /// </summary>
    public static void ProcessHitInfoList(ISkillCollider collider, List<SkillFxHitInfo> hits, bool explosion)
    {
        if (hits.Count == 0)
            return;

        ISkillCharacter caster = collider.Caster;
        int damagePercent = collider.DamagePercent;
        SkillData skillData = collider.SkillData;
        bool isSkillAttack = (skillData != null);

        bool isSyncContents = GBattleZoneHelper.IsSyncContents();
        bool isRaidContents = GBattleZoneHelper.IsRaidContents();

        if (isSyncContents == true)
        {
            // In sync contents the caster is assumed to be an M2CombatCharacterBase.
            M2CombatCharacterBase attacker = (M2CombatCharacterBase)caster;

            if (attacker.IsServer() || attacker.Type == M2ObjectType.Monster)
            {
                // The seed is random in 0..32766; raid contents replace it with the seed from the
                // caster's CombatRandom.
                int attackerSeed = Random.Range(0, 32767);

                if (isRaidContents == true)
                {
                    attackerSeed = collider.Caster.CombatRandom.GetSeed();
                }

                int syncId = collider.SyncId;
                byte syncFlag = (byte)GetSyncFlag(explosion);

                List<AttackTargetInfo> list = null;

                for (int i = 0; i < hits.Count; i++)
                {
                    // Targets that are not ISkillCharacter are left out of the request.
                    ISkillCharacter target = hits[i].Target as ISkillCharacter;
                    if (target == null)
                        continue;

                    // The list is created lazily, so when no hit qualifies nothing is sent.
                    if (list == null)
                        list = new List<AttackTargetInfo>();

                    list.Add(new AttackTargetInfo
                    {
                        TargetKey = target.RoomObjId,
                        FirstActivation = SkillEffectHelper.IsFirstActivation(collider, target)
                    });
                }

                if (list == null)
                    return;

                // SkillData present means a skill attack packet carrying SkillId; otherwise a
                // combo attack packet is sent.
                if (isSkillAttack == true)
                {
                    CBSkillAttackReqPacket packet = new CBSkillAttackReqPacket();

                    packet.AttackerKey = caster.RoomObjId;  
                    packet.AttackTargetInfoList = list;
                    packet.DamagePercent = damagePercent;
                    packet.AttackerSeed = attackerSeed;
                    packet.SkillId = (int)skillData.SkillId;
                    packet.SyncId = syncId;
                    packet.SyncFlag = syncFlag;
                    // Unscaled level time in milliseconds, truncated to int. Example: 12.3456 s
                    // becomes 12345.
                    packet.ElpasedTime = (int)(GameManager.Instance.LevelTimerUnscaled * 1000f);
                    GBattleServer.Instance.Send(packet);

                    // When the skill's first effect type is SUMMON_PET, the summon is also
                    // processed on the attacker after the packet is sent.
                    if (skillData.GetEffectType(0) == EffectType.SUMMON_PET)
                    {
                        attacker.ProcessSummonPet((int)skillData.SkillId, false);
                    }
                }
                else
                {
                    CBComboAttackReqPacket packet = new CBComboAttackReqPacket();
                    packet.AttackerKey = caster.RoomObjId;
                    packet.AttackTargetInfoList = list;
                    packet.DamagePercent = damagePercent;
                    packet.AttackerSeed = attackerSeed;
                    packet.SyncId = syncId;
                    packet.SyncFlag = syncFlag;
                    packet.ElpasedTime = (int)(GameManager.Instance.LevelTimerUnscaled * 1000f);
                    GBattleServer.Instance.Send(packet);
                }
            }
        }
        else
        {
            for (int i = 0; i < hits.Count; i++)
            {
                SkillFxHitInfo info = hits[i];

                ISkillFxCharacter target = info.Target;
                if (target == null)
                    continue;

                if (isSkillAttack == true)
                {
                    // The target's SkillEffectSystem applies the collider's effects, and
                    // post-processing is passed false for the success argument.
                    target.SkillEffectSystem.ActivateSkillEffect(collider);
                    collider.PostProcessSkillFxHit(target, false, explosion);
                }
                else
                {
                    ISkillCharacter chr = target as ISkillCharacter;

                    if (chr != null)
                    {
                        int totalDamage;
                        // Combo damage counts as success only when totalDamage is positive, and it
                        // is applied with the Instant flag.
                        AttackResultInfo attackInfo = GDamageHelper.CalculateComboDamage(caster, chr, collider, out totalDamage);
                        bool success = (totalDamage > 0);

                        chr.ProcessDamage(collider.Caster, attackInfo, totalDamage, AttackProcessFlags.Instant);
                        collider.PostProcessSkillFxHit(target, success, explosion);
                    }
                }
            }
        }
    }

    #endregion

    #region Helper Methods - SkillFxSync, SkillFxInfo and SkillFxColliderInfo

    #region Helper Methods - Bit Flag Conversion

    // Collider Info Id:  [ SkillFxInfo Index:14 bit | Collider Index:8 bit ]
    // SkillFxSync Id:    [ SkillFxSync Sync Id:10 bit | Collider Info Id:22 bit ]

    public const int SKILL_FX_SYNC_ID_SHIFT = 22;
    /// <summary>
    /// A 10-bit field holds sync ids 0..1023; MAX equals the mask, so 1023 is the highest usable
    /// sync id.
    /// </summary>
    public const int SKILL_FX_SYNC_ID_MASK = 0x3ff;
    public const int SKILL_FX_SYNC_ID_MAX = SKILL_FX_SYNC_ID_MASK;

    /// <summary>
    /// The info index sits directly above the 8-bit collider index and is 14 bits wide.
    /// </summary>
    public const int SKILL_FX_INFO_INDEX_SHIFT = 8;
    public const int SKILL_FX_INFO_INDEX_MASK = 0x3fff;

    public const int COLLIDER_INDEX_MASK = 0xff;
    /// <summary>
    /// 255 is reserved as an error marker, so usable collider indices are 0..254.
    /// </summary>
    public const int COLLIDER_INDEX_ERROR = COLLIDER_INDEX_MASK;
    public const int COLLIDER_INFO_ID_MASK = 0x3fffff;


    /// <summary>
    /// True when val has no bits outside mask. Negative values always fail against these masks
    /// because their high bits lie outside them.
    /// </summary>
    static bool IsValidMask(int val, int mask)
    {
        return ((uint)val & ~mask) == 0;
    }

    public static bool IsValidSkillFxSyncId(int id)
    {
        return IsValidMask(id, SKILL_FX_SYNC_ID_MASK);
    }

    public static bool IsValidSkillFxInfoIndex(int index)
    {
        return IsValidMask(index, SKILL_FX_INFO_INDEX_MASK);
    }

    /// <summary>
    /// 255 passes the mask but is rejected as the error marker.
    /// </summary>
    public static bool IsValidColliderIndex(int index)
    {
        return index != COLLIDER_INDEX_ERROR && IsValidMask(index, COLLIDER_INDEX_MASK);
    }

    /// <summary>
    /// Rejects ids whose low 8 bits are 255 or that have any bit set above bit 21.
    /// </summary>
    public static bool IsValidColliderInfoId(int id)
    {
        return ExtractColliderIndex(id) != COLLIDER_INDEX_ERROR && IsValidMask(id, COLLIDER_INFO_ID_MASK);
    }

    /// <summary>
    /// The unsigned shift yields the top 10 bits as 0..1023 even when bit 31 is set.
    /// </summary>
    public static int ExtractSkillFxSyncId(int colliderSyncId)
    {
        return (int)((uint)colliderSyncId >> SKILL_FX_SYNC_ID_SHIFT);
    }

    /// <summary>
    /// Example: id 0x301 (info index 3, collider 1) gives 3.
    /// </summary>
    public static int ExtractSkillFxInfoIndex(int id)
    {
        return (int)((uint)id >> SKILL_FX_INFO_INDEX_SHIFT) & SKILL_FX_INFO_INDEX_MASK;
    }

    public static int ExtractColliderIndex(int id)
    {
        return id & COLLIDER_INDEX_MASK;
    }

    /// <summary>
    /// Drops the sync id bits, leaving the info index and the collider index.
    /// </summary>
    public static int ExtractColliderInfoId(int colliderSyncId)
    {
        return colliderSyncId & COLLIDER_INFO_ID_MASK;
    }

    /// <summary>
    /// No masking is applied, so inputs must already be in range. Example: index 3 with collider 1
    /// gives 3 &lt;&lt; 8 | 1 = 769.
    /// </summary>
    public static int CombineColliderInfoId(int skillFxInfoIndex, int colliderIndex)
    {
        return (skillFxInfoIndex << SKILL_FX_INFO_INDEX_SHIFT) | colliderIndex;
    }

    /// <summary>
    /// Example: sync id 5 with info id 769 gives 20971520 + 769 = 20972289. Sync ids of 512 or more
    /// set bit 31 and produce a negative int, which ExtractSkillFxSyncId still reads back through
    /// its unsigned shift.
    /// </summary>
    public static int CombineColliderSyncId(int skillFxSyncId, int colliderInfoId)
    {
        return (skillFxSyncId << SKILL_FX_SYNC_ID_SHIFT) | colliderInfoId;
    }

    /// <summary>
    /// Finds the SkillFx from the top 10 bits among the sync object's recent effects, then the
    /// collider from the low 8 bits; the info index bits are not used.
    /// </summary>
    public static ISkillCollider GetColliderBySyncId(SkillFxSync syncObj, int syncId)
    {
        if (syncObj == null)
            return null;

        int skillFxSyncId = ExtractSkillFxSyncId(syncId);
        SkillFx skillFx = syncObj.GetRecentUsedSkillFx(skillFxSyncId);
        if (skillFx != null)
        {
            int index = ExtractColliderIndex(syncId);
            return skillFx.GetColliderByIndex(index);
        }

        return null;
    }

    /// <summary>
    /// Builds a FallbackSkillCollider from the collider info registered under syncId in
    /// SkillFxManager. A nonzero skillId requires the attacker to have that skill slot with data. A
    /// zero skillId builds one with null SkillData, which hit processing treats as a combo attack.
    /// </summary>
    public static ISkillCollider GetPvpFallbackCollider(int syncId, M2CombatCharacterBase attacker, int skillId)
    {
        if (attacker == null)
            return null;

        ISkillColliderInfo colliderInfo = SkillFxManager.Instance.GetColliderInfoById(syncId);
        if (colliderInfo == null)
            return null;

        bool isSkillFx = (skillId != 0);
        if (isSkillFx)
        {
            SkillSlotInfo skillSlot = attacker.SkillSystem.GetSkillSlotInfo(skillId);
            if (skillSlot == null || skillSlot.SkillData == null)
                return null;

            return new FallbackSkillCollider(colliderInfo, attacker, skillSlot.SkillData);
        }
        else
        {
            return new FallbackSkillCollider(colliderInfo, attacker, null);
        }
    }

    #endregion

    #region Helper Methods - SkillSync

    /// <summary>
    /// Only Explosion is ever set here; DEADBUFF can be tested but is not produced by this helper.
    /// </summary>
    public static SyncFlags GetSyncFlag(bool explosion)
    {
        SyncFlags f = SyncFlags.NONE;
        if (explosion == true) f |= SyncFlags.Explosion;
        return f;
    }

    public static bool IsExplosion(this SyncFlags flag)
    {
        return (flag & SyncFlags.Explosion) != 0;
    }

    public static bool IsDeadBuff(this SyncFlags flag)
    {
        return (flag & SyncFlags.DEADBUFF) != 0;
    }
    #endregion

    #endregion
}
