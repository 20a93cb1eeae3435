public interface ITrigger
{
    /// <summary>
    /// 체크 후 실행
    /// </summary>
    void Execute();

    /// <summary>
    /// 트리거 종료 처리
    /// </summary>
    void OnFinishTrigger();

    bool IsComplete();              // 완료
    bool IsTimePause();             // 체크 타임 일시정지. Script에서 카운트 처리시 멈추기
    bool IsSkipable();              // 스킵 가능
    bool IsValid();                 // 유효성 검사.
    /// <summary>
    /// Returns true when the given trigger was merged into this one.
    /// </summary>
    bool MergeTrigger(ITrigger trigger);    // 트리거 합침
}

public interface ITriggerCustomErrorMessage
{
    string GetErrorString();
}
