/// <summary>
/// None is first, so a default-initialised ActionState reads as None.
/// Order matters: CanMove uses &lt;= Harvest, CanSpecialSkill uses &lt; SpecialSkill, and Update
/// indexes mStateHandlerSets by this value.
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
