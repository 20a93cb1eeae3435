/// <summary>
/// Two CSV prefix sections, with NAME at 0 and ID at 1.
/// </summary>
public enum CSVPrefixSection
{
	NAME,
	ID,
}
