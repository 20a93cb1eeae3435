/*
 * Finds targets for AI characters by scanning LevelController's live lists: per-layer character
 * lists keyed by IntDamageLayer (opposing side) or IntLayer (own side), gatherings, environment
 * objects, warps and path points. Most searches follow one pattern. They skip null, dead and
 * other-nav-area entries, measure with SqrDistance (XZ only when a height-ignore flag is set), and
 * then keep the best entry by some metric or collect every match. FindNearestTargetListFast,
 * FindNearestTargetList and FindNearestGatheringList return static collections that the next call
 * of the same method, or Clear, empties, so a caller must finish with a result before searching
 * again. GetNextPathPoint chains GetNearestPathIndex and GetListPathPoint to pick the next
 * destination along the level's path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

using CombatType = SytaVia.CombatType;

/// <summary>
/// Holds no state apart from the three static result collections. Every method reads the live scene
/// through LevelController.Instance, and some through WorldMgr.Instance, so those singletons must
/// exist when a search runs.
/// </summary>
public static class GCombatHelper
{
    /// <summary>
    /// Shared result of FindNearestTargetListFast. Each call clears and refills it and returns this
    /// same instance, so a caller that keeps the reference sees it change on the next call.
    /// </summary>
    private static List<ICombatable> mCombatleListResult = new List<ICombatable>();
    /// <summary>
    /// Shared result of FindNearestTargetList, keyed by the chosen sort metric and ordered by
    /// SortedFloatComparer. SortedList.Add throws on a key the comparer reports as equal to an
    /// existing one, so keys must stay distinct under that comparer.
    /// </summary>
    private static SortedList<float, ICombatable> mCombatableSortedListResult = new SortedList<float, ICombatable>(new SortedFloatComparer());
    /// <summary>
    /// Shared result of FindNearestGatheringList, keyed by squared distance from the owner.
    /// </summary>
    private static SortedList<float, M2Gathering> mGatheringSortedListResult = new SortedList<float, M2Gathering>(new SortedFloatComparer());

    /// <summary>
    /// Empties all three shared results, releasing the references they hold to scene characters and
    /// gatherings.
    /// </summary>
    public static void Clear()
    {
        mCombatleListResult.Clear();
        mCombatableSortedListResult.Clear();
        mGatheringSortedListResult.Clear();
    }

    /// <summary>
    /// 우리편을 타겟팅하는게 있으면 찾아준다.
    /// 없으면 null
    /// </summary>
    public static ICombatable FindTargetMyGroup(M2CombatCharacterBase owner)
    {
        // Chooses the candidate pool: members of the owner's spawn group when its id is above 0,
        // otherwise the owner's own layer list, but only for Friend-layer owners. Any other owner
        // gets null. From the pool, each ally whose current task attacks a target contributes that
        // target. The live target in the owner's nav area closest to the owner by full 3D squared
        // distance is returned.
        List<M2CombatCharacterBase> list = null;
        if (owner.SpawnGroupId > 0)
        {
            list = LevelController.Instance.GetCharacterListByGroupId(owner.SpawnGroupId);
        }
        else if (owner.Layer == SceneLayer.Friend)
        {
            list = LevelController.Instance.ActiveCharacterList[owner.IntLayer];
        }

        if (list == null)
        {
            return null;
        }

        Vector3 position = owner.Tm.position;

        // Starting at float.MaxValue lets the first valid target win. The strict comparison keeps
        // the earlier ally's target when two are equally close.
        float sqrMinAggroRange = float.MaxValue;

        ICombatable target = null;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }

            if (list[i] == owner)
            {
                continue;
            }

            // Only allies busy with an attack-target task count, and the value collected is their
            // target, not the ally itself.
            if (TaskHelper.IsAttackTargetTask(list[i].TaskSystem.GetCurrentTaskType()))
            {
                // GetTaskTarget can yield null, and dead targets are dropped as well.
                var temp = TaskHelper.GetTaskTarget(list[i]);
                if (temp == null || !temp.IsAlive)
                {
                    continue;
                }

                // find only in same area

                if (!IsSameArea(navMeshAreaIndex, temp))
                {
                    continue;
                }

                float sqrDist = (temp.Tm.position - position).sqrMagnitude;
                if (sqrDist < sqrMinAggroRange)
                {
                    sqrMinAggroRange = sqrDist;
                    target = temp;
                }
            }
        }

        return target;
    }

    /// <summary>
    /// 파티의 봉사능력이 가장 좋은사람을 찾아준다.
    /// 근데 같은 봉사능력이면.. 그냥 OwnerKey순으로 List에 들어있으니..
    /// 첫번째 사람이 선택될거임...
    /// </summary>
    public static M2CombatCharacterBase FindAvailableHarvestExpertCharacter(M2Gathering gathering, float findRange)
    {
        // Picks, from the character list stored under key 15, a living non-player character that
        // can harvest this gathering, has no gathering target and no attack task, and stands
        // strictly within findRange. Among those, the highest GetHarvestBonusStat wins.
        M2CombatCharacterBase retValue = null;

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(15, out list);

        if (list == null)
        {
            return retValue;
        }

        float sqrFindRange = findRange * findRange;
        // maxBonusStat starts at 0 and the comparison is strict. A character with a bonus of 0 or
        // less is therefore never chosen, and ties keep the first in list order. If every
        // candidate's bonus is 0 or below, the result is null.
        int maxBonusStat = 0;

        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase character = list[i];
            if (character == null || character.Tm == null)
            {
                continue;
            }

            if (character.IsDead)
            {
                continue;
            }

            if (character.Type == M2ObjectType.Player)
            {
                continue;
            }

            if (gathering.CanHarvest(character))
            {
                M2Gathering targetGathering = TaskHelper.GetGatheringTarget(character);
                // A character already aiming at a gathering, or running an attack task, is treated
                // as busy and passed over.
                if (targetGathering == null &&
                    !TaskHelper.IsAttackTargetTask(character))
                {
                    float sqrDist = Vector3.SqrMagnitude(gathering.Tm.position - character.Tm.position);
                    if (sqrDist < sqrFindRange)
                    {
                        int bonusStat = gathering.GetHarvestBonusStat(character);
                        if (maxBonusStat < bonusStat)
                        {
                            maxBonusStat = bonusStat;
                            retValue = character;
                        }
                    }
                }
            }
        }

        return retValue;
    }

    public static List<ICombatable> FindNearestTargetListFast(M2CombatCharacterBase owner, float findRange)
    {
        // Collects, in list order and unsorted, every living opposing character in the owner's nav
        // area within findRange plus the target's BoundSize. The returned list is the shared
        // mCombatleListResult.
        mCombatleListResult.Clear();

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntDamageLayer, out list);

        if (list == null)
        {
            return mCombatleListResult;
        }

        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase target = list[i];

            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            // Distance is measured on XZ when either side ignores height. Example: findRange 5 and
            // BoundSize 1 give a radius of 6 and a squared limit of 36, so a target 5.9 units away
            // (34.81) is kept.
            float shortRange = SqrDistance(target.Tm.position, position, target.IsHeightIgnored || owner.IsHeightIgnored);
            float range = findRange + target.BoundSize;
            if (shortRange <= range * range)
            {
                mCombatleListResult.Add(target);
            }
        }

        return mCombatleListResult;
    }

    public static SortedList<float, ICombatable> FindNearestTargetList(
        M2CombatCharacterBase owner,
        float range,
        AITargetChangeType type,
        bool checkIgnoreHate = true)
    {
        // Fills the shared sorted list with living, same-area opposing targets within range plus
        // BoundSize. The key depends on type: HIGHEST_ATTACK uses current HP truncated to int,
        // LOWEST_DEGREE uses the horizontal angle (0 to 180) from the owner's facing, and any
        // other type uses squared distance. The order follows SortedFloatComparer.
        Clear(mCombatableSortedListResult);

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntDamageLayer, out list);

        if (list == null)
        {
            return mCombatableSortedListResult;
        }

        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        // Set once a target that rolled to ignore hate was found in range. It lets the search
        // retry without rolls if nothing else qualified.
        bool ignoreHate = false;

        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase target = list[i];

            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            int ingoreHateProb = (int)target.Stat.IGNORE_HATE;
            // IGNORE_HATE acts as a percent chance. Random.Range(0, 100) yields 0 to 99, so a
            // value of 30 skips the target on about 30 of 100 calls. Results can therefore differ
            // between calls with identical scenes.
            bool ignore = checkIgnoreHate && ingoreHateProb > 0 && UnityEngine.Random.Range(0, 100) < ingoreHateProb;
            // Once any target has been added, or an ignoring target was already seen, a target
            // that rolled ignore is dropped before any range check.
            if (ignore && (ignoreHate == true || mCombatableSortedListResult.Count > 0))
            {
                continue;
            }

            float shortRange = SqrDistance(target.Tm.position, position, target.IsHeightIgnored || owner.IsHeightIgnored);
            float realRange = (range + target.BoundSize);
            if (shortRange <= realRange * realRange)
            {
                // An in-range target that rolled ignore is not added, but it marks ignoreHate so
                // an empty result triggers a retry.
                if (ignore)
                {
                    ignoreHate = true;
                    continue;
                }

                if (type == AITargetChangeType.HIGHEST_ATTACK)
                {
                    mCombatableSortedListResult.Add((int)target.Stat.CUR_HP, target);
                }
                else if (type == AITargetChangeType.LOWEST_DEGREE)
                {
                    Vector3 dir = target.Tm.position - position;
                    float degree = Vector2.Angle(owner.Tm.forward.ToXZ(), dir.ToXZ());
                    mCombatableSortedListResult.Add(degree, target);
                }
                else
                {
                    mCombatableSortedListResult.Add(shortRange, target);
                }
            }
        }

        // If only ignoring targets were in range, the search reruns with checkIgnoreHate false.
        // That pass rolls nothing and cannot set ignoreHate, so recursion goes at most one level
        // deep. The rerun clears and refills the same shared list.
        if (mCombatableSortedListResult.Count == 0)
        {
            if (ignoreHate == true)
            {
                return FindNearestTargetList(owner, range, type, false);
            }
        }

        return mCombatableSortedListResult;
    }

    public static SortedList<float, ICombatable> FindFrontestTargetList(M2CombatCharacterBase owner, float range, float maxDegree, bool checkNegativeDegree)
    {
        // Unlike FindNearestTargetList, this builds a new list on each call. It keeps living,
        // same-area opposing targets within range by full 3D distance, with no BoundSize and no
        // height-ignore, whose horizontal angle from the owner's forward is at most maxDegree.
        // Entries are keyed by that angle.
        SortedList<float, ICombatable> result = new SortedList<float, ICombatable>(new SortedFloatComparer());

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntDamageLayer, out list);

        if (list == null)
        {
            return result;
        }

        float finalRange = range * range;
        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            Vector3 toTarget = target.Tm.position - position;
            float shortRange = toTarget.sqrMagnitude;
            if (shortRange <= finalRange)
            {
                Vector3 owerForward = owner.Tm.forward;
                Vector2 owerForward2 = owerForward.ToXZ();
                Vector2 toTargetVector2 = toTarget.ToXZ();
                float degree = Vector2.Angle(owerForward2, toTargetVector2);
                if (degree <= maxDegree)
                {
                    // With checkNegativeDegree, targets on the owner's left get a negative key. In
                    // Unity's left-handed axes, Cross((0,0,1), (1,0,0)) has y = 1, so a y below 0
                    // means left. Example: 30° to the left becomes -30, while 30° to the right
                    // stays 30.
                    if(checkNegativeDegree)
                    {
                        Vector3 cross = Vector3.Cross(owerForward, toTarget);
                        if(cross.y < 0f)
                        {
                            degree = -degree;
                        }
                    }

                    // Keys must differ under SortedFloatComparer, since SortedList.Add throws on a
                    // key it reports as equal.
                    result.Add(degree, target);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Pairs a target with its signed horizontal angle in degrees (negative on the owner's left),
    /// as filled by FindNearestAndFrontestTargetList.
    /// </summary>
    public struct FrontestTargetInfo
    {
        public float Angle;
        public ICombatable Target;
    }

    public static SortedList<float, FrontestTargetInfo> FindNearestAndFrontestTargetList(M2CombatCharacterBase owner, float range, float maxDegree)
    {
        // Returns a new list on each call. It ranks targets within range (no BoundSize; XZ
        // distance when height is ignored) and within maxDegree by a score that mixes distance and
        // facing, where a smaller score means closer and more directly ahead.
        SortedList<float, FrontestTargetInfo> result = new SortedList<float, FrontestTargetInfo>(new SortedFloatComparer());

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntDamageLayer, out list);

        if (list == null)
        {
            return result;
        }

        float finalRange = range * range;
        Vector3 ownerPos = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            float shortRange = SqrDistance(target.Tm.position, ownerPos, target.IsHeightIgnored || owner.IsHeightIgnored);
            if (shortRange <= finalRange)
            {
                Vector3 owerForward = owner.Tm.forward;
                Vector3 toTarget = target.Tm.position - ownerPos;
                Vector2 owerForward2 = owerForward.ToXZ();
                Vector2 toTargetVector2 = toTarget.ToXZ();
                float degree = Vector2.Angle(owerForward2, toTargetVector2);
                if (degree <= maxDegree)
                {
                    Vector3 cross = Vector3.Cross(owerForward, toTarget);
                    if (cross.y < 0f)
                    {
                        degree = -degree;
                    }

                    // Score = distance - 2 * cos(angle), so facing a target is worth up to 2 units
                    // of distance. Example: a target 3 units dead ahead scores 3 - 2 = 1, while
                    // one 2 units away at 90° scores 2 - 0 = 2. Cosine is even, so the sign
                    // affects only the stored Angle, not the score.
                    float angle = degree * Mathf.Deg2Rad;
                    float sqrt = Mathf.Sqrt(shortRange);
                    float value = sqrt - Mathf.Cos(angle) * 2f;
                    FrontestTargetInfo frontestTargetInfo = new FrontestTargetInfo()
                    {
                        Angle = degree,
                        Target = target as ICombatable,
                    };

                    result.Add(value, frontestTargetInfo);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Empties a shared sorted list in place by removing from the end, which shifts no remaining
    /// entries. The instance stays the same object that callers already hold.
    /// </summary>
    private static void Clear<T>(SortedList<float, T> list)
    {
        while (list.Count > 0)
        {
            list.RemoveAt(list.Count - 1);
        }
    }

    public static Vector3 GetAdjustMoveablePosition(M2CombatCharacterBase owner, ICombatable target)
    {
        // For a CombatTownBuilding, aims at a point offset from its pivot by half the building's
        // local scale (+x/2, -z/2) and returns the last corner of a NavMesh path there from the
        // owner. Example: scale (4, 1, 6) gives offset (2, 0, -3). NavMesh.CalculatePath also
        // returns true for a partial path, and then the last corner is the closest reachable
        // point. Other targets, or a failed path, return the target's own position.
        if (target.Type == M2ObjectType.CombatTownBuilding)
        {
            var scale = target.Tm.localScale;
            var buildingMoveOffset = new Vector3(scale.x / 2, 0, -scale.z / 2);
            var innerMoveablePosition = target.Tm.position + buildingMoveOffset;

            NavMeshPath path = new NavMeshPath();
            if (NavMesh.CalculatePath(owner.Tm.position, innerMoveablePosition, NavMesh.AllAreas, path))
            {
                return path.corners[path.corners.Length - 1];
            }
        }

        return target.Tm.position;
    }

    /// <summary>
    /// range 안에 있는 타운빌딩을 찾아 특수 로직을 탄다
    /// 찾지 못할 경우 FindNearestTarget 아무거나 찾음
    /// </summary>
    public static M2CombatCharacterBase FindNearestTownBuilding(M2CombatCharacterBase owner, float range)
    {
        // Delegates to FindNearestTarget with the DISTANCE metric, hate rolls on, no isTargetMe
        // filter, and a condition that admits only CombatTownBuilding characters. The result is
        // null when no such building is in range.
        AITargetChangeType aiChangeType = AITargetChangeType.DISTANCE;
        bool checkIgnorHate = true;
        bool isTargetMe = false;
        Func<M2CombatCharacterBase, bool> targetCondition = (M2CombatCharacterBase target) => { return target.Type == M2ObjectType.CombatTownBuilding; };
        return FindNearestTarget(owner, range, aiChangeType, checkIgnorHate, isTargetMe, targetCondition);
    }

    public static M2CombatCharacterBase FindNearestTarget(
        M2CombatCharacterBase owner, 
        float range, 
        AITargetChangeType type, 
        bool checkIgnoreHate = true, 
        bool isTargetMe = false,
        Func<M2CombatCharacterBase, bool> targetCondition = null)
    {
        // Returns one living, same-area opposing target within range plus BoundSize that passes
        // targetCondition and, with isTargetMe, whose task target is the owner. Candidates compete
        // on a metric picked by type: current HP as int for HIGHEST_ATTACK, horizontal angle for
        // LOWEST_DEGREE, squared distance otherwise. The priority rules below can force a
        // candidate in regardless of its metric. A range of 0 or less returns null.
        if (range <= 0f)
        {
            return null;
        }

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntDamageLayer, out list);

        if (list == null)
        {
            return null;
        }

        if (targetCondition == null)
        {
            // A null condition is replaced by one that accepts every character.
            targetCondition = (M2CombatCharacterBase obj) => { return true; };
        }

        M2CombatCharacterBase retValue = null;
        // Holds the best metric so far, in whatever unit type selects: HP, degrees or squared
        // distance.
        float shortRange = float.PositiveInfinity;

        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        // Only Friend-layer owners apply the rule that prefers targets busy with an attack task.
        bool findStaticCharacter = owner.Layer == SceneLayer.Friend;

        // These four flags describe the currently chosen target and are overwritten together
        // whenever retValue changes. The later rules read them to decide whether a candidate may
        // override that choice.
        bool isChangeTargetByType = false;
        bool isFindStaticCharacter = false;
        bool findTargetRightBeforeSiegeTask = false;
        bool findClosedTargetAsHate = false;
        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            if (!targetCondition(target))
            {
                continue;
            }

            ICombatable tempTarget;
            if (isTargetMe)
            {
                tempTarget = TaskHelper.GetTaskTarget(target);
                if (tempTarget == null || tempTarget.ObjectKey != owner.ObjectKey)
                {
                    continue;
                }
            }

            int ingoreHateProb = (int)target.Stat.IGNORE_HATE;
            bool ignoreHate = checkIgnoreHate && ingoreHateProb > 0 && UnityEngine.Random.Range(0, 100) < ingoreHateProb;
            // A target that rolled ignore is dropped only after a target that did not roll ignore
            // has been chosen. Until then it can still be picked.
            if (ignoreHate && findClosedTargetAsHate != false)
            {
                continue;
            }

            bool findSiegeTarget = TaskHelper.IsAttackTargetTask(target);

            // isTargetStaticCharacter is true when the target is not static, as the negation
            // shows.
            bool isTargetStaticCharacter = !target.IsStaticCharacter;

            bool isTargetTownBuilding = false;

            // isTargetTownBuilding is true only for attackable characters that are not
            // CombatTownBuilding, so town buildings always leave it false.
            if (target.Type != M2ObjectType.CombatTownBuilding)
            {
                isTargetTownBuilding = target.IsAttackable;
            }

            bool changeTarget = false;

            // For Friend owners: once the chosen target is running an attack task, candidates
            // without one are skipped. Before that, any candidate running one forces a change.
            if (findStaticCharacter)
            {
                if (findTargetRightBeforeSiegeTask && !findSiegeTarget)
                {
                    continue;
                }
                else if (!findTargetRightBeforeSiegeTask)
                {
                    if (findSiegeTarget)
                    {
                        changeTarget = true;
                    }
                }
            }

            // Outside LOWEST_DEGREE, while the chosen target lacks isTargetTownBuilding, an
            // attackable candidate forces a change. While the chosen target also lacks
            // isTargetStaticCharacter, a non-static candidate forces one too. Example with
            // DISTANCE: a static, non-attackable A at 4 units is chosen at 16. A later attackable
            // B at 9 units (81) replaces it, and this rule then stops forcing changes.
            if (type != AITargetChangeType.LOWEST_DEGREE && isChangeTargetByType == false)
            {
                if (isTargetTownBuilding || (isFindStaticCharacter == false && isTargetStaticCharacter != false))
                {
                    changeTarget = true;
                }
            }

            float temp = SqrDistance(target.Tm.position, position, target.IsHeightIgnored || owner.IsHeightIgnored);
            float currentRange = range + target.BoundSize;
            if (temp <= currentRange * currentRange)
            {
                if (type == AITargetChangeType.HIGHEST_ATTACK)
                {
                    // A forced change also overwrites shortRange with the new target's metric, so
                    // later candidates compete against that value.
                    if (changeTarget || shortRange > (int)target.Stat.CUR_HP)
                    {
                        shortRange = (int)target.Stat.CUR_HP;
                        retValue = target;
                        isChangeTargetByType = isTargetTownBuilding;
                        isFindStaticCharacter = isTargetStaticCharacter;
                        findTargetRightBeforeSiegeTask = findSiegeTarget;
                        // findClosedTargetAsHate records that the chosen target did not roll
                        // ignore.
                        findClosedTargetAsHate = ignoreHate == false ? true : false;
                    }
                }
                else if (type == AITargetChangeType.LOWEST_DEGREE)
                {
                    Vector3 dir = target.Tm.position - position;
                    float degree = Vector2.Angle(owner.Tm.forward.ToXZ(), dir.ToXZ());
                    if (changeTarget || shortRange > degree)
                    {
                        shortRange = degree;
                        retValue = target;
                        isChangeTargetByType = isTargetTownBuilding;
                        isFindStaticCharacter = isTargetStaticCharacter;
                        findTargetRightBeforeSiegeTask = findSiegeTarget;
                        findClosedTargetAsHate = ignoreHate == false ? true : false;
                    }
                }
                else
                {
                    if (changeTarget || shortRange > temp)
                    {
                        shortRange = temp;
                        retValue = target;
                        isChangeTargetByType = isTargetTownBuilding;
                        isFindStaticCharacter = isTargetStaticCharacter;
                        findTargetRightBeforeSiegeTask = findSiegeTarget;
                        findClosedTargetAsHate = ignoreHate == false ? true : false;
                    }
                }
            }
        }

        return retValue;
    }

    public static M2CombatCharacterBase FindNearestHealTarget(M2CombatCharacterBase owner, float range)
    {
        // Among living own-layer characters other than the owner (matched by ObjectKey) within
        // range plus BoundSize, returns the one with the lowest whole-number HP percent. A range
        // of 0 or less returns null.
        if (range <= 0f)
        {
            return null;
        }

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntLayer, out list);

        if (list == null)
        {
            return null;
        }

        M2CombatCharacterBase retValue = null;

        var position = owner.Tm.position;

        // 100% 의 이상의 어떤 값으로.
        int hpRate = 101;

        // hpRate starts at 101, so a target at full health (100) can still be returned. Ties keep
        // the earlier list entry.
        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (owner.ObjectKey == target.ObjectKey)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            float temp = SqrDistance(target.Tm.position, position, target.IsHeightIgnored || owner.IsHeightIgnored);
            float realRange = (range + target.BoundSize);
            if (temp <= realRange * realRange)
            {
                // Integer percent, truncated: 450 of 1000 gives 45, and 999 of 1000 gives 99.
                // Because this is int division, a MAX_HP of 0 throws DivideByZeroException.
                int rate = (int)target.Stat.CUR_HP * 100 / (int)target.Stat.MAX_HP;

                if (rate < hpRate)
                {
                    hpRate = rate;
                    retValue = target;
                }
            }

        }

        return retValue;
    }

    public static M2CombatCharacterBase FindHealTarget(M2CombatCharacterBase owner, SkillSlotInfo healSkillInfo)
    {
        // Returns the living own-layer character with the lowest hp value reported by
        // healSkillInfo.IsAvailableHeal, among those the skill can heal. The owner itself is not
        // excluded. During a town battle, only characters within 10 units (squared 100, full 3D)
        // are considered.
        bool isCityWar = WorldMgr.Instance.IsTownBattle;

        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntLayer, out list);

        if (list == null)
        {
            return null;
        }

        M2CombatCharacterBase result = null;
        // The start value of 100 and the strict comparison mean an out value of 100 or more is
        // never chosen.
        int hpRate = 100;

        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            Vector3 distance;
            if (isCityWar)
            {
                distance = target.Tm.position - owner.Tm.position;
                if (distance.sqrMagnitude > 100f)
                {
                    continue;
                }
            }

            // 셀프버프는 타겟이 다른애에게 못걸어주니 심하게 빠르게 체크.
            if (healSkillInfo.SkillData != null && SkillEffectHelper.GetTargetSearchType(healSkillInfo.SkillData) != SkillTargetType.Self)
            {
                // Skills whose search type is not Self skip characters that cannot be affected by
                // other characters' skill effects. A null SkillData skips this check entirely.
                if (target.IsAffectableFromOthersSkillEffect == false)
                {
                    continue;
                }
            }

            int hp;
            if (healSkillInfo.IsAvailableHeal(target, out hp))
            {
                if (hpRate > hp)
                {
                    hpRate = hp;
                    result = target;
                }
            }
        }

        return result;
    }

    public static M2CombatCharacterBase FindNearestFriendTarget(M2CombatCharacterBase owner, float findRange, float targetHpRatio)
    {
        // Returns the nearest living own-layer character within findRange (no BoundSize; XZ when
        // either side ignores height) whose HP ratio is at or below targetHpRatio. Example:
        // targetHpRatio 0.5 admits 300 of 800 (0.375) but not 500 of 800. The owner is not
        // excluded, so if it is listed and qualifies it wins at distance 0.
        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntLayer, out list);

        if (list == null)
        {
            return null;
        }

        M2CombatCharacterBase result = null;

        float sqrFindRange = findRange * findRange;
        float sqrMinDistance = float.PositiveInfinity;
        Vector3 position = owner.Tm.position;

        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase temp = list[i];
            if (temp == null
                || temp.Tm == null)
            {
                continue;
            }

            if (!temp.IsAlive)
            {
                continue;
            }

            float sqrDist = SqrDistance(list[i].Tm.position, position, list[i].IsHeightIgnored || owner.IsHeightIgnored);
            if (sqrDist > sqrFindRange)
            {
                continue;
            }

            // Float division: a MAX_HP of 0 yields infinity or NaN rather than throwing, and NaN
            // fails the <= test.
            if (((float)temp.Stat.CUR_HP / (float)temp.Stat.MAX_HP) <= targetHpRatio)
            {
                if (sqrMinDistance > sqrDist)
                {
                    sqrMinDistance = sqrDist;
                    result = temp;
                }
            }
        }

        return result;
    }

    public static SortedList<float, M2Gathering> FindNearestGatheringList(M2CombatCharacterBase owner, bool checkDistance, GatheringSearchType searchType, float findRange = float.PositiveInfinity)
    {
        // Fills the shared mGatheringSortedListResult with same-area gatherings that pass the
        // searchType filter and lie within findRange, keyed by squared distance. checkDistance
        // also requires the owner to be within the gathering's own GatheringRangeSq. Only the
        // owner's height flag selects XZ distance. The default findRange of infinity squares to
        // infinity, so range then excludes nothing.
        Clear(mGatheringSortedListResult);

        List<M2Gathering> list = LevelController.Instance.ActiveGatheringList;

        if (list == null)
        {
            return mGatheringSortedListResult;
        }

        float sqrFindRange = findRange * findRange;
        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        for (int i = 0; i < list.Count; i++)
        {
            M2Gathering target = list[i];

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            // ALL skips CanHarvest entirely. IMPOSSIBLE_HARVEST keeps only gatherings the owner
            // cannot harvest, and POSSIBLE_HARVEST keeps only those it can.
            if (searchType != GatheringSearchType.ALL)
            {
                bool canHarvest = target.CanHarvest(owner);
                if (canHarvest && searchType == GatheringSearchType.IMPOSSIBLE_HARVEST)
                {
                    continue;
                }

                if (!canHarvest && searchType == GatheringSearchType.POSSIBLE_HARVEST)
                {
                    continue;
                }
            }

            float shortRange = SqrDistance(list[i].Tm.position, position, owner.IsHeightIgnored);
            if (shortRange > sqrFindRange)
            {
                continue;
            }

            if (checkDistance && shortRange > target.GatheringRangeSq)
            {
                continue;
            }

            mGatheringSortedListResult.Add(shortRange, target);
        }

        return mGatheringSortedListResult;
    }

    public static M2Gathering FindNearestGathering(M2CombatCharacterBase owner, bool checkDistance, GatheringSearchType searchType, float findRange = float.PositiveInfinity)
    {
        // Applies the same filters as FindNearestGatheringList, plus null checks, but keeps only
        // the closest match. Ties keep the earlier list entry, and null means nothing qualified.
        List<M2Gathering> list = LevelController.Instance.ActiveGatheringList;

        if (list == null)
        {
            return null;
        }

        M2Gathering retValue = null;

        float sqrFindRange = findRange * findRange;

        float shortRange = float.PositiveInfinity;

        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        for (int i = 0; i < list.Count; i++)
        {
            M2Gathering target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            if (searchType != GatheringSearchType.ALL)
            {
                bool gatherable = target.CanHarvest(owner);
                if (gatherable && searchType == GatheringSearchType.IMPOSSIBLE_HARVEST)
                {
                    continue;
                }

                if (!gatherable && searchType == GatheringSearchType.POSSIBLE_HARVEST)
                {
                    continue;
                }
            }

            float currentRange = SqrDistance(list[i].Tm.position, position, owner.IsHeightIgnored);
            if (currentRange > sqrFindRange)
            {
                continue;
            }

            if (checkDistance && currentRange > target.GatheringRangeSq)
            {
                continue;
            }

            if (currentRange < shortRange)
            {
                retValue = target;
                shortRange = currentRange;
            }
        }

        return retValue;
    }

    /// <summary>
    /// 필드에서 채집 중일 때 근처에 컨트롤 되지 않은 채집 아이템을 찾는다.
    /// </summary>
    public static M2Gathering FindNearestGatheringForAction(M2CombatCharacterBase owner, GatheringSearchType searchType, float findRange = float.PositiveInfinity)
    {
        // Searches only while the owner's current task is IDLE, MOVE_POSITION, MOVE_AI_PATH or
        // HARVEST; otherwise, or without a task system, it returns null. Matching then follows
        // FindNearestGathering, except that each gathering's AdditionalGatheringRangeSq always
        // bounds the distance.
        var taskSystem = owner.TaskSystem;
        if (taskSystem == null)
        {
            return null;
        }

        TaskType currentTaskType = taskSystem.GetCurrentTaskType();
        if (currentTaskType != TaskType.IDLE
            && currentTaskType != TaskType.MOVE_POSITION
            && currentTaskType != TaskType.MOVE_AI_PATH
            && currentTaskType != TaskType.HARVEST)
        {
            return null;
        }

        List<M2Gathering> list = LevelController.Instance.ActiveGatheringList;

        if (list == null)
        {
            return null;
        }

        M2Gathering retValue = null;

        float sqrFindRange = findRange * findRange;

        float shortRange = float.PositiveInfinity;

        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        for (int i = 0; i < list.Count; i++)
        {
            M2Gathering target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            if (searchType != GatheringSearchType.ALL)
            {
                bool gatherable = target.CanHarvest(owner);
                if (gatherable && searchType == GatheringSearchType.IMPOSSIBLE_HARVEST)
                {
                    continue;
                }

                if (!gatherable && searchType == GatheringSearchType.POSSIBLE_HARVEST)
                {
                    continue;
                }
            }

            float currentRange = SqrDistance(list[i].Tm.position, position, owner.IsHeightIgnored);
            if (currentRange > sqrFindRange)
            {
                continue;
            }

            if (currentRange > target.AdditionalGatheringRangeSq)
            {
                continue;
            }

            if (currentRange < shortRange)
            {
                retValue = target;
                shortRange = currentRange;
            }
        }

        return retValue;
    }

    /// <summary>
    /// 주위에 상자, 과일 등을 찾아준다.
    /// </summary>
    public static ICombatable FindNearestEnvironment(M2CombatCharacterBase owner, float range, AITargetChangeType type, bool findOnlyInjured = false)
    {
        // Returns the closest environment object among those that are living, within range plus
        // BoundSize, in the owner's nav area and on a different layer than the owner. Closeness is
        // squared distance, or horizontal angle from facing for LOWEST_DEGREE; HIGHEST_ATTACK
        // falls through to distance. A range of 0 or less, or an empty list, returns null.
        if (range <= 0f)
        {
            return null;
        }

        List<M2Environment> list = LevelController.Instance.ActiveEnvironmentList;
        if (list == null || list.Count <= 0)
        {
            return null;
        }

        M2Environment retValue = null;

        float shortRange = float.PositiveInfinity;

        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();
        M2Player player = M2.Player.Instance;

        for (int i = 0; i < list.Count; ++i)
        {
            // In a town battle, entries without Stat or with CUR_HP at or below 0 are also
            // skipped.
            if (WorldMgr.Instance.IsTownBattle)
            {
                if (list[i].Stat == null)
                {
                    continue;
                }

                if (list[i].Stat != null && list[i].Stat.CUR_HP <= 0)
                {
                    continue;
                }
            }

            M2Environment target = list[i];
            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (target.IsDead)
            {
                continue;
            }

            if (owner.IntLayer == target.IntLayer)
            {
                continue;
            }

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            // findOnlyInjured keeps only objects below full HP.
            if (findOnlyInjured && target.Stat.CUR_HP >= target.Stat.MAX_HP)
            {
                continue;
            }

            // 충돌체 크기를 계산한 거리
            float temp = SqrDistance(target.Tm.position, position, target.IsHeightIgnored || owner.IsHeightIgnored);
            float currentRange = (range + target.BoundSize);
            if (temp <= currentRange * currentRange)
            {
                if (type == AITargetChangeType.LOWEST_DEGREE)
                {
                    Vector3 dir = target.Tm.position - position;
                    float degree = Vector2.Angle(owner.Tm.forward.ToXZ(), dir.ToXZ());
                    if (shortRange > degree)
                    {
                        shortRange = degree;
                        retValue = target;
                    }
                }
                else
                {
                    if (shortRange > temp)
                    {
                        shortRange = temp;
                        retValue = target;
                    }
                }
            }
        }

        return retValue;
    }

    public static Transform FindNearestWarp(M2CombatCharacterBase owner, float range)
    {
        // Returns the Transform of the nearest active warp in the owner's nav area within range,
        // or null. Only the owner's height flag selects XZ distance.
        float sqrRange = range * range;
        float shortRange = float.PositiveInfinity;
        int selectedIndex = -1;

        var position = owner.Tm.position;
        int navMeshAreaIndex = owner.GetNavMeshAreaIndex();

        List<M2Warp> list = LevelController.Instance.WarpDic.List;

        for (int i = 0; i < list.Count; i++)
        {
            var target = list[i];

            if (target == null
                || target.Tm == null)
            {
                continue;
            }

            if (!target.WarpActivate)
            {
                continue;
            }

            var targetPosition = target.Tm.position;

            if (!IsSameArea(navMeshAreaIndex, target))
            {
                continue;
            }

            float currentRange = SqrDistance(targetPosition, position, owner.IsHeightIgnored);
            if (currentRange > sqrRange)
            {
                continue;
            }

            if (shortRange > currentRange)
            {
                shortRange = currentRange;
                selectedIndex = i;
            }
        }

        if (selectedIndex > -1)
        {
            return list[selectedIndex].Tm;
        }

        return null;
    }

    public static bool IsExistTarget(M2CombatCharacterBase owner, float range)
    {
        // Reports whether any entry in the owner's IntDamageLayer list lies within range by full
        // 3D distance, returning at the first hit. No alive, null or area check is applied.
        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(owner.IntDamageLayer, out list);

        if (list == null)
        {
            return false;
        }

        float sqrRange = range * range;
        for (int i = 0; i < list.Count; i++)
        {
            float temp = Vector3.SqrMagnitude(list[i].Tm.position - owner.Tm.position);
            if (temp <= sqrRange)
            {
                return true;
            }
        }

        return false;
    }

    public static int GetNearestPathIndex(Vector3 position, float epsilonSq = 0f)
    {
        // Path points are Vector4 values: xyz is the position and w is a radius. Scanning from the
        // last point down, the first point whose radius contains position wins. Otherwise the
        // result is the point whose squared distance exceeds its squared radius by the least,
        // among those farther than epsilonSq, with the last index as the default. An empty list
        // returns 0.
        List<Vector4> list = LevelController.Instance.GetPathPointList();

        if (list.Count <= 0)
        {
            return 0;
        }

        int selectedIndex = list.Count - 1;
        float shortDist = float.MaxValue;

        for (int i = list.Count - 1; i >= 0; i--)
        {
            Vector4 target = list[i];

            float distSq = Vector3.SqrMagnitude(position - target.ToVec3());
            float rangeSq = target.w * target.w;
            if (distSq < rangeSq)
            {
                // When position is within epsilonSq of a containing point that has a successor,
                // the search advances to i + 1, unless some warp lies within that point's radius
                // of position, which keeps i. Example with epsilonSq 2: for a point of radius 5
                // and position 1 unit away (distSq 1), the result is i + 1 when no warp is within
                // 5 units.
                if (distSq <= epsilonSq && i + 1 < list.Count)
                {
                    List<M2Warp> warpList = LevelController.Instance.WarpDic.List;
                    for (int j = 0; j < warpList.Count; ++j)
                    {
                        if (Vector3.SqrMagnitude(warpList[j].Tm.position - position) <= rangeSq)
                        {
                            return i;
                        }
                    }
                    return i + 1;
                }
                return i;
            }

            // Example: point A at distSq 100 with radius 5 gives 75, and point B at distSq 64 with
            // radius 2 gives 60, so B is chosen. Because the scan runs backward, the strict >
            // keeps the higher index on ties.
            if (shortDist > distSq - rangeSq && distSq > epsilonSq)
            {
                shortDist = distSq - rangeSq;
                selectedIndex = i;
            }
        }

        return selectedIndex;
    }

    public static List<BaseAIPathInfo> GetListPathPoint(M2CombatCharacterBase owner, Vector4 pathPoint)
    {
        var levelController = LevelController.Instance;

        // Gathers destinations inside a path point's radius in tiers. Living opposing characters
        // and gatherings the owner can harvest come first. Only if there are none does it add
        // warps, and only if there are still none does it add spawn-trigger areas not yet
        // activated. Each call allocates a new list.
        List<BaseAIPathInfo> retValue = new List<BaseAIPathInfo>();

        List<M2CombatCharacterBase> list = null;
        levelController.ActiveCharacterList.TryGetValue(owner.IntDamageLayer, out list);

        if (list == null)
        {
            return retValue;
        }

        Vector3 villiagePosition = pathPoint.ToVec3();
        float sqrRange = pathPoint.w * pathPoint.w;

        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].IsAlive)
            {
                continue;
            }

            // Characters use only their own height flag to select XZ distance; gatherings, warps
            // and areas are measured in 3D.
            float shortRange = SqrDistance(list[i].Tm.position, villiagePosition, list[i].IsHeightIgnored);
            if (shortRange <= sqrRange)
            {
                retValue.Add(new AICombatablePathInfo(list[i]));
            }
        }

        List<M2Gathering> gList = levelController.ActiveGatheringList;

        if (gList == null)
        {
            return retValue;
        }

        for (int i = 0; i < gList.Count; i++)
        {
            M2Gathering g = gList[i];

            if (!g.CanHarvest(owner))
            {
                continue;
            }

            if (Vector3.SqrMagnitude(gList[i].Tm.position - villiagePosition) <= sqrRange)
            {
                retValue.Add(new AIGatheringPathInfo(gList[i]));
            }
        }

        if (retValue.Count <= 0)
        {
            List<M2Warp> wList = levelController.WarpDic.List;

            for (int i = 0; i < wList.Count; i++)
            {
                if (Vector3.SqrMagnitude(wList[i].Tm.position - villiagePosition) <= sqrRange)
                {
                    retValue.Add(new AIWarpPathInfo(wList[i].Tm.position));
                }
            }
        }

        if (retValue.Count <= 0)
        {
            List<M2Area> aList = levelController.GetAreaList();

            for (int i = 0; i < aList.Count; i++)
            {
                M2Area a = aList[i];
                if (levelController.IsSpawnTriggerArea(a) &&
                    !levelController.IsActivatedArea(a) &&
                    Vector3.SqrMagnitude(a.Tm.position - villiagePosition) <= sqrRange)
                {
                    retValue.Add(new AIGroundPathInfo(a.Tm.position));
                }
            }
        }

        return retValue;
    }

    /// <summary>
    /// 다음 목적지를 리턴. 목적지가 없으면 맵 윗쪽끝의 위치.
    /// 리스트에 들어 있는게 타겟(릴레이, 채집물)일수도 있으니 참고.
    /// </summary>
    public static BaseAIPathInfo GetNextPathPoint(M2CombatCharacterBase owner)
    {
        {
            // A manual path point, when set, overrides everything else. Otherwise, when there are
            // no automatic path points, the result is null.
            var manualPathPoint = LevelController.Instance.GetManualPathPoint();
            if (manualPathPoint != null)
            {
                return new AIGroundPathInfo(manualPathPoint.Value);
            }
        }
        {
            var automaticPathPointList = LevelController.Instance.GetPathPointList();
            if (automaticPathPointList.Count <= 0)
            {
                return null;
            }
        }

        Vector3 position = owner.Tm.position;

        // An epsilonSq of 2 makes GetNearestPathIndex step past a point the owner already stands
        // on (within about 1.41 units).
        int index = GetNearestPathIndex(position, 2f);

        // The default destination is the last path point, used when no later point holds anything.
        BaseAIPathInfo result = new AIGroundPathInfo(LevelController.Instance.GetPathPointList()[LevelController.Instance.GetPathPointList().Count - 1].ToVec3());

        // Walks forward from the nearest index. At the first point with any destinations, the
        // entry closest to the owner is chosen and the loop stops there.
        for (int i = index; i < LevelController.Instance.GetPathPointList().Count; i++)
        {
            Vector4 _pathPoint = LevelController.Instance.GetPathPointList()[i];

            List<BaseAIPathInfo> list = GetListPathPoint(owner, _pathPoint);

            if (list.Count > 0)
            {
                float shortRange = float.MaxValue;
                for (int j = 0; j < list.Count; j++)
                {
                    float temp = SqrDistance(position, list[j].GetPosition(), owner.IsHeightIgnored);
                    if (shortRange > temp)
                    {
                        result = list[j];
                        shortRange = temp;
                    }
                }

                break;
            }
        }

        return result;
    }

    /// <summary>
    /// 스킬 사용시에 캐릭터들에게 상황을 알리는 함수.
    /// </summary>
    public static void NotifyUseSkill(M2CombatCharacterBase character, SkillSlotInfo skillSlotInfo)
    {
        // Tells every character in the caster's IntDamageLayer list, through its AISystem, that
        // this character used the skill in skillSlotInfo. No null, alive or range filter is
        // applied.
        List<M2CombatCharacterBase> list = null;
        LevelController.Instance.ActiveCharacterList.TryGetValue(character.IntDamageLayer, out list);

        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            list[i].AISystem.OnNotifyUseSkill(character, skillSlotInfo);
        }
    }

    public static bool CheckRangeAttackHeight(ICombatable attacker, ICombatable target)
    {
        // Measures from the attacker's current position.
        return CheckRangeAttackHeight(attacker, target, attacker.Tm.position);
    }

    /// <summary>
    /// 공중에 있는 대상도 타격하기 위해 키값을 무시시키는 함수
    /// 단, Y축이 같은 경우에는 거리까지 체크하기 귀찮아서 Y 축만 같으면 무조건 true
    /// </summary>
    public static bool CheckRangeAttackHeight(ICombatable attacker, ICombatable target, Vector3 position)
    {
        // Returns true when either side ignores height, when the vertical gap is below 0.5, or
        // when fBottomOfAttacker (position.y plus half the attacker's Height) lies between the
        // target's base and its base plus Height. Example: for a target at y 0 with Height 2 and
        // an attacker of Height 1 at y 1.2, the value is 1.7, inside 0 to 2, so true. At y 3 it is
        // 3.5, so false.
        if (attacker.IsHeightIgnored || target.IsHeightIgnored)
        {
            return true;
        }

        if (!target.IsHeightIgnored)
        {
            float search_y;

            Vector3 temp_v;
            temp_v = target.Tm.position;
            search_y = temp_v.y;

            if (Mathf.Abs(position.y - search_y) < 0.5f)
            {
                return true;
            }

            // 실제 높이를 체크한다.
            float fBottomOfAttacker = position.y + attacker.Height * 0.5f;
            float fTopOfTarget = search_y + target.Height;

            if (search_y <= fBottomOfAttacker && fBottomOfAttacker <= fTopOfTarget)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Each overload reads the object's nav mesh area index and defers to the int overload.
    /// </summary>
    public static bool IsSameArea(int currentPathIndex, ICombatable target)
    {
        return IsSameArea(currentPathIndex, target.GetNavMeshAreaIndex());
    }

    public static bool IsSameArea(int currentPathIndex, M2Gathering target)
    {
        return IsSameArea(currentPathIndex, target.GetNavMeshAreaIndex());
    }

    public static bool IsSameArea(int currentPathIndex, M2Area target)
    {
        return IsSameArea(currentPathIndex, target.GetNavMeshAreaIndex());
    }

    public static bool IsSameArea(int currentPathIndex, int targetPathIndex)
    {
        // LevelController decides whether two nav mesh area indexes count as the same area.
        return LevelController.Instance.IsSameArea(currentPathIndex, targetPathIndex);
    }

    public static bool IsAvailableAutoSignatureSkill(M2CombatCharacterBase character)
    {
        // Player and Npc characters may use signature skills automatically only at
        // AutoPlayLevel.FULL_AUTO; every other character type always may.
        var autoMode = LevelController.Instance.AutoPlayLevel;
        bool isFullAuto = autoMode == AutoPlayLevel.FULL_AUTO;
        switch (character.Type)
        {
            case M2ObjectType.Player:
                {
                    if (!isFullAuto)
                    {
                        return false;
                    }
                }
                break;
            case M2ObjectType.Npc:
                {
                    if (!isFullAuto)
                    {
                        return false;
                    }
                }
                break;
        }

        return true;
    }

    public static bool IsRangeCombatType(CombatType type)
    {
        // LAND_OR_SKY and SKY count as ranged; every other CombatType does not.
        switch (type)
        {
            case CombatType.LAND_OR_SKY:
            case CombatType.SKY:
                {
                    return true;
                }
        }

        return false;
    }

    public static ISkillFxCharacter GetCharacterFrom(Collider collider)
    {
        // Reads CharacterNodeInfo from the collider's own GameObject only, not from its parents,
        // and returns null when that component is absent.
        CharacterNodeInfo info = collider.gameObject.GetComponent<CharacterNodeInfo>();
        if (info == null)
        {
            return null;
        }

        return info.SkillFxCharacter;
    }

    public static float SqrDistance(Vector3 host, Vector3 guest, bool on2D)
    {
        // Squared distance between host and guest; with on2D the y difference is dropped so only
        // XZ counts. Example: a difference of (3, 5, 4) gives 50, or 25 with on2D. Squared values
        // avoid a square root and must be compared with squared ranges.
        Vector3 pos = host - guest;
        if (on2D)
        {
            pos.y = 0f;
        }

        return pos.sqrMagnitude;
    }
}
