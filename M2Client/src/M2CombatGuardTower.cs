/*
 * Represents a guard tower as a monster that is not an organism, ignores other characters' skill
 * effects, and shows no status icons or death loop. InitGuardTower takes the display name from
 * building data rather than the monster table, then runs monster, UI and action-animation setup.
 * In battle it spawns a health bar and lifts the name label. On death it runs the base death
 * handling first and then removes the label.
 */
using SytaVia;
using System.Collections.Generic;

public class M2CombatGuardTower : M2Monster
{
    public M2CombatGuardTower() { }

    public override M2ObjectType Type => M2ObjectType.CombatGuardTower;

    public override bool IsOrganism => false;

    public override bool IsAffectableFromOthersSkillEffect => false;

    protected override bool VisibleStatusIconList => false;

    public override bool AvailableDeathLoop => false;

    public override bool Init(Monster_Data tableData, SpawnEventData spawnData)
    {
        return base.Init(tableData, spawnData);
    }

    public bool InitGuardTower(BuildingDataBase buildingData, Monster_Data tableData, List<ISkillInfo> additionalSkillList)
    {
        // The name comes from the building and is assigned before the monster and UI setup steps
        // that follow.
        ObjectName = GBuildingHelper.GetBuildingFullName(buildingData);
        InitMonster(tableData, null, additionalSkillList);
        InitUIObject(tableData, false);
        InitActionAnim();

        return true;
    }

    public override void RenewUIforBattle(Monster_Data tableData = null)
    {
        // Height is refreshed before the health bar spawns, so the bar uses the current height.
        UpdateHeight();
        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);
        if (mNameLabel != null)
        {
            // Places the name label 30 units up in its local space; this is the same offset the
            // town building uses.
            mNameLabel.LocalOffset = 30f * UnityEngine.Vector3.up;
        }
    }

    public override void SetDead(int reasonSkillId, ISkillCharacter killer = null)
    {
        base.SetDead(reasonSkillId, killer);
        // The label is despawned only after base.SetDead has finished.
        UIMgr.DespawnUIObject(ref mNameLabel);
    }
}
