/// <summary>
/// Fade transitions: black to screen, screen to black, or both in turn.
/// </summary>
public enum FadeType
{
	BLACK_TO_SCREEN,
	SCREEN_TO_BLACK,
	SCREEN_TO_BLACK_TO_SCREEN,
}
