/*
 * Monster that fights on the friendly side: it uses the Friend layer, the Enemy damage layer and a
 * fixed avoidance priority of 51.
 */
using UnityEngine;
using M2Client;

/// <summary>
/// AllyMob
/// </summary>
public class M2AllyMob : M2Monster
{
    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.AllyMob;
        }
    }

    public override void InitComponent ()
    {
        base.InitComponent ();

        Layer = SceneLayer.Friend;
        DamageLayer = SceneLayer.Enemy;

        MoveSystem.AvoidancePriority = 51;
    }
}
