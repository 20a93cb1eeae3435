/// <summary>
/// REAR is 0, so an unset summon location reads as REAR.
/// </summary>
public enum AISummonLocation
{
    REAR,
    FRONT,
}

public enum AITargetChangeType
{
    LOWEST_HP, // 낮은 체력의 타겟으로 변경
    CLOSEST_TARGET, // 가장 가까운 타겟으로 변경
    LOWEST_DEGREE, // 낮은 각도의 타겟으로 변경
    NO_ATTACK, // 타겟 교체 불가	
    HIGHEST_ATTACK = 4,
    DISTANCE = 5,
}
