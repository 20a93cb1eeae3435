/// <summary>
/// Exposes a skill Fx id, an effect activation flag and a CombatType.
/// </summary>
public interface ISkillEffectConstraintValue
{
    int SkillFxId { get; }
    bool ActivateSkillEffect { get; }
    SytaVia.CombatType CombatType { get; }
}
