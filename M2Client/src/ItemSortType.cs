/// <summary>
/// 아이템 정렬 타입
/// </summary>
public enum ItemSortType
{
    /// <summary>
    /// Each entry with the _R suffix is the reverse order of the entry before it.
    /// </summary>
    Grade,          // 높은 등급
    Grade_R,
    Amount,         // 개별 개수
    Amount_R,
    ItemTableId,    // 덱갯수
    AlbumIndex,     // 도감 등록여부
	Possession,		// 소유갯수 상시
}
