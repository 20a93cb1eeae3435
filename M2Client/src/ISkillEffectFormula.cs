/// <summary>
/// Computes an int from a base amount, with an optional stat defaulting to zero.
/// </summary>
public interface ISkillEffectFormula
{
    int Calculate(int baseAmount, int stat = 0);
}
