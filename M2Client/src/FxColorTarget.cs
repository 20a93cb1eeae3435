/// <summary>
/// Targets for an effect color: Character, Wing, All, or Body at 3.
/// </summary>
public enum FxColorTarget
{
	Character,
	Wing,
	All,
	Body = 3,
}
