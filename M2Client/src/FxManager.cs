/// <summary>
/// Declares an empty class that has only a parameterless constructor and no members.
/// </summary>
public class FxManager
{
	public FxManager() {}
}
