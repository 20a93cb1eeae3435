/// <summary>
/// Queue places a request can ask for when it is sent (the order argument of the session
/// controllers' Send): NONE (-1) queues it after the others.
/// </summary>
public static class RequestIdentifier
{
	public const int NONE = -1;
}
