/*
 * Read-only contract for any unit that can take part in combat, covering identity, transform,
 * stats, life state, size and layers; three query methods cover crowd control, nav-mesh area and
 * range.
 */
using UnityEngine;
using SytaVia;

public interface ICombatable
{
    M2ObjectType Type { get; }
    Transform Tm { get; }
    GameObject Go { get; }

    StageObjectKey ObjectKey { get; }
    byte RoomObjId { get; }

    UnitStat Stat { get; }    

    ClassAttribute Attribute { get; }
    ClassRole ClassRole { get; }

    bool IsDead { get; }
    bool IsBoss { get; }
    bool IsAlive { get; }

    float Height { get; }    
    float BoundSize { get; }

    bool IsStaticCharacter { get; }

    bool IsAttackable { get; }

    bool IsHeightIgnored { get; }

    int IntLayer { get; }
    int IntDamageLayer { get; }

    bool IsCced(CcType type);
    
    int GetNavMeshAreaIndex();

    /// <summary>
    /// Reports whether target lies within range, and hands a position back through the out
    /// parameter.
    /// </summary>
    bool IsInRange(ICombatable target, float range, out Vector3 position);

    bool IsHidden { get; }
}
