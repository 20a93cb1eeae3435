/*
 * Base class kinds and character animation contexts; LOBBY sits at 6, after STORY at 5.
 */
using UnityEngine;

public enum BaseClassEnum
{
    BASE,
    PCCLASS,
    NPC,
    NPCSTORAGE,
    NPCSOULSTONE,
    NPCILLUSTRATE,
}

public enum CharacterAnimationType
{
    CREATE_PC,
    TOWN, 
    LOBBY_PC,	
    LOBBY_NPC,
	UI,
    STORY,
    LOBBY = 6,
}
