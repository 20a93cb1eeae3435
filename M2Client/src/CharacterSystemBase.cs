using UnityEngine;

/// <summary>
/// 인게임 캐릭터(M2Character)의 기본 동작을 하는 컴포넌트(ex M2Trasform, M2Animation,..)
/// 모두 이 클래스에서 파생된다.
/// 즉 M2Character(싱글톤캐릭터)에서 아래것들로 기능이 나뉘어 있다.
/// 작은 기능단위로 컴포넌트 나우어 있으므로 필요한 기능만 가진 오브젝트들을 쉽게 만들 수 있다.
/// </summary>
public abstract class CharacterSystemBase : MonoBehaviour
{
    /// <summary>
    /// Cached Transform, set only in InitComponent, so it stays null until a subclass or owner
    /// calls that.
    /// </summary>
    [System.NonSerialized]
    public Transform Tm;

    virtual public void InitComponent()
    {
        Tm = transform;
    }
}
