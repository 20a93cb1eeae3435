/// <summary>
/// Grade of a stage's enemies; the value is the index into a stage's POWER list.
/// </summary>
public enum EnemyGrade {
    NORMAL = 0,
    ELITE = 1,
}
