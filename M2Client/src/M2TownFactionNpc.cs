/*
 * A faction NPC in town that uses balloon dialog and story quests. It stores its dialog data name
 * and spawn name and is always shown without weapons.
 */
using System;
using SytaVia;
using UnityEngine;
using UnityEngine.AI;

public class M2TownFactionNpc : M2TownNpc
{
    #region [Public Members]

    public string DialogDataName = string.Empty;

    #endregion

    /// <summary>
    /// Not saved by Unity serialization; it gets its value only through Init.
    /// </summary>
    [NonSerialized]
    public string NpcSpawnName;

    #region [Public : Properties]

    public override bool UseBalloonDialog { get { return true; } }

    public override bool UseStoryQuest { get { return true; } }

    public override M2ObjectType Type { get { return M2ObjectType.TownFactionNpc; } }

    #endregion

    #region [Public : M2Object]

    public override void SetCombatType(CombatType combatType)
    {
        base.SetCombatType(combatType);
        // Weapons are removed after the base call, whichever combat type was set.
        PartsSystem.UnequipPrimaryWeapon();
        PartsSystem.UnequipSecondaryWeapon();
    }

    #endregion

    #region [Public : M2TownNpc]

    public void Init(string name, string dialogDataName, string npcSpawnName)
    {
        DialogDataName = dialogDataName;
        NpcSpawnName = npcSpawnName;
        // Both names are stored before Init(name) spawns the label and balloon.
        Init(name);
    }
    
    #endregion
}
