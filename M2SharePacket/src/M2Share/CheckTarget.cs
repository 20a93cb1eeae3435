/*
 * Defines a plain enum with three targets: GAME, CENTRAL and CHAT.
 */
namespace M2Share
{
	/// <summary>
	/// Members take the implicit values 0, 1 and 2 in declaration order.
	/// </summary>
	public enum CheckTarget
	{
		GAME,
		CENTRAL,
		CHAT,
	}
}
