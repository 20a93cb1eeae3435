/// <summary>
/// Index of the command skill buttons in a battle (focus info of UIFocusKind.COMMAND_SKILL_BUTTON).
/// </summary>
public enum ActiveSkillIndex {
    ASSEMBLE = 0,
    RETREAT = 1,
}
