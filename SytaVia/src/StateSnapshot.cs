/*
 * Holds one object's combat stats as plain integers, from max HP and regeneration through attack,
 * defense, penetration, critical, accuracy, evasion, block, parry and resistances to skill, heal,
 * PvP and town-battle modifiers, plus a shield-equipped flag.
 */
namespace SytaVia
{
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StateSnapshot
	{
		public int MAX_HP;
		public int HP_REGEN;
		public int ATK;
		public int DEF;
		public int DEF_PENETRATION;
		public int ATK_SPEED;
		public int CRI;
		public int CRI_DMG_RATE; // fixed 10,000
		public int ACC;
		public int EVA;
		public int BLK;
		public int PARRY;
		public int RESISTANCE;
		public int CRI_RESISTANCE;
		public int SKILL_ACC;
		public int ATK_RND;
		public int SKILL_DMG_RATE;
		public int HEAL_BONUS_RATE;
		public int RECEIVE_HEAL_BONUS_RATE;
		public int PVP_ATK;
		public int PVP_DEF;
		public int TOWNBATTLE_ATK;
		public int TOWNBATTLE_DEF;

		public int NO_DEF_RATE;
		public int NO_DEF_RATE_RESISTANCE;

		public bool IsShiledEquipped;	//	is shiled equipped? (build effect)
	}
}
