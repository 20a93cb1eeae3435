/// <summary>
/// ALL is its own value 2, not a combination of the other two.
/// </summary>
public enum GatheringSearchType
{
	POSSIBLE_HARVEST,	// 수집 가능 자원
	IMPOSSIBLE_HARVEST,	// 수집 과정을 거쳐야하는 자원
	ALL,
}
