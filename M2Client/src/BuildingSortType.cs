/// <summary>
/// Building categories for sorting, from TOWN_HALL at 0 to TEMPLE at 8.
/// </summary>
public enum BuildingSortType
{
	TOWN_HALL,
	INN,
	PROBE,
	MARKET,
	TRADER,
	ARMORY,
	WORKSHOP,
	MAGICTOWER,
	TEMPLE,
}
