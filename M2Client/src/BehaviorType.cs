/// <summary>
/// Character behavior kinds, numbered from NONE at 0 to DEATH at 12.
/// </summary>
public enum BehaviorType
{
	NONE,
	IDLE,
	MOVE_POSITION,
	MOVE_TARGET,
	MOVE_TARGET_FAR,
	MOVE_HARVEST,
	MOVE_AI_PATH,
	ATTACK_TARGET,
	HEAL_TARGET,
	DASH_TARGET,
	HARVEST,
	DISABLE_ACITON,
	DEATH,
}
