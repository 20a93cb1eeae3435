/// <summary>
/// Sort keys for damage statistics, from AttackDamage at 0 to EnemyPC at 9.
/// </summary>
public enum DamegeSortType
{
	AttackDamage,
	RecvDamage,
	Heal,
	RecvHeal,
	EvadeCount,
	ParryDamage,
	BlockDamage,
	PC,
	NPC,
	EnemyPC,
}
