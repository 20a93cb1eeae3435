/// <summary>
/// Storage kinds for a building function; NONE is the zero default.
/// </summary>
public enum BuildingFunction_StorageType
{
	NONE,
	BUILDING,
	OUTPOST,
}
