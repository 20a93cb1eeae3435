/// <summary>
/// None is first, so a default-initialised ActionState reads as None.
/// </summary>
public enum ActionState
{
    None,
    Emotion,
    Attack,
    Skill,
    SpecialSkill,
    Harvest,
    Stiff,
    Dizzy,
    Knockdown,
}
