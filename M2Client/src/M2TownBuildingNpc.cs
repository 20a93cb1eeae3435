/*
 * A town NPC bound to a building. It speaks through balloon dialog and stores the name of its
 * dialog data.
 */
using System;
using SytaVia;
using UnityEngine;
using UnityEngine.AI;

public class M2TownBuildingNpc : M2TownNpc
{
    #region [Public Members]

    public string DialogDataName = string.Empty;

    #endregion

    #region [Public : Properties]

    public override bool UseBalloonDialog { get { return true; } }

    public override M2ObjectType Type { get { return M2ObjectType.TownBuildingNpc; } }

    #endregion

    #region [Public : M2TownNpc]

    public override void InitComponent()
    {
        base.InitComponent();
        // Set after base.InitComponent so it replaces the priority the base chain assigned.
        MoveSystem.AvoidancePriority = 9;
    }

    public void Init(string name, string dialogDataName)
    {
        // DialogDataName is stored before Init(name) spawns the name label and balloon.
        DialogDataName = dialogDataName;
        Init(name);
    }

    #endregion
}
