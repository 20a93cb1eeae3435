public enum ActionType
{
    /// <summary>
    /// NONE is -1, so ATK is 0 and MAX equals 3, the action count.
    /// </summary>
    NONE = -1,
    ATK,
    SKILL,
    HARVEST,
    //-----서버, 클라 공통 처리----- 
    MAX
}
