/// <summary>
/// Fixed symbols the UI writes between or beside values: ARROW between a value and what it
/// becomes (as GUIHelper writes "a ▶ b"), the drop arrows beside a value that rises or falls.
/// </summary>
public static class GUIString
{
	public const string ARROW = "▶";
	public const string ARROW_DROP_UP = "▲";
	public const string ARROW_DROP_DOWN = "▼";
}
