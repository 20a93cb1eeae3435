/// <summary>
/// The values are set explicitly and grouped by tens: tickets and gacha from 0, buildings from 20,
/// production from 40, land from 60 and battle from 80.
/// </summary>
public enum LocalPushType
{
    /// <summary>
    /// default = 9, 14
    /// </summary>
    FreeGacha = 0,

    /// <summary>
    /// default = 8
    /// </summary>
    FilledApTicket = 1,

    /// <summary>
    /// default = 20
    /// </summary>
    FilledPVP1Ticket = 2,

    /// <summary>
    /// default = 20
    /// </summary>
    FilledPVP3Ticket = 3,

    /// <summary>
    /// 건물 건설 완료 알림 (10)
    /// </summary>
    CompleteBuilding = 20,

    /// <summary>
    /// 건물 수색 완료 알림 (10)
    /// </summary>
    CompleteBuildingSearch = 21,

    /// <summary>
    /// 건물 기본 생산 완료 알림 (10)
    /// </summary>
    CompleteBuildingProduce = 40,

    /// <summary>
    /// 땅 생산 완료 알림 (10)
    /// </summary>
    CompleteLandProduct = 60,

    /// <summary>
    /// 장치 배치 완료 알림 (10)
    /// </summary>
    EndOfflineBattle = 80,
}
