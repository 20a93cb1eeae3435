/*
 * Waits until any town building among the battle characters is dead, and stays valid only while
 * the battle zone battle page is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 건물이 파괴될때까지 기다리기
/// </summary>
public class TriggerWaitDestroyBuilding : ITrigger
{
    public TriggerWaitDestroyBuilding( Trigger_Data data )
    {
    }

    public void Execute()
    {

    }

    public void OnFinishTrigger()
    {

    }
    //완료여부 확인하기
    public bool IsComplete()
    {
        List<M2CombatCharacterBase> entitys = LevelController.Instance.GetAllBattleCharacterList();

        // Returns true at the first dead CombatTownBuilding and skips other types; an empty list
        // or only living buildings give false, so polling continues.
        for ( int i = 0; i < entitys.Count; i++ ) {
            if ( entitys[i].Type != M2ObjectType.CombatTownBuilding )
                continue;

            if ( entitys[i].IsDead ) {
                return true;
            }
        }        

        return false;
    }

    public bool IsTimePause()
    {
        return false;
    }

    //스킾가능한지 여부
    public bool IsSkipable()
    {
        return false;
    }

    public bool IsValid()
    {
        return M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle;
    }
    public bool MergeTrigger( ITrigger trigger )
    {
        return false;
    }
}
