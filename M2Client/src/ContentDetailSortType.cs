/// <summary>
/// Only Grade is pinned to 0; the rest count up implicitly, so inserting a member shifts every
/// later value. Each _R member sits directly after its base key.
/// </summary>
public enum ContentDetailSortType
{
    Grade = 0,
    Grade_R,            //Descend
    
    Level,
    Level_R,            //Descend

    TableId,            //Descend

    State,
    State_R,            //Descend

    BreakLimit,
    BreakLimit_R,       //Descend

    Attribute,          //Descend

    CombatPower,
    CombatPower_R,      //Descend

    Rarity,             //Descend
    Rarity_R,           //Descend

    SetEffect,

	EquipEnable,			//Descend

	Dimmed,
	Dimmed_R,				//Descend

	DimmedEquipOwner,		//Descend

	NPCSkillCount,
    NPCSkillCount_R,        //Descend

    Dbid,
    Dbid_R,                 //Descend

	StorageOnly_First,      // 항상 보관소 유무가 가장 앞에 와야함.

    Check_ItemSlotType,

	AlbumIndex,				//불변 정렬. 

	Possession_Npc,			// NPC인지 보유하고 있는지의 여부에 따라 정렬

	EquipState,				// 장비 가능한 상태여부

	SummonEnable,			// 소환석 획득 가능한 상태여부
	
	BaseGrade,				// 기본 등급
}
