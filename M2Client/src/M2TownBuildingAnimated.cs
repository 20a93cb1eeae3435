/*
 * A town building variant whose destruction state is shown with animation clips instead of a
 * DestructionSystem. InitComponent adds and initializes an AnimationClipControlSystem.
 * InitByCategory registers "BASE" and "DEATH" clips, and SetDestructionEffect plays one of them.
 * Clips have to be registered before SetDestructionEffect is called for them to play.
 */
using System;
using SytaVia;
using UnityEngine;

public class M2TownBuildingAnimated : M2TownBuilding
{
    #region [Public Members]

    public AnimationClipControlSystem AnimSystem;

    #endregion

    #region [Public : Properties]

    public override M2ObjectType Type { get { return M2ObjectType.TownBuildingAnimated; } }

    #endregion

    #region [Public : M2Object]

    public override void OnSpawn()
    {
        base.OnSpawn();
    }

    public override void InitComponent()
    {
        // base.InitComponent calls the overridden SetDestructionEffect before this method assigns
        // AnimSystem below.
        base.InitComponent();

        AnimSystem = gameObject.SafeGetComponent<AnimationClipControlSystem>();
        AnimSystem.Init(null);
    }

    public void InitBuildingInfo(int buildingTableID)
    {
        BuildingTableID = buildingTableID;
    }

    public void InitByCategory(BuildingCategory category)
    {
        // Only GUARD_TOWER registers clips; other categories leave the animation system empty.
        switch(category)
        {
            case BuildingCategory.GUARD_TOWER:
                {
                    var grdTowerBase = ResourceMgr.Instance.LoadData<AnimationClip>("MON_GUARDTOWER@GUARDTOWER_COM_BASE");
                    AnimSystem.AddAnimationClip("BASE", grdTowerBase);
                    var grdTowerDeath = ResourceMgr.Instance.LoadData<AnimationClip>("MON_GUARDTOWER@GUARDTOWER_COM_DEATH");
                    AnimSystem.AddAnimationClip("DEATH", grdTowerDeath);
                    break;
                }
        }
    }

    #region [Public : M2TownBuilding]

    public override void SetDestructionEffect(BuildingState state)
    {
        if (AnimSystem == null)
            return;
        
        switch (state)
        {
            // Destruction plays "DEATH"; any other state plays "BASE".
            case BuildingState.Destruction:
                {
                    AnimSystem.Play("DEATH", float.PositiveInfinity);
                    break;
                }
            default:
                AnimSystem.Play("BASE", 0f);
                break;
        }
    }

    #endregion

    #endregion
}
