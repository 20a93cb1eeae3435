using UnityEngine;

public abstract class BaseAction
{
    /// <summary>
    /// When true, the action stays queued for repeated runs; RewardAction uses it to show its
    /// queued pages one after another.
    /// </summary>
    public virtual bool IsReaeat
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// 액션 진행 조건 확인
    /// false 리턴 시 다음 액션으로
    /// </summary>
    public abstract bool CanPlayAction();

    /// <summary>
    /// 액션 내용 정의
    /// </summary>
    public abstract void Action();

    /// <summary>
    /// 다음 액션으로 조건계산 전 완료 체크
    /// false 리턴 시 액션 완료 대기
    /// true 리턴하면 액션 쌓이는 구조
    /// </summary>
    public abstract bool IsComplete();

    /// <summary>
    /// 액션 대기 오브젝트
    /// </summary>
    public abstract GameObject GetActionPageObject();
}
