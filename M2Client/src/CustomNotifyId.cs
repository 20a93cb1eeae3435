/// <summary>
/// Custom notification ids; NONE is zero and SKIP_TUTORIAL_DIALOG is one.
/// </summary>
public enum CustomNotifyId
{
	NONE,
	SKIP_TUTORIAL_DIALOG,
}
