/// <summary>
/// Adjusts a result by ref from stat and amount; OnRemove receives only the stat.
/// </summary>
public interface ISkillEffectResultChecker
{
    void OnProcess(UnitStat stat, int amount, ref int result);
    void OnFirstProcess(UnitStat stat, int amount, ref int result);
    void OnRemove(UnitStat stat);
}
