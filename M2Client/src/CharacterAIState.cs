/// <summary>
/// AI states MANUAL 0 to RETREAT 8, NONE -1, then INVALID, BATTLE and EMOTION at 9 to 11.
/// </summary>
public enum CharacterAIState
{
	MANUAL,
	IDLE,
	COMBAT,
	DEATH,
	HARVEST,
	SPAWN,
	DESPAWN,
	ASSEMBLE,
	RETREAT,
	NONE = -1,
	INVALID = 9,
	BATTLE = 10,
	EMOTION = 11,
}
