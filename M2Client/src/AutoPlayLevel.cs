/// <summary>
/// Auto-play modes MANUAL 0 to FULL_AUTO 2, with NONE at -1 and ENEMY and NORMAL at 3 and 4.
/// </summary>
public enum AutoPlayLevel
{
	MANUAL,
	SEMI_AUTO,
	FULL_AUTO,
	NONE = -1,
	ENEMY = 3,
	NORMAL = 4,
}
