/*
 * Kinds of event invitation, from None at 0 to BattleField at 4.
 */
using UnityEngine;

public enum EVENT_INVITE_TYPE
{
    None = 0,
    LandEvent,
    Pvp3VS3, 
    Pve, 
    BattleField
}
