/// <summary>
/// Animation clip ids with explicit values 0 to 14; NONE is -1 and MAX is 15, one past SKILL05.
/// </summary>
public enum AnimationClipNameDef
{
    NONE = -1,

    IDLE = 0,
    RUN = 1,
    DAMAGED = 2,
    DEATH = 3,
    KB = 4,
    KBIDLE = 5,
    KBGETUP = 6,
    ATK01 = 7,
    ATK02 = 8,
    ATK03 = 9,
    SKILL01 = 10,
    SKILL02 = 11,
    SKILL03 = 12,
    SKILL04 = 13,
    SKILL05 = 14,

    MAX,
}
