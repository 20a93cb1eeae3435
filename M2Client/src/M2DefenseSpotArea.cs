/*
 * Each frame, while AI is enabled and a town battle is running, reports this area to the level
 * controller whenever the local player is within BoundSize of it.
 */
using SytaVia;
using UnityEngine;
using M2;

public class M2DefenseSpotArea : M2Object
{
    public M2Int AreaIndex;
    public float BoundSize;

    public override M2ObjectType Type => M2ObjectType.TownBattleDefenseSpotArea;

    void Update()
    {
        if (LevelController.Instance.EnableAI == false)
            return;

        if (WorldMgr.Instance.IsTownBattle == false)
            return;

        if (M2.Player.Instance != null)
        {
            var qry = M2.Player.Instance.Tm.position - Tm.position;
            var sqrMag = Vector3.SqrMagnitude(qry);
            // Compares squared distances to avoid a square root. With BoundSize 5, any distance
            // under 5 (squared under 25) counts. The report repeats every frame while the player
            // is inside, not just on entry.
            if(sqrMag < BoundSize * BoundSize)
            {
                LevelController.Instance.OnEnterDefenseSpotArea(this);
            }
        }
    }
}
