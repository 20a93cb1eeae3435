namespace SytaVia
{
	/// <summary>
	/// A random generator type that the game-server serializer knows (key 1058). Nothing in this
	/// source draws from it and the serializers carry no state for it, so it holds no members.
	/// </summary>
	public class MersenneTwister
	{
	}
}
