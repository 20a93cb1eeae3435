/// <summary>
/// Modes for a disabled area; None is the zero default.
/// </summary>
public enum DisableAreaType
{
	None,
	Inherit,
	Black,
	Transparent,

}
