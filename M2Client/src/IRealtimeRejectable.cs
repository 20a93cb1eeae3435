/// <summary>
/// 거절 가능한 PvP 대결 정보 인터페이스
/// </summary>
public interface IRealtimeRejectable
{
    /// <summary>
    /// Returns the pc id of the player who sent the invite, so the match can be rejected by that
    /// id.
    /// </summary>
    long GetInviteOwnerPcId();
}
