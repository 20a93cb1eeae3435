using UnityEngine;

public interface ISound
{
    /// <summary>
    /// 사용할 사운드들을 미리 불러오는 함수
    /// </summary>
    void PreloadSound();
}
