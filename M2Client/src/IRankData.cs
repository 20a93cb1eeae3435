using UnityEngine;
using M2;

/// <summary>
/// 순위표시 아이템이라면 상속받기
/// </summary>
public interface IRankData
{
    /// <summary>
    /// The rank is an M2Int instead of a plain int, so implementers must keep that type.
    /// </summary>
    M2Int Rank { get; }
}
