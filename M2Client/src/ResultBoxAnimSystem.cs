using UnityEngine;

/// <summary>
/// 애니메이션의 기본 기능을 제공
/// 개체 별로 존재하는 애니메이션 클립과 속한 컨트롤러를 관리하며 기본 기능을 제공한다.
/// </summary>
public class ResultBoxAnimSystem : EtcAnimSystem
{
    public void Openning()
    {
        // Trigger names must match the parameters in the assigned controller.
        SetTrigger("Openning");
    }

    public void Open()
    {
        SetTrigger("Open");
    }

    public void Close()
    {
        // Stops playback only; no trigger is set or reset.
        mAnimator.StopPlayback();
    }
}
