using M2;
public interface IGrade
{
    // flag이거나 이펙적인 등급 계산에 쓰임.
    M2Int GetGrade();
    /// <summary>
    /// The base grade is kept apart from GetGrade, so the two values may differ.
    /// </summary>
    M2Int GetBaseGrade();

    // UI 출력용 등급 계산에 쓰임.
    bool IsEqualColor();
}
