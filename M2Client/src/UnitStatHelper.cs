/*
 * Resolves UnitStat fields at run time in two ways. A stat name goes through a lazily built
 * string-to-index dictionary, and a switch on that index picks one of the private static field
 * delegates. That delegate is wrapped in a new delegate once and cached in a static field, and a
 * null or unknown name gets a shared getter that returns zero or a setter that drops the value. A
 * StatType value instead goes straight through a switch in the GetValue, SetValue and AddValue
 * extension methods, which read and write the field through int conversions and log an error for
 * any type they do not list. All state is static: two maps and one cache slot per delegate, each
 * filled on first request and never cleared, so no setup call is needed before use.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

/// <summary>
/// Maps stat names and stat types onto the fields of UnitStat. The string path
/// (GetGetter/GetSetter) and the enum path (GetValue/SetValue/AddValue) keep separate lists, so
/// adding a stat means updating both.
/// </summary>
public static class UnitStatHelper
{
	/// <summary>
	/// Fallback getter for unresolved names. It ignores the unit and reads as zero.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetNull = delegate(UnitStat stat){ return (M2Int)0; };

	/// <summary>
	/// Fallback setter for unresolved names. It discards the value, so writes through an unknown
	/// name are silently lost.
	/// </summary>
	private static MemberSetter<UnitStat, M2Int> SetNull = delegate(UnitStat stat, M2Int val){ };

	/// <summary>
	/// Each Get/Set pair below reaches exactly one UnitStat field and does not check the unit for
	/// null, so invoking any of them on a null UnitStat throws. GetGetter and GetSetter never
	/// return these fields themselves but wrap them in new delegates, so a delegate they return is
	/// a different instance from the one stored here.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetMAX_HP = delegate(UnitStat stat){ return stat.MAX_HP; };

	/// <summary>
	/// Writing MAX_HP this way does not touch CUR_HP, so setting 500 on a unit at 800/1000 leaves
	/// it at 800/500. UnitStat's + operator, by contrast, sets CUR_HP from the summed MAX_HP.
	/// </summary>
	private static MemberSetter<UnitStat, M2Int> SetMAX_HP = delegate(UnitStat stat, M2Int val){ stat.MAX_HP = val; };

	/// <summary>
	/// Reads the stored current HP as it is. After UnitStat's + operator this equals the summed
	/// MAX_HP, because that operator does not carry either operand's CUR_HP.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetCUR_HP = delegate(UnitStat stat){ return stat.CUR_HP; };

	/// <summary>
	/// No comparison with MAX_HP is made, so any value, including a negative one or one above the
	/// maximum, is stored as given.
	/// </summary>
	private static MemberSetter<UnitStat, M2Int> SetCUR_HP = delegate(UnitStat stat, M2Int val){ stat.CUR_HP = val; };

	/// <summary>
	/// ATK is only the general attack field; PVP_ATK and TOWNBATTLE_ATK have their own pairs
	/// further down, and none of these delegates combines them.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetATK = delegate(UnitStat stat){ return stat.ATK; };

	private static MemberSetter<UnitStat, M2Int> SetATK = delegate(UnitStat stat, M2Int val){ stat.ATK = val; };

	private static MemberGetter<UnitStat, M2Int> GetDEF = delegate(UnitStat stat){ return stat.DEF; };

	private static MemberSetter<UnitStat, M2Int> SetDEF = delegate(UnitStat stat, M2Int val){ stat.DEF = val; };

	private static MemberGetter<UnitStat, M2Int> GetDEF_PENETRATION = delegate(UnitStat stat){ return stat.DEF_PENETRATION; };

	private static MemberSetter<UnitStat, M2Int> SetDEF_PENETRATION = delegate(UnitStat stat, M2Int val){ stat.DEF_PENETRATION = val; };

	private static MemberGetter<UnitStat, M2Int> GetATK_SPEED = delegate(UnitStat stat){ return stat.ATK_SPEED; };

	private static MemberSetter<UnitStat, M2Int> SetATK_SPEED = delegate(UnitStat stat, M2Int val){ stat.ATK_SPEED = val; };

	private static MemberGetter<UnitStat, M2Int> GetMV_SPEED = delegate(UnitStat stat){ return stat.MV_SPEED; };

	private static MemberSetter<UnitStat, M2Int> SetMV_SPEED = delegate(UnitStat stat, M2Int val){ stat.MV_SPEED = val; };

	private static MemberGetter<UnitStat, M2Int> GetCRI = delegate(UnitStat stat){ return stat.CRI; };

	private static MemberSetter<UnitStat, M2Int> SetCRI = delegate(UnitStat stat, M2Int val){ stat.CRI = val; };

	private static MemberGetter<UnitStat, M2Int> GetCRI_DMG_RATE = delegate(UnitStat stat){ return stat.CRI_DMG_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetCRI_DMG_RATE = delegate(UnitStat stat, M2Int val){ stat.CRI_DMG_RATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetCRI_RESISTANCE = delegate(UnitStat stat){ return stat.CRI_RESISTANCE; };

	private static MemberSetter<UnitStat, M2Int> SetCRI_RESISTANCE = delegate(UnitStat stat, M2Int val){ stat.CRI_RESISTANCE = val; };

	private static MemberGetter<UnitStat, M2Int> GetACC = delegate(UnitStat stat){ return stat.ACC; };

	private static MemberSetter<UnitStat, M2Int> SetACC = delegate(UnitStat stat, M2Int val){ stat.ACC = val; };

	private static MemberGetter<UnitStat, M2Int> GetEVA = delegate(UnitStat stat){ return stat.EVA; };

	private static MemberSetter<UnitStat, M2Int> SetEVA = delegate(UnitStat stat, M2Int val){ stat.EVA = val; };

	private static MemberGetter<UnitStat, M2Int> GetBLK = delegate(UnitStat stat){ return stat.BLK; };

	private static MemberSetter<UnitStat, M2Int> SetBLK = delegate(UnitStat stat, M2Int val){ stat.BLK = val; };

	private static MemberGetter<UnitStat, M2Int> GetPARRY = delegate(UnitStat stat){ return stat.PARRY; };

	private static MemberSetter<UnitStat, M2Int> SetPARRY = delegate(UnitStat stat, M2Int val){ stat.PARRY = val; };

	private static MemberGetter<UnitStat, M2Int> GetRESISTANCE = delegate(UnitStat stat){ return stat.RESISTANCE; };

	private static MemberSetter<UnitStat, M2Int> SetRESISTANCE = delegate(UnitStat stat, M2Int val){ stat.RESISTANCE = val; };

	/// <summary>
	/// SetAllStat forces SKILL_ACC to zero whatever amount it receives, so on a new UnitStat(5)
	/// this getter reads 0 while the MAX_HP getter reads 5.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetSKILL_ACC = delegate(UnitStat stat){ return stat.SKILL_ACC; };

	private static MemberSetter<UnitStat, M2Int> SetSKILL_ACC = delegate(UnitStat stat, M2Int val){ stat.SKILL_ACC = val; };

	/// <summary>
	/// HATE_RATE is likewise forced to zero by SetAllStat, so after UnitStat.Clear or new
	/// UnitStat(n) this getter reads 0 until the setter below or SetValue writes something else.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetHATE_RATE = delegate(UnitStat stat){ return stat.HATE_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetHATE_RATE = delegate(UnitStat stat, M2Int val){ stat.HATE_RATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetHP_REGEN = delegate(UnitStat stat){ return stat.HP_REGEN; };

	private static MemberSetter<UnitStat, M2Int> SetHP_REGEN = delegate(UnitStat stat, M2Int val){ stat.HP_REGEN = val; };

	private static MemberGetter<UnitStat, M2Int> GetSUB_MAX_HP_REGEN = delegate(UnitStat stat){ return stat.SUB_MAX_HP_REGEN; };

	private static MemberSetter<UnitStat, M2Int> SetSUB_MAX_HP_REGEN = delegate(UnitStat stat, M2Int val){ stat.SUB_MAX_HP_REGEN = val; };

	/// <summary>
	/// The four gathering stats, from INCREASE_FOOD_GATHERING through RESOURCE_GATHERING_SPEED, are
	/// independent counters as far as this helper goes; none is bounded or linked to another field.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetINCREASE_FOOD_GATHERING = delegate(UnitStat stat){ return stat.INCREASE_FOOD_GATHERING; };

	private static MemberSetter<UnitStat, M2Int> SetINCREASE_FOOD_GATHERING = delegate(UnitStat stat, M2Int val){ stat.INCREASE_FOOD_GATHERING = val; };

	private static MemberGetter<UnitStat, M2Int> GetINCREASE_RESOURCE_GATHERING = delegate(UnitStat stat){ return stat.INCREASE_RESOURCE_GATHERING; };

	private static MemberSetter<UnitStat, M2Int> SetINCREASE_RESOURCE_GATHERING = delegate(UnitStat stat, M2Int val){ stat.INCREASE_RESOURCE_GATHERING = val; };

	private static MemberGetter<UnitStat, M2Int> GetFOOD_GATHERING_SPEED = delegate(UnitStat stat){ return stat.FOOD_GATHERING_SPEED; };

	private static MemberSetter<UnitStat, M2Int> SetFOOD_GATHERING_SPEED = delegate(UnitStat stat, M2Int val){ stat.FOOD_GATHERING_SPEED = val; };

	private static MemberGetter<UnitStat, M2Int> GetRESOURCE_GATHERING_SPEED = delegate(UnitStat stat){ return stat.RESOURCE_GATHERING_SPEED; };

	private static MemberSetter<UnitStat, M2Int> SetRESOURCE_GATHERING_SPEED = delegate(UnitStat stat, M2Int val){ stat.RESOURCE_GATHERING_SPEED = val; };

	private static MemberGetter<UnitStat, M2Int> GetMAX_RUNE = delegate(UnitStat stat){ return stat.MAX_RUNE; };

	/// <summary>
	/// Changing MAX_RUNE through this setter leaves CUR_RUNE as it was, so a unit at 3 of 5 runes
	/// given a maximum of 2 still holds 3. UnitStat's + operator is where CUR_RUNE is reset to the
	/// new maximum.
	/// </summary>
	private static MemberSetter<UnitStat, M2Int> SetMAX_RUNE = delegate(UnitStat stat, M2Int val){ stat.MAX_RUNE = val; };

	private static MemberGetter<UnitStat, M2Int> GetCUR_RUNE = delegate(UnitStat stat){ return stat.CUR_RUNE; };

	private static MemberSetter<UnitStat, M2Int> SetCUR_RUNE = delegate(UnitStat stat, M2Int val){ stat.CUR_RUNE = val; };

	/// <summary>
	/// IGNORE_HATE is one of the fields that ToSharedStat and the SharedStat constructor skip, so a
	/// value written through this pair does not survive a round trip through SharedStat.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetIGNORE_HATE = delegate(UnitStat stat){ return stat.IGNORE_HATE; };

	private static MemberSetter<UnitStat, M2Int> SetIGNORE_HATE = delegate(UnitStat stat, M2Int val){ stat.IGNORE_HATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetSKILL_DMG_RATE = delegate(UnitStat stat){ return stat.SKILL_DMG_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetSKILL_DMG_RATE = delegate(UnitStat stat, M2Int val){ stat.SKILL_DMG_RATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetHEAL_BY_DMG_RATE = delegate(UnitStat stat){ return stat.HEAL_BY_DMG_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetHEAL_BY_DMG_RATE = delegate(UnitStat stat, M2Int val){ stat.HEAL_BY_DMG_RATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetHEAL_BONUS_RATE = delegate(UnitStat stat){ return stat.HEAL_BONUS_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetHEAL_BONUS_RATE = delegate(UnitStat stat, M2Int val){ stat.HEAL_BONUS_RATE = val; };

	/// <summary>
	/// RECEIVE_HEAL_BONUS_RATE sits beside the other heal rates here but takes index 39, the last
	/// one, in both name maps, so its switch cases come at the bottom of GetGetter and GetSetter.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetRECEIVE_HEAL_BONUS_RATE = delegate(UnitStat stat){ return stat.RECEIVE_HEAL_BONUS_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetRECEIVE_HEAL_BONUS_RATE = delegate(UnitStat stat, M2Int val){ stat.RECEIVE_HEAL_BONUS_RATE = val; };

	/// <summary>
	/// STIFFEN_RATE is also left out of the SharedStat conversion, yet unlike PENETRATION_RATE and
	/// PROTECT_RATE it has a case in all three StatType switches.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetSTIFFEN_RATE = delegate(UnitStat stat){ return stat.STIFFEN_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetSTIFFEN_RATE = delegate(UnitStat stat, M2Int val){ stat.STIFFEN_RATE = val; };

	/// <summary>
	/// PENETRATION_RATE has no case in GetValue, SetValue or AddValue, so this pair, reached by the
	/// name "PENETRATION_RATE", is the only way this helper reads or writes it.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetPENETRATION_RATE = delegate(UnitStat stat){ return stat.PENETRATION_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetPENETRATION_RATE = delegate(UnitStat stat, M2Int val){ stat.PENETRATION_RATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetTREASURE_CHEST = delegate(UnitStat stat){ return stat.TREASURE_CHEST; };

	private static MemberSetter<UnitStat, M2Int> SetTREASURE_CHEST = delegate(UnitStat stat, M2Int val){ stat.TREASURE_CHEST = val; };

	private static MemberGetter<UnitStat, M2Int> GetNO_DEF_RATE = delegate(UnitStat stat){ return stat.NO_DEF_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetNO_DEF_RATE = delegate(UnitStat stat, M2Int val){ stat.NO_DEF_RATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetNO_DEF_RATE_RESISTANCE = delegate(UnitStat stat){ return stat.NO_DEF_RATE_RESISTANCE; };

	private static MemberSetter<UnitStat, M2Int> SetNO_DEF_RATE_RESISTANCE = delegate(UnitStat stat, M2Int val){ stat.NO_DEF_RATE_RESISTANCE = val; };

	/// <summary>
	/// PROTECT_RATE is in the same position as PENETRATION_RATE: this helper reaches it only by
	/// name, and the SharedStat conversion drops it as well.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetPROTECT_RATE = delegate(UnitStat stat){ return stat.PROTECT_RATE; };

	private static MemberSetter<UnitStat, M2Int> SetPROTECT_RATE = delegate(UnitStat stat, M2Int val){ stat.PROTECT_RATE = val; };

	private static MemberGetter<UnitStat, M2Int> GetPVP_ATK = delegate(UnitStat stat){ return stat.PVP_ATK; };

	private static MemberSetter<UnitStat, M2Int> SetPVP_ATK = delegate(UnitStat stat, M2Int val){ stat.PVP_ATK = val; };

	private static MemberGetter<UnitStat, M2Int> GetPVP_DEF = delegate(UnitStat stat){ return stat.PVP_DEF; };

	private static MemberSetter<UnitStat, M2Int> SetPVP_DEF = delegate(UnitStat stat, M2Int val){ stat.PVP_DEF = val; };

	private static MemberGetter<UnitStat, M2Int> GetTOWNBATTLE_ATK = delegate(UnitStat stat){ return stat.TOWNBATTLE_ATK; };

	private static MemberSetter<UnitStat, M2Int> SetTOWNBATTLE_ATK = delegate(UnitStat stat, M2Int val){ stat.TOWNBATTLE_ATK = val; };

	/// <summary>
	/// ATK_DELAY, an M2Float, and BonusStats get no pair: every delegate here is typed to M2Int,
	/// and neither the name maps nor the StatType switches list them, so this helper cannot reach
	/// those two fields.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> GetTOWNBATTLE_DEF = delegate(UnitStat stat){ return stat.TOWNBATTLE_DEF; };

	private static MemberSetter<UnitStat, M2Int> SetTOWNBATTLE_DEF = delegate(UnitStat stat, M2Int val){ stat.TOWNBATTLE_DEF = val; };

	/// <summary>
	/// Name-to-index tables, filled lazily on the first lookup. Getters and setters keep separate
	/// copies with identical contents.
	/// </summary>
	private static Dictionary<string, int> getterIndexMap;

	/// <summary>
	/// Filled only by GetSetter, so a program that requests getters alone never allocates it.
	/// </summary>
	private static Dictionary<string, int> setterIndexMap;

	/// <summary>
	/// Lazily created delegate wrappers, one per stat plus the fallback. Each stays null until its
	/// name is first requested.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> cachedGetMAX_HP;
	/// <summary>
	/// Together with the field above, these follow the map index order from 0 to 39, and the
	/// fallback slot comes last.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> cachedGetCUR_HP;
	private static MemberGetter<UnitStat, M2Int> cachedGetATK;
	private static MemberGetter<UnitStat, M2Int> cachedGetDEF;
	private static MemberGetter<UnitStat, M2Int> cachedGetDEF_PENETRATION;
	private static MemberGetter<UnitStat, M2Int> cachedGetATK_SPEED;
	private static MemberGetter<UnitStat, M2Int> cachedGetMV_SPEED;
	private static MemberGetter<UnitStat, M2Int> cachedGetCRI;
	private static MemberGetter<UnitStat, M2Int> cachedGetCRI_DMG_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetCRI_RESISTANCE;
	private static MemberGetter<UnitStat, M2Int> cachedGetACC;
	private static MemberGetter<UnitStat, M2Int> cachedGetEVA;
	private static MemberGetter<UnitStat, M2Int> cachedGetBLK;
	private static MemberGetter<UnitStat, M2Int> cachedGetPARRY;
	private static MemberGetter<UnitStat, M2Int> cachedGetRESISTANCE;
	private static MemberGetter<UnitStat, M2Int> cachedGetSKILL_ACC;
	private static MemberGetter<UnitStat, M2Int> cachedGetHATE_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetHP_REGEN;
	private static MemberGetter<UnitStat, M2Int> cachedGetSUB_MAX_HP_REGEN;
	private static MemberGetter<UnitStat, M2Int> cachedGetINCREASE_FOOD_GATHERING;
	private static MemberGetter<UnitStat, M2Int> cachedGetINCREASE_RESOURCE_GATHERING;
	private static MemberGetter<UnitStat, M2Int> cachedGetFOOD_GATHERING_SPEED;
	private static MemberGetter<UnitStat, M2Int> cachedGetRESOURCE_GATHERING_SPEED;
	private static MemberGetter<UnitStat, M2Int> cachedGetMAX_RUNE;
	private static MemberGetter<UnitStat, M2Int> cachedGetCUR_RUNE;
	private static MemberGetter<UnitStat, M2Int> cachedGetIGNORE_HATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetSKILL_DMG_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetHEAL_BY_DMG_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetHEAL_BONUS_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetSTIFFEN_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetPENETRATION_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetTREASURE_CHEST;
	private static MemberGetter<UnitStat, M2Int> cachedGetNO_DEF_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetNO_DEF_RATE_RESISTANCE;
	private static MemberGetter<UnitStat, M2Int> cachedGetPROTECT_RATE;
	private static MemberGetter<UnitStat, M2Int> cachedGetPVP_ATK;
	private static MemberGetter<UnitStat, M2Int> cachedGetPVP_DEF;
	private static MemberGetter<UnitStat, M2Int> cachedGetTOWNBATTLE_ATK;
	private static MemberGetter<UnitStat, M2Int> cachedGetTOWNBATTLE_DEF;
	private static MemberGetter<UnitStat, M2Int> cachedGetRECEIVE_HEAL_BONUS_RATE;
	/// <summary>
	/// One slot serves every name that does not resolve, so GetGetter(null) and GetGetter("Max_HP")
	/// return the same instance.
	/// </summary>
	private static MemberGetter<UnitStat, M2Int> cachedGetNull;

	/// <summary>
	/// Setter caches fill independently of getter caches: fetching the getter for "ATK" leaves
	/// cachedSetATK null until GetSetter("ATK") is called.
	/// </summary>
	private static MemberSetter<UnitStat, M2Int> cachedSetMAX_HP;
	private static MemberSetter<UnitStat, M2Int> cachedSetCUR_HP;
	private static MemberSetter<UnitStat, M2Int> cachedSetATK;
	private static MemberSetter<UnitStat, M2Int> cachedSetDEF;
	private static MemberSetter<UnitStat, M2Int> cachedSetDEF_PENETRATION;
	private static MemberSetter<UnitStat, M2Int> cachedSetATK_SPEED;
	private static MemberSetter<UnitStat, M2Int> cachedSetMV_SPEED;
	private static MemberSetter<UnitStat, M2Int> cachedSetCRI;
	private static MemberSetter<UnitStat, M2Int> cachedSetCRI_DMG_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetCRI_RESISTANCE;
	private static MemberSetter<UnitStat, M2Int> cachedSetACC;
	private static MemberSetter<UnitStat, M2Int> cachedSetEVA;
	private static MemberSetter<UnitStat, M2Int> cachedSetBLK;
	private static MemberSetter<UnitStat, M2Int> cachedSetPARRY;
	private static MemberSetter<UnitStat, M2Int> cachedSetRESISTANCE;
	private static MemberSetter<UnitStat, M2Int> cachedSetSKILL_ACC;
	private static MemberSetter<UnitStat, M2Int> cachedSetHATE_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetHP_REGEN;
	private static MemberSetter<UnitStat, M2Int> cachedSetSUB_MAX_HP_REGEN;
	private static MemberSetter<UnitStat, M2Int> cachedSetINCREASE_FOOD_GATHERING;
	private static MemberSetter<UnitStat, M2Int> cachedSetINCREASE_RESOURCE_GATHERING;
	private static MemberSetter<UnitStat, M2Int> cachedSetFOOD_GATHERING_SPEED;
	private static MemberSetter<UnitStat, M2Int> cachedSetRESOURCE_GATHERING_SPEED;
	private static MemberSetter<UnitStat, M2Int> cachedSetMAX_RUNE;
	private static MemberSetter<UnitStat, M2Int> cachedSetCUR_RUNE;
	private static MemberSetter<UnitStat, M2Int> cachedSetIGNORE_HATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetSKILL_DMG_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetHEAL_BY_DMG_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetHEAL_BONUS_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetSTIFFEN_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetPENETRATION_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetTREASURE_CHEST;
	private static MemberSetter<UnitStat, M2Int> cachedSetNO_DEF_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetNO_DEF_RATE_RESISTANCE;
	private static MemberSetter<UnitStat, M2Int> cachedSetPROTECT_RATE;
	private static MemberSetter<UnitStat, M2Int> cachedSetPVP_ATK;
	private static MemberSetter<UnitStat, M2Int> cachedSetPVP_DEF;
	private static MemberSetter<UnitStat, M2Int> cachedSetTOWNBATTLE_ATK;
	private static MemberSetter<UnitStat, M2Int> cachedSetTOWNBATTLE_DEF;
	private static MemberSetter<UnitStat, M2Int> cachedSetRECEIVE_HEAL_BONUS_RATE;
	/// <summary>
	/// Shared by every name GetSetter cannot resolve, so writes to all misspelled names go through
	/// one delegate that does nothing.
	/// </summary>
	private static MemberSetter<UnitStat, M2Int> cachedSetNull;


	/// <summary>
	/// Returns a getter for the stat field with the given name. Only the 40 names in the map
	/// resolve. Any other name, including null, yields a getter that always returns zero, so
	/// callers never receive null.
	/// </summary>
	public static MemberGetter<UnitStat, M2Int> GetGetter(string memberName)
	{
		// A null name skips the lookup and goes straight to the no-op getter instead of throwing
		// from TryGetValue.
		if (memberName != null)
		{
			// Holds the map only while it is being filled. The static field is assigned after
			// every Add, so it is either null or holds all 40 entries. A duplicate name would make
			// Dictionary.Add throw before the assignment, leaving the field null, so each later
			// call would rebuild and throw again.
			Dictionary<string, int> dictionary;
			// The map is built on the first call with a non-null name and reused afterwards.
			// Lookups use the default string comparer, so names are case-sensitive: "max_hp" does
			// not resolve.
			if (UnitStatHelper.getterIndexMap == null)
			{
				// Capacity 40 equals the number of names added, so the map never has to grow.
				dictionary = new Dictionary<string, int>(40);
				// Indices run from 0 to 39 with no gaps, and the number is used only as the key
				// for the switch below.
				dictionary.Add("MAX_HP", 0);
				dictionary.Add("CUR_HP", 1);
				dictionary.Add("ATK", 2);
				dictionary.Add("DEF", 3);
				dictionary.Add("DEF_PENETRATION", 4);
				dictionary.Add("ATK_SPEED", 5);
				dictionary.Add("MV_SPEED", 6);
				dictionary.Add("CRI", 7);
				dictionary.Add("CRI_DMG_RATE", 8);
				dictionary.Add("CRI_RESISTANCE", 9);
				dictionary.Add("ACC", 10);
				dictionary.Add("EVA", 11);
				dictionary.Add("BLK", 12);
				dictionary.Add("PARRY", 13);
				dictionary.Add("RESISTANCE", 14);
				// SKILL_ACC at 15 and HATE_RATE at 16 keep UnitStat's field order. The map follows
				// that order except that ATK_DELAY is skipped and RECEIVE_HEAL_BONUS_RATE moves to
				// the end.
				dictionary.Add("SKILL_ACC", 15);
				dictionary.Add("HATE_RATE", 16);
				dictionary.Add("HP_REGEN", 17);
				dictionary.Add("SUB_MAX_HP_REGEN", 18);
				dictionary.Add("INCREASE_FOOD_GATHERING", 19);
				dictionary.Add("INCREASE_RESOURCE_GATHERING", 20);
				dictionary.Add("FOOD_GATHERING_SPEED", 21);
				dictionary.Add("RESOURCE_GATHERING_SPEED", 22);
				dictionary.Add("MAX_RUNE", 23);
				dictionary.Add("CUR_RUNE", 24);
				dictionary.Add("IGNORE_HATE", 25);
				dictionary.Add("SKILL_DMG_RATE", 26);
				dictionary.Add("HEAL_BY_DMG_RATE", 27);
				dictionary.Add("HEAL_BONUS_RATE", 28);
				dictionary.Add("STIFFEN_RATE", 29);
				dictionary.Add("PENETRATION_RATE", 30);
				dictionary.Add("TREASURE_CHEST", 31);
				dictionary.Add("NO_DEF_RATE", 32);
				dictionary.Add("NO_DEF_RATE_RESISTANCE", 33);
				dictionary.Add("PROTECT_RATE", 34);
				dictionary.Add("PVP_ATK", 35);
				dictionary.Add("PVP_DEF", 36);
				dictionary.Add("TOWNBATTLE_ATK", 37);
				dictionary.Add("TOWNBATTLE_DEF", 38);
				// Listed last though declared between HEAL_BONUS_RATE and STIFFEN_RATE in
				// UnitStat. Its index 39 must stay paired with case 39 below and with the same
				// entry in the setter map.
				dictionary.Add("RECEIVE_HEAL_BONUS_RATE", 39);
				UnitStatHelper.getterIndexMap = dictionary;
			}
			int num;
			// Index values must match the case labels below one-to-one; a name added to the map
			// without a matching case falls through to the no-op getter.
			if (UnitStatHelper.getterIndexMap.TryGetValue(memberName, out num))
			{
				// Every case returns, so none falls into the next; reaching the code after the
				// switch means the name was null or the lookup failed.
				switch (num)
				{
				case 0:
					// Each getter is wrapped once and cached, so repeated calls for the same name
					// return the same delegate instance.
					if (UnitStatHelper.cachedGetMAX_HP == null)
					{
						// The wrapper is a new delegate whose invocation calls GetMAX_HP, and it
						// is built on the first request for "MAX_HP" only.
						UnitStatHelper.cachedGetMAX_HP = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetMAX_HP);
					}
					return UnitStatHelper.cachedGetMAX_HP;
				case 1:
					if (UnitStatHelper.cachedGetCUR_HP == null)
					{
						UnitStatHelper.cachedGetCUR_HP = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetCUR_HP);
					}
					return UnitStatHelper.cachedGetCUR_HP;
				// Worked trace: GetGetter("ATK") finds 2 in the map and lands here, creating
				// cachedGetATK on the first call and returning it. Invoking that delegate on a
				// unit whose ATK is 120 yields the unit's ATK field.
				case 2:
					if (UnitStatHelper.cachedGetATK == null)
					{
						UnitStatHelper.cachedGetATK = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetATK);
					}
					return UnitStatHelper.cachedGetATK;
				case 3:
					if (UnitStatHelper.cachedGetDEF == null)
					{
						UnitStatHelper.cachedGetDEF = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetDEF);
					}
					return UnitStatHelper.cachedGetDEF;
				case 4:
					if (UnitStatHelper.cachedGetDEF_PENETRATION == null)
					{
						UnitStatHelper.cachedGetDEF_PENETRATION = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetDEF_PENETRATION);
					}
					return UnitStatHelper.cachedGetDEF_PENETRATION;
				case 5:
					if (UnitStatHelper.cachedGetATK_SPEED == null)
					{
						UnitStatHelper.cachedGetATK_SPEED = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetATK_SPEED);
					}
					return UnitStatHelper.cachedGetATK_SPEED;
				case 6:
					if (UnitStatHelper.cachedGetMV_SPEED == null)
					{
						UnitStatHelper.cachedGetMV_SPEED = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetMV_SPEED);
					}
					return UnitStatHelper.cachedGetMV_SPEED;
				case 7:
					if (UnitStatHelper.cachedGetCRI == null)
					{
						UnitStatHelper.cachedGetCRI = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetCRI);
					}
					return UnitStatHelper.cachedGetCRI;
				case 8:
					if (UnitStatHelper.cachedGetCRI_DMG_RATE == null)
					{
						UnitStatHelper.cachedGetCRI_DMG_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetCRI_DMG_RATE);
					}
					return UnitStatHelper.cachedGetCRI_DMG_RATE;
				case 9:
					if (UnitStatHelper.cachedGetCRI_RESISTANCE == null)
					{
						UnitStatHelper.cachedGetCRI_RESISTANCE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetCRI_RESISTANCE);
					}
					return UnitStatHelper.cachedGetCRI_RESISTANCE;
				// GetGetter("ACC") reaches this case through index 10, but "acc" or "ACC " with a
				// trailing space finds nothing in the map and gets the zero getter instead.
				case 10:
					if (UnitStatHelper.cachedGetACC == null)
					{
						UnitStatHelper.cachedGetACC = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetACC);
					}
					return UnitStatHelper.cachedGetACC;
				case 11:
					if (UnitStatHelper.cachedGetEVA == null)
					{
						UnitStatHelper.cachedGetEVA = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetEVA);
					}
					return UnitStatHelper.cachedGetEVA;
				case 12:
					if (UnitStatHelper.cachedGetBLK == null)
					{
						UnitStatHelper.cachedGetBLK = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetBLK);
					}
					return UnitStatHelper.cachedGetBLK;
				case 13:
					if (UnitStatHelper.cachedGetPARRY == null)
					{
						UnitStatHelper.cachedGetPARRY = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetPARRY);
					}
					return UnitStatHelper.cachedGetPARRY;
				case 14:
					if (UnitStatHelper.cachedGetRESISTANCE == null)
					{
						UnitStatHelper.cachedGetRESISTANCE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetRESISTANCE);
					}
					return UnitStatHelper.cachedGetRESISTANCE;
				case 15:
					if (UnitStatHelper.cachedGetSKILL_ACC == null)
					{
						UnitStatHelper.cachedGetSKILL_ACC = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetSKILL_ACC);
					}
					return UnitStatHelper.cachedGetSKILL_ACC;
				case 16:
					if (UnitStatHelper.cachedGetHATE_RATE == null)
					{
						UnitStatHelper.cachedGetHATE_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetHATE_RATE);
					}
					return UnitStatHelper.cachedGetHATE_RATE;
				case 17:
					if (UnitStatHelper.cachedGetHP_REGEN == null)
					{
						UnitStatHelper.cachedGetHP_REGEN = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetHP_REGEN);
					}
					return UnitStatHelper.cachedGetHP_REGEN;
				case 18:
					if (UnitStatHelper.cachedGetSUB_MAX_HP_REGEN == null)
					{
						UnitStatHelper.cachedGetSUB_MAX_HP_REGEN = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetSUB_MAX_HP_REGEN);
					}
					return UnitStatHelper.cachedGetSUB_MAX_HP_REGEN;
				case 19:
					if (UnitStatHelper.cachedGetINCREASE_FOOD_GATHERING == null)
					{
						UnitStatHelper.cachedGetINCREASE_FOOD_GATHERING = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetINCREASE_FOOD_GATHERING);
					}
					return UnitStatHelper.cachedGetINCREASE_FOOD_GATHERING;
				case 20:
					if (UnitStatHelper.cachedGetINCREASE_RESOURCE_GATHERING == null)
					{
						UnitStatHelper.cachedGetINCREASE_RESOURCE_GATHERING = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetINCREASE_RESOURCE_GATHERING);
					}
					return UnitStatHelper.cachedGetINCREASE_RESOURCE_GATHERING;
				case 21:
					if (UnitStatHelper.cachedGetFOOD_GATHERING_SPEED == null)
					{
						UnitStatHelper.cachedGetFOOD_GATHERING_SPEED = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetFOOD_GATHERING_SPEED);
					}
					return UnitStatHelper.cachedGetFOOD_GATHERING_SPEED;
				case 22:
					if (UnitStatHelper.cachedGetRESOURCE_GATHERING_SPEED == null)
					{
						UnitStatHelper.cachedGetRESOURCE_GATHERING_SPEED = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetRESOURCE_GATHERING_SPEED);
					}
					return UnitStatHelper.cachedGetRESOURCE_GATHERING_SPEED;
				case 23:
					if (UnitStatHelper.cachedGetMAX_RUNE == null)
					{
						UnitStatHelper.cachedGetMAX_RUNE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetMAX_RUNE);
					}
					return UnitStatHelper.cachedGetMAX_RUNE;
				case 24:
					if (UnitStatHelper.cachedGetCUR_RUNE == null)
					{
						UnitStatHelper.cachedGetCUR_RUNE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetCUR_RUNE);
					}
					return UnitStatHelper.cachedGetCUR_RUNE;
				case 25:
					if (UnitStatHelper.cachedGetIGNORE_HATE == null)
					{
						UnitStatHelper.cachedGetIGNORE_HATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetIGNORE_HATE);
					}
					return UnitStatHelper.cachedGetIGNORE_HATE;
				case 26:
					if (UnitStatHelper.cachedGetSKILL_DMG_RATE == null)
					{
						UnitStatHelper.cachedGetSKILL_DMG_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetSKILL_DMG_RATE);
					}
					return UnitStatHelper.cachedGetSKILL_DMG_RATE;
				case 27:
					if (UnitStatHelper.cachedGetHEAL_BY_DMG_RATE == null)
					{
						UnitStatHelper.cachedGetHEAL_BY_DMG_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetHEAL_BY_DMG_RATE);
					}
					return UnitStatHelper.cachedGetHEAL_BY_DMG_RATE;
				case 28:
					if (UnitStatHelper.cachedGetHEAL_BONUS_RATE == null)
					{
						UnitStatHelper.cachedGetHEAL_BONUS_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetHEAL_BONUS_RATE);
					}
					return UnitStatHelper.cachedGetHEAL_BONUS_RATE;
				case 29:
					if (UnitStatHelper.cachedGetSTIFFEN_RATE == null)
					{
						UnitStatHelper.cachedGetSTIFFEN_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetSTIFFEN_RATE);
					}
					return UnitStatHelper.cachedGetSTIFFEN_RATE;
				case 30:
					if (UnitStatHelper.cachedGetPENETRATION_RATE == null)
					{
						UnitStatHelper.cachedGetPENETRATION_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetPENETRATION_RATE);
					}
					return UnitStatHelper.cachedGetPENETRATION_RATE;
				case 31:
					if (UnitStatHelper.cachedGetTREASURE_CHEST == null)
					{
						UnitStatHelper.cachedGetTREASURE_CHEST = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetTREASURE_CHEST);
					}
					return UnitStatHelper.cachedGetTREASURE_CHEST;
				case 32:
					if (UnitStatHelper.cachedGetNO_DEF_RATE == null)
					{
						UnitStatHelper.cachedGetNO_DEF_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetNO_DEF_RATE);
					}
					return UnitStatHelper.cachedGetNO_DEF_RATE;
				case 33:
					if (UnitStatHelper.cachedGetNO_DEF_RATE_RESISTANCE == null)
					{
						UnitStatHelper.cachedGetNO_DEF_RATE_RESISTANCE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetNO_DEF_RATE_RESISTANCE);
					}
					return UnitStatHelper.cachedGetNO_DEF_RATE_RESISTANCE;
				case 34:
					if (UnitStatHelper.cachedGetPROTECT_RATE == null)
					{
						UnitStatHelper.cachedGetPROTECT_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetPROTECT_RATE);
					}
					return UnitStatHelper.cachedGetPROTECT_RATE;
				case 35:
					if (UnitStatHelper.cachedGetPVP_ATK == null)
					{
						UnitStatHelper.cachedGetPVP_ATK = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetPVP_ATK);
					}
					return UnitStatHelper.cachedGetPVP_ATK;
				case 36:
					if (UnitStatHelper.cachedGetPVP_DEF == null)
					{
						UnitStatHelper.cachedGetPVP_DEF = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetPVP_DEF);
					}
					return UnitStatHelper.cachedGetPVP_DEF;
				case 37:
					if (UnitStatHelper.cachedGetTOWNBATTLE_ATK == null)
					{
						UnitStatHelper.cachedGetTOWNBATTLE_ATK = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetTOWNBATTLE_ATK);
					}
					return UnitStatHelper.cachedGetTOWNBATTLE_ATK;
				case 38:
					if (UnitStatHelper.cachedGetTOWNBATTLE_DEF == null)
					{
						UnitStatHelper.cachedGetTOWNBATTLE_DEF = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetTOWNBATTLE_DEF);
					}
					return UnitStatHelper.cachedGetTOWNBATTLE_DEF;
				// Last case. Adding a stat after it takes a Get/Set pair, two cache fields, an
				// entry in each map and a case here and in GetSetter, plus cases in the three
				// StatType methods if the enum path should reach it.
				case 39:
					if (UnitStatHelper.cachedGetRECEIVE_HEAL_BONUS_RATE == null)
					{
						UnitStatHelper.cachedGetRECEIVE_HEAL_BONUS_RATE = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetRECEIVE_HEAL_BONUS_RATE);
					}
					return UnitStatHelper.cachedGetRECEIVE_HEAL_BONUS_RATE;
				}
			}
		}
		// Fallback for null or unknown names. Callers cannot tell an unknown name from a stat that
		// is really zero.
		if (UnitStatHelper.cachedGetNull == null)
		{
			// Created on the first request that does not resolve, whether the name was null or
			// missing from the map. Later misses return this cached wrapper without building
			// anything.
			UnitStatHelper.cachedGetNull = new MemberGetter<UnitStat, M2Int>(UnitStatHelper.GetNull);
		}
		return UnitStatHelper.cachedGetNull;
	}

	/// <summary>
	/// Returns a setter for the stat field with the given name, following the same name rules as
	/// GetGetter. Null or unmatched names get a setter that does nothing.
	/// </summary>
	public static MemberSetter<UnitStat, M2Int> GetSetter(string memberName)
	{
		// A null name bypasses both the map and the switch and goes straight to the setter that
		// does nothing, just as an unknown name does.
		if (memberName != null)
		{
			Dictionary<string, int> dictionary;
			// Built independently of the getter map. Both maps must list the same names and
			// indices, or a name could read but not write.
			if (UnitStatHelper.setterIndexMap == null)
			{
				dictionary = new Dictionary<string, int>(40);
				dictionary.Add("MAX_HP", 0);
				dictionary.Add("CUR_HP", 1);
				dictionary.Add("ATK", 2);
				dictionary.Add("DEF", 3);
				dictionary.Add("DEF_PENETRATION", 4);
				dictionary.Add("ATK_SPEED", 5);
				dictionary.Add("MV_SPEED", 6);
				dictionary.Add("CRI", 7);
				dictionary.Add("CRI_DMG_RATE", 8);
				dictionary.Add("CRI_RESISTANCE", 9);
				dictionary.Add("ACC", 10);
				dictionary.Add("EVA", 11);
				dictionary.Add("BLK", 12);
				dictionary.Add("PARRY", 13);
				dictionary.Add("RESISTANCE", 14);
				dictionary.Add("SKILL_ACC", 15);
				dictionary.Add("HATE_RATE", 16);
				dictionary.Add("HP_REGEN", 17);
				dictionary.Add("SUB_MAX_HP_REGEN", 18);
				dictionary.Add("INCREASE_FOOD_GATHERING", 19);
				dictionary.Add("INCREASE_RESOURCE_GATHERING", 20);
				dictionary.Add("FOOD_GATHERING_SPEED", 21);
				dictionary.Add("RESOURCE_GATHERING_SPEED", 22);
				dictionary.Add("MAX_RUNE", 23);
				dictionary.Add("CUR_RUNE", 24);
				dictionary.Add("IGNORE_HATE", 25);
				dictionary.Add("SKILL_DMG_RATE", 26);
				dictionary.Add("HEAL_BY_DMG_RATE", 27);
				dictionary.Add("HEAL_BONUS_RATE", 28);
				dictionary.Add("STIFFEN_RATE", 29);
				dictionary.Add("PENETRATION_RATE", 30);
				dictionary.Add("TREASURE_CHEST", 31);
				dictionary.Add("NO_DEF_RATE", 32);
				dictionary.Add("NO_DEF_RATE_RESISTANCE", 33);
				dictionary.Add("PROTECT_RATE", 34);
				dictionary.Add("PVP_ATK", 35);
				dictionary.Add("PVP_DEF", 36);
				dictionary.Add("TOWNBATTLE_ATK", 37);
				dictionary.Add("TOWNBATTLE_DEF", 38);
				dictionary.Add("RECEIVE_HEAL_BONUS_RATE", 39);
				// Assigned only after all 40 Adds succeed, so a duplicate key thrown from Add
				// leaves setterIndexMap null and the next call starts over.
				UnitStatHelper.setterIndexMap = dictionary;
			}
			int num;
			// Index values must match the case labels below. An index with no case falls through
			// to the no-op setter.
			if (UnitStatHelper.setterIndexMap.TryGetValue(memberName, out num))
			{
				// This switch mirrors the one in GetGetter case for case, and each branch caches
				// its wrapper in the matching cachedSet field.
				switch (num)
				{
				case 0:
					if (UnitStatHelper.cachedSetMAX_HP == null)
					{
						// Built on the first request for "MAX_HP". Later requests return this same
						// wrapper, so two callers comparing the setters they got by reference see
						// them as equal.
						UnitStatHelper.cachedSetMAX_HP = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetMAX_HP);
					}
					return UnitStatHelper.cachedSetMAX_HP;
				// Worked trace: GetSetter("CUR_HP") finds 1 and returns cachedSetCUR_HP; calling
				// it with 250 stores 250 in CUR_HP whatever MAX_HP holds.
				case 1:
					if (UnitStatHelper.cachedSetCUR_HP == null)
					{
						UnitStatHelper.cachedSetCUR_HP = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetCUR_HP);
					}
					return UnitStatHelper.cachedSetCUR_HP;
				case 2:
					if (UnitStatHelper.cachedSetATK == null)
					{
						UnitStatHelper.cachedSetATK = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetATK);
					}
					return UnitStatHelper.cachedSetATK;
				// GetSetter("DEF") returns a delegate that, given a unit and 75, stores 75 in DEF.
				// It does not read the previous DEF, so it replaces the value rather than adding
				// to it.
				case 3:
					if (UnitStatHelper.cachedSetDEF == null)
					{
						UnitStatHelper.cachedSetDEF = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetDEF);
					}
					return UnitStatHelper.cachedSetDEF;
				case 4:
					if (UnitStatHelper.cachedSetDEF_PENETRATION == null)
					{
						UnitStatHelper.cachedSetDEF_PENETRATION = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetDEF_PENETRATION);
					}
					return UnitStatHelper.cachedSetDEF_PENETRATION;
				case 5:
					if (UnitStatHelper.cachedSetATK_SPEED == null)
					{
						UnitStatHelper.cachedSetATK_SPEED = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetATK_SPEED);
					}
					return UnitStatHelper.cachedSetATK_SPEED;
				case 6:
					if (UnitStatHelper.cachedSetMV_SPEED == null)
					{
						UnitStatHelper.cachedSetMV_SPEED = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetMV_SPEED);
					}
					return UnitStatHelper.cachedSetMV_SPEED;
				case 7:
					if (UnitStatHelper.cachedSetCRI == null)
					{
						UnitStatHelper.cachedSetCRI = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetCRI);
					}
					return UnitStatHelper.cachedSetCRI;
				case 8:
					if (UnitStatHelper.cachedSetCRI_DMG_RATE == null)
					{
						UnitStatHelper.cachedSetCRI_DMG_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetCRI_DMG_RATE);
					}
					return UnitStatHelper.cachedSetCRI_DMG_RATE;
				case 9:
					if (UnitStatHelper.cachedSetCRI_RESISTANCE == null)
					{
						UnitStatHelper.cachedSetCRI_RESISTANCE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetCRI_RESISTANCE);
					}
					return UnitStatHelper.cachedSetCRI_RESISTANCE;
				case 10:
					if (UnitStatHelper.cachedSetACC == null)
					{
						UnitStatHelper.cachedSetACC = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetACC);
					}
					return UnitStatHelper.cachedSetACC;
				case 11:
					if (UnitStatHelper.cachedSetEVA == null)
					{
						UnitStatHelper.cachedSetEVA = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetEVA);
					}
					return UnitStatHelper.cachedSetEVA;
				case 12:
					if (UnitStatHelper.cachedSetBLK == null)
					{
						UnitStatHelper.cachedSetBLK = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetBLK);
					}
					return UnitStatHelper.cachedSetBLK;
				case 13:
					if (UnitStatHelper.cachedSetPARRY == null)
					{
						UnitStatHelper.cachedSetPARRY = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetPARRY);
					}
					return UnitStatHelper.cachedSetPARRY;
				case 14:
					if (UnitStatHelper.cachedSetRESISTANCE == null)
					{
						UnitStatHelper.cachedSetRESISTANCE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetRESISTANCE);
					}
					return UnitStatHelper.cachedSetRESISTANCE;
				case 15:
					if (UnitStatHelper.cachedSetSKILL_ACC == null)
					{
						UnitStatHelper.cachedSetSKILL_ACC = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetSKILL_ACC);
					}
					return UnitStatHelper.cachedSetSKILL_ACC;
				case 16:
					if (UnitStatHelper.cachedSetHATE_RATE == null)
					{
						UnitStatHelper.cachedSetHATE_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetHATE_RATE);
					}
					return UnitStatHelper.cachedSetHATE_RATE;
				case 17:
					if (UnitStatHelper.cachedSetHP_REGEN == null)
					{
						UnitStatHelper.cachedSetHP_REGEN = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetHP_REGEN);
					}
					return UnitStatHelper.cachedSetHP_REGEN;
				case 18:
					if (UnitStatHelper.cachedSetSUB_MAX_HP_REGEN == null)
					{
						UnitStatHelper.cachedSetSUB_MAX_HP_REGEN = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetSUB_MAX_HP_REGEN);
					}
					return UnitStatHelper.cachedSetSUB_MAX_HP_REGEN;
				case 19:
					if (UnitStatHelper.cachedSetINCREASE_FOOD_GATHERING == null)
					{
						UnitStatHelper.cachedSetINCREASE_FOOD_GATHERING = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetINCREASE_FOOD_GATHERING);
					}
					return UnitStatHelper.cachedSetINCREASE_FOOD_GATHERING;
				case 20:
					if (UnitStatHelper.cachedSetINCREASE_RESOURCE_GATHERING == null)
					{
						UnitStatHelper.cachedSetINCREASE_RESOURCE_GATHERING = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetINCREASE_RESOURCE_GATHERING);
					}
					return UnitStatHelper.cachedSetINCREASE_RESOURCE_GATHERING;
				case 21:
					if (UnitStatHelper.cachedSetFOOD_GATHERING_SPEED == null)
					{
						UnitStatHelper.cachedSetFOOD_GATHERING_SPEED = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetFOOD_GATHERING_SPEED);
					}
					return UnitStatHelper.cachedSetFOOD_GATHERING_SPEED;
				case 22:
					if (UnitStatHelper.cachedSetRESOURCE_GATHERING_SPEED == null)
					{
						UnitStatHelper.cachedSetRESOURCE_GATHERING_SPEED = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetRESOURCE_GATHERING_SPEED);
					}
					return UnitStatHelper.cachedSetRESOURCE_GATHERING_SPEED;
				// The setter returned here writes MAX_RUNE alone. CUR_RUNE is a separate name at
				// index 24 and must be set on its own if it should follow the new maximum.
				case 23:
					if (UnitStatHelper.cachedSetMAX_RUNE == null)
					{
						UnitStatHelper.cachedSetMAX_RUNE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetMAX_RUNE);
					}
					return UnitStatHelper.cachedSetMAX_RUNE;
				case 24:
					if (UnitStatHelper.cachedSetCUR_RUNE == null)
					{
						UnitStatHelper.cachedSetCUR_RUNE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetCUR_RUNE);
					}
					return UnitStatHelper.cachedSetCUR_RUNE;
				case 25:
					if (UnitStatHelper.cachedSetIGNORE_HATE == null)
					{
						UnitStatHelper.cachedSetIGNORE_HATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetIGNORE_HATE);
					}
					return UnitStatHelper.cachedSetIGNORE_HATE;
				case 26:
					if (UnitStatHelper.cachedSetSKILL_DMG_RATE == null)
					{
						UnitStatHelper.cachedSetSKILL_DMG_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetSKILL_DMG_RATE);
					}
					return UnitStatHelper.cachedSetSKILL_DMG_RATE;
				case 27:
					if (UnitStatHelper.cachedSetHEAL_BY_DMG_RATE == null)
					{
						UnitStatHelper.cachedSetHEAL_BY_DMG_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetHEAL_BY_DMG_RATE);
					}
					return UnitStatHelper.cachedSetHEAL_BY_DMG_RATE;
				case 28:
					if (UnitStatHelper.cachedSetHEAL_BONUS_RATE == null)
					{
						UnitStatHelper.cachedSetHEAL_BONUS_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetHEAL_BONUS_RATE);
					}
					return UnitStatHelper.cachedSetHEAL_BONUS_RATE;
				case 29:
					if (UnitStatHelper.cachedSetSTIFFEN_RATE == null)
					{
						UnitStatHelper.cachedSetSTIFFEN_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetSTIFFEN_RATE);
					}
					return UnitStatHelper.cachedSetSTIFFEN_RATE;
				case 30:
					if (UnitStatHelper.cachedSetPENETRATION_RATE == null)
					{
						UnitStatHelper.cachedSetPENETRATION_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetPENETRATION_RATE);
					}
					return UnitStatHelper.cachedSetPENETRATION_RATE;
				case 31:
					if (UnitStatHelper.cachedSetTREASURE_CHEST == null)
					{
						UnitStatHelper.cachedSetTREASURE_CHEST = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetTREASURE_CHEST);
					}
					return UnitStatHelper.cachedSetTREASURE_CHEST;
				case 32:
					if (UnitStatHelper.cachedSetNO_DEF_RATE == null)
					{
						UnitStatHelper.cachedSetNO_DEF_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetNO_DEF_RATE);
					}
					return UnitStatHelper.cachedSetNO_DEF_RATE;
				case 33:
					if (UnitStatHelper.cachedSetNO_DEF_RATE_RESISTANCE == null)
					{
						UnitStatHelper.cachedSetNO_DEF_RATE_RESISTANCE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetNO_DEF_RATE_RESISTANCE);
					}
					return UnitStatHelper.cachedSetNO_DEF_RATE_RESISTANCE;
				case 34:
					if (UnitStatHelper.cachedSetPROTECT_RATE == null)
					{
						UnitStatHelper.cachedSetPROTECT_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetPROTECT_RATE);
					}
					return UnitStatHelper.cachedSetPROTECT_RATE;
				case 35:
					if (UnitStatHelper.cachedSetPVP_ATK == null)
					{
						UnitStatHelper.cachedSetPVP_ATK = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetPVP_ATK);
					}
					return UnitStatHelper.cachedSetPVP_ATK;
				case 36:
					if (UnitStatHelper.cachedSetPVP_DEF == null)
					{
						UnitStatHelper.cachedSetPVP_DEF = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetPVP_DEF);
					}
					return UnitStatHelper.cachedSetPVP_DEF;
				case 37:
					if (UnitStatHelper.cachedSetTOWNBATTLE_ATK == null)
					{
						UnitStatHelper.cachedSetTOWNBATTLE_ATK = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetTOWNBATTLE_ATK);
					}
					return UnitStatHelper.cachedSetTOWNBATTLE_ATK;
				case 38:
					if (UnitStatHelper.cachedSetTOWNBATTLE_DEF == null)
					{
						UnitStatHelper.cachedSetTOWNBATTLE_DEF = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetTOWNBATTLE_DEF);
					}
					return UnitStatHelper.cachedSetTOWNBATTLE_DEF;
				// RECEIVE_HEAL_BONUS_RATE again comes last, matching index 39 in the setter map.
				case 39:
					if (UnitStatHelper.cachedSetRECEIVE_HEAL_BONUS_RATE == null)
					{
						UnitStatHelper.cachedSetRECEIVE_HEAL_BONUS_RATE = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetRECEIVE_HEAL_BONUS_RATE);
					}
					return UnitStatHelper.cachedSetRECEIVE_HEAL_BONUS_RATE;
				}
			}
		}
		// Fallback for null or unknown names. Values written through it are dropped without any
		// log.
		if (UnitStatHelper.cachedSetNull == null)
		{
			// Created once. Each later miss returns this same delegate, so a bad name costs only
			// the lookup.
			UnitStatHelper.cachedSetNull = new MemberSetter<UnitStat, M2Int>(UnitStatHelper.SetNull);
		}
		return UnitStatHelper.cachedSetNull;
	}

	/// <summary>
	/// Reads a stat as a plain int, selected by stat type. Types with no case here log an error and
	/// return 0, so a missing case looks the same as a zero stat.
	/// </summary>
	public static int GetValue(this UnitStat stat, SytaVia.StatType type)
	{
		// Dispatch uses the enum value alone and never consults the name maps or the delegate
		// caches, so the two paths stay independent of each other.
		switch (type)
		{
		// Thirty-eight types have a case here. No case names PENETRATION_RATE or PROTECT_RATE, so
		// those fields cannot be read through this method.
		case SytaVia.StatType.MAX_HP:
			// The explicit int conversion on M2Int produces the returned number, and every case
			// below uses the same conversion.
			return (int)stat.MAX_HP;
		case SytaVia.StatType.CUR_HP:
			return (int)stat.CUR_HP;
		case SytaVia.StatType.ATK:
			return (int)stat.ATK;
		case SytaVia.StatType.DEF:
			return (int)stat.DEF;
		case SytaVia.StatType.DEF_PENETRATION:
			return (int)stat.DEF_PENETRATION;
		case SytaVia.StatType.ATK_SPEED:
			return (int)stat.ATK_SPEED;
		case SytaVia.StatType.MV_SPEED:
			return (int)stat.MV_SPEED;
		case SytaVia.StatType.CRI:
			return (int)stat.CRI;
		case SytaVia.StatType.CRI_DMG_RATE:
			return (int)stat.CRI_DMG_RATE;
		case SytaVia.StatType.CRI_RESISTANCE:
			return (int)stat.CRI_RESISTANCE;
		case SytaVia.StatType.ACC:
			return (int)stat.ACC;
		case SytaVia.StatType.EVA:
			return (int)stat.EVA;
		case SytaVia.StatType.BLK:
			return (int)stat.BLK;
		case SytaVia.StatType.PARRY:
			return (int)stat.PARRY;
		case SytaVia.StatType.RESISTANCE:
			return (int)stat.RESISTANCE;
		case SytaVia.StatType.SKILL_ACC:
			return (int)stat.SKILL_ACC;
		case SytaVia.StatType.HATE_RATE:
			return (int)stat.HATE_RATE;
		case SytaVia.StatType.HP_REGEN:
			return (int)stat.HP_REGEN;
		case SytaVia.StatType.SUB_MAX_HP_REGEN:
			return (int)stat.SUB_MAX_HP_REGEN;
		case SytaVia.StatType.INCREASE_FOOD_GATHERING:
			return (int)stat.INCREASE_FOOD_GATHERING;
		case SytaVia.StatType.INCREASE_RESOURCE_GATHERING:
			return (int)stat.INCREASE_RESOURCE_GATHERING;
		case SytaVia.StatType.FOOD_GATHERING_SPEED:
			return (int)stat.FOOD_GATHERING_SPEED;
		case SytaVia.StatType.RESOURCE_GATHERING_SPEED:
			return (int)stat.RESOURCE_GATHERING_SPEED;
		case SytaVia.StatType.MAX_RUNE:
			return (int)stat.MAX_RUNE;
		case SytaVia.StatType.CUR_RUNE:
			return (int)stat.CUR_RUNE;
		case SytaVia.StatType.IGNORE_HATE:
			return (int)stat.IGNORE_HATE;
		case SytaVia.StatType.SKILL_DMG_RATE:
			return (int)stat.SKILL_DMG_RATE;
		case SytaVia.StatType.HEAL_BY_DMG_RATE:
			return (int)stat.HEAL_BY_DMG_RATE;
		case SytaVia.StatType.HEAL_BONUS_RATE:
			return (int)stat.HEAL_BONUS_RATE;
		case SytaVia.StatType.RECEIVE_HEAL_BONUS_RATE:
			// RECEIVE_HEAL_BONUS_RATE comes right after HEAL_BONUS_RATE here, as in UnitStat,
			// whereas the name maps give it the last index.
			return (int)stat.RECEIVE_HEAL_BONUS_RATE;
		case SytaVia.StatType.STIFFEN_RATE:
			return (int)stat.STIFFEN_RATE;
		case SytaVia.StatType.TREASURE_CHEST:
			return (int)stat.TREASURE_CHEST;
		case SytaVia.StatType.NO_DEF_RATE:
			return (int)stat.NO_DEF_RATE;
		case SytaVia.StatType.NO_DEF_RATE_RESISTANCE:
			return (int)stat.NO_DEF_RATE_RESISTANCE;
		case SytaVia.StatType.PVP_ATK:
			return (int)stat.PVP_ATK;
		case SytaVia.StatType.PVP_DEF:
			return (int)stat.PVP_DEF;
		case SytaVia.StatType.TOWNBATTLE_ATK:
			return (int)stat.TOWNBATTLE_ATK;
		case SytaVia.StatType.TOWNBATTLE_DEF:
			return (int)stat.TOWNBATTLE_DEF;
		// Any type not listed above lands here, logs once per call, and yields 0.
		default:
			// The default branch never touches stat, so calling GetValue on a null UnitStat with
			// an unlisted type logs and returns 0 without throwing, while a listed type throws on
			// the field access. The type is formatted into the message through {0}.
			Debug.LogErrorFormat("정의 되지 않은 StatType( {0} ) 입니다.", new object[]
			{
				type
			});
			// Because 0 is returned, an unlisted type adds nothing when a caller sums GetValue
			// results over several types.
			return 0;
		}
	}

	/// <summary>
	/// Overwrites one stat with the given value, selected by stat type. It applies no clamping, so
	/// CUR_HP can be set above MAX_HP or below zero.
	/// </summary>
	public static void SetValue(this UnitStat stat, SytaVia.StatType type, int value)
	{
		// Each case converts value with the explicit int-to-M2Int conversion and replaces the
		// field, discarding the old value; AddValue, by contrast, reads the field first.
		switch (type)
		{
		case SytaVia.StatType.MAX_HP:
			// MAX_HP and CUR_HP are written independently: SetValue(MAX_HP, 200) on a unit at
			// 300/400 gives 300/200.
			stat.MAX_HP = (M2Int)value;
			break;
		case SytaVia.StatType.CUR_HP:
			stat.CUR_HP = (M2Int)value;
			break;
		case SytaVia.StatType.ATK:
			stat.ATK = (M2Int)value;
			break;
		case SytaVia.StatType.DEF:
			stat.DEF = (M2Int)value;
			break;
		case SytaVia.StatType.DEF_PENETRATION:
			stat.DEF_PENETRATION = (M2Int)value;
			break;
		case SytaVia.StatType.ATK_SPEED:
			stat.ATK_SPEED = (M2Int)value;
			break;
		case SytaVia.StatType.MV_SPEED:
			stat.MV_SPEED = (M2Int)value;
			break;
		case SytaVia.StatType.CRI:
			stat.CRI = (M2Int)value;
			break;
		case SytaVia.StatType.CRI_DMG_RATE:
			stat.CRI_DMG_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.CRI_RESISTANCE:
			stat.CRI_RESISTANCE = (M2Int)value;
			break;
		case SytaVia.StatType.ACC:
			stat.ACC = (M2Int)value;
			break;
		case SytaVia.StatType.EVA:
			stat.EVA = (M2Int)value;
			break;
		case SytaVia.StatType.BLK:
			stat.BLK = (M2Int)value;
			break;
		case SytaVia.StatType.PARRY:
			stat.PARRY = (M2Int)value;
			break;
		case SytaVia.StatType.RESISTANCE:
			stat.RESISTANCE = (M2Int)value;
			break;
		case SytaVia.StatType.SKILL_ACC:
			// SKILL_ACC can be raised here, but the next Clear or SetAllStat call on the unit
			// resets it to zero whatever amount is passed.
			stat.SKILL_ACC = (M2Int)value;
			break;
		case SytaVia.StatType.HATE_RATE:
			stat.HATE_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.HP_REGEN:
			stat.HP_REGEN = (M2Int)value;
			break;
		case SytaVia.StatType.SUB_MAX_HP_REGEN:
			stat.SUB_MAX_HP_REGEN = (M2Int)value;
			break;
		case SytaVia.StatType.INCREASE_FOOD_GATHERING:
			stat.INCREASE_FOOD_GATHERING = (M2Int)value;
			break;
		case SytaVia.StatType.INCREASE_RESOURCE_GATHERING:
			stat.INCREASE_RESOURCE_GATHERING = (M2Int)value;
			break;
		case SytaVia.StatType.FOOD_GATHERING_SPEED:
			stat.FOOD_GATHERING_SPEED = (M2Int)value;
			break;
		case SytaVia.StatType.RESOURCE_GATHERING_SPEED:
			stat.RESOURCE_GATHERING_SPEED = (M2Int)value;
			break;
		case SytaVia.StatType.MAX_RUNE:
			// MAX_RUNE and CUR_RUNE are separate cases, so a unit at 4 of 4 runes given
			// SetValue(MAX_RUNE, 2) holds 4 of 2 until CUR_RUNE is set as well.
			stat.MAX_RUNE = (M2Int)value;
			break;
		case SytaVia.StatType.CUR_RUNE:
			stat.CUR_RUNE = (M2Int)value;
			break;
		case SytaVia.StatType.IGNORE_HATE:
			stat.IGNORE_HATE = (M2Int)value;
			break;
		case SytaVia.StatType.SKILL_DMG_RATE:
			stat.SKILL_DMG_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.HEAL_BY_DMG_RATE:
			stat.HEAL_BY_DMG_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.HEAL_BONUS_RATE:
			stat.HEAL_BONUS_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.RECEIVE_HEAL_BONUS_RATE:
			stat.RECEIVE_HEAL_BONUS_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.STIFFEN_RATE:
			stat.STIFFEN_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.TREASURE_CHEST:
			stat.TREASURE_CHEST = (M2Int)value;
			break;
		case SytaVia.StatType.NO_DEF_RATE:
			stat.NO_DEF_RATE = (M2Int)value;
			break;
		case SytaVia.StatType.NO_DEF_RATE_RESISTANCE:
			stat.NO_DEF_RATE_RESISTANCE = (M2Int)value;
			break;
		case SytaVia.StatType.PVP_ATK:
			stat.PVP_ATK = (M2Int)value;
			break;
		case SytaVia.StatType.PVP_DEF:
			stat.PVP_DEF = (M2Int)value;
			break;
		case SytaVia.StatType.TOWNBATTLE_ATK:
			stat.TOWNBATTLE_ATK = (M2Int)value;
			break;
		case SytaVia.StatType.TOWNBATTLE_DEF:
			stat.TOWNBATTLE_DEF = (M2Int)value;
			break;
		// Unlisted types are logged and the unit is left unchanged.
		default:
			// As in GetValue, the default branch never uses stat, so a null unit with an unlisted
			// type only logs and does not throw.
			Debug.LogErrorFormat("정의 되지 않은 StatType( {0} ) 입니다.", new object[]
			{
				type
			});
			break;
		}
	}

	/// <summary>
	/// Adds a signed delta to one stat. A negative value subtracts: MAX_HP 1000 with value -250
	/// becomes 750. The sum is plain int arithmetic, so in the default unchecked context it wraps
	/// on overflow rather than saturating, and nothing is clamped.
	/// </summary>
	public static void AddValue(this UnitStat stat, SytaVia.StatType type, int value)
	{
		// Every case reads the current field, adds value and stores the result. Two calls with +10
		// therefore raise a stat by 20, whereas two SetValue calls with 10 leave it at 10. A value
		// of 0 still rewrites the field with its own int value.
		switch (type)
		{
		case SytaVia.StatType.MAX_HP:
			// Reads through the int conversion, adds, then converts back. Any conversion M2Int
			// applies therefore runs on both the read and the write.
			stat.MAX_HP = (M2Int)((int)stat.MAX_HP + value);
			break;
		case SytaVia.StatType.CUR_HP:
			// CUR_HP is not bounded: 100 plus -150 stores -50, and 900 plus 300 against a MAX_HP
			// of 1000 stores 1200.
			stat.CUR_HP = (M2Int)((int)stat.CUR_HP + value);
			break;
		case SytaVia.StatType.ATK:
			// AddValue(ATK, 15) on an ATK of 100 stores 115, and a second call with -15 brings it
			// back to 100, since nothing is clamped between the steps.
			stat.ATK = (M2Int)((int)stat.ATK + value);
			break;
		case SytaVia.StatType.DEF:
			stat.DEF = (M2Int)((int)stat.DEF + value);
			break;
		case SytaVia.StatType.DEF_PENETRATION:
			stat.DEF_PENETRATION = (M2Int)((int)stat.DEF_PENETRATION + value);
			break;
		case SytaVia.StatType.ATK_SPEED:
			stat.ATK_SPEED = (M2Int)((int)stat.ATK_SPEED + value);
			break;
		case SytaVia.StatType.MV_SPEED:
			stat.MV_SPEED = (M2Int)((int)stat.MV_SPEED + value);
			break;
		case SytaVia.StatType.CRI:
			stat.CRI = (M2Int)((int)stat.CRI + value);
			break;
		case SytaVia.StatType.CRI_DMG_RATE:
			stat.CRI_DMG_RATE = (M2Int)((int)stat.CRI_DMG_RATE + value);
			break;
		case SytaVia.StatType.CRI_RESISTANCE:
			stat.CRI_RESISTANCE = (M2Int)((int)stat.CRI_RESISTANCE + value);
			break;
		case SytaVia.StatType.ACC:
			stat.ACC = (M2Int)((int)stat.ACC + value);
			break;
		case SytaVia.StatType.EVA:
			stat.EVA = (M2Int)((int)stat.EVA + value);
			break;
		case SytaVia.StatType.BLK:
			stat.BLK = (M2Int)((int)stat.BLK + value);
			break;
		case SytaVia.StatType.PARRY:
			stat.PARRY = (M2Int)((int)stat.PARRY + value);
			break;
		case SytaVia.StatType.RESISTANCE:
			stat.RESISTANCE = (M2Int)((int)stat.RESISTANCE + value);
			break;
		case SytaVia.StatType.SKILL_ACC:
			stat.SKILL_ACC = (M2Int)((int)stat.SKILL_ACC + value);
			break;
		case SytaVia.StatType.HATE_RATE:
			stat.HATE_RATE = (M2Int)((int)stat.HATE_RATE + value);
			break;
		case SytaVia.StatType.HP_REGEN:
			stat.HP_REGEN = (M2Int)((int)stat.HP_REGEN + value);
			break;
		case SytaVia.StatType.SUB_MAX_HP_REGEN:
			stat.SUB_MAX_HP_REGEN = (M2Int)((int)stat.SUB_MAX_HP_REGEN + value);
			break;
		case SytaVia.StatType.INCREASE_FOOD_GATHERING:
			stat.INCREASE_FOOD_GATHERING = (M2Int)((int)stat.INCREASE_FOOD_GATHERING + value);
			break;
		case SytaVia.StatType.INCREASE_RESOURCE_GATHERING:
			stat.INCREASE_RESOURCE_GATHERING = (M2Int)((int)stat.INCREASE_RESOURCE_GATHERING + value);
			break;
		case SytaVia.StatType.FOOD_GATHERING_SPEED:
			stat.FOOD_GATHERING_SPEED = (M2Int)((int)stat.FOOD_GATHERING_SPEED + value);
			break;
		case SytaVia.StatType.RESOURCE_GATHERING_SPEED:
			stat.RESOURCE_GATHERING_SPEED = (M2Int)((int)stat.RESOURCE_GATHERING_SPEED + value);
			break;
		case SytaVia.StatType.MAX_RUNE:
			// Raising MAX_RUNE by 2 from 3 gives 5 but leaves CUR_RUNE as it is; callers who want
			// the extra runes filled must add to CUR_RUNE separately.
			stat.MAX_RUNE = (M2Int)((int)stat.MAX_RUNE + value);
			break;
		case SytaVia.StatType.CUR_RUNE:
			stat.CUR_RUNE = (M2Int)((int)stat.CUR_RUNE + value);
			break;
		case SytaVia.StatType.IGNORE_HATE:
			stat.IGNORE_HATE = (M2Int)((int)stat.IGNORE_HATE + value);
			break;
		case SytaVia.StatType.SKILL_DMG_RATE:
			stat.SKILL_DMG_RATE = (M2Int)((int)stat.SKILL_DMG_RATE + value);
			break;
		case SytaVia.StatType.HEAL_BY_DMG_RATE:
			stat.HEAL_BY_DMG_RATE = (M2Int)((int)stat.HEAL_BY_DMG_RATE + value);
			break;
		case SytaVia.StatType.HEAL_BONUS_RATE:
			stat.HEAL_BONUS_RATE = (M2Int)((int)stat.HEAL_BONUS_RATE + value);
			break;
		case SytaVia.StatType.RECEIVE_HEAL_BONUS_RATE:
			stat.RECEIVE_HEAL_BONUS_RATE = (M2Int)((int)stat.RECEIVE_HEAL_BONUS_RATE + value);
			break;
		case SytaVia.StatType.STIFFEN_RATE:
			stat.STIFFEN_RATE = (M2Int)((int)stat.STIFFEN_RATE + value);
			break;
		case SytaVia.StatType.TREASURE_CHEST:
			stat.TREASURE_CHEST = (M2Int)((int)stat.TREASURE_CHEST + value);
			break;
		case SytaVia.StatType.NO_DEF_RATE:
			stat.NO_DEF_RATE = (M2Int)((int)stat.NO_DEF_RATE + value);
			break;
		case SytaVia.StatType.NO_DEF_RATE_RESISTANCE:
			stat.NO_DEF_RATE_RESISTANCE = (M2Int)((int)stat.NO_DEF_RATE_RESISTANCE + value);
			break;
		case SytaVia.StatType.PVP_ATK:
			stat.PVP_ATK = (M2Int)((int)stat.PVP_ATK + value);
			break;
		case SytaVia.StatType.PVP_DEF:
			stat.PVP_DEF = (M2Int)((int)stat.PVP_DEF + value);
			break;
		case SytaVia.StatType.TOWNBATTLE_ATK:
			stat.TOWNBATTLE_ATK = (M2Int)((int)stat.TOWNBATTLE_ATK + value);
			break;
		case SytaVia.StatType.TOWNBATTLE_DEF:
			stat.TOWNBATTLE_DEF = (M2Int)((int)stat.TOWNBATTLE_DEF + value);
			break;
		// Unlisted types are logged and the stat is not changed. The delta is lost.
		default:
			// The log text is the same as in GetValue and SetValue, so the message alone does not
			// show which of the three methods met the unlisted type.
			Debug.LogErrorFormat("정의 되지 않은 StatType( {0} ) 입니다.", new object[]
			{
				type
			});
			break;
		}
	}
}
