/// <summary>
/// Dialog kinds with values 0 to 4; NORMAL is the zero default.
/// </summary>
public enum DialogType
{
	NORMAL = 0,
	ERROR,
	System = 2,
	DIALOG_STANDARD = 3,
	DIALOG_NOTICE = 4,
}
