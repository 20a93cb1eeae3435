using UnityEngine;

/// <summary>
/// 애니메이션의 기본 기능을 제공
/// 개체 별로 존재하는 애니메이션 클립과 속한 컨트롤러를 관리하며 기본 기능을 제공한다.
/// </summary>
public class EnvironmentAnimationSystem : EtcAnimSystem
{
    /// <summary>
    /// Trigger names must match the parameters in the assigned controller.
    /// </summary>
    public void Spawn()
    {
        SetTrigger("Spawn");
    }

    public void Death()
    {
        SetTrigger("Death");
    }

    public void Hit()
    {
        SetTrigger("Hit");
    }
}
