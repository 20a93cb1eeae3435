/// <summary>
/// Fixed connection endpoints for the game and chat servers: each getter returns the same literal
/// on every call, and the chat port is a compile-time constant.
/// </summary>
public static class M2ServerConfig
{
	public static string GameServerIP
	{
		get
		{
			string result;
			result = "203.0.113.10";
			return result;
		}
	}

	public static int GameServerPort
	{
		get
		{
			int result;
			result = 20060;
			return result;
		}
	}

	public const int ChatServerPort = 20500;

	public static string ChatServerIP
	{
		get
		{
			string result;
			result = "203.0.113.10";
			return result;
		}
	}
}
