/// <summary>
/// NORMAL is 0, so a default-initialised dialog type is NORMAL.
/// </summary>
public enum DialogType
{
	NORMAL = 0,
	ERROR,
}
